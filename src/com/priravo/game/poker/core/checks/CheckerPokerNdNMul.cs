/*
 * Checks the same main-block-plus-attachments shape as the single-result checker, and adds
 * checkMul, which lists every combination instead of stopping at the first. checkMul collects a
 * pool of repeated cards and splits it into candidate main blocks with
 * CombineUtils.CombinationRangByGroup. For each candidate it builds an attachment pool through
 * getDaiGroups and splits that the same way. Every main/attachment pairing becomes a PokerType
 * whose id encodes both indices. The list is sorted with PokerTypeSort before it is returned, and
 * null is returned instead of an empty array when nothing fits.
 */
using System;
using System.Collections.Generic;

namespace com.priravo.game.poker.core.checks {
    public class CheckerPokerNdNMul : IPokerTypeChecker, IPokerTypeCheckerMul {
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

        public CheckerPokerNdNMul(int pokerType, int sameNum, int daiTotal){
            this.sameNum = sameNum;
            this.sameTotal = 1;
            this.daiSameNum = 1;
            this.daiTotal = daiTotal;
            // This is the smallest hand any entry point accepts; both check and checkMul reject
            // shorter input.
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
        }

        public CheckerPokerNdNMul(int pokerType, int sameNum, int daiTotal, bool reversalMode){
            this.sameNum = sameNum;
            this.sameTotal = 1;
            this.daiSameNum = 1;
            this.daiTotal = daiTotal;
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
            this.reversalMode = reversalMode;
        }
        public CheckerPokerNdNMul(int pokerType, int sameNum, int sameTotal, int daiSameNum, int daiTotal){
            this.sameNum = sameNum;
            this.sameTotal = sameTotal;
            this.daiSameNum = daiSameNum;
            this.daiTotal = daiTotal;
            _minTotal = (sameNum * sameTotal + daiSameNum * daiTotal);
            _pokerType = pokerType;
        }
        
        public CheckerPokerNdNMul(int pokerType, int sameNum, int sameTotal, int daiSameNum, int daiTotal, bool reversalMode){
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
            // Uses 0 as the minimum code and -1 for the totals; neither check nor checkMul reads
            // those totals.
            return check(sortedPokers, ps, 0, -1, -1);
        }

        public PokerType check(short[] sortedPokers, IPokerAccount sorter, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
        {
            if (sortedPokers == null || sortedPokers.Length < _minTotal){
                return null;
            }
            
            short[] pPokers = sortedPokers;
            if(reversalMode){
                //翻转处理
                pPokers = new short[sortedPokers.Length];
                Array.ConstrainedCopy(sortedPokers, 0, pPokers, 0, sortedPokers.Length);
                Array.Reverse(pPokers);
            }
            short[] mainPokers = PokerSameMakerMul.getSamePoker(pPokers, sorter, sameNum * sameTotal, sameNum * sameTotal, 
                minPokerCode, sameNum, allowAllXPokerMode, allowXPokerMode);
            if (mainPokers != null){
                // As in check of the single-result checker, the leftovers come from the unreversed
                // sortedPokers.
                short[] sPokers = PokerUtils.getSubPokers(sortedPokers, mainPokers);
                short[] pokers = new short[_minTotal];
                short[] daiPokers = null;
                if (daiSameNum == 1){
                    daiPokers = PokerUtils.getSinglePokers(sPokers, sorter, 0, daiTotal, daiTotal);
                    // Falls back to the first daiTotal leftover cards when getSinglePokers returns
                    // null and enough leftovers exist.
                    if(singleAnyMode && daiPokers == null && sPokers.Length >= daiTotal){
                        daiPokers = new short[daiTotal];
                        Array.ConstrainedCopy(sPokers, 0, daiPokers, 0, daiTotal);
                    }
                } else if (daiSameNum > 1){
                    daiPokers = PokerSameMakerMul.getSamePoker(sPokers, sorter, daiSameNum * daiTotal, daiSameNum * daiTotal, 0, daiSameNum,
                        allowAllXPokerMode, daiAllowXPokerMode);
                }
                // A daiSameNum below 1 also leaves this null, so such a configuration never
                // matches.
                if (daiPokers == null){
                    return null;
                }
                Array.ConstrainedCopy(mainPokers, 0, pokers, 0, mainPokers.Length);
                Array.ConstrainedCopy(daiPokers, 0, pokers, mainPokers.Length, daiPokers.Length);
                return new PokerType { pokers = pokers, type = _pokerType };
            }
            return null;
        }
        

        public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps)
        {
            return checkMul(sortedPokers, ps, 0, -1, -1);
        }

