/*
 * Base bit flags for a seat's status int, several of which can be set together. container is true
 * when any bit of its second value is set, whereas seatHasStat needs all of them.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class PokerGamePlayerStat
	{
		
		public const int NONE = 0;

		public const int ACTIVE = 1;
		
		public const int ACTION = 0x2;
		
		public const int PLAYING = 0x4;
		
		public const int WAIT = 0x8;
		
		public const int READY = 0x10;

		public const int OPEN_POKER = 0x20;

		public const int PASS = 0x100;
		
		public const int DA = 0x200;

		public const int PENG = 0x800;

		public const int MO_GANG = 0x1000;

		public const int HU = 0x4000;

		public const int MO_PAI = 0x100000;

		public const int STAT_TING = 0x2000000;

		public const int ZHUANG = 0x40000000;
		
		public const int UI_ABLE = 0x20000000;

		public static bool container (int soc, int container)
		{
			return (soc & container) > 0;
		}
	}

}
