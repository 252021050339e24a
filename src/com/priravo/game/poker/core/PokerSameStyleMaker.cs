/*
 * Finds at least minPokerTotal cards of the starting card's suit, adding wild cards when real
 * cards fall short. For each start it collects every later card of that suit and skips the others.
 * It returns the first set that reaches the minimum, using real cards only and adding wilds only
 * when they are needed.
 */
using System;

using UnityEngine;

namespace com.priravo.game.poker.core
{
    public class PokerSameStyleMaker
    {
        public PokerSameStyleMaker()
        {
        }

        public static short[] getSameStylePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode)
        {
            int len = pokers.Length;
            int start, end;

            short style, poker;
            int retPos = 0;
            short[] retPokers;
            if (maxPokerTotal == -1)
            {
                retPokers = new short[len];
            }
            else
            {
                retPokers = new short[maxPokerTotal];
            }
            int i;
            int validLen = len;
			
			short[] xpokers=XPokerUtils.getXPokers(pokers,ps.getPokerX(),2);
			
			if(xpokers!=null)	
			{
				pokers=PokerUtils.getSubPokers(pokers,xpokers);
				// validLen equals the real-card count and bounds the inner scan.
				validLen-=xpokers.Length;
			}
			
			end = pokers.Length- minPokerTotal;
			if(xpokers!=null)
			{
				// Extra starts are allowed so that wilds can complete a start with too few real
				// cards after it, but never past the last real card. Example: 4 real cards, 2
				// wilds and minPokerTotal 5 give min(3, 1) = 1, so starts 0 and 1 are tried; an
				// empty real-card array gives -1 and returns null.
				end = Math.Min(pokers.Length - 1, end + xpokers.Length);
			}

			
            start = 0;
            while (start <= end)
            {
                retPokers[0] = pokers[start];

                retPos = 1;
				
				style=Poker.getPokerStyle(retPokers[0]);
				
				
                start++;
			
				
                // The scan begins after the start card.
                i = start;

                if (minPokerCode > 0 && ps.getPokerPower(retPokers[0]) <= ps.getPokerPower(minPokerCode))
                {
                    continue;
                }


                while (i < validLen)
                {
					
					
                    poker = pokers[i];
					
					
                    i++;
                   if(Poker.getPokerStyle(poker)==style)
                    {
                        retPokers[retPos] = pokers[i - 1];
                        retPos++;
                        if (retPos >= minPokerTotal && retPos == maxPokerTotal)
                        {
                            return retPokers;
                        }
                    }
                }
				
				short[] newRetPokers=null;
                if (retPos >= minPokerTotal)
                {
                    newRetPokers = new short[retPos];//返回结果
                    System.Array.ConstrainedCopy(retPokers, 0, newRetPokers, 0, retPos);
                    return newRetPokers;
                }
				
				if (xpokers != null && retPos+xpokers.Length >= minPokerTotal)
                {
					
					
					// Example: minPokerTotal 5, three matching real cards and two wilds give a
					// result of 5, with the real cards first and then the wilds; maxPokerTotal
					// caps the length.
					int newRetPosLen=maxPokerTotal == -1 ? retPos + xpokers.Length : Math.Min(retPos + xpokers.Length,maxPokerTotal);
			  
                    newRetPokers = new short[newRetPosLen];//返回结果

					
                    System.Array.ConstrainedCopy(retPokers, 0, newRetPokers, 0, retPos);
					
                    System.Array.ConstrainedCopy(xpokers, 0, newRetPokers, retPos , newRetPosLen - retPos);
					
                    return newRetPokers;
                }
				
            }
            return null;
        }
    }
}