        public PokerType[] checkMul(short[] sortedPokers, IPokerAccount sorter, short minPokerCode, int maxPockerTotal, int minPokerTotal)
        {
            if (sortedPokers == null || sortedPokers.Length < _minTotal){
                return null;
            }
            //防止原始数组顺序反转
            short[] pPokers = sortedPokers;
            // The reversed copy keeps the caller's array order intact for later checks.
            if(reversalMode){
                //翻转处理
                pPokers = new short[sortedPokers.Length];
                Array.ConstrainedCopy(sortedPokers, 0, pPokers, 0, sortedPokers.Length);
                Array.Reverse(pPokers);
            }
            //重复主牌序列
            short[] mainPokers = PokerSameMakerMul.getSamePoker(pPokers, sorter, sameNum*sameTotal, sortedPokers.Length, minPokerCode, sameNum,
                allowAllXPokerMode, allowXPokerMode);
            // Unlike check, the call above accepts anywhere from sameNum*sameTotal cards up to the
            // whole hand, giving a pool that may hold several main blocks. Null means not even one
            // block exists.
            if(mainPokers == null){
                return null;
            }
            // Splits the pool into every candidate main part of sameTotal groups of sameNum cards;
            // 0 is passed as the last argument.
            PokerType[] main = CombineUtils.CombinationRangByGroup(mainPokers, sameNum, sameTotal, 0);
            PokerType mainItem = null;
            int len =0; int n = main.Length;
            List<PokerType> ptList = new List<PokerType>();
            for (; len < n; len++){
                mainItem = main[len];
                //去除重复主牌之后的牌
                short[] sPokers = PokerUtils.getSubPokers(pPokers, mainItem.pokers);
                // Leftovers are computed from pPokers, which is the reversed copy when
                // reversalMode is on, unlike check, which uses sortedPokers.
                short[] daiGroups = getDaiGroups(sPokers, sorter);
                if(daiGroups != null){
                    // Every way to pick daiTotal groups of daiSameNum cards from the attachment
                    // pool; a null result skips this main candidate.
                    PokerType[] daiPt = CombineUtils.CombinationRangByGroup(daiGroups, daiSameNum, daiTotal, 0);
                    if(daiPt != null){
                        for (int i = 0, length = daiPt.Length; i < length; i++){
                            PokerType tempPt= new PokerType();
                            tempPt.type = getPokerType();
                            tempPt.pokers = PokerTypeUtils.mergePokers(new PokerType[]{mainItem, daiPt[i]});
                            // id packs both indices as i*1000 + (n - len). With n = 3 main
                            // candidates, the second one (len 1) with attachment index 2 gets
                            // 2*1000 + 2 = 2002, and earlier main candidates get larger low parts.
                            tempPt.id = i* 1000+(n-len);
                            ptList.Add(tempPt);
                        }
                    }
                }
            }
            
            if(ptList.Count == 0){
                return null;
            }
            PokerType[] ptArray = ptList.ToArray();
            // The final order comes from PokerTypeSort built with the sorter and 6, not from the
            // loop order or the ids.
            Array.Sort(ptArray, new PokerTypeSort(sorter, 6));
            
            return ptArray;
        }
        
        /// <summary>
        /// Returns a pool to choose attachments from, not a fixed selection. With daiSameNum 1 and
        /// singleAnyMode on, all leftovers are copied when they number at least daiTotal, and the
        /// result is null otherwise. With singleAnyMode off, getSinglePokers is asked for daiTotal
        /// up to all leftovers. With daiSameNum above 1, repeated cards from daiSameNum*daiTotal up
        /// to all leftovers are requested. A daiSameNum below 1 gives null.
        /// </summary>
        private short[] getDaiGroups(short[] difs, IPokerAccount sorter){
            short[] daiPokers = null;
            if (daiSameNum == 1){
                if(singleAnyMode){
                    if(daiPokers == null && difs.Length >= daiTotal){
                        daiPokers = new short[difs.Length];
                        Array.ConstrainedCopy(difs, 0, daiPokers, 0, difs.Length);
                    }
                } else {
                    daiPokers = PokerUtils.getSinglePokers(difs, sorter, 0, daiTotal, difs.Length);
                }
            } else if (daiSameNum > 1){
                daiPokers = PokerSameMakerMul.getSamePoker(difs, sorter, daiSameNum * daiTotal, difs.Length, 0, daiSameNum,
                    allowAllXPokerMode, daiAllowXPokerMode);
            }
            return daiPokers;
        }

    }
}
