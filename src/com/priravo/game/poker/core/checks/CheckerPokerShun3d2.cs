/*
 * Recognises a run of triples with one pair attached per triple. The requested card total is
 * converted to a triple-run length by taking three fifths. The run is found with
 * PokerUtils.getShunDui, and then nextSTotal pairs are taken from the leftovers through
 * PokerUtils.getSamePokers. There is no fallback to arbitrary cards, so missing pairs mean no
 * match.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShun3d2 : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //顺牌数
        private int _minTotal = 10;
        //是否同花顺
        private bool tongHuaMode;

        public CheckerPokerShun3d2(int pokerType)
        {
            _pokerType = pokerType;
            tongHuaMode = tongHuaMode;
            _minTotal = 10;
        }

        public CheckerPokerShun3d2(int pokerType, int minTotal)
        {
            _pokerType = pokerType;
            tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
        }

        public int getPokerType()
        {
            return _pokerType;
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps)
        {
            return check(sortedPokers, ps, 0, -1, -1);
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            if (maxPokerTotal <= 0 && sortedPokers != null)
            {
                // A missing maximum becomes the hand length, so the conversion below has a real
                // upper bound.
                maxPokerTotal = sortedPokers.Length;
            }

            int shunTotal = Math.Max(_minTotal, _minPokerTotal);
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < shunTotal)
            {
                return null;
            }
            // Every five cards of this shape hold three in the run. For example, shunTotal 10
            // gives 10/5*3 = 6, which is two triples.
            int sTotal = shunTotal / 5 * 3;

            // The maximum gets the same conversion: a 15-card hand allows a run of at most 9
            // cards.
            short[] pokers = PokerUtils.getShunDui(sortedPokers, sTotal, ps, maxPokerTotal <= 0 ? -1 : maxPokerTotal / 5 * 3, minPokerCode, 3);
            if (pokers != null)
            {
                // One pair is attached per triple, so a 6-card run needs 2 pairs, or 4 more cards.
                int nextSTotal = pokers.Length / 3;//从3变到4的时候要注意这里
                short[] tSortedPokers = PokerUtils.getSubPokers(sortedPokers, pokers);
                short[] sPokers = null;
                // This skips the pair search when too few cards are left. In the example, at least
                // 4 leftover cards are needed.
                if (tSortedPokers.Length >= nextSTotal * 2)
                {
                    // Asks for pairs (2) totalling exactly nextSTotal*2 cards, with no minimum
                    // code.
                    sPokers = PokerUtils.getSamePokers(tSortedPokers, ps, 2, 0, nextSTotal * 2, nextSTotal * 2);
                    if (sPokers != null)
                    {
                        short[] pks = new short[pokers.Length + sPokers.Length];
                        Array.ConstrainedCopy(pokers, 0, pks, 0, pokers.Length);
                        Array.ConstrainedCopy(sPokers, 0, pks, pokers.Length, sPokers.Length);
                        return new PokerType { pokers = pks, type = _pokerType };
                    }
                }
            }
            return null;
        }
    }
}
