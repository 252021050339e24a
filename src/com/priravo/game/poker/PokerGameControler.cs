/*
 * Sends X poker cards to the mahjong sorter for game type 400 only; a null or empty array clears
 * them, and reset clears them.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class PokerGameControler
	{
		public static void setXPoker(short gameType, short[] xPokers)
		{
			switch(gameType)
			{
			case 400:
				if(xPokers != null && xPokers.Length > 0)
				{
					MajiangSort.SetXPokers(xPokers);
				}else{
					MajiangSort.SetXPokers(null);
				}
				break;
				
			}
		}
		
		public static void reset()
		{
			setXPoker(400,null);
		}
	}

}
