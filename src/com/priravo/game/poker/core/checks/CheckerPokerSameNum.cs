/*
 * Finds _maxSameTotal cards through PokerSameMaker.getSameNumPoker, optionally after stripping
 * jokers with PokerUtils.subWang, and wraps them in a PokerType. As in the other same-card
 * checkers, every constructor sets the minimum and maximum counts to the same sameTotal. The
 * notSortMode field is stored by the four-argument constructor but never read by check.
 */
namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerSameNum : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //相同牌最小数
        private int _minSameTotal;
        //相同牌最大数
        private int _maxSameTotal;
        //是否忽略王
        private bool _ignoreJoker = true;
        
        private bool notSortMode;

        public CheckerPokerSameNum(int pokerType, int sameTotal){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
        }

        public CheckerPokerSameNum(int pokerType, int sameTotal, bool ignoreJoker){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            
        }
        
        public CheckerPokerSameNum(int pokerType, int sameTotal, bool ignoreJoker, bool notSortMode){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            this.notSortMode = notSortMode;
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
                // Jokers are stripped before the length check, so only the remaining cards count
                // toward _minSameTotal.
                sortedPokers = PokerUtils.subWang(sortedPokers, ps);
            }

            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minSameTotal){
                // A hand left with fewer than sameTotal cards cannot supply the set, so the maker
                // is never called for it.
                return null;
            }
            short[] pokers;
                // Both count arguments are _maxSameTotal, which requests a set of exactly that
                // size above minPokerCode.
                pokers = PokerSameMaker.getSameNumPoker(sortedPokers, ps, _maxSameTotal, _maxSameTotal, minPokerCode);


			if (pokers != null){
				return new PokerType { type = _pokerType, pokers = pokers};
			}
			return null;
		}
	}
}
