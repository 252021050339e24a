/*
 * Registers a CheckerMJDaTing over a candidate list from makeMajiangGroup(MAJIANG_WAN, 0, 0). Its
 * hu check is a fresh ALL31 GSMajiangTypeChecker filtered to POKER_TYPE_HU.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractCheckerFilter = com.priravo.game.poker.core.AbstractCheckerFilter;
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using Majiang = com.priravo.game.poker.core.Majiang;
	using MajiangSort = com.priravo.game.poker.core.MajiangSort;
	using Poker = com.priravo.game.poker.core.Poker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using CheckerMJDaTing = com.priravo.game.poker.core.checks.CheckerMJDaTing;

	public class MajiangGanShuDaTingChecker : AbstractPokerTypeChecker
	{
		public MajiangGanShuDaTingChecker()
		{
			short[] huPaiPokers = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, 0, 0);
			Poker.resetID(huPaiPokers, 200);
			// Prints the candidate tiles and writes a log line each time the constructor runs.
			PokerTest.printMajiangs(huPaiPokers);
			GLog.log("MajiangGanShuDaTingChecker>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
			// ALL31 keeps both types 1028 and 1026 as hu components, unlike
			// GSMajiangTypeChecker.instance, which uses HONG31.
			CheckerMJDaTing DaTingChecker = new CheckerMJDaTing(PokerType.MJ_TYPE_DATING, new MJFilterChecker(new GSMajiangTypeChecker(GSMajiangTypeChecker.ALL31), new int[]{PokerType.POKER_TYPE_HU}), huPaiPokers, MajiangSort.majiangSorter);

			regChecker(DaTingChecker);
		}

		//保存一个checker实例

		public static readonly MajiangGanShuDaTingChecker instance = new MajiangGanShuDaTingChecker();


		/// <summary>
		/// GS index 1 </summary>
		/// <param name="pokers">
		/// @return </param>
		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			// Returns the first entry; an empty array throws IndexOutOfRangeException.
			return pokers[0];
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			return 0;
		}
	}

}
