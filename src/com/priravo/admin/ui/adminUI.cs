/*
 * Admin panel actions: buttons ask the server to move the user into the hall or one of two game
 * halls, close the socket, toggle the settings panel or send a numbered test message. checkRoom
 * reads the current room ID at start and again whenever the local user changes room.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.net.message;
using com.priravo.admin.message;
using com.priravo.gate;
using com.priravo.gate.room;
using com.priravo.room.message;

namespace com.priravo.admin.ui {
	public class adminUI : MonoBehaviour {

		[SerializeField]
		private GameObject setting;
		private int testSocketIndex;

		void Start() {
			setting.SetActive(false);
			checkRoom ();
			// The handler is removed in OnDestroy so the shared event centre does not keep calling
			// a destroyed component.
			GateEventCenter.instance.onChangeRoom += new GateEventCenter.OnChangeRoom(onChangeRoom);
		}

		void OnDestroy(){
			GateEventCenter.instance.onChangeRoom -= new GateEventCenter.OnChangeRoom(onChangeRoom);
		}

		/// <summary>
		/// Room changes of other users are ignored.
		/// </summary>
		private void onChangeRoom(int roomID,int userID,int oldRoom){
			if (GameDataCenter.getUserID () == userID) {
				checkRoom ();
			}
		}

		private void checkRoom(){
			int currentID = GameDataCenter.getCurrentRoomID ();
			if (currentID == RoomID.LOGIN) {
			} else if (currentID == RoomID.HALL) {
			} else if (currentID == RoomID.JDDDZ_HALL) { //斗地主
			} else if (currentID == RoomID.NZDDZ_HALL) { //斗地主
			}
		}

		public void toRoom(int roomID) {
			GameSocket.instance.send (new MsgRoomInto (roomID));
		}

		public void toHall() {
			this.toRoom (RoomID.HALL);
		}

		public void toJDDDZ() {
			this.toRoom (RoomID.JDDDZ_HALL);
		}

		public void toNZDDZ() {
			this.toRoom (RoomID.NZDDZ_HALL);
		}

		public void exit() {
			GameSocket.instance.close ();
		}

		public void openSettingPanel() {
			setting.SetActive(!setting.activeSelf);
		}
			
		public void testSocket() {
			// The counter starts at 0, so the first test message carries 1 and each later one the
			// next number.
			testSocketIndex++;
			GameSocket.instance.send (new MsgTest (GameDataCenter.getUserID(), testSocketIndex));
		}
	}
}
