/*
 * Finds _maxSameTotal cards through PokerSameNumSameStyleMaker, optionally after stripping jokers
 * with PokerUtils.subWang, and wraps them as a PokerType. The minimum and maximum counts are
 * always the same sameTotal. allowAllXpokerMode is forwarded to the maker unchanged on every call.
 */
namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerSameNumSameStyle : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //相同牌最小数
        private int _minSameTotal;
        //相同牌最大数
        private int _maxSameTotal;
        //是否忽略王
        private bool _ignoreJoker = true;
        
        /// <summary>
        /// Defaults to false; only the four-argument constructor sets it, and only getSamePoker
        /// reads it.
        /// </summary>
        private bool allowAllXpokerMode;

        public CheckerPokerSameNumSameStyle(int pokerType, int sameTotal){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
        }

        public CheckerPokerSameNumSameStyle(int pokerType, int sameTotal, bool ignoreJoker){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            
        }
        
        public CheckerPokerSameNumSameStyle(int pokerType, int sameTotal, bool ignoreJoker, bool allowAllXpokerMode){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            this.allowAllXpokerMode = allowAllXpokerMode;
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
            //去王处理
            if (_ignoreJoker){
                // Joker removal runs before the size check, so the check sees the reduced hand.
                sortedPokers = PokerUtils.subWang(sortedPokers, ps);
            }

            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minSameTotal){
                return null;
            }
           // Exactly _maxSameTotal cards are requested, with minPokerCode and the mode flag passed
           // through.
           short[] pokers = PokerSameNumSameStyleMaker.getSamePoker(sortedPokers, ps, _maxSameTotal, _maxSameTotal, minPokerCode, allowAllXpokerMode);

			if (pokers != null){
				return new PokerType { type = _pokerType, pokers = pokers};
			}
			return null;
		}
	}
}
