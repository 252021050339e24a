/*
 * Lists the child rooms of the player's current room: each child ID is resolved through the room
 * store and the resulting array goes to a virtual list. With keepCurrentRoomMode set it follows
 * room switches; otherwise it only shows the room that is current at Start.
 */
using UnityEngine;
using com.priravo.uicomp;
using com.priravo.room.message;

namespace com.priravo.gate.room.ui
{
    public class RoomListUI : MonoBehaviour{

        [SerializeField]
        VList roomList = null;

        [SerializeField]
        bool keepCurrentRoomMode = false;



        MsgRoomInfo[] roomInfoArray;
        /// <summary>
        /// Starts at 0, so if the current room is also 0 at Start, nothing is loaded.
        /// </summary>
        int currentRoomID = 0;

        void Start()
        {
            if (keepCurrentRoomMode)
            {
                GameDataCenter.onMyRoomChange += onChangeRoom;
            }
            setRoomID(GameDataCenter.getCurrentRoomID());
        }

        void OnDestroy()
        {
            if (keepCurrentRoomMode)
            {
                GameDataCenter.onMyRoomChange -= onChangeRoom;
            }
        }

        private void onChangeRoom()
        {
            setRoomID(GameDataCenter.getCurrentRoomID());
        }

        private void onDataChange(int id)
        {
        }


        private void setRoomID(int roomID)
        {
            // Rebuilds only when the ID differs, so a repeated room-change event for the same room
            // does nothing.
            if (currentRoomID != roomID)
            {
                currentRoomID = roomID;
                MsgRoomInfo room = GameDataCenter.roomDataCenter.getData(currentRoomID);
                if (room != null && room.childRooms != null)
                {
                    int idx = 0, l = room.childRooms.Length;
                    roomInfoArray = new MsgRoomInfo[l];
                    for (; idx < l; idx++)
                    {
                        // Entries follow the order of childRooms.
                        roomInfoArray[idx] = GameDataCenter.roomDataCenter.getData(room.childRooms[idx]);
                    }
                    roomList.setData(roomInfoArray);
                }
                else
                {
                    // With no room or no child list, the list is cleared.
                    roomList.setData(null);
                }
            }
        }



    }
}
