/*
 * Extra player status bits for betting games, from 0x40 to 0x800, tested against a seat's status
 * int.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class PokerBetGamePlayerStat : PokerGamePlayerStat
	{
		
		//看牌
		public const int SEE_POKER = 0x40;
		//弃牌
		public const int DISCARD = 0x80;
		//跟注
		public const int FOLLOW = 0x100;
		//加注
		public const int ADD_BET = 0x200;
		//Pk
		public const int PK = 0x400;
		public const int ALL_IN = 0x800;
	}

}
