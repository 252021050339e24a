/*
 * Collects several equal-value groups of exactly sameNum cards by calling
 * PokerSameMaker.getSamePoker again and again on a working copy of the hand, removing each group
 * it finds before the next call. It returns as soon as the buffer fills; otherwise it returns the
 * collected groups if they reach minPokerTotal cards, or null.
 */
using System;

namespace com.priravo.game.poker.core
{
    public class PokerSameMakerMul
    {
        public PokerSameMakerMul()
        {
        }

		public static short[] getSamePoker(short[] sortedPokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal,short minPokerCode, int sameNum)
        {
			return getSamePoker(sortedPokers,ps,minPokerTotal,maxPokerTotal,minPokerCode,sameNum,false,true);
		}
		
        public static short[] getSamePoker(short[] sortedPokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal,short minPokerCode, int sameNum,bool allowAllXPokerMode,bool allowXPokerMode)
        {
            if (sortedPokers == null || sortedPokers.Length < minPokerTotal)
            {
                return null;
            }
            short[] retPkrs;
            if (maxPokerTotal == -1)
            {
                maxPokerTotal = sortedPokers.Length;
                retPkrs = new short[maxPokerTotal];
            }
            else
            {
                // Example: maxPokerTotal 4 and sameNum 2 stop after two groups even if a third
                // exists; -1 sets the limit to the hand size.
                retPkrs = new short[Math.Min(maxPokerTotal, sortedPokers.Length)];
            }
            short[] tmpSrcPkrs = new short[sortedPokers.Length];
            Array.ConstrainedCopy(sortedPokers, 0, tmpSrcPkrs, 0, sortedPokers.Length);
            int retPos = 0;
            short[] retTmpPkrs = null;
                // Each call asks for exactly sameNum cards with the same minPokerCode, so the
                // first card of every group must be stronger than it.
                while ((retTmpPkrs = PokerSameMaker.getSamePoker(tmpSrcPkrs, ps, sameNum, sameNum, minPokerCode,allowAllXPokerMode,allowXPokerMode)) != null)
                {
                    Array.ConstrainedCopy(retTmpPkrs, 0, retPkrs, retPos, retTmpPkrs.Length);
                    retPos += retTmpPkrs.Length;
                    if (retPos == retPkrs.Length)
                    {
                        return retPkrs;
                    }
                    tmpSrcPkrs = PokerUtils.getSubPokers(tmpSrcPkrs, retTmpPkrs);
                }
            if (retPos >= minPokerTotal)
            {
                short[] ret = new short[retPos];
                Array.ConstrainedCopy(retPkrs, 0, ret, 0, ret.Length);
                return ret;
            }
            return null;
        }

    }
}
