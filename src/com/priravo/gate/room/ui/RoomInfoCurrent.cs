/*
 * Room list item bound to the player's current room. init fills it from the room store, and when
 * keepChange is set it also follows room switches until clear unsubscribes.
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo.game;
using com.priravo.utils;

namespace com.priravo.gate.room.ui
{
    public class RoomInfoCurrent : RoomListItem
    {
        [SerializeField]
        bool keepChange = false;

        protected override void init()
        {
            if (keepChange)
            {
                GameDataCenter.onMyRoomChange += onMyRoomChange;
            }
            // Binds roomInfo before base.init, which then reapplies it through setData.
            onMyRoomChange();
            base.init();
        }

        protected override void clear()
        {
            if (keepChange)
            {
                GameDataCenter.onMyRoomChange -= onMyRoomChange;
            }
            base.clear();
        }

        private void onMyRoomChange()
        {
            setData(GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID()));
        }
    }
}
