/*
 * Singleton collecting GameSeatStat records for the current game, keyed by each stat's own seat
 * index. gameStataticsSettlement only queues onGameStatSettlement onto the main thread; it does
 * not touch the stored stats. reset clears the store and does not raise onRestEvent.
 */
using com.priravo.utils;

namespace com.priravo.game.stat
{
    public class GameStatatics
    {
        public static GameStatatics instance = new GameStatatics();

        private DataCenter<GameSeatStat> currentGameSeatStats = new DataCenter<GameSeatStat>();

        public OnEvent onGameStatSettlement;
        public OnEvent onRestEvent;

        public DataCenter<GameSeatStat> getCurrentGameSeatStats()
        {
            return this.currentGameSeatStats;
        }

        /// <summary>
        /// The key is read from the stat's SEATINDEX tag. A null stat is ignored.
        /// </summary>
        public void addGameSeatStat(GameSeatStat stat)
        {
            if (stat != null)
            {
                int seatIndex = stat.getValueByTag(GameSeatStat.SEATINDEX);
                this.currentGameSeatStats.addData(seatIndex, stat);
                GLog.log("============addGameSeatStat seatIndex:" + seatIndex + " stat:" + stat);
            }
        }

        public void gameStataticsSettlement()
        {
            LoomRun.QueueOnMainThread(() =>
            {
                if (onGameStatSettlement != null)
                {
                    onGameStatSettlement();
                }
            });
        }

        public void reset()
        {
            currentGameSeatStats.clear();
        }
    }
}
