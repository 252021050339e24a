/*
 * Splits a sorted hand into scored groups. An optional condition checker must match first. Then
 * each candidate from firstChecker is removed in turn, and the rest of the hand is split by
 * PokerTypeSliceUtils2.getBestSpliceType with the child checkers, keeping the split that huxiCount
 * scores highest. Without firstChecker, the whole hand goes straight to getBestSpliceType.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.majiang
{
	public class CheckerHuScoreTypesMaker
	{
		private int _pokerType;

		private  IPokerTypeChecker conditionChecker;

        /// <summary>
        /// _minTotal is 1, so a null or empty hand returns null before any checker runs.
        /// </summary>
        private int _minTotal = 1;
		
		private IPokerTypeChecker firstChecker;
		private IPokerTypeChecker[] childrenChekers;
		
		private HuScoreCount huxiCount;
		
		public CheckerHuScoreTypesMaker(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker, HuScoreCount huxiCount)
		{
			_pokerType = pokerType;
			this.firstChecker = firstChecker;
			this.childrenChekers = childrenChekers;
			this.huxiCount = huxiCount;
		}
		
		public CheckerHuScoreTypesMaker(int pokerType, IPokerTypeChecker[] childrenChekers, IPokerTypeChecker firstChecker, HuScoreCount huxiCount, IPokerTypeChecker conditionChecker)
		{
			_pokerType = pokerType;
			this.firstChecker = firstChecker;
			this.childrenChekers = childrenChekers;
			this.conditionChecker = conditionChecker;
			this.huxiCount = huxiCount;
		}

        public int getPokerType() {
            return _pokerType;
		}

		public PokerType[] check(short[] sortedPokers, IPokerAccount ps){
			
			return check(sortedPokers, ps, (short)0, -1, -1);
			
		}
		
		public PokerType[] check(short[] sortedPokers, IPokerAccount ps, short minPokerCode,int maxPokerTotal,int _minPokerTotal){
			
			if(sortedPokers == null || sortedPokers.Length < _minTotal)
			{
				return null;
			}
			
			if(conditionChecker != null && conditionChecker.check(sortedPokers, ps) == null)
			{
				return null;
			}
			
			
			PokerType[] mergePTypes;
			
			PokerType[] allFirstTypes = null;
			
			if(firstChecker != null)
			{
				// Candidates are found in intersection mode, so they may overlap; if none are
				// found, the hand fails.
				allFirstTypes = PokerCheckerUtils.getAllType(firstChecker, sortedPokers, ps,true);
				
				if(allFirstTypes == null)
				{
					return null;
				}
			}
			
			if(allFirstTypes != null)
			{
				int first =0 , firstTotal = allFirstTypes.Length;
				
				short[] tempPokers;
				PokerType firstType;
				
				PokerType[] bestTypes = null;
				
				int maxHuxi = -1;
				
				for (; first < firstTotal; first++ )
				{
					firstType = allFirstTypes[first];
					
					tempPokers = PokerUtils.getSubPokers(sortedPokers, firstType.pokers);
					
					// A candidate that uses up the whole hand is returned at once, alone and
					// retyped to _pokerType, ahead of any later candidate.
					if(tempPokers == null || tempPokers.Length == 0 )
					{
						firstType.type = getPokerType();
						return new PokerType[]{firstType};
					}
					
					mergePTypes = PokerTypeSliceUtils2.getBestSpliceType(childrenChekers, tempPokers, ps, huxiCount);
				
					if(mergePTypes != null)
					{
						int thisHuxi = huxiCount.getHuxi(mergePTypes);
						
						// Using strictly greater keeps the earliest of tied candidates, and
						// because maxHuxi starts at -1, even a score of 0 is kept. The returned
						// array begins with the candidate, whose type is left as found.
						if(thisHuxi > maxHuxi){
							maxHuxi = thisHuxi;
							bestTypes = PokerCheckerUtils.merge(new PokerType[]{firstType}, mergePTypes);
						}
					}
				}
				
				if(bestTypes != null)
				{
					return bestTypes;
				}
				
			}else{
				return PokerTypeSliceUtils2.getBestSpliceType(childrenChekers, sortedPokers, ps, huxiCount);
			}
			
			return null;
			
        }


    	
	}
}
