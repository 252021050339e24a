/*
 * Asks PokerSameStyleMaker.getSameStylePoker for between _minSameTotal and _maxSameTotal cards and
 * wraps them as a PokerType. Unlike the same-card checkers, it leaves jokers in and allows a range
 * of sizes. When reversalMode is on, which is the default in both constructors, the returned array
 * is reversed in place before wrapping.
 */
using System;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerSameStyle : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //不同牌最小数
        private int _minSameTotal;
        //不同牌最大数
        private int _maxSameTotal;
        //是否翻转模式，即从小牌开始大牌序列
        bool reversalMode = true;

        public CheckerPokerSameStyle(int pokerType, int minTotal, int maxTotal){
            _pokerType = pokerType;
            _minSameTotal = minTotal;
            _maxSameTotal = maxTotal;
            // Set explicitly, so the three-argument constructor always produces reversed results.
            reversalMode = true;
        }

        public CheckerPokerSameStyle(int pokerType, int minTotal, int maxTotal, bool reversalMode){
            _pokerType = pokerType;
            _minSameTotal = minTotal;
            _maxSameTotal = maxTotal;
            this.reversalMode = reversalMode;
        }

        public int getPokerType()
        {
            return _pokerType;
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps)
        {
            return check(sortedPokers, ps, 0, -1, 0);
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minSameTotal){
                return null;
            }
			// Both bounds are forwarded, so the result length can be anything in the range that
			// the maker returns.
			short[] pokers = PokerSameStyleMaker.getSameStylePoker(sortedPokers, ps, _minSameTotal, _maxSameTotal, minPokerCode);
			if (pokers != null){
                if(reversalMode){
                    // Reverses the maker's returned array in place; sortedPokers itself is not
                    // touched.
                    Array.Reverse(pokers);
                }
				return new PokerType { type = _pokerType, pokers = pokers};
			}
			return null;
		}
	}
}
