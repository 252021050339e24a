/*
 * Lobby button that either opens the room-creation panel or reloads the pdk game, depending on
 * whether the current room has type 600. It subscribes to room changes in Start and applies the
 * current state at once. It unsubscribes on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.room.message;

namespace com.priravo.game.poker.pdk.ui {
	public class CreateRoomBtn : MonoBehaviour {
		[SerializeField]
		private GameObject createPanel;
		[SerializeField]
		private Image clickBtn;
		[SerializeField]
		private Sprite createSp;
		[SerializeField]
		private Sprite recoverSp;

		private int _stat;//0:创建 1：回到游戏

		void Start() {
			GameDataCenter.onMyRoomChange += onMyRoomChange;
			onMyRoomChange();
		}

		void OnDestroy() {
			GameDataCenter.onMyRoomChange -= onMyRoomChange;
		}

		void onMyRoomChange() {
			int myRoomID = GameDataCenter.getCurrentRoomID();
			MsgRoomInfo myRoomInfo = GameDataCenter.roomDataCenter.getData(myRoomID);
			if (myRoomInfo != null) {
				if (myRoomInfo.type == 600) {
					stat = 1;
				} else {
					stat = 0;
				}
			} else {
				stat = 0;
			}
		}

		/// <summary>
		/// Values other than 0 and 1 are stored, but they leave the sprite and the click action
		/// unchanged.
		/// </summary>
		public int stat {
			set {
				_stat = value;
				if (_stat == 0) {
					clickBtn.sprite = createSp;
				} else if (_stat == 1) {
					clickBtn.sprite = recoverSp;
				}
			}
			get {
				return _stat;
			}
		}


		public void onClick() {

			if (_stat == 0) {
				createPanel.gameObject.SetActive(true);
			} else if (_stat == 1) {
				GameControler.instance.reload("pdk");
			}
		}
	}
}
