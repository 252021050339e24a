/*
 * Card-type codes for PDK plays. All but POKER4 and DUI_WANG are distinct single bits; those two
 * are not powers of two.
 */
namespace com.priravo.game.poker.pdk.core {
		public class PDKPokerType {
		#region pkType
		public const int SINGLE = 1 << 0;
		public const int DUI = 1 << 1;
		public const int POKER3 = 1 << 2;
		public const int POKER3_1 = 1 << 3;
		public const int POKER3_2 = 1 << 15;
		public const int SHUN = 1 << 5;
		public const int SHUN_2 = 1 << 6;
		public const int SHUN_3 = 1 << 7;
		public const int SHUN_3DN = 1 << 8;
		public const int SHUN_3D2 = 1 << 9;
		public const int POKER4_3 = 1 << 10;
		public const int POKER4 = 38895;
		public const int DUI_WANG = 47087;
		#endregion
	}
}
