/*
 * Searches a hand for a straight of at least minPokerTotal cards, skipping repeated values and
 * using wild cards to fill gaps or extend the run upward. getShun removes the wilds. When enough
 * wilds exist and the first remaining card is too near the straight end, it puts wilds at the
 * front of the result. It then tries each card as a start and compares each later card with the
 * last real card accepted. The first attempt reaching minPokerTotal returns the full buffer, or a
 * trimmed copy with spare wilds in front in selection mode.
 */
using System;

using UnityEngine;


namespace com.priravo.game.poker.core
{
	/// <summary>
	/// Poker shun maker.
	/// 顺子的制造器。
	/// </summary>
    public class PokerShunMaker
    {

        public PokerShunMaker()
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
            // A run starting above minPokerCode needs minPokerTotal more places up to and
            // including the straight end index.
            if (minPokerCode != 0 && ps.getPokerIndex(minPokerCode) + minPokerTotal > ps.getShunEndIndex())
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
                // With maxPokerTotal -1 the buffer holds at most 13 cards, or fewer if the hand is
                // smaller.
                retPokers = new short[Math.Min(13,len)];
            }
            else
            {
                retPokers = new short[maxPokerTotal];
            }
            bool ok = false;
            bool pokerIsX = false;
			
            // Wilds leave the scan and are drawn by position through xPos and xOffet; a hand of
            // only wilds returns null below.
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
            int pokerLimitLen = ps.getShunEndIndex() - pokerIndex + 1;
			int realStartRetPos=0;
			
            // Example: straight end 12 and first card at index 11 leave 2 places; with
            // minPokerTotal 4 and at least two wilds, two wilds fill the front and realStartRetPos
            // becomes 2. With fewer wilds the search goes on without them.
            if (pokerLimitLen < minPokerTotal)
            {
                int remainLen = minPokerTotal - pokerLimitLen;
                if (xpokers != null && xpokers.Length >= remainLen)
                {
                    while (remainLen > 0)
                    {
                        remainLen--;
                        retPokers[realStartRetPos] = xpokers[xPos];
                        xPos++;
                        realStartRetPos++;
                    }
                }
            }
            
            while (start <= end)
            {
                i = start;
                beforePoker = 0;
                // Every start draws wilds from xPos onward, so wilds spent on a failed start can
                // be used again.
                xOffet = xPos;
                if (pokers != null && start < pokers.Length)
                {
                    retPokers[realStartRetPos] = pokers[start];
					ok=true;
                }
                else
                {
                    retPokers[realStartRetPos] = PokerUtils.getXPoker(xpokers, xPos);
                    xPos++;
                }
                start++;
                if (minPokerCode > 0 && ps.getPokerPower (retPokers[realStartRetPos]) <= ps.getPokerPower (minPokerCode))
                {
                    continue;
                }
				
				
                retPos = realStartRetPos + 1;
				// thisSpace is the gap the next real card may close; it grows by one for every
				// wild placed since the last real card.
				int thisSpace=nextSpaceSize;
				
				
                // The first pass reads pokers[start] again with no previous card, only to make it
                // beforePoker.
                while (i < len)
                {

                    bool XpokerSetFlag = false;
                    if (pokers != null && pokers.Length > i)
                    {
                        pokerIsX = false;
                        poker = pokers[i];
                        i++;
                        XpokerSetFlag = true;
                    }
                    else
                    {
                        if (beforePoker ==0)
                        {
                            break;
                        }
                        poker = PokerUtils.getXPoker(xpokers,xOffet);
						
						
						if(poker==-1)
						{
							break;
                        }
						
						
                        pokerIsX = true;	
                        
                    }

                    if (beforePoker != 0)
                    {
                        ok = false;
                        if (pokerIsX==false && 
							Poker.getPokerValue(poker) == Poker.getPokerValue(beforePoker))
                        {
							//非X牌时候跳过点数相同的牌。
                            continue;
                        }
						
						
                      
                        if (pokerIsX)
                        {
							//如果是X牌做个这种尝试，看看前面的X牌能否将中间间隙补上
                            if (ps.getPokerIndex(beforePoker) + thisSpace <= ps.getShunEndIndex())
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

                                    XpokerSetFlag = false;
                                }
                                ok = true;
							    pokerIsX = true;
                                thisSpace++; 
							   
                            }
                        }
						
						
                        if (ok==false)
                        {
                            break; //因为是顺子，后面必然是连续的，所以下一轮的分析不通过，不用进入了。 
                        }
 
						// Wilds are exempt from the suit check; a real card of another suit is
						// passed over and does not become beforePoker.
						if(tongHuaMode && Poker.getPokerStyle(poker) != Poker.getPokerStyle(beforePoker) && pokerIsX==false)
						{
							continue; 
						}
                      
                        retPokers[retPos] = poker;
                        retPos++;
                      
                    }
					
                   

                    if (ok && retPos >= minPokerTotal)
                    {
                        // A full buffer is returned as it is, with no trimming and no spare wilds
                        // added.
                        if (retPos == maxPokerTotal || retPos == retPokers.Length)
                        {
                            return retPokers;
                        }
                    }

                    // Only a consumed real card becomes beforePoker and resets the gap; after a
                    // gap-filling wild both stay in place for the retry.
                    if (XpokerSetFlag)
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
					// run's lowest card, then copied in front of the run. Example: 2 spare wilds
					// with the lowest card 3 places above the start give 2 wilds.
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
