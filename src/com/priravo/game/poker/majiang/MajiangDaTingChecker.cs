/*
 * Wraps a given hu checker in a CheckerMJDaTing registered under MJ_TYPE_DATING. The candidate
 * tile list is either built here or supplied by the caller, and getTingChecker exposes that inner
 * checker.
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

	public class MajiangDaTingChecker : AbstractPokerTypeChecker
	{

		/// <summary>
		/// Set by either constructor; getTingChecker returns it.
		/// </summary>
		private CheckerMJDaTing checkerDaTing;
		public MajiangDaTingChecker(AbstractPokerTypeChecker checker, bool ignoreFeng)
		{
			short[] huPaiPokers = null;
			short[] allMajiangs = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, Majiang.MAJIANG_DONG, 0);
			// With ignoreFeng true only the WAN-to-DONG group is used; otherwise the makeFengs
			// tiles are merged in.
			if (ignoreFeng)
			{
				huPaiPokers = allMajiangs;
			}
			else
			{
				short[] fengs = Majiang.makeFengs();
				huPaiPokers = PokerUtils.mergePokers(fengs, allMajiangs);
			}
			// Built candidates get IDs reset from 200; the short[] constructor passes the caller's
			// array through without this step.
			Poker.resetID(huPaiPokers, 200);

			checkerDaTing = new CheckerMJDaTing(PokerType.MJ_TYPE_DATING, checker, huPaiPokers, MajiangSort.majiangSorter);
			regChecker(checkerDaTing);
		}

		public MajiangDaTingChecker(AbstractPokerTypeChecker checker, short[] checkPokers)
		{
			checkerDaTing = new CheckerMJDaTing(PokerType.MJ_TYPE_DATING, checker, checkPokers, MajiangSort.majiangSorter);
			regChecker(checkerDaTing);
		}

		public CheckerMJDaTing getTingChecker()
		{
			return checkerDaTing;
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
