/*
 * Adds a type-1025 hu, built from a CheckerAnyPoker component and a CODE_FENG_ZHONG check. The
 * base MajiangPinHuChecker constructor runs first and registers its POKER_TYPE_HU check.
 */
namespace com.priravo.game.poker.majiang {
	using CheckerMajiangHu = com.priravo.game.poker.core.checks.CheckerMajiangHu;
	using IPokerTypeChecker = com.priravo.game.poker.core.IPokerTypeChecker;
	using CheckerAnyPoker = com.priravo.game.poker.core.checks.CheckerAnyPoker;
	using CheckerPokerSpecified = com.priravo.game.poker.core.checks.CheckerPokerSpecified;
	using Majiang = com.priravo.game.poker.core.Majiang;

	public class MajiangHongZhongChecker : MajiangPinHuChecker
	{

		/// <summary>
		/// Public static and not readonly, so it can be reassigned.
		/// </summary>
		public static MajiangHongZhongChecker hongzhongHuChecker = new MajiangHongZhongChecker();

		public MajiangHongZhongChecker()
		{
			CheckerPokerSpecified checkerFengZhong = new CheckerPokerSpecified(1025, 4, 4, new short[]{Majiang.CODE_FENG_ZHONG});

			CheckerMajiangHu pinHu = new CheckerMajiangHu(1025, new IPokerTypeChecker[]{new CheckerAnyPoker(0, 9, 10)}, checkerFengZhong);
			regChecker(pinHu);
		}

	}

}
