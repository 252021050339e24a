/*
 * Hands out five-card flush hints one at a time for the hand given to setPokerList. The first
 * findNext after a new list builds every TYPE_TONGHUA match, through checkMul when the checker
 * supports it and through getAllTypeIntersection2 otherwise, and returns the first match. Later
 * calls step through the cached matches and wrap around.
 */
using com.priravo.net;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.thirtween.fujian1.core;

namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 同花配对 5张
	/// </summary>
	public class ThirtweenFindTongHua5Service:IPokerService
	{
		//同花
		private int _type;
		private short[] pokerList=null;
		/// <summary>
		/// Only raised by setPokerList, so the matches are rebuilt on the next findNext rather than
		/// when the list is set.
		/// </summary>
		private bool pokerListChanged=false;
		PokerType[] pTypes=null;
		/// <summary>
		/// Index into pTypes of the last hint returned; -1 means there are no matches to cycle
		/// through.
		/// </summary>
		private int showIndex=-1;
		public ThirtweenFindTongHua5Service(int type)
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
					// Poker.sort is called with ThirtweenSorter before the checker runs, the same
					// sorter the checker is given.
					Poker.sort(pokerList,ThirtweenSorter.instance);
					
					IPokerTypeChecker tChecker = checker.getChecker(PokerTypes.TYPE_TONGHUA);
					if (tChecker is IPokerTypeCheckerMul)
					{
                        pTypes = (tChecker as IPokerTypeCheckerMul).checkMul(pokerList, ThirtweenSorter.instance);
					}
					else
					{
                        pTypes = PokerCheckerUtils.getAllTypeIntersection2(tChecker, pokerList, ThirtweenSorter.instance);
					}
					if (pTypes != null && pTypes.Length > 0)
					{
						showIndex = 0;
						return pTypes[showIndex];
					}
					else
					{
						// With no matches, later calls also return null until a new list is set.
						showIndex = -1;
					}
				}
				else
				{
					if (pTypes != null && pTypes.Length > 0)
					{
						// With three matches, the rebuilding call returns index 0 and the calls
						// after it return 1, 2, 0, 1.
						showIndex++;
						if (showIndex >= pTypes.Length)
						{
							showIndex = 0;
						}
					}
					if (showIndex != -1)
					{
						return pTypes[showIndex];
					}
				}
			}
			// Also reached when pokerList was never set.
			return null;
		}
	}
}
