/*
 * Adds the PK round status for betting games; getStatName names it and passes other codes to
 * PokerGameStat.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class PokerBetGameRoundStat : PokerGameRoundStat
	{
		//pk游戏，有pk状态。
		public const byte PK = 100;
		
		public static string getStatName (byte stat)
		{
			switch (stat) {
			case PK:
				return	GlobalLgConfig.P_PK;
			}
			return PokerGameStat.getGameStatName(stat);
		}
	}

}
