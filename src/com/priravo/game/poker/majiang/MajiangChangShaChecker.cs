/*
 * Adds the ChangSha hand types on top of MajiangTypeChecker: a 4-same check, an NdN dai check, a
 * hu that forbids 2-5-8 tiles, a type-1026 check over the 2-5-8 codes, a 4-2-2-3 NdN check with
 * X-poker modes off, and a hu whose pair must pass the 2-5-8 check. One 2-5-8 code array and one
 * checkerJiang258 feed several of these checks, so changing either one changes every check that
 * uses it.
 */
namespace com.priravo.game.poker.majiang {
	using CheckerMajiangHu = com.priravo.game.poker.core.checks.CheckerMajiangHu;
	using CheckerAnyPoker = com.priravo.game.poker.core.checks.CheckerAnyPoker;
	using IPokerTypeChecker = com.priravo.game.poker.core.IPokerTypeChecker;
	using CheckerCondision = com.priravo.game.poker.core.checks.CheckerCondision;
	using CheckerPokerSpecified = com.priravo.game.poker.core.checks.CheckerPokerSpecified;
	using CheckerPokerNdN = com.priravo.game.poker.core.checks.CheckerPokerNdN;
	using CheckerPokerShunFixedLenth = com.priravo.game.poker.core.checks.CheckerPokerShunFixedLenth;
	using CheckerPokerSameNumSameStyle = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyle;
	using CheckerPokerSameNumSameStyleCondition = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyleCondition;
	using Poker = com.priravo.game.poker.core.Poker;
	using PokerType = com.priravo.game.poker.core.PokerType;

	public class MajiangChangShaChecker : MajiangTypeChecker
	{

	   public static readonly MajiangChangShaChecker instance = new MajiangChangShaChecker();

	   public MajiangChangShaChecker()
	   {

		  //只支持4张牌
		  CheckerPokerSameNumSameStyle jtcaiDanChecker = new CheckerPokerSameNumSameStyle(1028, 4, false, true);
		  regChecker(jtcaiDanChecker);

		  CheckerPokerNdN daiChecker = new CheckerPokerNdN(1040, 3, 1, 3, 1);

		  regChecker(daiChecker);

		  //258将
		  short[] jiangpokers = new short[]{Poker.getPokerCode(2, 0), Poker.getPokerCode(2, 1), Poker.getPokerCode(2, 2), Poker.getPokerCode(5, 0), Poker.getPokerCode(5, 1), Poker.getPokerCode(5, 2), Poker.getPokerCode(8, 0), Poker.getPokerCode(8, 1), Poker.getPokerCode(8, 2)};
		  // Used twice: as the forbidden condition of the 1032 hu and as the pair condition of
		  // pinHu258.
		  CheckerPokerSpecified checkerJiang258 = new CheckerPokerSpecified(0, 1, 14, jiangpokers, true, true);

		  // Type 1032 treats any 13 or 14 tiles as one component with no pair checker. The
		  // CheckerCondision with checkerJiang258 in its "not" slot forbids any 2-5-8 tile.
		  CheckerMajiangHu pinHu = new CheckerMajiangHu(1032, new IPokerTypeChecker[]{new CheckerAnyPoker(0, 13, 14)}, null, new CheckerCondision(null, null, new IPokerTypeChecker[]{checkerJiang258}));

			regChecker(pinHu);

		  //扎123
		  CheckerPokerSpecified checkerZa123 = new CheckerPokerSpecified(1026, 14, 14, jiangpokers, true, true);
		  regChecker(checkerZa123);

			//一块板
			CheckerPokerNdN checkerFour = new CheckerPokerNdN(524288, 4, 2, 2, 3);
			regChecker(checkerFour);
			// Only checkerFour has its X-poker modes turned off here.
			checkerFour.allowAllXPokerMode = false;
			checkerFour.allowXPokerMode = false;
			checkerFour.daiAllowXPokerMode = false;

		  CheckerPokerSameNumSameStyle gangChecker = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true);

		  CheckerPokerShunFixedLenth shunChecker = new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true);

		  IPokerTypeChecker[] components = new IPokerTypeChecker[]{gangChecker, shunChecker};
		  CheckerPokerSameNumSameStyleCondition jiangCondition = new CheckerPokerSameNumSameStyleCondition(PokerType.POKER_NUM_LE2_SAME, 2, false, true, checkerJiang258);

		  // 1152 is also the type that GSMajiangTypeChecker gives its 2-5-8 pair hu.
		  CheckerMajiangHu pinHu258 = new CheckerMajiangHu(1152, components, jiangCondition);
		  regChecker(pinHu258);

	   }
	}

}
