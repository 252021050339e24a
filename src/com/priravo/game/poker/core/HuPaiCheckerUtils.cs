using System;

namespace com.priravo.game.poker.core
{
	public class HuPaiCheckerUtils
	{
		
		public HuPaiCheckerUtils ()
		{
		}
		
	    /**
	     * 手牌组合可胡牌
	     * define
	     * */
		/// <summary>
		/// Gets the hupai pokers.
		/// </summary>
		/// <returns>
		/// The hupai pokers.
		/// </returns>
		/// <param name='handPokers'>
		/// Hand pokers.
		/// </param>
		/// <param name='checkPokers'>
		/// Check pokers.
		/// </param>
		/// <param name='checker'>
		/// Checker.
		/// </param>
		/// <param name='ps'>
		/// PokerSort.
		/// </param>
		public static short[] getHupaiPokers(short[] handPokers,short[] checkPokers, AbstractPokerTypeChecker checker, PokerSort ps){
			return _getHupaiPokers(handPokers, checkPokers, checker, ps, false);
		}
		
		/// <summary>
		/// Gets the hupai pokers fast. 找一张则返回 快速模式找一张则返回
		/// </summary>
		/// <returns>
		/// The hupai pokers fast.
		/// </returns>
		/// <param name='handPokers'>
		/// Hand pokers.
		/// </param>
		/// <param name='checkPokers'>
		/// Check pokers.
		/// </param>
		/// <param name='checker'>
		/// Checker.
		/// </param>
		/// <param name='ps'>
		/// Ps.
		/// </param>
		public static short[] getHupaiPokersFast(short[] handPokers,short[] checkPokers, AbstractPokerTypeChecker checker, PokerSort ps){
			return _getHupaiPokers(handPokers, checkPokers, checker, ps, true);
		}
		
		/// <summary>
		/// Each candidate is tried alone: the hand plus that one card is sorted and checked for any
		/// type. Returns the winning candidates in input order, or null if none win or an input is
		/// null.
		/// </summary>
		private static short[] _getHupaiPokers(short[] handPokers,short[] checkPokers, AbstractPokerTypeChecker checker, PokerSort ps,bool fastMode){
			if (handPokers != null && checkPokers != null && checker != null) {
				short[] temp = new short[checkPokers.Length];
				int i,j,totalLen;
				i = j = 0;
				totalLen = checkPokers.Length;
				
				for(;i<totalLen;i++){
					short[] makeTempArr = PokerUtils.mergePokers(handPokers,new short[]{checkPokers[i]});
					// Checkers take sorted input, so the merged array is sorted with ps first.
					Poker.sort(makeTempArr,ps);
					
					if(checker.check(makeTempArr,ps)!=null){
						temp[j] = checkPokers[i];
						j++;
						if(fastMode){
							// Fast mode stops at the first winning card, so the result has at most
							// one entry.
							break;
						}
					}
				}
				
				if(j>0){
					short[] res = new short[j];
					Array.ConstrainedCopy(temp,0,res,0,j);
					return res;
				}
			}
			return null;
		}
	
	}
}
