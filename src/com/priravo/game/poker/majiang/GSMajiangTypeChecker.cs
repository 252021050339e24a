/*
 * Builds the GS hand checkers and chooses between two hu readings of a hand. The constructor
 * registers several kinds of checker: single, pair and run checkers, same-number checkers, the two
 * honour rang checkers, an Or of component types and two hu checkers. The filter31 bits decide,
 * through getFilterCheckers, whether types 1028 and 1026 may serve as hu components. Two
 * CheckerHuScoreTypesMaker instances share one component list and the gsCC scorer and differ only
 * in their pair checker. checkGetHuPokerTypes runs them and returns the reading that gsCC scores
 * higher.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using IPokerTypeChecker = com.priravo.game.poker.core.IPokerTypeChecker;
	using Majiang = com.priravo.game.poker.core.Majiang;
	using Poker = com.priravo.game.poker.core.Poker;
	using PokerType = com.priravo.game.poker.core.PokerType;
	using CheckerCombinationRang = com.priravo.game.poker.core.checks.CheckerCombinationRang;
	using CheckerMajiangHu = com.priravo.game.poker.core.checks.CheckerMajiangHu;
	using CheckerPokerCombinationSpec = com.priravo.game.poker.core.checks.CheckerPokerCombinationSpec;
	using CheckerPokerJia = com.priravo.game.poker.core.checks.CheckerPokerJia;
	using CheckerPokerShunFixedLenth = com.priravo.game.poker.core.checks.CheckerPokerShunFixedLenth;
	using CheckerPokerSingle = com.priravo.game.poker.core.checks.CheckerPokerSingle;
	using CheckerPokerSpecified = com.priravo.game.poker.core.checks.CheckerPokerSpecified;
	using CheckerPokerSameNumSameStyle = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyle;
	using CheckerPokerSameNumSameStyleCondition = com.priravo.game.poker.core.checks.CheckerPokerSameNumSameStyleCondition;
	using CheckerTypesAdd = com.priravo.game.poker.core.checks.CheckerTypesAdd;
	using CheckerTypesOr = com.priravo.game.poker.core.checks.CheckerTypesOr;

	public class GSMajiangTypeChecker : AbstractPokerTypeChecker
	{
		/// <summary>
		/// Bit flags for filter31: HEI31 keeps type-1028 checkers in the component lists, HONG31
		/// keeps type-1026 checkers, and ALL31 keeps both.
		/// </summary>
		public const int HEI31 = 1;
		public const int HONG31 = 2;
		public const int ALL31 = 3;

		/// <summary>
		/// The shared instance is built with HONG31 only, so the type-1028 checker is left out of
		/// its component lists.
		/// </summary>
		public static readonly GSMajiangTypeChecker instance = new GSMajiangTypeChecker(HONG31);

		//保存一个checker实例
		private CheckerHuScoreTypesMaker jiangHuMaker;

		private CheckerHuScoreTypesMaker pinHuMaker;

		/// <summary>
		/// One scorer serves both makers and the comparison in checkGetHuPokerTypes, so both
		/// readings are scored by the same rules.
		/// </summary>
		private GSMJHuScoreCount gsCC = new GSMJHuScoreCount();

		/// <summary>
		/// Returns a new array of the checkers that pass the filter, in their original order. A
		/// type-1028 checker is dropped unless HEI31 is set, and a type-1026 checker is dropped
		/// unless HONG31 is set. Survivors go into a full-length scratch array first and are then
		/// copied into an array of exact size. Example with filter 2: (2 &amp; 1) is 0, so 1028 is
		/// dropped; (2 &amp; 2) is 2, so 1026 stays. If every checker is dropped, the result is
		/// empty, not null.
		/// </summary>
		private static IPokerTypeChecker[] getFilterCheckers(IPokerTypeChecker[] allChecks, int filter)
		{
			int i = 0;
			int n = allChecks.Length;
			int index = 0;
			IPokerTypeChecker[] rescheckers = new IPokerTypeChecker[allChecks.Length];
			for (; i < n; i++)
			{
				IPokerTypeChecker checker = allChecks[i];
				bool issue = true;
				if ((filter & HEI31) != HEI31 && checker.getPokerType() == 1028)
				{
					issue = false;
				}
				if ((filter & HONG31) != HONG31 && checker.getPokerType() == 1026)
				{
					issue = false;
				}
				if (issue)
				{
					rescheckers[index] = checker;
					index++;
				}
			}
			IPokerTypeChecker[] res = new IPokerTypeChecker[index];
			i = 0;
			n = index;
			for (; i < n; i++)
			{
				res[i] = rescheckers[i];
			}
			return res;
		}

		/// <summary>
		///  31打法，31如下定义：
		///  HEI31=1;
		///  HONG31=2;
		/// ALL31=HEI31|HONG31;
		/// </summary>
		/// <param name="filter31"> </param>
		public GSMajiangTypeChecker(int filter31)
		{

			//单张
			regChecker(new CheckerPokerSingle(2));

			//对子检测
			CheckerPokerJia jiaChecker = new CheckerPokerJia(4, 2, true);
			regChecker(jiaChecker);

			regChecker(new CheckerPokerShunFixedLenth(8, 2, true));

			//二张同数字检测
			regChecker(new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_LE2_SAME, 2, false, true));

			//三张同数字检测
			regChecker(new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true));
			//四张同数字检测
			regChecker(new CheckerPokerSameNumSameStyle(128, 4, false, true));

			//东南西北
			CheckerCombinationRang rangScorer1 = new CheckerCombinationRang(1028, 3, new CheckerTypesAdd(0, new IPokerTypeChecker[]{ new CheckerPokerCombinationSpec(0, new short[]{ Majiang.CODE_FENG_DONG, Majiang.CODE_FENG_NAN, Majiang.CODE_FENG_XI, Majiang.CODE_FENG_BEI }), new CheckerPokerSpecified(0, 1, 14, new short[]{ Poker.getPokerCode(Majiang.MAJIANG_WAN, 0), Poker.getPokerCode(Majiang.MAJIANG_WAN, 1), Poker.getPokerCode(Majiang.MAJIANG_WAN, 2) }) }));
			// rangScorer1 and rangScorer2 are registered whatever filter31 is; the filter only
			// shapes the Or list and the hu component list below.
			regChecker(rangScorer1);

			//中发白
			CheckerCombinationRang rangScorer2 = new CheckerCombinationRang(1026, 3, new CheckerTypesAdd(0, new IPokerTypeChecker[]{ new CheckerPokerCombinationSpec(0, new short[]{ Majiang.CODE_FENG_ZHONG, Majiang.CODE_FENG_FA, Majiang.CODE_FENG_BAI }), new CheckerPokerSpecified(0, 1, 14, new short[]{ Poker.getPokerCode(Majiang.MAJIANG_WAN, 0), Poker.getPokerCode(Majiang.MAJIANG_WAN, 1), Poker.getPokerCode(Majiang.MAJIANG_WAN, 2) }) }));
			regChecker(rangScorer2);

			//杠子
			CheckerPokerSameNumSameStyle gangChecker = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_GE3_SAME, 3, false, true);

			//顺子
			CheckerPokerShunFixedLenth shunChecker = new CheckerPokerShunFixedLenth(PokerType.POKER_TYPE_SHUN_FIXED_LENTH, 3, true);

			IPokerTypeChecker[] cs = getFilterCheckers(new IPokerTypeChecker[]{rangScorer1, rangScorer2, shunChecker}, filter31);
			CheckerTypesOr typeScore = new CheckerTypesOr(64, cs);

			regChecker(typeScore);

			// This one filtered list is shared by pinHu, pinHuHZ and both makers, so a single
			// filter31 choice governs every hu reading.
			IPokerTypeChecker[] filterCheckers = getFilterCheckers(new IPokerTypeChecker[]{shunChecker, rangScorer1, rangScorer2, gangChecker}, filter31);
			CheckerPokerSameNumSameStyle jiangChecker = new CheckerPokerSameNumSameStyle(PokerType.POKER_NUM_LE2_SAME, 2, false, true);

			CheckerMajiangHu pinHu = new CheckerMajiangHu(PokerType.POKER_TYPE_HU, filterCheckers, jiangChecker);
			regChecker(pinHu);

			//258将
			//258---2、5、8
			short[] _iHZpokers = new short[]{Poker.getPokerCode(2, 0), Poker.getPokerCode(2, 1), Poker.getPokerCode(2, 2), Poker.getPokerCode(5, 0), Poker.getPokerCode(5, 1), Poker.getPokerCode(5, 2), Poker.getPokerCode(8, 0), Poker.getPokerCode(8, 1), Poker.getPokerCode(8, 2)};
			IPokerTypeChecker hzJiangChecker = new CheckerPokerSpecified(0, 1, 14, _iHZpokers, true, true);
			CheckerPokerSameNumSameStyleCondition jiang258Checker = new CheckerPokerSameNumSameStyleCondition(17, 2, false, true, hzJiangChecker);

			// Type 1152 marks the hu whose pair is checked by jiang258Checker; pinHu uses the
			// plain jiangChecker under POKER_TYPE_HU.
			CheckerMajiangHu pinHuHZ = new CheckerMajiangHu(1152, filterCheckers, jiang258Checker);
			regChecker(pinHuHZ);


			//创建小记生成器
			this.pinHuMaker = new CheckerHuScoreTypesMaker(PokerType.POKER_TYPE_HU, filterCheckers, jiangChecker, this.gsCC);
			// Same type, component list and scorer as pinHuMaker; only the pair checker differs.
			this.jiangHuMaker = new CheckerHuScoreTypesMaker(PokerType.POKER_TYPE_HU, filterCheckers, jiang258Checker, this.gsCC);
		}

		/// <summary>
		/// 主入口，检查一手牌，返回对应的牌形集合 </summary>
		/// <param name="sortedPokers">
		/// @return </param>
		public PokerType[] checkGetHuPokerTypes(short[] sortedPokers, IPokerAccount ps, bool checkJiang)
		{
			PokerType[] pinHuPtypes = this.pinHuMaker.check(sortedPokers, ps);
			if (checkJiang)
			{
				PokerType[] jiangHuTypes = this.jiangHuMaker.check(sortedPokers, ps);
				// The 2-5-8 reading wins ties: if both readings score 6, jiangHuTypes is returned.
				// A null 2-5-8 result falls back to the plain reading.
				if (jiangHuTypes != null && this.gsCC.getHuxi(jiangHuTypes) >= this.gsCC.getHuxi(pinHuPtypes))
				{
					return jiangHuTypes;
				}
			}
			return pinHuPtypes;
		}

		/// <summary>
		/// GS index 1 </summary>
		/// <param name="pokers">
		/// @return </param>
		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			// Returns the first entry, so the result depends on the order the caller passes; an
			// empty array throws IndexOutOfRangeException.
			return pokers[0];
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			return 0;
		}
	}

}
