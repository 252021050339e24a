/*
 * Holds the same overall and per-seat status layout as the que-men data center, under data tag
 * 3006. It adds an onStart signal. Both signals are delivered on the main thread through LoomRun
 * rather than on the calling thread.
 */
using com.priravo.utils;

namespace com.priravo.game.poker
{
    public class MajiangSwitchPokerDataCenter : DataCenter<int>
    {
        public static MajiangSwitchPokerDataCenter instance = new MajiangSwitchPokerDataCenter();

        public const short DATA_TAG = 3006;

        public OnEvent onStatChange;

        public OnEvent onStart;

        private int stats = 0;

        public int getStats()
        {
            return stats;
        }

        /// <summary>
        /// Carries no state and does no change check, so each call queues one onStart invocation.
        /// </summary>
        public void start()
        {
            LoomRun.QueueOnMainThread(() =>
            {
                if (onStart != null)
                {
                    onStart();
                }
            });
        }

        public void setStats(int uiStats)
        {
            // Only a differing value is stored and announced. The handler is looked up when the
            // queued action runs, not at this call.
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
