/*
 * Keeps one overall integer status and, through the inherited DataCenter storage keyed by seat
 * index, a status per seat, under data tag 3000. Changing the overall status queues onStatChange
 * onto the main thread via LoomRun.
 */
using com.priravo.utils;

namespace com.priravo.game.poker
{
    public class MajiangQueMenDataCenter : DataCenter<int>
    {
        public static MajiangQueMenDataCenter instance = new MajiangQueMenDataCenter();

        public const short DATA_TAG = 3000;

        public OnEvent onStatChange;

        private int stats = 0;

        public int getStats()
        {
            return stats;
        }

        public void setStats(int uiStats)
        {
            // Notifies only on a real change, so setting the same value twice queues one callback.
            // The null check runs when the queued action executes, so a handler attached after
            // this call still fires.
            if (stats != uiStats)
            {
                stats = uiStats;
                LoomRun.QueueOnMainThread(() =>
                {
                    if (onStatChange != null)
                    {
                        onStatChange();
                    }
                });
            }
        }


        public int getSeatStat(int seatIndex)
        {
            return getData(seatIndex);
        }

        public void setSeatStat(int seatIndex, int stat)
        {
            addData(seatIndex, stat);
        }
    }
}
