/*
 * Finds a straight with PokerShunMaker.getShun, either plain or restricted to one suit when
 * tongHuaMode is set. The required length is the larger of the configured minimum and the caller's
 * request.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShun : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //最小顺牌数
        private int _minTotal = 5;
        //是否同花顺
        private bool tongHuaMode;

        public CheckerPokerShun(int pokerType, int minTotal, bool tongHuaMode){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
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
            // The default call passes -1, so _minTotal wins. With _minTotal 5 and a caller asking
            // for 7, the straight must be at least 7 long.
            int shunTotal = Math.Max(_minTotal, _minPokerTotal);
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < shunTotal){
                return null;
            }

            // maxPokerTotal and minPokerCode are forwarded unchanged; the default -1 is passed as
            // the maximum.
            short[] pokers = PokerShunMaker.getShun(sortedPokers, shunTotal, ps, tongHuaMode, maxPokerTotal, minPokerCode, true);
            if (pokers != null){
                return new PokerType { pokers = pokers, type = _pokerType };
            }
            return null;
        }
    }
}
