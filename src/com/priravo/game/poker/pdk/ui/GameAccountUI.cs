/*
 * End-of-hand result panel. It hides itself in Start but stays subscribed, so onGameAccount can
 * show it again with the win or lose image.
 */
using com.priravo.game.message;
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui {
	public class GameAccountUI : MonoBehaviour {
		[SerializeField]
		private GameObject win;
		[SerializeField]
		private GameObject lose;

		[SerializeField]
		private Button juBaoBTN;

		private GamePokerData pokerDataInstance = GamePokerData.getCurrent();
		// Use this for initialization
		void Start() {
			pokerDataInstance.onGameAccount += onGameAccount;
			gameObject.SetActive(false);
		}

		void OnDestroy() {
			pokerDataInstance.onGameAccount -= onGameAccount;
		}

		void onGameAccount() {
			// The report button is enabled again for each result after juBao disabled it.
			juBaoBTN.interactable = true;

			gameObject.SetActive(true);
			// Only 2 counts as a win; any other value shows the lose image.
			if (pokerDataInstance.getWinOrLose() == 2) {
				win.SetActive(true);
				lose.SetActive(false);
			} else {
				win.SetActive(false);
				lose.SetActive(true);
			}
		}

		public void startNewGame() {
			GameControler.instance.reset();
			GameSocket.instance.send(new MsgGameReady(true));
		}

		public void goToHightRoom() {
		}

		public void juBao() {
			juBaoBTN.interactable = false;
		}
	}
}
