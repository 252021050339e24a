/*
 * Carousel over a room's tables. The table items show the room's first child IDs, and a separate
 * info item shows the table at the current index. move plays a left or right animation and shifts
 * the index with wraparound. onAnimComplete refreshes the info item, and setRoomInfo calls it
 * directly when the room changes.
 */
using UnityEngine;
using com.priravo.uicomp;
using com.priravo.room.message;

namespace com.priravo.gate.room.ui
{
    /// <summary>
    /// 桌子列表
    /// </summary>
    public class RoomSwitchList : AbstractListItem
    {
        [SerializeField]
        Animator anim = null;

        [SerializeField]
        TableItem[] tableItems = null;

        [SerializeField]
        AbstractListItem tableInfo = null;

        MsgRoomInfo currentRoom = null;
        /// <summary>
        /// Index into currentRoom.childRooms of the table whose details are shown. It is reset to 0
        /// when the room changes.
        /// </summary>
        int currentTableIndex = 0;
        // Use this for initialization
        void Start()
        {

        }

        public void setRoomInfo(MsgRoomInfo msg)
        {
            // This is a reference comparison, so passing the same object again keeps the current
            // index.
            if (currentRoom != msg)
            {
                currentRoom = msg;
                currentTableIndex = 0;
                updateShow(1);
                // Runs the completion step directly, so the details appear without waiting for an
                // animation.
                onAnimComplete(1);
            }
        }

        public override void setData(int data)
        {
            setData(GameDataCenter.roomDataCenter.getData(data));
        }

        public override void setData(object data)
        {
            setRoomInfo((MsgRoomInfo)data);
        }

        private void updateShow(int add){
            
            if (currentRoom != null && currentRoom.childRooms != null && currentRoom.childRooms.Length > 0)
            {
                int tableTotal = currentRoom.childRooms.Length;

                int i = 0, l = tableItems.Length;
                // Fills no more items than there are tables. When a room has fewer tables than
                // items, the extra items keep their earlier data.
                for (; i < l && i < tableTotal; i++)
                {
                    tableItems[i].setData(currentRoom.childRooms[i]);
                }
            }
        }

        public void onAnimComplete(int add)
        {
            if (currentRoom != null && currentRoom.childRooms != null && currentRoom.childRooms.Length > 0)
            {
                tableInfo.setData(GameDataCenter.roomDataCenter.getData(currentRoom.childRooms[currentTableIndex]));
            }
            
            
        }
        public void move(int add)
        {
            // The "mode" parameter receives the step. 1 plays moveRight and any other value plays
            // moveLeft.
            anim.SetInteger("mode", add);
            if (add == 1)
            {
                anim.Play("moveRight", 0, 0);
            }
            else
            {
                anim.Play("moveLeft", 0, 0);
            }
            
            if (currentRoom != null && currentRoom.childRooms != null && currentRoom.childRooms.Length > 0)
            {
                currentTableIndex += add;
                // Adding the length before the modulo keeps the index non-negative for a step of
                // -1. Example: with 3 tables, index 0 and step -1, (3 + -1) % 3 = 2.
                currentTableIndex = (currentRoom.childRooms.Length + currentTableIndex) % currentRoom.childRooms.Length;
                // The info item is not refreshed here; onAnimComplete does that.
                updateShow(add);
            }
        }
    }

}
