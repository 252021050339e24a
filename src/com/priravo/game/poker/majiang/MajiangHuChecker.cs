/*
 * Registers a POKER_TYPE_HU check from same-number and run components plus a pair checker, then a
 * POKER_TYPE_NET_RED check. The arguments match KDDMajiangHuChecker and MajiangKDDTingHuChecker.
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

	public class MajiangHuChecker : AbstractPokerTypeChecker
	{

	  public static readonly MajiangHuChecker instance = new MajiangHuChecker();

	  public MajiangHuChecker()
	  {
		 CheckerPokerSameNumSameStyle checkerKezi = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true);

		 //同花色顺子
		 CheckerPokerShunFixedLenth checkerShunzi = new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true);

		 // Component order is the same-number checker first, then the run checker.
		 IPokerTypeChecker[] jianquechecker = new IPokerTypeChecker[]{checkerKezi, checkerShunzi};
		 // The pair checker is kept out of the component list and passed to CheckerMajiangHu as
		 // its own argument.
		 CheckerPokerSameNumSameStyle checkerJiang = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_LE2_SAME, 2, false, true);
		 CheckerMajiangHu pinHu = new CheckerMajiangHu(PokerType.POKER_TYPE_HU, jianquechecker, checkerJiang);
		 regChecker(pinHu);
		 CheckerPokerNdN checkerNetRed = new CheckerPokerNdN(PokerType.POKER_TYPE_NET_RED, 2, 6, 2, 1);
		 regChecker(checkerNetRed);

	  }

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
		 // Every pair of types compares as equal.
		 return 0;
	  }
	}

}
