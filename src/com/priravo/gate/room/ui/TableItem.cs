/*
 * Shows one table's seats. For a MsgTableInfo it shows, per seat, either an empty-seat button or
 * an occupied-player object, and it keeps in sync through the room store's change and remove
 * events while a table is bound. toSeat asks the game controller to join the table at a chosen
 * seat.
 */
using UnityEngine;

using com.priravo.uicomp;
using com.priravo.room.message;
using com.priravo.gate.room;
using com.priravo.game;

using com.priravo.utils;


namespace com.priravo.gate.room.ui
{
    public class TableItem : AbstractListItem
    {


        [SerializeField]
        GameObject[] seatButtons = null;
        [SerializeField]
        GameObject[] seatPlayers = null;


        /// <summary>
        /// The bound table. Any value that is not a MsgTableInfo clears it.
        /// </summary>
        MsgTableInfo tableInfo = null;

        /// <summary>
        /// Guards setEvent so the handlers are added and removed at most once each.
        /// </summary>
        bool isEventAdded = false;

        // Use this for initialization
        void Start()
        {
            // Reapplies any table bound before Start. With none bound, every seat shows as empty.
            setData(tableInfo);
        }

        void OnDestroy()
        {
            setEvent(false);
        }

        private void setEvent(bool addEvent)
        {
            if (addEvent && !isEventAdded)
            {
                isEventAdded = true;
                GameDataCenter.roomDataCenter.onDataChange += onDataChange;
                GameDataCenter.roomDataCenter.onDataRemove += onDataChange;
            }
            else if (!addEvent && isEventAdded)
            {
                isEventAdded = false;
                GameDataCenter.roomDataCenter.onDataChange -= onDataChange;
                GameDataCenter.roomDataCenter.onDataRemove -= onDataChange;
            }
        }

        private void onDataChange(int id)
        {
            if (tableInfo != null)
            {
                if (tableInfo.roomID == id)
                {
                    // Re-reads the store for this ID. A result that is not a table unbinds the
                    // item.
                    setData(GameDataCenter.roomDataCenter.getData(id));
                }
            }
        }


        public void toSeat(int seatIndex)
        {
            if (tableInfo != null)
            {
                GameControler.instance.toRoom(tableInfo.roomID, seatIndex);
            }
            else
            {
                // With no table bound, shows the generic error alert instead of joining.
                Alert.alert(GlobalLgConfig.ALERT_ERROR);
            }
        }

        public override void setData(int data)
        {
            // IDs are resolved through the room store, and the result binds only if it is a
            // MsgTableInfo.
            setData(GameDataCenter.roomDataCenter.getData(data));
        }
        public override void setData(object data)
        {
            // Uses a type test rather than a cast, so null and wrong types unbind without
            // throwing.
            if (data is MsgTableInfo)
            {
                tableInfo = (MsgTableInfo)data;
            }
            else
            {
                tableInfo = null;
            }

            if (tableInfo != null)
            {
                setEvent(true);
            }
            else
            {
                setEvent(false);
            }
            updateShow();
        }

        private void updateShow()
        {
            if (tableInfo != null)
            {
                // Loops over seatArray, so seatButtons and seatPlayers are indexed by seat and
                // need an entry for every seat.
                int[] seats = tableInfo.seatArray;
                int i = 0, l = seats.Length;
                for (; i < l; i++)
                {
                    bool hasPlayer = false;
                    // A positive value marks an occupied seat, and 0 or a negative value is free.
                    // Example: [12, 0] shows seat 0's player and seat 1's button.
                    if (seats[i] > 0)
                    {
                        hasPlayer = true;
                    }
                    if (seatButtons[i] != null)
                    {
                        seatButtons[i].SetActive(!hasPlayer);
                    }
                    if (seatPlayers[i] != null)
                    {
                        seatPlayers[i].SetActive(hasPlayer);
                    }
                }
            }
            else
            {
                // With no table, every seat shows its button and hides its player. The loop runs
                // over the button count.
                int i = 0, l = seatButtons.Length;
                for (; i < l; i++)
                {
                    seatButtons[i].SetActive(true);
                    seatPlayers[i].SetActive(false);
                }
            }
        }



    }

}
