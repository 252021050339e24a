/*
 * Keeps the seat widgets in line with the table: each display slot i is mapped through SeatUtils
 * to a data seat index relative to the local player's seat, then given its seat or told whether it
 * holds the diZhu seat. Start subscribes to table and game-data events and applies the current
 * state once; OnDestroy unsubscribes and resets GameTable.
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo;
using com.priravo.utils;


namespace com.priravo.game.poker.ddz.ui
{
    public class GameDdzTableUI : MonoBehaviour
    {
        [SerializeField]private SeatUI[] seats;
        // Use this for initialization
        void Start()
        {
            GameTable.instance.onTableStatChangeHandler += onTableStatChange;
            GameDdz.instance.onDdzDataChange += onDdzGameDataChange;
            setTable(GameTable.instance.getTableStat());
            onDdzGameDataChange();
        }

        void OnDestroy()
        {
            GameTable.instance.onTableStatChangeHandler -= onTableStatChange;
            GameDdz.instance.onDdzDataChange -= onDdzGameDataChange;
            GameTable.instance.reset();
        }

        private void onTableStatChange(MsgTableStat msg)
        {
            setTable(msg);
        }

        private void onDdzGameDataChange()
        {
            int dataIndex = GameDdz.instance.getDiZhuSeatIndex();
            int myIndex = GameTable.instance.getMySeatIndex();
            for (int i = 0, n = seats.Length; i < n; i++)
            {
                // A diZhu index of -1 or lower means none is chosen, so every seat is reset.
                if (dataIndex > -1)
                {
                    seats[i].setDiZhu(SeatUtils.getDataIndexByDisplayIndex(i, myIndex, n) == dataIndex);
                    
                }
                else
                {
                    seats[i].resetDiZhu();
                }
            }
        }

        public void setTable(MsgTableStat stat)
        {
            // A null stat leaves the seats unchanged.
            if (stat == null)
            {
                return;
            }
            int[] allSeats = stat.getSeatArray();
            int max = seats.Length;
            int myIndex = GameTable.instance.getMySeatIndex();
            for (int i = 0; i < max; i++)
            {
                // The seat count comes from the seats array, so it must match the table size.
                seats[i].setSeat(SeatUtils.getDataIndexByDisplayIndex(i, myIndex, max));
            }
        }

    }
}
