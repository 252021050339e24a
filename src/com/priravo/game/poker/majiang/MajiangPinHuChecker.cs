/*
 * Registers a single POKER_TYPE_HU check from same-number and run components plus a pair.
 * MajiangHongZhongChecker extends this class, so this constructor runs before that subclass adds
 * its own check.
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

	public class MajiangPinHuChecker : AbstractPokerTypeChecker
	{

	  public static readonly MajiangPinHuChecker instance = new MajiangPinHuChecker();

	  public MajiangPinHuChecker()
	  {
		 CheckerPokerSameNumSameStyle kezichecker = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true);

		 //同花色顺子
		 CheckerPokerShunFixedLenth shunzichecker = new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true);
		 IPokerTypeChecker[] jianquechecker = new IPokerTypeChecker[]{kezichecker, shunzichecker};
		 CheckerPokerSameNumSameStyle jiangChecker = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_LE2_SAME, 2, false, true);
		 CheckerMajiangHu pinHu = new CheckerMajiangHu(PokerType.POKER_TYPE_HU, jianquechecker, jiangChecker);
		 // This is the only check this class registers; the NET_RED check found in
		 // MajiangHuChecker is not added.
		 regChecker(pinHu);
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
