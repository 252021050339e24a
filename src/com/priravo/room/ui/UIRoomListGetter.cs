/*
 * Fills a room list with a room's children, requesting the room tree from the server when needed.
 * With useCache, a request is made only if the store lacks part of the tree down to childrenLevel;
 * otherwise the list is filled at once. Every store change for this room refills the list.
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo.net;


namespace com.priravo.room.ui {
	/// <summary>
	/// Ui room list getter.
	/// </summary>
	public class UIRoomListGetter : MonoBehaviour {
		[SerializeField]
		private UIRoomList roomList;
		[SerializeField]
		private int roomID;
		[SerializeField]
		private bool useCache;
		[SerializeField]
		private int childrenLevel = 1;
		// Use this for initialization
		void Start () {
			GameDataCenter.roomDataCenter.onDataChange += onRoomChange;

			if (useCache) {
				if (!hasAllRoomInfo (roomID , childrenLevel)) {
					getRoomData (roomID);
				} else {
					onRoomChange(roomID);
				}
			} else {
				getRoomData(roomID);
			}

		}
		void OnDestroy(){
			GameDataCenter.roomDataCenter.onDataChange -= onRoomChange;
		}
	
		/// <summary>
		/// Walks the tree, counting cLevel down. At 0 a room only needs to exist, so level 1 checks
		/// the room and its direct children. A negative level never reaches 0 and checks the whole
		/// tree; a room with null children counts as complete.
		/// </summary>
		private bool hasAllRoomInfo( int roomID , int cLevel) {
			if (GameDataCenter.roomDataCenter.hasData (roomID)) {
				MsgRoomInfo mri = GameDataCenter.roomDataCenter.getData (roomID);
				int[] childRooms = mri.childRooms;
				if (childRooms == null) {
					return true;
				}
				if (cLevel > 0 || cLevel < 0) {
					for (int i = 0, n = childRooms.Length; i < n; i++) {
						if (!hasAllRoomInfo (childRooms [i] , cLevel - 1)) {
							return false;
						}
					}
					return true;
				} else {
					return true;
				}
					
			} else {
				return false;
			}
		}
	
		public void getRoomData(int id){
			if (GameSocket.instance.isConnected) {
				// Message 215 carries the roomID field and childrenLevel; the answer arrives later
				// through the store's change event.
				GameSocket.instance.send (new MsgTwoInt (215, roomID , childrenLevel));
			} else {
				GLog.error ("未连接到服务器时调用房间信息出错！" + this.ToString ());
			}
		}
		/// <summary>
		/// Virtual so subclasses can react differently; events for other rooms are ignored.
		/// </summary>
		protected virtual void onRoomChange(int id){
			if (roomID == id) {
				roomList.setRoomID (roomID);
			}
		}

	}
}
