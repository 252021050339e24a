/*
 * Shows the children of the player's current room in a room list, once at Start and, when
 * keepChange is set, again whenever the current room changes.
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo.net;

namespace com.priravo.room.ui {
	public class UIRoomListKeep : MonoBehaviour {
		[SerializeField]
		private UIRoomList roomList;
		[SerializeField]
		private bool keepChange;
		// Use this for initialization
		void Start () {
			if (keepChange) {
				GameDataCenter.onMyRoomChange += onMyRoomChange;
			}
			// Runs once whether or not keepChange is set, so the list is always filled at start.
			onMyRoomChange ();
		}
		void OnDestroy(){
			if (keepChange) {
				GameDataCenter.onMyRoomChange -= onMyRoomChange;
			}
		}
		protected virtual void onMyRoomChange(){
			roomList.setRoomID (GameDataCenter.getCurrentRoomID ());
				

		}

	}
}
