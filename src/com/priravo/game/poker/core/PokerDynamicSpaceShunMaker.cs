/*
 * Searches a hand for a straight whose neighbouring cards are at least nextSpaceSize index places
 * apart, letting wild cards fill gaps or extend the run upward. getShun removes the wilds first.
 * It may put wilds at the front of the result when the first remaining card sits too near the
 * straight end. It then tries each card as a start and compares every later card with the last
 * real card accepted. The first attempt that reaches minPokerTotal cards is returned, either as
 * the full buffer or as a trimmed copy with spare wilds in front in selection mode.
 */
using System;

using UnityEngine;


namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 动态间隔的顺子。 （与普通顺子的差别是可以在顺子里面含有对子、提子、拖拉机、3带2)
    /// </summary>
    public class PokerDynamicSpaceShunMaker
    {

        public PokerDynamicSpaceShunMaker()
        {
        }

        /// <summary>
        /// Passes a gap of 1 to the full overload.
        /// </summary>
        public static short[] getShun(short[] pokers, int minPokerTotal, IPokerAccount ps, bool tongHuaMode,int maxPokerTotal,
		                              short minPokerCode,bool selectionMode)
        {
			return getShun(pokers,minPokerTotal,ps,tongHuaMode,maxPokerTotal,minPokerCode,selectionMode,1);
        }
		
		public static short[] getShun(short[] pokers, int minPokerTotal, IPokerAccount ps, bool tongHuaMode,int maxPokerTotal,
		                              short minPokerCode,bool selectionMode,int nextSpaceSize)
        {
			
            if (pokers.Length < minPokerTotal)
            {
                return null;
            }
            // Example: straight end 12, minPokerCode at index 8 and minPokerTotal 4 give 12 >= 12,
            // so no run can beat it and null is returned.
            if (minPokerCode != 0 && ps.getPokerIndex(minPokerCode) + minPokerTotal >= ps.getShunEndIndex())
            {
                return null;
            }

            int i;
            int start, end;
            int len = pokers.Length;
			
			short[] xpokers;
            start = 0;
            end = pokers.Length - minPokerTotal;
            short beforePoker, poker;
            int retPos = 0;
            short[] retPokers;
            if (maxPokerTotal == -1)
            {
                retPokers = new short[Math.Min(13,len)];
            }
            else
            {
                retPokers = new short[maxPokerTotal];
            }
            bool ok = false;
            bool pokerIsX = false;
			
            // Wilds leave the scan and are drawn later by position through xPos and xOffet; a hand
            // of only wilds returns null at the next check.
            xpokers = XPokerUtils.getXPokers(pokers, ps.getPokerX(), 0);
            if (xpokers != null)
            {
                pokers = PokerUtils.getSubPokers(pokers, xpokers);
            }
            if (pokers == null || pokers.Length == 0)
            {
                return null;
            }
            int xOffet = 0;
            int xPos = 0;
            int pokerIndex = ps.getPokerIndex(pokers[0]);
            // Example: straight end 12 and first card at index 10 leave 3 places; with
            // minPokerTotal 5, two wilds go at the front and realStartRetPos becomes 2.
            int pokerLimitLen = ps.getShunEndIndex() - pokerIndex + 1;
			int realStartRetPos=0;

			
            if (pokerLimitLen < minPokerTotal)
            {
                int remainLen = minPokerTotal - pokerLimitLen;
                if (xpokers == null || xpokers.Length < remainLen)
                {
                    return null;
                }
                while (remainLen > 0)
                {
                    remainLen--;
                    retPokers[realStartRetPos] = xpokers[xPos];
                    xPos++;
                    realStartRetPos++;
                }
            }
            
            while (start <= end)
            {
                i = start;
                beforePoker =0;
                // Each attempt draws wilds from xPos onward, so wilds spent by a failed attempt
                // are used again.
                xOffet = xPos;
                if (pokers != null && start < pokers.Length)
                {
                    retPokers[realStartRetPos] = pokers[start];
                }
                else
                {
					retPokers[realStartRetPos] = PokerUtils.getXPoker(xpokers, xPos);
                    xPos++;
                }
                start++;
                if (minPokerCode > 0 && ps.getPokerPower(retPokers[realStartRetPos]) <= ps.getPokerPower(minPokerCode))
                {
                    continue;
                }
			 
                retPos = realStartRetPos + 1;
                // thisSpace is the gap the next real card may close; it grows by one for each wild
                // placed since the last real card.
                int thisSpace=nextSpaceSize;

                // The first pass reads pokers[start] again with no previous card, only to make it
                // beforePoker.
                while (i < len)
                {
					
                    bool needReset = false;
                    if (pokers !=null&&pokers.Length > i)
                    {
                        pokerIsX = false;
                        poker = pokers[i];
                        i++;
                        needReset = true;
                    }
                    else
                    {
                        poker = PokerUtils.getXPoker(xpokers,xOffet);
                        if (poker == -1 || beforePoker == 0)
                        {
                            break;
                        }
                        pokerIsX = true;
                    }

					
                    if (beforePoker != 0)
                    {
                        ok = false;
                        if (pokerIsX==false && 
							Poker.getPokerIndexDistance(poker, beforePoker, ps) < nextSpaceSize)
                        {
							//非X牌时候跳过间隔不够的牌。
                            continue;
                        }

                        if (pokerIsX)
                        {
							//如果是X牌做个这种尝试，看看前面的X牌能否将中间间隙补上
                            if (ps.getPokerIndex(beforePoker) + thisSpace < ps.getShunEndIndex())
                            {
                                xOffet++;
                                thisSpace++;
                                ok = true;
                            }
                            else
                            {
                                break;
                            }
                        }
						else if (Poker.isNext(poker, beforePoker, ps, thisSpace))
                        {
							//非X牌时候检测两个牌是否连续。
                            ok = true;
                         
                        }
						
						
                        if (ok==false)
                        {
                            // A wild fills the missing place; i steps back so the same real card
                            // is retried against the unchanged beforePoker with a gap one wider.
                            poker = PokerUtils.getXPoker(xpokers, xOffet);
                            if (poker != -1)
                            {
                                xOffet++;
                                if (pokerIsX==false)
                                {
                                    i--;
                                    needReset = false;
                                }
                                ok = true;
                                thisSpace++; 
							   
                            }
                        }
                        if (ok==false)
                        {
                            break; //因为是顺子，后面必然是连续的，所以下一轮的分析不通过，不用进入了。 
                        }
 
						// A card passed over here does not become beforePoker, because continue
						// skips the reset below.
						if(tongHuaMode && (pokerIsX || Poker.getPokerStyle(poker) != Poker.getPokerStyle(beforePoker)))
						{
							continue; 
						}
					    
                        retPokers[retPos] = poker;
                        retPos++;

                        if (retPos >= minPokerTotal)
                        {
                            if (retPos == maxPokerTotal || retPos == retPokers.Length)
                            {
                                return retPokers;
                            }
                        }
                    }

                    // Only a consumed real card becomes beforePoker and resets the gap; a
                    // gap-filling wild leaves both in place for the retry.
                    if (needReset)
                    {
                        beforePoker = poker;
						thisSpace=nextSpaceSize;
                    }
                }
                if (retPos >= minPokerTotal)
                {
                    short[] newRetPokers;
                    int appendMaxLen=0;
					// Spare wilds are capped by the free places between the straight start and the
					// run's lowest card. Example: 3 spare wilds and a lowest card 1 place above
					// the start give 1 wild, which is copied in front of the run.
					if(selectionMode && xpokers!=null && xpokers.Length>xOffet)
					{
						appendMaxLen=xpokers.Length-xOffet;
						
						int shunMinPokerIndex=PokerUtils.getShunMinPokerIndex(retPokers,ps);
						int shunBeforeFreeSpaceCount=shunMinPokerIndex-ps.getShunStartIndex(); 
						
						if(shunBeforeFreeSpaceCount< appendMaxLen)
						{
							appendMaxLen=shunBeforeFreeSpaceCount;
						}
					}
					 
					newRetPokers=new short[retPos + appendMaxLen];//返回结果
					if(appendMaxLen>0)
					{
	                    System.Array.ConstrainedCopy(xpokers,xOffet,newRetPokers,0,appendMaxLen); 
					}
                    System.Array.ConstrainedCopy(retPokers,0,newRetPokers,appendMaxLen, retPos); 
					
					return newRetPokers; 
                }
            }
            return null;
        } 
    }

	
	
}
