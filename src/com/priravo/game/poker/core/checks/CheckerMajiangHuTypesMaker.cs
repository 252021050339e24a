/*
 * Splits a hand into a list of groups instead of one merged array. After an optional condition
 * check, each candidate first group from PokerCheckerUtils.getAllType is removed, and the rest is
 * split by PokerTypeSliceUtils.getBestSpliceType with the child checkers. It returns the first
 * candidate merged with its split, or that candidate alone if it used every card, or null.
 */
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 用于判断牌完全符合条件的检查，主要用于获取牌型的
  /// </summary>
  public class CheckerMajiangHuTypesMaker  {
	private int _pokerType;
	private IPokerTypeChecker conditionChecker;
	private IPokerTypeChecker firstChecker;
	private int _minTotal = 1;
	private IPokerTypeChecker[] childrenChekers;
	public CheckerMajiangHuTypesMaker(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker) :this(pokerType, childrenChekers, firstChecker, null){
	
	}
	public CheckerMajiangHuTypesMaker(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker, IPokerTypeChecker conditionChecker){
	  _pokerType = pokerType;
		this.firstChecker = firstChecker;
		this.childrenChekers = childrenChekers;
		this.conditionChecker = conditionChecker;
	}
	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType[] check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, - 1);
	}

	public PokerType[] check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }
	  //检查特殊条件是否满足
	  if (conditionChecker != null) {
		if (conditionChecker.check (sortedPokers, ps) == null) {
		  return null;
		}
	  }

		PokerType[] firstTypes = null;
		if (firstChecker != null) {
			// Candidates are gathered with getAllType and the flag true; there is no mode choice
			// here.
			firstTypes = PokerCheckerUtils.getAllType (firstChecker, sortedPokers, ps, true);
			if (firstTypes == null) {
				return null;
			}
		} 
		PokerType[] bestSplitTypes = null;
		if(firstTypes != null){
			int firstIndex = 0;
			int num = firstTypes.Length;
			for(;firstIndex < num;firstIndex ++){//遍历所有1级牌组
				PokerType firstType = firstTypes[firstIndex];
				short[] subPokers =PokerUtils.getSubPokers(sortedPokers, firstType.pokers);
				if(subPokers == null || subPokers.Length == 0){
					firstType.type = getPokerType();
					return new PokerType[]{firstType};
				}
				//校验剩下的牌是不是都符合牌型要求的
				bestSplitTypes = PokerTypeSliceUtils.getBestSpliceType(childrenChekers, subPokers, ps);
				if(bestSplitTypes != null){
					// Passes the first group ahead of the child groups to PokerCheckerUtils.merge.
					return PokerCheckerUtils.merge(new PokerType[]{firstType}, bestSplitTypes);
				}else{
					continue;
				}
			}
		}else{
				//如果没有1级牌组 那就直接检查所有2级牌组
				return PokerTypeSliceUtils.getBestSpliceType(childrenChekers, sortedPokers, ps);
		}
	  return null;
	}
  }
}				
