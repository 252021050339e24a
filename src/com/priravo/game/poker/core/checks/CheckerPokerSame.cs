/*
 * Finds a set of _maxSameTotal matching cards through PokerSameMaker, optionally after stripping
 * jokers with PokerUtils.subWang. Every constructor sets _minSameTotal and _maxSameTotal to the
 * same sameTotal, so the length gate and the requested size always agree. notSortMode chooses
 * getSamePoker2 instead of getSamePoker, and _ignoreJoker defaults to true.
 */
namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerSame : IPokerTypeChecker{
        //牌型
        private int _pokerType;
        //相同牌最小数
        private int _minSameTotal;
        //相同牌最大数
        private int _maxSameTotal;
        //是否忽略王
        private bool _ignoreJoker = true;
        
        /// <summary>
        /// Defaults to false, so only the four-argument constructor can select getSamePoker2.
        /// </summary>
        private bool notSortMode;

        public CheckerPokerSame(int pokerType, int sameTotal){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
        }

        public CheckerPokerSame(int pokerType, int sameTotal, bool ignoreJoker){
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            
        }
        
        public CheckerPokerSame(int pokerType, int sameTotal, bool ignoreJoker, bool notSortMode){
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
            // Passes 0 rather than -1 as the last total; this class never reads maxPokerTotal or
            // _minPokerTotal.
            return check(sortedPokers, ps, 0, -1, 0);
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            //去王处理
            if (_ignoreJoker){
                // Removal happens first, so the length check below counts only the cards left
                // after subWang.
                sortedPokers = PokerUtils.subWang(sortedPokers, ps);
            }

            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minSameTotal){
                return null;
            }
            short[] pokers;
            if(notSortMode){
              // Both count arguments are _maxSameTotal, so the set is requested at exactly that
              // size; minPokerCode is forwarded unchanged.
              pokers = PokerSameMaker.getSamePoker2(sortedPokers, ps, _maxSameTotal, _maxSameTotal, minPokerCode);
            } else {
               pokers = PokerSameMaker.getSamePoker(sortedPokers, ps, _maxSameTotal, _maxSameTotal, minPokerCode);
            }


			if (pokers != null){
				return new PokerType { type = _pokerType, pokers = pokers};
			}
			return null;
		}
	}
}
