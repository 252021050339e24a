/*
 * Registers one POKER_TYPE_HU check from same-number and run components, plus a pair conditioned
 * on a 2-5-8 code check that has X pokers enabled.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using IPokerTypeChecker = com.priravo.game.poker.core.IPokerTypeChecker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using CheckerMajiangHu = com.priravo.game.poker.core.checks.CheckerMajiangHu;
	using CheckerPokerShunFixedLenth = com.priravo.game.poker.core.checks.CheckerPokerShunFixedLenth;
	using CheckerPokerSameNumSameStyle = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyle;
	using CheckerPokerSameNumSameStyleCondition = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyleCondition;
	using CheckerPokerSpecified = com.priravo.game.poker.core.checks.CheckerPokerSpecified;
	using Poker = com.priravo.game.poker.core.Poker;

	public class MajiangPinHu258Checker : AbstractPokerTypeChecker
	{

	  public static readonly MajiangPinHu258Checker instance = new MajiangPinHu258Checker();

	  public MajiangPinHu258Checker()
	  {
				// Nine codes from getPokerCode, three for each of 2, 5 and 8. The same list is
				// also built in GSMajiangTypeChecker and MajiangChangShaChecker.
				short[] iPokers = new short[]{Poker.getPokerCode(2, 0), Poker.getPokerCode(2, 1), Poker.getPokerCode(2, 2), Poker.getPokerCode(5, 0), Poker.getPokerCode(5, 1), Poker.getPokerCode(5, 2), Poker.getPokerCode(8, 0), Poker.getPokerCode(8, 1), Poker.getPokerCode(8, 2)};
				CheckerPokerSpecified jiang258Checker = new CheckerPokerSpecified(0, 1, 14, iPokers, true, true);
				jiang258Checker.xPokerEnable = true; //258granted x poker
				// Here 1152 is the pair checker's type and the hu itself is POKER_TYPE_HU.
				// MajiangChangShaChecker does the reverse: it uses 1152 for the hu and
				// POKER_NUM_LE2_SAME for the pair.
				CheckerPokerSameNumSameStyleCondition jiangCondition = new CheckerPokerSameNumSameStyleCondition(1152, 2, false, true, jiang258Checker);
				// The components are created inline, same-number first, and are not shared with
				// any other checker.
				CheckerMajiangHu pinHu258 = new CheckerMajiangHu(PokerType.POKER_TYPE_HU, new IPokerTypeChecker[]{new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true), new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true)}, jiangCondition);
				regChecker(pinHu258);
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
