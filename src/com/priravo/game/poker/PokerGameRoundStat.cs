/*
 * Adds nothing to PokerGameStat; PokerBetGameRoundStat extends it with PK.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class PokerGameRoundStat :PokerGameStat
	{
	}	

}
