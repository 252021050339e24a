/*
 * Shared store of appended bets looked up by seat index, plus a stats int. A change to stats is
 * announced on the main thread only when the new value differs. reset zeroes stats and empties the
 * store without raising that event.
 */
using UnityEngine;
using com.priravo.utils;
namespace com.priravo.game.poker
{
	public class PokerAppandBetDataCenter : DataCenter<int>
	{
		public static PokerAppandBetDataCenter instance = new PokerAppandBetDataCenter();
		
		public OnEvent onStatChange;
		private int stats;
		
		public int getStats ()
		{
			return stats;
		}
		
		public void setStats (int uiStats)
		{
			if (stats != uiStats) {
				stats = uiStats;
				LoomRun.QueueOnMainThread (() => {
					if(onStatChange != null)
						onStatChange();
				});

			}
		}
		
		public int getSeatBets (int seatIndex)
		{
			return getData (seatIndex);
		}
		
		public void setSeatAppandBet(int seatIndex, int bet)
		{
			addData (seatIndex, bet);
		}

		public void reset()
		{
			stats = 0;
			clear ();
		}
	}

}
