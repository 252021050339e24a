/*
 * Searches a hand for a run of rank groups, each holding sameTotal cards such as pairs, with wild
 * cards completing a short group or standing in for a missing rank. getShunDui removes the wilds.
 * When too few places remain above the first remaining card, it puts wilds at the front. It then
 * tries each card as a start, counting the cards of the current group in beforeHas and accepting a
 * card one step further once the group is full. An incomplete last group is trimmed before the
 * length is checked against minPokerTotal.
 */
using System;

using UnityEngine;

namespace com.priravo.game.poker.core
{
    public class PokerShunMulMaker
    {
        public PokerShunMulMaker()
        {
        }



        public static short[] getShunDui(short[] pokers, int minPokerTotal, IPokerAccount ps,int  maxPokerTotal,
		                                 short minPokerCode,int sameTotal,bool selectionMode)
        {
            if (pokers.Length < minPokerTotal)
            {
                return null;
            }
			
			
			// Counts minPokerTotal in groups; for example, 6 cards of pairs give 3 ranks, and any
			// remainder of the division is dropped.
			int minshunLen  =  minPokerTotal / sameTotal;
    	    
            // Example: minPokerCode at index 10, straight end 12 and minshunLen 3 give 13 > 12, so
            // null is returned.
            if (minPokerCode != 0 && ps.getPokerIndex(minPokerCode) + minshunLen > ps.getShunEndIndex())
            {
                return null;
            }
            int i;
            int start, end;
            int len = pokers.Length;
            start = 0;
            end = pokers.Length - minPokerTotal;
			
            short beforePoker, poker;
            int retPos = 0;
            short[] retPokers;
            if (maxPokerTotal == -1)
            {
                retPokers = new short[Math.Min(13*sameTotal,len)];
            }
            else
            {
                retPokers = new short[maxPokerTotal];
            }
            bool ok = false;
            bool pokerIsX = false;
            short[] xpokers;
			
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
			
			
            if (pokerLimitLen < minshunLen)
            {
                // Each missing place needs a full group of wilds. Example: end 12, first card at
                // 11 and minshunLen 3 leave 2 places, so the 1 missing rank takes 2 wilds when
                // pairing; too few wilds return null.
                int remainLen = (minshunLen - pokerLimitLen)*sameTotal;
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
				
                beforePoker = 0;
				
				// beforeHas counts the cards in the group being filled and starts at 1 for the
				// start card.
				int beforeHas=1;
				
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
				
				// thisSpace stays 0 inside a group and grows when a wild stands in for a missing
				// rank.
				int thisSpace=0;
                while (i < len)
                {

                    bool pokerIsX2 = false;
                    if (pokers != null && pokers.Length > i)
                    {
                        pokerIsX = false;
                        poker = pokers[i];
                        i++;
                        pokerIsX2 = true;
                    }
                    else
                    {

                        // A start with no real card ends the scan, as in PokerShunMaker.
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
                        // A card that isNext at the current gap joins the group; once the group is
                        // full, further such cards are skipped and do not become beforePoker.
                        if (pokerIsX==false && 
							Poker.isNext(poker, beforePoker, ps, thisSpace))
                        {
                        	beforeHas++;
							if(beforeHas>sameTotal){
								continue; 
							}
                            ok = true;
                        }
                        else if (beforeHas<sameTotal)
                        {	
							//补齐而已
 							poker = PokerUtils.getXPoker(xpokers,xOffet);
							// The current group is short, so a wild completes it, and with none
							// left the attempt ends; i steps back and pokerIsX2 is cleared so the
							// same real card is tried again with beforePoker unchanged.
							if (poker == -1)
                            {
                                break;
                            }
                            xOffet++;
							beforeHas++;
							pokerIsX=true;
							ok = true;
							pokerIsX2=false;
							i--;
                        }
                        else if (pokerIsX==false && Poker.isNext(poker, beforePoker, ps, thisSpace+1))
                        {
							//非X牌时候检测两个牌是否连续。
							thisSpace=0;
							// A full group followed by a card one step further starts the next
							// group, resetting the count and the gap.
							beforeHas=1;
                            ok = true;
                        }
                        else
                        {
							//补齐牌值，半着补X牌
							poker = PokerUtils.getXPoker(xpokers,xOffet);
							// No real card fits, so a wild stands in as a new one-card group, the
							// gap widens by one and the real card is retried.
							if (poker != -1)
                            {
								xOffet++;
								beforeHas=1;
								ok = true;
								thisSpace++; 
								i--;
							}
							else
							{
								break;
							}
                        }
						
						
                        if (ok==false)
                        {
                             break; //因为是顺子，后面必然是连续的，所以下一轮的分析不通过，不用进入了。 
                        }
						
						
						
                        retPokers[retPos] = poker;
                        retPos++;  
                        if (retPos >= minPokerTotal && retPos == maxPokerTotal)
                        {
                            return retPokers;
                        }

                    }

                    // A completing wild clears pokerIsX2, so the retried card is still compared
                    // with the earlier beforePoker.
                    if(pokerIsX2){
						beforePoker = poker;
						thisSpace=0;
					}
                }
				
				// Drops an incomplete last group; for example, 7 cards with sameTotal 2 keep 6.
				retPos-=retPos%sameTotal;
				
                if (retPos >= minPokerTotal)
                {
					short[] newRetPokers;
					int appendMaxLen=0;
					// Spare wilds are capped by the free places below the run's lowest card and
					// copied in front of the run.
					if(selectionMode && xpokers!=null && xpokers.Length>xOffet){
						appendMaxLen=xpokers.Length-xOffet;
						
						
						int shunMinPokerIndex=PokerUtils.getShunMinPokerIndex(retPokers,ps);
						int shunBeforeFreeSpaceCount=shunMinPokerIndex-ps.getShunStartIndex(); 
						
						if(shunBeforeFreeSpaceCount< appendMaxLen)
						{
							appendMaxLen=shunBeforeFreeSpaceCount;
						}
                    }
						
					newRetPokers=new short[retPos + appendMaxLen];
					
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
