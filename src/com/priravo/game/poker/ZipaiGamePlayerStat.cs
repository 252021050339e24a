/*
 * Player action-state codes, with values that match the server's. Most are single bits from 256
 * upward, so they can be OR-ed into masks. WEI and TI are a base bit plus one, so they also carry
 * the PENG or GANG bit.
 */
namespace com.priravo.game.poker
{
	
	/**
	 * 纸牌游戏玩家的操作状态，这里的数值同时对应服务端枚数值
	 */
	public class ZipaiGamePlayerStat : PokerGamePlayerStat
	{
		public const int PASS = 1 << 8;//256;
		public const int DA = 1 << 9;//512;
		public const int CHI = 1 << 10;//1024;
		public const int PENG = 1 << 11;//2048;
		/**
		 * 歪必须
		 */
		public const int WEI = PENG + 1;//2049;
		public const int GANG = 1 << 12;//4096;
		/**
		 * 看大跳小跳
		 */
		public const int TI = GANG + 1;//4097;
		public const int TING = 1 << 13;//8192;
		public const int HU = 1 << 14;//16384;
		public const int HU_ZHIMO = 1 << 17;//131072;
		public const int HU_MOBAO = 1 << 18;//262144;
		public const int BI = 1 << 19;//524288;

		public const int ALL_UI_STAT = PASS | DA | CHI | PENG | GANG | TING | HU;

		/// <summary>
		/// Same as ALL_UI_STAT without DA; OUT_ROUND_CHECKS below drops PASS as well.
		/// </summary>
		public const int CPG_LATER_REMOVE_STAT = PASS | CHI | PENG | GANG | TING | HU;
		public const int OUT_ROUND_CHECKS = CHI | PENG | GANG | TING | HU;
		
		public ZipaiGamePlayerStat()
		{

		}

	}
}
