/*
 * Finds fixed-length straights. check returns one of exactly _minTotal cards, optionally reversed.
 * checkMul finds an unbounded run, lists every fixed-length straight inside it with
 * PokerShunUtils.getAllShun, and then recurses on the cards left over to gather straights from
 * separate runs. The results from each level are combined with PokerTypeUtils.merge.
 */
namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerShunFixedLenthMul : IPokerTypeChecker, IPokerTypeCheckerMul {
        //牌型
        private int _pokerType;
        //最小顺牌数
        private int _minTotal = 5;
        //是否同花顺
        private bool tongHuaMode;
        //是否翻转，默认从小开始
        public bool reversal;

        public CheckerPokerShunFixedLenthMul(int pokerType, int minTotal, bool tongHuaMode){
            _pokerType = pokerType;
            this.tongHuaMode = tongHuaMode;
            _minTotal = minTotal;
        }

        public CheckerPokerShunFixedLenthMul(int pokerType, int minTotal, bool tongHuaMode, bool reversal){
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
                return null;
            }

            // _minTotal as both length and maximum pins the single result to exactly that many
            // cards.
            short[] pokers = PokerShunMaker.getShun(sortedPokers, _minTotal, ps, tongHuaMode, _minTotal, minPokerCode, true);
            if (pokers != null){
                PokerType type = new PokerType();
                if(reversal){
                    System.Array.Reverse(pokers);
                }
                type.pokers = pokers;
                type.type = _pokerType;
                return type;
            }
            return null;
        }

        public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps)
        {
            return checkMul(sortedPokers, ps, 0, -1, -1);
        }

        public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            //玩家手牌为空或者小于当前牌型最小牌数--返回空
            if (sortedPokers == null || sortedPokers.Length < _minTotal){
                return null;
            }

            // Passing -1 as the maximum lets the run extend past _minTotal, so getAllShun can
            // split it into several fixed-length straights.
            short[] pokers = PokerShunMaker.getShun(sortedPokers, _minTotal, ps, tongHuaMode, -1, minPokerCode, true);
            if (pokers != null){
                // The leftovers feed both getAllShun and the recursive call below.
                short[] leftPokers = PokerUtils.getSubPokers(sortedPokers, pokers);

                
                // Lists the straights of length _minTotal within the run, with step 1, using the
                // leftovers and the suit mode; each gets _pokerType.
                PokerType[] mulTypes = PokerShunUtils.getAllShun(pokers, _minTotal, 1, leftPokers, tongHuaMode, _pokerType);
                // Recursion ends once the leftovers are shorter than _minTotal or hold no
                // straight, and either case returns null.
                PokerType[] difType = checkMul(leftPokers, ps, minPokerCode, maxPokerTotal, _minPokerTotal);
                return PokerTypeUtils.merge(mulTypes, difType);
            }
            return null;
        }
    }
}
