/*
 * Recognises a run of triples with one single card attached per triple. The requested card total
 * is converted to a triple-run length by taking three quarters. The run is found with
 * PokerUtils.getShunDui, and then as many extra cards as there are triples are taken from the
 * leftovers.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShun3d1 : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //顺牌数
        private int _minTotal = 8;

        public CheckerPokerShun3d1(int pokerType)
        {
            _pokerType = pokerType;
            _minTotal = 8;
        }

        public CheckerPokerShun3d1(int pokerType, int minTotal)
        {
            _pokerType = pokerType;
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
            // A missing maximum becomes the whole hand length, so the three-quarter conversion
            // below gets a real number whenever a hand is given.
            if (maxPokerTotal <= 0 && sortedPokers != null)
            {
                maxPokerTotal = sortedPokers.Length;
            }

            int shunTotal = Math.Max(_minTotal, _minPokerTotal);
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < shunTotal)
            {
                return null;
            }
            // Every four cards of this shape hold three in the run. For example, shunTotal 8 gives
            // 8/4*3 = 6, which is two triples. Integer division means 10 also gives 6.
            int sTotal = shunTotal / 4 * 3;

            // The maximum gets the same conversion: a 12-card hand allows a run of at most 12/4*3
            // = 9 cards, which is three triples.
            short[] pokers = PokerUtils.getShunDui(sortedPokers, sTotal, ps, maxPokerTotal <= 0 ? -1 : maxPokerTotal / 4 * 3, minPokerCode, 3);
            if (pokers != null)
            {
                // One attached card per triple, so a 6-card run yields nextSTotal 2.
                int nextSTotal = pokers.Length / 3;//从3变到4的时候要注意这里
                short[] tSortedPokers = PokerUtils.getSubPokers(sortedPokers, pokers);
                // If the leftovers hold no distinct singles, any leftover cards are used instead.
                // When fewer than nextSTotal of them remain, no match is returned.
                short[] sPokers = PokerUtils.getSinglePokers(tSortedPokers, ps, 0, nextSTotal, nextSTotal);
                if (sPokers == null)
                {
                    sPokers = tSortedPokers;
                }
                if (sPokers == null || sPokers.Length < nextSTotal)
                {
                    return null;
                }
                // Result layout: the triple run first, then exactly nextSTotal attached cards, for
                // 6 + 2 = 8 in the example.
                short[] pks = new short[pokers.Length + nextSTotal];
                Array.ConstrainedCopy(pokers, 0, pks, 0, pokers.Length);
                Array.ConstrainedCopy(sPokers, 0, pks, pokers.Length, nextSTotal);
                return new PokerType { pokers = pks, type = _pokerType };
            }
            return null;
        }
    }
}
