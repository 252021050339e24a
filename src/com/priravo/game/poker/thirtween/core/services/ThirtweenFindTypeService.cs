/*
 * Cycles through every combination of one hand type found in the current hand. setPokerList only
 * stores the array and marks it changed. The next findNext sorts it, runs the checker registered
 * for this type, lets onFound adjust the results, caches them and returns the first. Each later
 * call returns the next cached result, wrapping back to the start.
 */
using com.priravo.net;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.thirtween.fujian1.core;

namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// Hints of one type: every combination of the type found in the hand, one after the other.
	/// The service's type is the checker's type.
	/// </summary>
	public class ThirtweenFindTypeService:IPokerService
	{
		private int _type;
		private short[] pokerList=null;
		private bool pokerListChanged=false;
		PokerType[] pTypes=null;
		private int showIndex=-1;
		public ThirtweenFindTypeService(int type)
		{
			_type = type;
		}
		
		public int getPokerServiceType()
		{
			return _type;
		}
		
		public void setPokerList(short[] pokers)
		{
			pokerList = pokers;
			pokerListChanged = true;
		}
		
		public PokerType findNext(AbstractPokerTypeChecker checker)
		{
			if (pokerList != null)
			{
				if (pokerListChanged)
				{
					pokerListChanged = false;
					// Sorts the caller's own array in place, because pokerList is the same
					// reference that was passed to setPokerList.
					Poker.sort(pokerList,ThirtweenSorter.instance);
					
					IPokerTypeChecker tChecker = checker.getChecker(_type);
					// Multi-result checkers list the combinations themselves; any other checker
					// goes through getAllTypeIntersection2.
					if (tChecker is IPokerTypeCheckerMul)
					{
                        pTypes = (tChecker as IPokerTypeCheckerMul).checkMul(pokerList, ThirtweenSorter.instance);
					}
					else
					{
                        pTypes = PokerCheckerUtils.getAllTypeIntersection2(tChecker, pokerList, ThirtweenSorter.instance);
					}
					onFound(pTypes);
					if (pTypes != null && pTypes.Length > 0)
					{
						showIndex = 0;
						return pTypes[showIndex];
					}
					else
					{
						showIndex = -1;
					}
				}
				else
				{
					if (pTypes != null && pTypes.Length > 0)
					{
						// With 3 cached results, successive calls return indexes 0, 1, 2, 0, 1 and
						// so on.
						showIndex++;
						if (showIndex >= pTypes.Length)
						{
							showIndex = 0;
						}
					}
					// After an empty search showIndex stays -1, so null is returned until
					// setPokerList is called again.
					if (showIndex != -1)
					{
						return pTypes[showIndex];
					}
				}
			}
			return null;
		}

		protected virtual void onFound(PokerType[] types)
		{
		}
	}
}
