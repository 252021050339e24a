/*
 * Finds groups of cards of equal value, letting wild cards join the group or stand in for a card.
 * All three searches follow the same steps: the wilds are pulled out, each remaining card is tried
 * as the first of a group, and each later card is compared with the last card accepted. Wilds are
 * drawn by position once the real cards run out or when a card fails to match. getSamePoker ends a
 * group at its first mismatch, getSamePoker2 skips mismatches, and getSameNumPoker skips them
 * while matching on index. Each returns the first group reaching minPokerTotal cards, or null.
 */
using System;

using UnityEngine;

namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 相同的牌制造者
    /// </summary>
    public class PokerSameMaker
    {
        public PokerSameMaker()
        {
        }

        /// <summary>
        /// Wilds are allowed, but a hand holding only wilds returns null.
        /// </summary>
        public static short[] getSamePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode)
        {
			return getSamePoker(pokers,ps,minPokerTotal,maxPokerTotal,minPokerCode,false,true) ;
		}
			  
        /// <summary>
        /// With maxPokerTotal -1 the buffer holds the whole hand, and a group is only returned once
        /// the scan of its start ends, as a trimmed copy.
        /// </summary>
        public static short[] getSamePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode,bool allowAllXpokerMode,bool allowXPoker)
        {
            int start, end;
            int len = pokers.Length;
            start = 0;
            // end counts from the full hand, wilds included, so starting positions past the real
            // cards read wilds through xPos.
            end = pokers.Length - minPokerTotal;
            short beforePoker, poker;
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

            bool ok = false;
			
			// With allowXPoker false no wilds are drawn, so wild cards stay in the hand and are
			// compared with isSame like any other card.
			short[] xpokers = allowXPoker? XPokerUtils.getXPokers(pokers, ps.getPokerX(),1):null;
            if (xpokers != null)
            {
                pokers = PokerUtils.getSubPokers(pokers, xpokers);

				// When allowAllXpokerMode is set, a hand of only wilds carries on and each start
				// then reads a wild.
				if(pokers==null||pokers.Length==0)
				{
					if(allowAllXpokerMode==false)
					{
                		return null;
					}
				}
            }
			
			int xOffet = 0;
			int xPos=0;
            while (start <= end)
            {
                int i = start;
                beforePoker = 0;
                // Each start draws wilds from xPos onward, so wilds used by a failed start are
                // used again.
                xOffet = xPos;
                if (pokers != null && start < pokers.Length)
                {
                    retPokers[0] = pokers[start];
				}
                else
                {
                   retPokers[0] = PokerUtils.getXPoker(xpokers, xPos);
                   xPos++;
                }

                retPos = 1;
                start++;
                // A start that is not stronger than minPokerCode is skipped; a zero minPokerCode
                // turns the check off.
                if (minPokerCode > 0 && ps.getPokerPower(retPokers[0]) <= ps.getPokerPower(minPokerCode))
                {
                    continue;
                }
                // The first pass reads the start card again with beforePoker 0, only to seed the
                // comparison.
                while (i < len)
                {
                    if (pokers != null && pokers.Length > i)
                    {
						poker = pokers[i];
		   
                    }
                    else
                    {
                        
                        poker = PokerUtils.getXPoker(xpokers,xOffet);
                    
					    xOffet++;
                    }
                    i++;
                    if (beforePoker != 0)
                    {
                        ok = false;
                       // Wilds read past the real cards are accepted here without a value check
                       // when wilds are allowed.
                       if (ps.isSame(poker, beforePoker) || (allowXPoker && ps.isXpoker(poker)))
                        {
							//两个牌值一样
                            ok = true;
                        }
                        else
                        {
							// The mismatching card is dropped, since i has already moved past it,
							// and the next wild takes its place.
							if (xpokers != null)
                            {
                                short xpoker = PokerUtils.getXPoker(xpokers, xOffet);
                                if (xpoker != -1)
                                {
									xOffet++;
                                    poker = xpoker;
                                    ok =true;
                                }
                            }
 
                        }
                        
						
                        if(ok)
                        {
                            retPokers[retPos] = poker;
                            retPos++;
                            // Example: maxPokerTotal 3 returns the buffer as soon as its third
                            // card is added; with -1 this never matches and the trimmed copy below
                            // is returned.
                            if (retPos >= minPokerTotal && retPos == maxPokerTotal)
                            {
                                return retPokers;
                            }
                        }
                        else
                        {
                            break; //because is  same so here oring break is not effect but more quickly.
                        }
                    }
                    // After a substitution, the wild becomes the card that the next one is
                    // compared with.
                    beforePoker = poker;
                }
                // A start that ended short of minPokerTotal falls through to the next start.
                if (retPos >= minPokerTotal)
                {
                    // The buffer can be longer than the group, so only the filled part is copied.
                    short[] poks = new short[retPos];//返回结果
                    System.Array.ConstrainedCopy(retPokers, 0, poks, 0, retPos);
                    return poks;
                }
            }
            return null;
        }
		
		 
			    /// <summary>
			    /// Uses the same defaults as getSamePoker: wilds are allowed and all-wild hands are
			    /// rejected.
			    /// </summary>
			    public static short[] getSamePoker2(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode)
			    {
					return getSamePoker2(pokers,ps,minPokerTotal,maxPokerTotal,minPokerCode,false,true) ;
				}
					  
			    /// <summary>
			    /// Unlike getSamePoker, a mismatch with no wild left is skipped instead of ending
			    /// the group.
			    /// </summary>
			    public static short[] getSamePoker2(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode,bool allowAllXpokerMode,bool allowXPoker)
			    {
			        int start, end;
			        int len = pokers.Length;
			        start = 0;
			        end = pokers.Length - minPokerTotal;
			        short beforePoker, poker;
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
			        
			        bool ok = false;
					
					short[] xpokers = allowXPoker? XPokerUtils.getXPokers(pokers, ps.getPokerX(),1):null;
			        if (xpokers != null)
			        {
			            pokers = PokerUtils.getSubPokers(pokers, xpokers);
	
						if(pokers==null||pokers.Length==0)
						{
			                return null; 
						}
			        }
					
					int xOffet = 0;
					int xPos=0;
			        while (start <= end)
			        {
			            int i = start;
			            beforePoker = 0;
			            xOffet = xPos;
			            if (pokers != null && start < pokers.Length)
			            {
			                retPokers[0] = pokers[start];
						}
			            else
			            {
			               retPokers[0] = PokerUtils.getXPoker(xpokers, xPos);
			               xPos++;
			            }
	
			            retPos = 1;
			            start++;
			            if (minPokerCode > 0 && ps.getPokerPower(retPokers[0]) <= ps.getPokerPower(minPokerCode))
			            {
			                continue;
			            }
			            while (i < len)
			            {
			                if (pokers != null && pokers.Length > i)
			                {
								poker = pokers[i];
			                }
			                else
			                {
			                    
			                    poker = PokerUtils.getXPoker(xpokers,xOffet);
			                
						        xOffet++;
			                }
			                i++;

			                if (beforePoker != 0)
			                {
			                    ok = false;
			                   // Example: for cards A, A, B, A where only the A cards match,
			                   // minPokerTotal 3 and no wilds, this version skips B and returns
			                   // the three A cards, while getSamePoker stops at B with only two.
			                   if (ps.isSame(poker, beforePoker) || (allowXPoker && ps.isXpoker(poker)))
			                    {
									//两个牌值一样
			                        ok = true;
			                    }
			                    else
			                    {
									if (xpokers != null)
			                        {
			                            short xpoker = PokerUtils.getXPoker(xpokers, xOffet);
			                            if (xpoker != -1)
			                            {
											xOffet++;
			                                poker = xpoker;
			                                ok =true;
			                            }
			                        }
			                    }
			                    
								
			                    if(ok)
			                    {
			                        retPokers[retPos] = poker;
			                        retPos++;
			                        if (retPos >= minPokerTotal && retPos == maxPokerTotal)
			                        {
			                            return retPokers;
			                        }
			                    }
			                    else
			                    {
			                        // Skipping leaves beforePoker on the last accepted card, so
			                        // later cards are still compared with it.
			                        continue; //不break，因为还有选择的余地。
			                    }
			                }
			                beforePoker = poker;
			            }
			            if (retPos >= minPokerTotal)
			            {
			                short[] poks = new short[retPos];//返回结果
			                System.Array.ConstrainedCopy(retPokers, 0, poks, 0, retPos);
			                return poks;
			            }
			        }
			        return null;
			    }
		
		
		
		
		
        /// <summary>
        /// 相同数量的牌制造者
        /// </summary>
	    public static short[] getSameNumPoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode)
        {
            // Matches on equal getPokerIndex rather than isSame and skips a mismatch that no wild
            // can replace, as getSamePoker2 does.
            int start, end;
            int len = pokers.Length;
            start = 0;
            end = pokers.Length - minPokerTotal;
            short beforePoker, poker;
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
            bool ok = false;
			
			// Wilds are always drawn here; there is no switch to turn them off.
			short[] xpokers =XPokerUtils.getXPokers(pokers, ps.getPokerX(),1);
			
			
			
            if (xpokers != null)
            {
                pokers = PokerUtils.getSubPokers(pokers, xpokers);

				if(pokers==null||pokers.Length==0)
				{
						return null;
				}
            }
			
			int xOffet = 0;
			int xPos=0;
			
			
            while (start <= end)
            {
                int i = start;
                beforePoker = 0;
                xOffet = xPos;
                if (pokers != null && start < pokers.Length)
                {
                    retPokers[0] = pokers[start];
				}
                else
                {
                   retPokers[0] = PokerUtils.getXPoker(xpokers, xPos);
                   xPos++;
                }

                retPos = 1;
                start++;
                if (minPokerCode > 0 && ps.getPokerPower(retPokers[0]) <= ps.getPokerPower(minPokerCode))
                {
                    continue;
                }
                while (i < len)
                {
                    if (pokers != null && pokers.Length > i)
                    {
						poker = pokers[i];
		   
                    }
                    else
                    {
                        
                        poker = PokerUtils.getXPoker(xpokers,xOffet);
                    
					    xOffet++;
                    }
                    i++;
                    if (beforePoker != 0)
                    {
                        ok = false;
                       
						if (ps.getPokerIndex(poker)==ps.getPokerIndex(beforePoker))
	                    {
							//两个牌值一样
	                        ok = true;
	                    }
	                    else
	                    {
							if (xpokers != null)
	                        {
	                            short xpoker = PokerUtils.getXPoker(xpokers, xOffet);
	                            if (xpoker != -1)
	                            {
									xOffet++;
	                                poker = xpoker;
	                                ok =true;
	                            }
	                        }

	                    }
 
                        
                        if(ok)
                        {
                            retPokers[retPos] = poker;
                            retPos++;
                            if (retPos >= minPokerTotal && retPos == maxPokerTotal)
                            {
                                return retPokers;
                            }
                        }
                        else
                        {
                            // A skipped card leaves beforePoker unchanged for the cards that
                            // follow.
                            continue;
                        }
                    }
                    beforePoker = poker;
                }
                if (retPos >= minPokerTotal)
                {
                    short[] poks = new short[retPos];//返回结果
                    System.Array.ConstrainedCopy(retPokers, 0, poks, 0, retPos);
                    return poks;
                }
            }
            return null;
        }
    }
}
