/*
 * Keeps a fixed set of list items showing the player's current room and refreshes all of them on
 * each current-room change. Start subscribes and then calls the onStart hook, and OnDestroy
 * unsubscribes.
 */
using UnityEngine;
using com.priravo.uicomp;
using com.priravo.room.message;

namespace com.priravo.gate.room.ui
{
    public class RoomKeepUI : MonoBehaviour{

        [SerializeField]
        AbstractListItem[] roomInfoItems = null;
        // Use this for initialization
        void Start()
        {
            GameDataCenter.onMyRoomChange += onMyRoomChange;
            // Items are not filled here; they first update on a room-change event.
            onStart();
        }

        void OnDestroy()
        {
            GameDataCenter.onMyRoomChange -= onMyRoomChange;
        }


        protected virtual void onStart()
        {
        }

        protected virtual void onDestroy() { }

        protected virtual void onMyRoomChange()
        {
            if (roomInfoItems != null)
            {
                // One lookup serves every item, and a missing room passes null to each of them.
                MsgRoomInfo room = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID());
                for (int i = 0, l = roomInfoItems.Length; i < l; i++)
                {
                    roomInfoItems[i].setData(room);
                }
            }
        }
    }
}
