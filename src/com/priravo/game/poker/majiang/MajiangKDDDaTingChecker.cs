/*
 * Registers a CheckerMJDaTing that uses MajiangKDDTingHuChecker.instance as its hu check. The
 * candidates are the makeFengs tiles merged with a WAN-to-DONG group filtered by
 * Poker.getFilters({1, 2}).
 */
namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using Majiang = com.priravo.game.poker.core.Majiang;
	using MajiangSort = com.priravo.game.poker.core.MajiangSort;
	using Poker = com.priravo.game.poker.core.Poker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using PokerUtils = com.priravo.game.poker.core.PokerUtils;
	using CheckerMJDaTing = com.priravo.game.poker.core.checks.CheckerMJDaTing;

	public class MajiangKDDDaTingChecker : AbstractPokerTypeChecker
	{

		public static readonly MajiangKDDDaTingChecker instance = new MajiangKDDDaTingChecker();

		public MajiangKDDDaTingChecker()
		{
			short[] fengs = Majiang.makeFengs();
			short[] allMajiangs = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, Majiang.MAJIANG_DONG, Poker.getFilters(new short[]{1, 2}));
			short[] huPaiPokers = PokerUtils.mergePokers(fengs, allMajiangs);
			// IDs are reset from 200 here; MajiangKDDTingChecker builds the same list without this
			// step.
			Poker.resetID(huPaiPokers, 200);
			// Prints and logs each time the constructor runs.
			PokerTest.printMajiangs(huPaiPokers);
			GLog.log("MajiangKDDDaTingChecker>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
			CheckerMJDaTing DaTingChecker = new CheckerMJDaTing(PokerType.MJ_TYPE_DATING, MajiangKDDTingHuChecker.instance, huPaiPokers, MajiangSort.majiangSorter);
			regChecker(DaTingChecker);
		}

		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			return pokers[0];
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			return 0;
		}
	}

}
