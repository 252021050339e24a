/*
 * Finds every zipai card group a hand can form and keeps that list current as cards arrive. The
 * work is delegated to PokerCheckerUtils with ZipaiTypeChecker and fixed type-mask lists.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.zipai
{
	public class ZipaiCheckerUtils : PokerCheckerUtils
	{
		public ZipaiCheckerUtils()
		{
		}
		
		
		/**
		 * 根据牌型玩法配置，以及新加入的牌求胡牌类型
		 * @param sortedPokers
		 * @return 
		 * 
		 */		
		public static PokerType[] resynPokersFromPokerTypes(PokerType[] pTypes, short[] newPokers, IPokerAccount ps){
			if(newPokers == null){
				return null;	
			}
			
			// With no earlier types, the list is computed from scratch for the new cards.
			if(pTypes == null){
				
				return getSortedAllAvailablePokerTypes(newPokers, ps);
			}
			
			PokerType[] ptvec = PokerTypeUtils.removePokersFromPokerTypes(pTypes, newPokers);
			
			if(newPokers != null){
				short[] typePokers = PokerTypeUtils.getPokersByPokerTypes(ptvec);
				//筛选
				short[] filtedPokers = PokerUtils.getSubPokers2(newPokers, typePokers);
				if(filtedPokers != null && filtedPokers.Length > 0){
					PokerType[] append = getSortedAllAvailablePokerTypes(filtedPokers, ps);
					ptvec = PokerCheckerUtils.merge(ptvec,append);
				}
			}
			return ptvec;
		}


		/**
		 * 获取排序后的可选牌组合
		 * @return 
		 * 
		 */
		public static PokerType[] getSortedAllAvailablePokerTypes( short[] sortedPokers , IPokerAccount ps  ){
			PokerType[] ptv = getAllAvailablePokerTypes(sortedPokers, ps);
			//默认升序.type为0的牌型一定在最后
			System.Array.Sort<PokerType>(ptv, (PokerType x, PokerType y) => {
				PokerType lpt = x;
				PokerType gpt = y;
				//type=0最后
				if(lpt.type == 0 || gpt.type == 0){
					return gpt.type - lpt.type;
				}

				short lc = lpt.pokers[0];
				short gc = gpt.pokers[0];
				int temp;
				int lpoint;
				
				//比较第一张
				temp = Poker.getPokerValue(lc);
				lpoint = Poker.getPokerValue(gc);
				// Otherwise groups sort by their first card's value, ascending. On equal values a
				// style-1 group comes before a style-0 one, since y's style minus x's style is
				// then negative.
				if(temp != lpoint){
					return temp - lpoint;
				}
				
				temp = Poker.getPokerStyle(lc);
				lpoint = Poker.getPokerStyle(gc); 
				
				return lpoint-temp;
			});
			
			return ptv;
		}
		
		/**
		 * 根据排过序的牌检查出所有对应玩法的牌型
		 * @param sortedPokers
		 * @return 
		 * 
		 */		
		public static PokerType[] getAllAvailablePokerTypes(short[] sortedPokers, IPokerAccount ps){
			return PokerCheckerUtils.getAllAvailablePokerTypes(sortedPokers, ps, new int[]{128, 32, 256, 16, 514, 516, 513, 515, 64, 11, 10, 8, 9, 4, 2},
				new int[]{16}/*排除出牌多出的箭头，格化求可胡出的牌型*/, ZipaiTypeChecker.instance, 3,3);
		}
		
		
		public static PokerType[] getAllAvailableHuXiPokerTypes(short[] sortedPokers, IPokerAccount ps){
			// These six masks are exactly the types that ZipaiHuXiCount.getHuxiByPokerType scores
			// above zero. The same array also serves as the exclusion list.
			int[] pokerTypeMasks = new int[]{128, 32, 514, 516, 515, 513};
			
			return PokerCheckerUtils.getAllAvailablePokerTypes(sortedPokers, ps, pokerTypeMasks,
					pokerTypeMasks/*排除出牌多出的箭头，格化求可胡出的牌型*/, ZipaiTypeChecker.instance, 0);
		}

	}
}
