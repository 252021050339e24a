/*
 * Byte result codes for a settled game, numbered one to three.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class GameAccountConstant
	{
		
		// 输
		public const byte LOSE = 1;
		
		// 赢
		public const byte WIN = 2;
		
		// 平局
		public const byte DRAW = 3;
	}

}
