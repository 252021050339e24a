/*
 * Singleton holding per-seat tag counters for the current game. checkGetData creates a seat's
 * TagCountData the first time a value is written. setTagCount then calls onSeatDataChange with the
 * seat and tag on the calling thread. Reads for an unknown seat return 0 without creating
 * anything. reset clears the store and raises onDataReset while holding a lock on it.
 */
using com.priravo.utils;

namespace com.priravo.game.stat
{
    public class GameTagCount
    {
        public static GameTagCount instance = new GameTagCount();

        private DataCenter<TagCountData> currentGameSeatStats = new DataCenter<TagCountData>();

        public OnInt2Event onSeatDataChange;
        public OnEvent onDataReset;

        public DataCenter<TagCountData> getCurrentGameSeatStats()
        {
            return this.currentGameSeatStats;
        }

        /// <summary>
        /// Creates the seat entry on demand, so later calls for the same seat reuse it.
        /// </summary>
        private TagCountData checkGetData(int seatIndex)
        {
            if (this.currentGameSeatStats.hasData(seatIndex))
            {
                return this.currentGameSeatStats.getData(seatIndex);
            }
            var data = new TagCountData();
            currentGameSeatStats.addData(seatIndex, data);
            return data;
        }

        public void setTagCount(int seatIndex, int tag, int value)
        {
            this.checkGetData(seatIndex).setCount(tag, value);
            if (onSeatDataChange != null)
            {
                this.onSeatDataChange(seatIndex, tag);
            }
        }

        /// <summary>
        /// Unlike setTagCount, this never adds a seat.
        /// </summary>
        public int getTagCount(int seatIndex, int tag)
        {
            if (this.currentGameSeatStats.hasData(seatIndex))
            {
                return this.currentGameSeatStats.getData(seatIndex).getCount(tag);
            }
            return 0;
        }

        /// <summary>
        /// onDataReset runs while the lock is held, so another thread locking the same store waits
        /// until the handler returns.
        /// </summary>
        public void reset()
        {
            lock (currentGameSeatStats)
            {
                currentGameSeatStats.clear();
                if (onDataReset != null)
                {
                    onDataReset();
                }
            }
        }
    }
}
