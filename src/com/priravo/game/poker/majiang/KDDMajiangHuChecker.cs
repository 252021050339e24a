/*
 * Registers two KDD checks. The first is a POKER_TYPE_HU check built from 3-tile same-number and
 * 3-tile run components plus a separate 2-tile pair checker. The second is a POKER_TYPE_NET_RED
 * check.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using IPokerTypeChecker = com.priravo.game.poker.core.IPokerTypeChecker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using CheckerMajiangHu = com.priravo.game.poker.core.checks.CheckerMajiangHu;
	using CheckerPokerNdN = com.priravo.game.poker.core.checks.CheckerPokerNdN;
	using CheckerPokerShunFixedLenth = com.priravo.game.poker.core.checks.CheckerPokerShunFixedLenth;
	using CheckerPokerSameNumSameStyle = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyle;

	public class KDDMajiangHuChecker : AbstractPokerTypeChecker
	{

		/// <summary>
		/// A shared instance, built once when the type is initialised.
		/// </summary>
		public static readonly KDDMajiangHuChecker instance = new KDDMajiangHuChecker();

		public KDDMajiangHuChecker()
		{
			CheckerPokerShunFixedLenth checkerShunzi = new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true);

			CheckerPokerSameNumSameStyle checkerKezi = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true);

			// Components are offered in this order: the same-number checker first, then the run
			// checker.
			IPokerTypeChecker[] jianquechecker = new IPokerTypeChecker[]{checkerKezi, checkerShunzi};
			CheckerPokerSameNumSameStyle checkerJiang = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_LE2_SAME, 2, false, true);

			CheckerMajiangHu pinHu = new CheckerMajiangHu(PokerType.POKER_TYPE_HU, jianquechecker, checkerJiang);
			regChecker(pinHu);

			//添加一串红检查

			CheckerPokerNdN checkerNetRed = new CheckerPokerNdN(PokerType.POKER_TYPE_NET_RED, 2, 6, 2, 1);
			regChecker(checkerNetRed);
		}

		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			// Returns the first entry; an empty array throws IndexOutOfRangeException.
			return pokers[0];
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			// Every pair of types compares as equal.
			return 0;
		}
	}

}
