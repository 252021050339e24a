/*
 * Checks that a whole hand splits into groups. An optional condition checker must pass first. An
 * optional first checker then supplies candidate leading groups, and for each candidate the
 * leftover cards go to PokerTypeSliceUtils2.getBestSpliceType with the child checkers. The first
 * candidate whose remainder splits wins, and its cards plus all child groups are copied into one
 * array under this checker's type. Without a first checker, the whole hand is split directly.
 */
using System;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 用于判断牌完全符合条件的检查
  /// </summary>
  public class CheckerMajiangHu : IPokerTypeChecker {
	/// <summary>
	/// 是否需要反转牌列表进行检查
	/// </summary>
	public bool reversalMode;
	/// <summary>
	/// 回退的牌是否优化到后面
	/// </summary>
	public bool firstCheckAddLaterMode;

	private int _pokerType;
	/// <summary>
	/// Chooses how candidate first groups are collected when firstChecker is not an
	/// IPokerTypeCheckerMul. The default value 0 is findAllIntersection, which uses the default
	/// branch.
	/// </summary>
	public FindAllMode findAllMode;
	private IPokerTypeChecker conditionChecker;
	private IPokerTypeChecker firstChecker;
	private int _minTotal = 1;
	private IPokerTypeChecker[] childrenChekers;
	public CheckerMajiangHu(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker) {
	  _pokerType = pokerType;
	  this.firstChecker = firstChecker;
	  this.childrenChekers = childrenChekers;
	}
	public CheckerMajiangHu(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker, IPokerTypeChecker conditionChecker) {
	  _pokerType = pokerType;
	  this.firstChecker = firstChecker;
	  this.childrenChekers = childrenChekers;
	  this.conditionChecker = conditionChecker;
	}

	public CheckerMajiangHu(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker, IPokerTypeChecker conditionChecker, bool reversalMode, bool firstCheckAddLaterMode) {
	  _pokerType = pokerType;
	  this.firstChecker = firstChecker;
	  this.childrenChekers = childrenChekers;
	  this.conditionChecker = conditionChecker;
	  this.reversalMode = reversalMode;
	  this.firstCheckAddLaterMode = firstCheckAddLaterMode;
	}

	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, - 1);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {

	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }

	  //检查特殊条件是否满足
	  if (conditionChecker != null) {
		if (conditionChecker.check (sortedPokers, ps) == null) {
		  return null;
		}
	  }

	  // The reversal works on a copy, so the caller's array keeps its order. The result cards then
	  // follow the reversed order.
	  if (reversalMode) {//如果为反转检查模式就先进性反转
		short[] reversalPokers = sortedPokers;//备份原始牌列表
		//复制原始牌列表
		reversalPokers = new short[sortedPokers.Length];//复制原始对象
		Array.ConstrainedCopy (sortedPokers, 0, reversalPokers, 0, sortedPokers.Length);//复制原始牌组牌组
		Array.Reverse (reversalPokers);
		sortedPokers = reversalPokers;
	  }

	  short[] resultPokers = new short[sortedPokers.Length];//结果牌组
	  int resultPokersTotal = 0;
	  PokerType[] firstTypes = null;
	  if (firstChecker != null) {
		if (firstChecker is IPokerTypeCheckerMul) {
		  firstTypes = ((IPokerTypeCheckerMul) firstChecker).checkMul (sortedPokers, ps);
		} else {
		  switch (findAllMode) {
		  case CheckerMajiangHu.FindAllMode.findAllNoIntersection:
			firstTypes = PokerCheckerUtils.getAllType (firstChecker, sortedPokers, ps, false);
			break;
		  case CheckerMajiangHu.FindAllMode.findAllIntersection2:
			firstTypes = PokerCheckerUtils.getAllType2 (firstChecker, sortedPokers, ps, true);
			break;
		  default:
			firstTypes = PokerCheckerUtils.getAllType (firstChecker, sortedPokers, ps, true);
			break;
		  }
		}
		// A first checker that finds nothing fails the whole check; there is no fallback to
		// splitting the full hand.
		if (firstTypes == null) {
		  return null;
		}
	  }
	  PokerType[] bestSplitTypes = null;
	  if (firstTypes != null) {
		int firstIndex = 0;
		int num = firstTypes.Length;
		for (; firstIndex < num; firstIndex ++) {//遍历所有1级牌组
		  PokerType firstType = firstTypes [firstIndex];
		  short[] subPokers = PokerUtils.getSubPokers (sortedPokers, firstType.pokers);
		  // A first group that uses every card is itself the answer. The candidate object from
		  // firstTypes is retyped in place and returned.
		  if (subPokers == null || subPokers.Length == 0) {
			firstType.type = getPokerType ();
			return firstType;
		  }
		  //校验剩下的牌是不是都符合牌型要求的
		  bestSplitTypes = PokerTypeSliceUtils2.getBestSpliceType(childrenChekers, subPokers, ps, true, null);
		  if (bestSplitTypes != null) {
			// In later mode the first group goes at the tail of resultPokers, leaving the front
			// for the child groups. Otherwise it goes first and the child groups follow it.
			if (firstCheckAddLaterMode) {
			  Array.ConstrainedCopy (firstType.pokers, 0, resultPokers, resultPokers.Length - firstType.pokers.Length, firstType.pokers.Length);
			} else {
			  Array.ConstrainedCopy (firstType.pokers, 0, resultPokers, resultPokersTotal, firstType.pokers.Length);
			  resultPokersTotal += firstType.pokers.Length;
			}
			break;
		  } 
		}
	  } else {
		//如果没有1级牌组 那就直接检查所有2级牌组
		bestSplitTypes = PokerTypeSliceUtils2.getBestSpliceType(childrenChekers, sortedPokers, ps, true, null);
	  }

	  // If no candidate worked, bestSplitTypes is still null, either from the last try or because
	  // no try ran, so null is returned.
	  if (bestSplitTypes != null) {

		//遍历各种牌型 拷贝
		int i = 0;
		int len = bestSplitTypes.Length;
		for (; i < len; i ++) {
		  PokerType pokerType = bestSplitTypes [i];
		  //添加这种牌组  
		  Array.ConstrainedCopy (pokerType.pokers, 0, resultPokers, resultPokersTotal, pokerType.pokers.Length);
		  resultPokersTotal += pokerType.pokers.Length;
		}

		// resultPokers is sized to the whole hand, so any slots no group filled stay 0.
		return new PokerType() {
		  type = getPokerType(),
		  pokers = resultPokers
		};
	  } else {
		return null;
	  }
	}

	/// <summary>
	/// 全面查找的模式
	/// </summary>
	public enum FindAllMode {
	  findAllIntersection = 0,
	  findAllIntersection2 = 1,//相交优化2
		findAllNoIntersection = 2//不相交
	}
  }
}				
