/*
 * Finds a straight of exactly _minTotal cards with PokerShunMaker.getShun, either plain or
 * restricted to one suit. It optionally reverses the result in place before wrapping it. The
 * caller's maxPokerTotal and _minPokerTotal are ignored; only minPokerCode is forwarded.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShunFixedLenth : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //最小顺牌数
        private int _minTotal = 5;
        //是否同花顺
        private bool tongHuaMode;
        //是否翻转，默认从小开始
        public bool reversal;

        public CheckerPokerShunFixedLenth(int pokerType, int minTotal, bool tongHuaMode){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
        }

        public CheckerPokerShunFixedLenth(int pokerType, int minTotal, bool tongHuaMode, bool reversal){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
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
                // Only the fixed length matters here; the caller's requested totals play no part.
                return null;
            }

            // _minTotal is passed as both the length and the maximum, which pins the straight to
            // exactly that many cards.
            short[] pokers = PokerShunMaker.getShun(sortedPokers, _minTotal, ps, tongHuaMode, _minTotal, minPokerCode, true);
            if (pokers != null){
                PokerType type = new PokerType();
                if(reversal){
                    // reversal defaults to false. This public field can also be set after
                    // construction.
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
