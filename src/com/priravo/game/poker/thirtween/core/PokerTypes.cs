/*
 * Integer keys for 13-water hand types.
 */
namespace com.priravo.game.poker.thirtween.core
{
	/// <summary>
	/// 13-water hand types, the keys the checkers are registered with.
	/// </summary>
	public class PokerTypes
	{
		public const int TYPE_DUI_YI_DA_YI = 8;
		public const int TYPE_DUI_YI_DA_SAN = 16;
		public const int TYPE_LIANGDUI_DA_YI = 32;
		public const int TYPE_SANTIAO = 64;
		public const int TYPE_SANTIAO_DAI_DUI = 128;
		public const int TYPE_SHUN = 512;
		public const int TYPE_TONGHUA = 2048;
		/// <summary>
		/// 2064 is 2048|16 and 2080 is 2048|32: the flush bit combined with TYPE_DUI_YI_DA_SAN and
		/// TYPE_LIANGDUI_DA_YI respectively.
		/// </summary>
		public const int TYPE_TONGHUA_DUI = 2064;
		public const int TYPE_TONGHUA_DDUI = 2080;
		public const int TYPE_HULU = 4096;
		public const int TYPE_TIEZHI = 8192;
		public const int TYPE_TONGHUASHUN3 = 16384;
		public const int TYPE_TONGHUASHUN5 = 32768;
		public const int TYPE_FOUR_A = 65536;
	}
}
