/*
 * Recognises a hand made of a main block of matching cards plus some attached cards. check first
 * pulls sameNum * sameTotal matching cards from the hand. It then draws the attached cards from
 * whatever is left and returns both packed into one PokerType of length _minTotal. The four
 * constructors differ only in which fields they set, and each computes _minTotal with the same
 * formula once the counts are stored. The public flag fields are read on every check call, so
 * changing them after construction changes later results.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.priravo.game.poker.core.checks{
    public class CheckerPokerNdN : IPokerTypeChecker {
        //牌型
        private int _pokerType;
        //牌种类总数
        private int _minTotal;

        //重复牌几张
        private int sameNum;
        //重复牌几组
        private int sameTotal;
        
        //带上的重复牌几张
        private int daiSameNum;
        //带上的重复牌几组
        private int daiTotal;
        
        //是否翻转模式，即从小牌开始大牌序列
        bool reversalMode = true;
        
        public bool allowAllXPokerMode = true;
        public bool allowXPokerMode = true;
        public bool daiAllowXPokerMode = true;
        public bool singleAnyMode = true;

        public CheckerPokerNdN(int pokerType, int sameNum, int daiTotal){
             this.sameNum = sameNum;
             this.sameTotal = 1;
             this.daiSameNum = 1;
             this.daiTotal = daiTotal;
            // _minTotal is the card count of one full match. For example, sameNum 3 and daiTotal 2
            // with the defaults sameTotal 1 and daiSameNum 1 give 3*1 + 1*2 = 5.
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
        }

        public CheckerPokerNdN(int pokerType, int sameNum, int daiTotal, bool reversalMode){
             this.sameNum = sameNum;
             this.sameTotal = 1;
             this.daiSameNum = 1;
             this.daiTotal = daiTotal;
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
            this.reversalMode = reversalMode;
        }
        public CheckerPokerNdN(int pokerType, int sameNum, int sameTotal, int daiSameNum, int daiTotal){
             this.sameNum = sameNum;
             this.sameTotal = sameTotal;
             this.daiSameNum = daiSameNum;
             this.daiTotal = daiTotal;
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
        }
        
        public CheckerPokerNdN(int pokerType, int sameNum, int sameTotal, int daiSameNum, int daiTotal, bool reversalMode){
             this.sameNum = sameNum;
             this.sameTotal = sameTotal;
             this.daiSameNum = daiSameNum;
             this.daiTotal = daiTotal;
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
            this.reversalMode = reversalMode;
        }

        public int getPokerType()
        {
            return _pokerType;
        }

        public PokerType check(short[] sortedPokers, IPokerAccount ps)
        {
            // Uses 0 as the minimum code and -1 for both totals; check never reads the two totals.
            return check(sortedPokers, ps, 0, -1, -1);
        }

        public PokerType check(short[] sortedPokers, IPokerAccount sorter, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            // A hand shorter than one full match can never hold one, so it is rejected before any
            // copying.
            if (sortedPokers == null || sortedPokers.Length < _minTotal){
                return null;
            }
            short[] pPokers = sortedPokers;
            
            if(reversalMode){
                //翻转处理
                pPokers = new short[sortedPokers.Length];
                // The main block is searched in this reversed copy, so the caller's sortedPokers
                // array keeps its order.
                Array.ConstrainedCopy(sortedPokers, 0, pPokers, 0, sortedPokers.Length);
                Array.Reverse(pPokers);
            }
            // Both count arguments are sameNum * sameTotal, so the main block is asked for at
            // exactly that size. minPokerCode is forwarded here only; the attached cards below get
            // 0.
            short[] mainPokers = PokerSameMakerMul.getSamePoker(pPokers, sorter, sameNum * sameTotal, sameNum * sameTotal,
                minPokerCode, sameNum, allowAllXPokerMode, allowXPokerMode);
            if (mainPokers != null){
                // The leftovers are subtracted from the unreversed sortedPokers, so attached cards
                // are drawn in the caller's order.
                short[] sPokers = PokerUtils.getSubPokers(sortedPokers, mainPokers);
                short[] pokers = new short[_minTotal];
                short[] daiPokers = null;
                if (daiSameNum == 1){
                    daiPokers = PokerUtils.getSinglePokers(sPokers, sorter, 0, daiTotal, daiTotal);
                    // If getSinglePokers yields null, singleAnyMode falls back to the first
                    // daiTotal leftover cards as they stand. With daiTotal 2 and leftovers [a, a,
                    // b], that takes [a, a].
                    if(singleAnyMode && daiPokers == null && sPokers.Length >= daiTotal){
                        daiPokers = new short[daiTotal];
                        Array.ConstrainedCopy(sPokers, 0, daiPokers, 0, daiTotal);
                    }
                } else if (daiSameNum > 1){
                    // Attachments here are daiTotal groups of daiSameNum cards each. For example,
                    // daiSameNum 2 and daiTotal 2 ask for exactly 4 cards.
                    daiPokers = PokerSameMakerMul.getSamePoker(sPokers, sorter, daiSameNum * daiTotal, daiSameNum * daiTotal, 0, daiSameNum,
                        allowAllXPokerMode, daiAllowXPokerMode);
                }
                // A daiSameNum below 1 skips both branches and also ends here with null.
                if (daiPokers == null){
                    return null;
                }
                // Result layout: the main cards first, with the attached cards directly after
                // them.
                Array.ConstrainedCopy(mainPokers, 0, pokers, 0, mainPokers.Length);
                Array.ConstrainedCopy(daiPokers, 0, pokers, mainPokers.Length, daiPokers.Length);
                return new PokerType { pokers = pokers, type = _pokerType };
            }
            return null;
        }
    }
}
