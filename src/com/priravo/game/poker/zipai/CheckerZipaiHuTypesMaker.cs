/*
 * Builds one configured hu pattern from a sorted hand, in three steps. First, the optional
 * condition checker must match. Next, the optional first checker supplies candidate leading
 * groups. Finally, the cards left after each candidate are split into groups by the child
 * checkers. The split with the highest hu-xi from ZipaiHuXiCount wins, returned with its leading
 * group merged in front.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.zipai
{
	/**
	 * 胡牌类型检测器，需配置条件检测器，普通牌检测,必须等于条件时才产生该牌类型检测器
	 */
	public class CheckerZipaiHuTypesMaker
	{
		private int _pokerType;
		private IPokerTypeChecker conditionChecker;
		private IPokerTypeChecker firstChecker;
		private IPokerTypeChecker[] childrenChekers;
		/// <summary>
		/// Inputs shorter than this, including empty ones, yield no type.
		/// </summary>
		private int _minTotal = 1;
		private ZipaiHuXiCount huxiCount;

		/// <summary>
		/// This constructor leaves conditionChecker null, so check skips the condition step.
		/// </summary>
		public CheckerZipaiHuTypesMaker( int pokerType , IPokerTypeChecker[] childrenChekers , IPokerTypeChecker firstChecker , ZipaiHuXiCount huxiCount)
		{
			_pokerType=pokerType;
			this.firstChecker = firstChecker;
			this.childrenChekers = childrenChekers;
			this.huxiCount = huxiCount;
		}

		public CheckerZipaiHuTypesMaker( int pokerType , IPokerTypeChecker[] childrenChekers , IPokerTypeChecker firstChecker , ZipaiHuXiCount huxiCount, IPokerTypeChecker conditionChecker)
		{
			_pokerType = pokerType;
			this.firstChecker = firstChecker;
			this.childrenChekers = childrenChekers;
			this.conditionChecker = conditionChecker;
			this.huxiCount = huxiCount;
		}

		public int getPokerType(){
			return _pokerType;
		}
		
		public PokerType[] check( short[] sortedPokers , IPokerAccount ps ){
			return check(sortedPokers, ps, 0, -1, -1);
		}
		
		public PokerType[] check( short[] sortedPokers , IPokerAccount ps , short minPokerCode , int maxPokerTotal , int _minPokerTotal ){
			//没有东西压根就不会检测出来该牌型
			if(sortedPokers == null || sortedPokers.Length < _minTotal){
				return null;
			}

			if(conditionChecker != null && conditionChecker.check(sortedPokers,ps)==null)
				return null;
			//用来记录已成多少牌吧
			int maxTotal = 0;
			//牌型最匹配后返回的牌型
			PokerType[] resultPokerType = null;
			
			//如果求出来胡了还要求有几番，则需要先部分求出胡的序列再且求这个胡的牌展开后是否有几番
			//否则不求有几番就直接是一字部分就搞定了
			//这个有点类似递归查找了
			
			PokerType[] result = null;
			if(firstChecker != null){
				//根据检测器获取所有配置牌型
				result = PokerCheckerUtils.getAllType(firstChecker, sortedPokers, ps, true);
				
				// A configured first checker that finds nothing fails the whole pattern instead of
				// falling back to a plain split.
				if(result == null){//如果需要胡的检测器没有产生必须要有的牌型，那么该牌型无效
					return null;
				}
			}
			if(result != null){
				int i = 0;
				int len = result.Length;
				PokerType pType;
				short[] handPokers;
				PokerType[] tempResult;
				int maxHuxi=-1;
				for (; i < len; i++) 
				{
					pType = result[i];
					//取出剩下的牌
					handPokers = PokerUtils.getSubPokers(sortedPokers, pType.pokers);
					// A candidate that uses up every card is stamped with this maker's type and
					// returned at once, before any later candidate is scored.
					if(handPokers == null || handPokers.Length == 0){
						pType.type = getPokerType();
						return new PokerType[]{pType};
					}
					
					//遍历剩下的牌型搞出来一共的牌型
					//按面子查找
					tempResult = PokerTypeSliceUtils.getBestSpliceType(childrenChekers , handPokers , ps);
					if(tempResult!=null){
						int hx=huxiCount.getHuxi(tempResult);
						// Hu-xi is counted on the remainder's split only, not on pType. Strictly
						// greater keeps the earliest candidate on a tie.
						if(hx>maxHuxi){
							maxHuxi=hx;
							resultPokerType = PokerCheckerUtils.merge(new PokerType[]{pType},tempResult);
						}
					}
				}
				if(resultPokerType!=null)
					return resultPokerType;
				
			}else{
				// Without a first checker, the best split of the whole hand is returned as is: no
				// hu-xi comparison, no type stamped.
				return PokerTypeSliceUtils.getBestSpliceType(childrenChekers , sortedPokers , ps);
			}
			
			return null;
		}
	}

}
