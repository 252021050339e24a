/*
 * Room list that shows the child rooms of a given room, read from the shared room store, and can
 * enter the first of them.
 */
using UnityEngine;
using com.priravo.game;
using com.priravo.room.message;
using com.priravo.uicomp;

namespace com.priravo.room.ui {
	public class UIRoomList : List {
		private int roomID;
		public void setRoomID(int roomID){
			this.roomID = roomID;
			MsgRoomInfo currentInfo = GameDataCenter.roomDataCenter.getData (roomID);
			if (currentInfo != null) {
				int[] childrenIDs = currentInfo.childRooms;
				if (childrenIDs != null) {
					int i = 0;
					int length = childrenIDs.Length;
					// Each child id is looked up in the store; a child the store does not hold
					// becomes a null entry.
					MsgRoomInfo[] roomInfos = new MsgRoomInfo[length];
					for (; i < length; i++)
						roomInfos [i] = GameDataCenter.roomDataCenter.getData (childrenIDs [i]);
					setData (roomInfos);
				}
			}		
		}

		/// <summary>
		/// Enters the room at index 0 of the displayed data.
		/// </summary>
		public void toFirstRoom(){
			if (dataArray != null) {
				MsgRoomInfo firstRoom = (MsgRoomInfo)dataArray [0];
				GameControler.instance.toRoom (firstRoom.roomID);
			}
		}
	}
}
