/*
 * Finds a fixed-length straight that must start with a card of value 1, searching with a separate
 * PokerSort instead of the caller's sorter. check copies the hand, reverses the copy, re-sorts it
 * with dilongSorter, and runs getShun with that sorter. It then rejects any found straight whose
 * first card does not have value 1. The first two constructors build a default PokerSort(1, true,
 * null), and the others take one from the caller.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShunFixedLenthDiLong : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //最小顺牌数
        private int _minTotal = 5;
        //是否同花顺
        private bool tongHuaMode;
        //是否翻转，默认从小开始
        public bool reversal;
        PokerSort dilongSorter;

        public CheckerPokerShunFixedLenthDiLong(int pokerType, int minTotal, bool tongHuaMode){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
            // The default sorter replaces the caller's IPokerAccount for the whole search in
            // check.
            dilongSorter = new PokerSort(1, true, null);
        }

        public CheckerPokerShunFixedLenthDiLong(int pokerType, int minTotal, bool tongHuaMode, bool reversal){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
            dilongSorter = new PokerSort(1, true, null);
            this.reversal = reversal;
        }

        public CheckerPokerShunFixedLenthDiLong(int pokerType, int minTotal, bool tongHuaMode, PokerSort longSorter){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
            this.dilongSorter = longSorter;
        }

        
        public CheckerPokerShunFixedLenthDiLong(int pokerType, int minTotal, bool tongHuaMode, PokerSort longSorter, bool reversal){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
            this.dilongSorter = longSorter;
            this.reversal = reversal;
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
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minTotal){
                return null;
            }
            
            // Working on a copy leaves the caller's array unchanged by the reverse and the
            // re-sort.
            short[] pPokers = new short[sortedPokers.Length];
            Array.ConstrainedCopy(sortedPokers, 0, pPokers, 0, sortedPokers.Length);
            Array.Reverse(pPokers);
            Poker.sort(pPokers, dilongSorter);

            // dilongSorter is passed where an IPokerAccount is expected, so both ordering and
            // straight detection follow it. The length is pinned to _minTotal.
            short[] pokers = PokerShunMaker.getShun(pPokers, _minTotal, dilongSorter, tongHuaMode, _minTotal, minPokerCode, true);
            if (pokers != null){
                // Only a straight whose first card has value 1 counts. Any other straight found
                // makes the whole check return null; no second search is made.
                if(Poker.getPokerValue(pokers[0]) != 1){
                    return null;
                }
                PokerType type = new PokerType();
                // Reversal happens after the value-1 test, so the test always reads the straight
                // in getShun's order.
                if(reversal){
                    Array.Reverse(pokers);
                }
                type.pokers = pokers;
                type.type = _pokerType;
                return type;
            }
            return null;
        }
    }
}
