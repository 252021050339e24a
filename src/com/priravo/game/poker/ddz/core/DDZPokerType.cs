/*
 * Play-type codes used by the checker, the hint search and play messages. Codes up to 2048 are
 * distinct powers of two; bomb and joker pair use 8191 and 16383.
 */
namespace com.priravo.game.poker.ddz.core
{
	public class DDZPokerType
	{
		public const int SINGLE = 1;
		public const int DUI = 2;
		public const int POKER3 = 4;
		public const int POKER3_1 = 8;
		public const int POKER3_1DUI = 16;
		public const int SHUN = 32;
		public const int SHUN_2 = 64;
		public const int SHUN_3 = 128;
		public const int SHUN_3D1 = 256;
		public const int SHUN_3D1_DUI = 512;
		public const int POKER4_2 = 1024;
		public const int POKER4_2DUI = 2048;
		public const int POKER4 = 8191;
		public const int DUI_WANG = 16383;
	}
}
