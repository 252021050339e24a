/*
 * Registers a type-512 CheckerMJHuPaiList over the same candidate tiles as
 * MajiangKDDDaTingChecker, with MajiangKDDTingHuChecker.instance as the hu check.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using Majiang = com.priravo.game.poker.core.Majiang;
	using MajiangSort = com.priravo.game.poker.core.MajiangSort;
	using Poker = com.priravo.game.poker.core.Poker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using PokerUtils = com.priravo.game.poker.core.PokerUtils;
	using CheckerMJHuPaiList = com.priravo.game.poker.core.checks.CheckerMJHuPaiList;

	public class MajiangKDDTingChecker : AbstractPokerTypeChecker
	{

		public static readonly MajiangKDDTingChecker instance = new MajiangKDDTingChecker();

		public MajiangKDDTingChecker()
		{
			short[] fengs = Majiang.makeFengs();
			short[] allMajiangs = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, Majiang.MAJIANG_DONG, Poker.getFilters(new short[]{1, 2}));
			// Unlike MajiangKDDDaTingChecker, this list keeps its IDs, because resetID is not
			// called.
			short[] huPaiPokers = PokerUtils.mergePokers(fengs, allMajiangs);
			CheckerMJHuPaiList kDDTingChecker = new CheckerMJHuPaiList(512, MajiangKDDTingHuChecker.instance, huPaiPokers, MajiangSort.majiangSorter, 0);
			regChecker(kDDTingChecker);
		}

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
