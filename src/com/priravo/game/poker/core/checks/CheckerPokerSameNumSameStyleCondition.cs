/*
 * Finds _maxSameTotal cards through PokerSameNumSameStyleConditionMaker and hands it a second
 * IPokerTypeChecker as an extra condition. Jokers are stripped first by default. The minimum and
 * maximum counts are always the same sameTotal. This class never calls conditionChecker itself; it
 * only stores it and passes it along on every check.
 */
namespace com.priravo.game.poker.core.checks
{
    public class CheckerPokerSameNumSameStyleCondition : IPokerTypeChecker
    {
        //牌型
        private int _pokerType;
        //相同牌最小数
        private int _minSameTotal;
        //相同牌最大数
        private int _maxSameTotal;
        //是否忽略王
        private bool _ignoreJoker = true;

        private bool allowAllXpokerMode;

        /// <summary>
        /// The checker is supplied in every constructor and forwarded as-is; a null passed in
        /// reaches the maker as null.
        /// </summary>
        private IPokerTypeChecker conditionChecker;

        public CheckerPokerSameNumSameStyleCondition(int pokerType, int sameTotal, IPokerTypeChecker conditionChecker)
        {
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            this.conditionChecker = conditionChecker;
        }

        public CheckerPokerSameNumSameStyleCondition(int pokerType, int sameTotal, bool ignoreJoker, IPokerTypeChecker conditionChecker)
        {
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            this.conditionChecker = conditionChecker;
        }

        public CheckerPokerSameNumSameStyleCondition(int pokerType, int sameTotal, bool ignoreJoker, bool allowAllXpokerMode, IPokerTypeChecker conditionChecker)
        {
            _pokerType = pokerType;
            _minSameTotal = sameTotal;
            _maxSameTotal = sameTotal;
            _ignoreJoker = ignoreJoker;
            this.allowAllXpokerMode = allowAllXpokerMode;
            this.conditionChecker = conditionChecker;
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
            if (_ignoreJoker)
            {
                // The stripped hand replaces sortedPokers for both the length check and the maker
                // call.
                sortedPokers = PokerUtils.subWang(sortedPokers, ps);
            }

            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minSameTotal)
            {
                // Too few cards after joker removal means no set of sameTotal can exist.
                return null;
            }
            // Requests exactly _maxSameTotal cards above minPokerCode. Any extra rule from
            // conditionChecker is applied inside the maker, not here.
            short[] pokers = PokerSameNumSameStyleConditionMaker.getSamePoker(sortedPokers, ps, _maxSameTotal, _maxSameTotal, minPokerCode, allowAllXpokerMode, conditionChecker);

            if (pokers != null)
            {
                return new PokerType { type = _pokerType, pokers = pokers };
            }
            return null;
        }
    }
}
