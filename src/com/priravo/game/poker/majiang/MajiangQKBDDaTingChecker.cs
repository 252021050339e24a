/*
 * Registers a CheckerMJDaTing using QKBDMajiangHuChecker.instance as the hu check. The candidates
 * are the makeFengs tiles merged with the unfiltered WAN-to-DONG group.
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

	public class MajiangQKBDDaTingChecker : AbstractPokerTypeChecker
	{

		public static readonly MajiangQKBDDaTingChecker instance = new MajiangQKBDDaTingChecker();

		public MajiangQKBDDaTingChecker()
		{
			short[] fengs = Majiang.makeFengs();
			short[] allMajiangs = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, Majiang.MAJIANG_DONG, 0);
			short[] huPaiPokers = PokerUtils.mergePokers(fengs, allMajiangs);
			// The same merge and ID reset as MajiangDaTingChecker with ignoreFeng set to false.
			Poker.resetID(huPaiPokers, 200);
			PokerTest.printMajiangs(huPaiPokers);
			// Prints and logs each time the constructor runs.
			GLog.log("MajiangQKBDDaTingChecker>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
			CheckerMJDaTing DaTingChecker = new CheckerMJDaTing(PokerType.MJ_TYPE_DATING, QKBDMajiangHuChecker.instance, huPaiPokers, MajiangSort.majiangSorter);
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
