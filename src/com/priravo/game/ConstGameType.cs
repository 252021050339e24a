/*
 * The DDZ menu stat takes the value of RoomType.POKER_DDZ_GAME.
 */
using com.priravo.gate.room;

namespace com.priravo.game
{
	public class ConstGameType
	{
		public const short DDZ_STAT_MENU = RoomType.POKER_DDZ_GAME;
	}
}
