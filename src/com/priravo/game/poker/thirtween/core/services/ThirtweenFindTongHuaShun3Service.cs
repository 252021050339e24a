/*
 * Hands out three-card straight-flush hints one at a time for the hand given to setPokerList. The
 * first findNext after a new list asks the TYPE_TONGHUASHUN3 checker for every match and returns
 * the first one. Later calls cycle through the cached matches. Card order inside each match is
 * adjusted only when the matches come from getAllTypeIntersection2.
 */
using System;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;

namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 3张同花顺
	/// </summary>
	public class ThirtweenFindTongHuaShun3Service:IPokerService
	{
		//3张同花顺,提示用
		private int _type;
		private short[] pokerList=null;
		/// <summary>
		/// Raised by setPokerList so the next findNext rebuilds pTypes instead of advancing
		/// showIndex.
		/// </summary>
		private bool pokerListChanged=false;
		PokerType[] pTypes=null;
		/// <summary>
		/// -1 while there are no matches; otherwise the index of the hint last returned.
		/// </summary>
		private int showIndex=-1;
		public ThirtweenFindTongHuaShun3Service(int type)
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
					Poker.sort(pokerList,ThirtweenSorter.instance);
					
					IPokerTypeChecker tChecker = checker.getChecker(PokerTypes.TYPE_TONGHUASHUN3);
					if (tChecker is IPokerTypeCheckerMul)
					{
                        pTypes = (tChecker as IPokerTypeCheckerMul).checkMul(pokerList, ThirtweenSorter.instance);
					}
					else
					{
                        // This path runs when the checker is not an IPokerTypeCheckerMul.
                        pTypes = PokerCheckerUtils.getAllTypeIntersection2(tChecker, pokerList, ThirtweenSorter.instance);
						if (pTypes!=null)
						{
							foreach (PokerType p in pTypes)
							{
								// Reverses each match's card array in place. Results from checkMul
								// keep the order they come back in.
								Array.Reverse(p.pokers);
							}
						}
					}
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
						// Wraps to 0 after the last match, so two matches alternate 0, 1, 0 on
						// repeated calls.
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
			return null;
		}
	}
}
