/*
 * Finds a group of cards that share both index and suit, with wilds joining once the real cards
 * run out or standing in for a card that fails to match. The wilds are pulled out first. Each
 * remaining card is tried as the first of a group, and each later card is compared with the last
 * card accepted. The first group of at least minPokerTotal cards is returned, either as the full
 * buffer or as a trimmed copy.
 */
using System;

namespace com.priravo.game.poker.core
{
    public class PokerSameNumSameStyleMaker
    {


        public PokerSameNumSameStyleMaker()
        {
        }

        public static short[] getSamePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode)
        {
			// All-wild hands are rejected.
			return getSamePoker(pokers,ps,minPokerTotal,maxPokerTotal,minPokerCode,false);
		}
		
        public static short[] getSamePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal,short minPokerCode,bool allowAllXpokerMode)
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
            // With allowAllXpokerMode set, a hand of only wilds is accepted, and every start then
            // reads a wild through xPos.
            short[] xpokers = XPokerUtils.getXPokers(pokers, ps.getPokerX(), 1);
            if (xpokers != null)
            {
                pokers = PokerUtils.getSubPokers(pokers, xpokers);
                if (allowAllXpokerMode == false)
                {
                    if (pokers == null || pokers.Length == 0)
                    {
                        return null;
                    }
                }
            }

            int xOffet = 0;
            int xPos = 0;
            while (start <= end)
            {
                int i = start;
                beforePoker = 0;
                // Wilds are drawn from xPos onward on each start, so those spent by a failed start
                // are used again.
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
                    bool pokerIsX = false;

                    if (pokers != null && pokers.Length > i)
                    {
                        poker = pokers[i];
                    }
                    else
                    {

                        // A wild found here is marked so that the check below accepts it whatever
                        // its index and suit; -1 is treated as no wild left.
                        poker = PokerUtils.getXPoker(xpokers, xOffet);
                        if (poker != -1)
                        {
                            xOffet++;
                            pokerIsX = true;
                        }
                    }
                    i++;

                    if (beforePoker != 0)
                    {
                        ok = false;

                        if (pokerIsX || (ps.getPokerIndex(poker) == ps.getPokerIndex(beforePoker)
                            && Poker.getPokerStyle(poker) == Poker.getPokerStyle(beforePoker)))
                        {
                            //两个牌值一样
                            ok = true;
                        }
                        else
                        {
                            // The mismatching card is dropped and the next wild takes its place.
                            if (xpokers != null)
                            {
                                short xpoker = PokerUtils.getXPoker(xpokers, xOffet);
                                if (xpoker != -1)
                                {
                                    xOffet++;
                                    poker = xpoker;
                                    ok = true;
                                }
                            }
                        }


                        if (ok)
                        {
                            retPokers[retPos] = poker;
                            retPos++;
                            // Example: minPokerTotal 2 and maxPokerTotal 4 keep adding cards until
                            // the fourth and then return the whole buffer.
                            if (retPos >= minPokerTotal && retPos == maxPokerTotal)
                            {
                                return retPokers;
                            }
                        }
                        else
                        {
                            // With no wild to stand in, a mismatch ends the group for this start.
                            break;  //can not go on .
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
};
