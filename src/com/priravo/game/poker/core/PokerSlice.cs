/*
 * Splits a sorted hand into groups by a depth-first search over a list of checkers. Each checker
 * proposes a group, that group's cards are removed, and the search recurses on what is left until
 * no cards remain. PokerTypeSliceUtils returns the first complete split it reaches and moves on to
 * the next checker when a branch dead-ends. PokerTypeSliceUtils2 also tries every candidate from
 * IPokerTypeCheckerMul checkers; given a HuScoreCount, it scores each complete split with getHuxi
 * and keeps the highest. Both return null when no sequence of groups uses up all the cards.
 */
namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 牌的拆分工具
    /// </summary>
    public class PokerTypeSliceUtils
    {
        public PokerTypeSliceUtils()
        {
        }

        /// <summary>
        /// 给牌排序后，按照checkers顺序匹配，返回最匹配的结果
        /// </summary>
        /// <param name="checkers"></param>
        /// <param name="sortedPokers"></param>
        /// <returns></returns>
        public static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps)
        {
            // The public overloads start with no groups found and checker index 0; this one
            // restarts at the first checker on every remainder.
            return getBestSpliceType(checkers, sortedPokers, ps, null, 0, true);
        }

        public static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, bool eveyCheckAllMode)
        {
            return getBestSpliceType(checkers, sortedPokers, ps, null, 0, eveyCheckAllMode);
        }

        private static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, PokerType[] pTypes, int startCheckIndex, bool eveyCheckAllMode)
        {
            if (checkers == null || sortedPokers == null || ps == null)
            {
                return null;
            }
            // startCheckIndex limits which checkers may follow. With eveyCheckAllMode false, a
            // remainder is offered only to the checker that matched and those after it. Example:
            // with checkers A, B, C, if B matched first, A is never tried again down that branch.
            int startCheck = startCheckIndex;
            int total = checkers.Length;

            short[] leftPokers = null;
            for (; startCheck < total; startCheck++)
            {
                IPokerTypeChecker checker = checkers[startCheck];

                PokerType findPType = checker.check(sortedPokers, ps);//每种类型只找1个组合

                if (findPType != null)
                {
                    // 能找到相应类型的牌
                    PokerType[] newPTS = PokerTypeUtils.merge(pTypes, new PokerType[] { findPType });//合并历史数据
                    // 找到后，计算剩下的牌
                    leftPokers = PokerUtils.getSubPokers(sortedPokers, findPType.pokers);
                    // A null or empty remainder means every card has been placed, so the groups
                    // collected so far are the answer.
                    if (leftPokers == null || leftPokers.Length == 0)
                    {
                        return newPTS;
                    }
                    else
                    {
                        // If the remainder cannot be fully split, the loop moves on to the next
                        // checker over the same cards; this is the only backtracking the search
                        // does.
                        PokerType[] leftPokersResult = getBestSpliceType(checkers, leftPokers, ps, newPTS, eveyCheckAllMode ? 0 : startCheck, eveyCheckAllMode);
                        if (leftPokersResult != null)
                        {
                            return leftPokersResult;
                        }
                    }
                }
            }

            /**
             * 如果找不到最大分组规则的牌就返回null(如大相公牌型不合规则就返回null
             */

            return null;
        }
    }

    /// <summary>
    /// 牌的拆分工具
    /// </summary>
    public class PokerTypeSliceUtils2
    {
        public PokerTypeSliceUtils2()
        {
        }

        /// <summary>
        /// 给牌排序后，按照checkers顺序匹配，返回最匹配的结果
        /// </summary>
        /// <param name="checkers"></param>
        /// <param name="sortedPokers"></param>
        /// <returns></returns>
        public static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, com.priravo.game.poker.majiang.HuScoreCount count)
        {
            return getBestSpliceType(checkers, sortedPokers, ps, null, 0,true, count);
        }

        public static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, bool eveyCheckAllMode, com.priravo.game.poker.majiang.HuScoreCount count)
        {
            return getBestSpliceType(checkers, sortedPokers, ps, null, 0, eveyCheckAllMode, count);
        }

        private static PokerType[] getBestSpliceType(IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, PokerType[] pTypes, int startCheckIndex, bool eveyCheckAllMode, com.priravo.game.poker.majiang.HuScoreCount count)
        {
            if (checkers == null || sortedPokers == null || ps == null)
            {
                return null;
            }
            int startCheck = startCheckIndex;
            int total = checkers.Length;

            IPokerTypeChecker checker;
            PokerType findPType;
           
            PokerType[] findResult = null;
            PokerType[] findResultBest = null;
            // These persist across loop iterations, so the highest-scoring split from any checker
            // at this level wins; with a null count, the first complete split returns at once.
            int findResultBestHuxi = 0;
            
            for (; startCheck < total; startCheck++)
            {
                checker = checkers[startCheck];

                // Multi-result checkers hand back several candidate groups, and the array helper
                // explores each as its own branch; other checkers give a single group or null.
                if (checker is IPokerTypeCheckerMul)
                {
                    PokerType[] findPTypes = ((IPokerTypeCheckerMul)checker).checkMul(sortedPokers, ps);
                    // The start index for deeper levels is computed here and passed unchanged
                    // through the helpers to the recursive search of the remainder.
                    findResult =  getBestSpliceType(findPTypes, checkers, sortedPokers, ps, pTypes, eveyCheckAllMode ? 0 : startCheck, eveyCheckAllMode, count);
                }
                else
                {
                    findPType = checker.check(sortedPokers, ps);//每种类型只找1个组合
                    findResult = getBestSpliceType(findPType, checkers, sortedPokers, ps, pTypes, eveyCheckAllMode ? 0 : startCheck, eveyCheckAllMode, count);
                }
                if (findResult != null)
                {
                    // 以最大番数
                    if (count != null)
                    {
                        int fans = count.getHuxi(findResult);
                        // Strictly greater, so ties keep the earlier split; the first split is always kept.
                        if (fans > findResultBestHuxi || findResultBest == null)
                        {
                            findResultBest = findResult;
                            findResultBestHuxi = fans;
                        }
                    }
                    else
                    {
                        // 直接返回第一组牌即可
                        return findResult;
                    }
                }
            }

            if (findResultBest != null)
            {
                return findResultBest;
            }
            /**
             * 如果找不到最大分组规则的牌就返回null(如大相公牌型不合规则就返回null
             */

            return null;
        }

        /// <summary>
        /// Tries each candidate group from a multi-result checker in turn; a null candidate list,
        /// or no candidate that leads to a full split, gives null.
        /// </summary>
        private static PokerType[] getBestSpliceType(PokerType[] mulPTypes, IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, PokerType[] pTypes, int startCheckIndex, bool eveyCheckAllMode, com.priravo.game.poker.majiang.HuScoreCount count)
        {
            if (mulPTypes != null)
            {
                int fjIndex = 0;
                int fjTotal = mulPTypes.Length;
                int bestFans = 0;
                PokerType[] findResult;
                PokerType[] findResultBest = null;

                for (; fjIndex < fjTotal; fjIndex++)
                {
                    // Each candidate is scored on the whole split returned for it, which already
                    // includes the earlier groups in pTypes, so the scores compare complete hands.
                    findResult = getBestSpliceType(mulPTypes[fjIndex], checkers, sortedPokers, ps, pTypes, startCheckIndex, eveyCheckAllMode, count);
                    if (findResult != null)
                    {
                        // 以最大番数
                        if (count != null)
                        {
                            // findResult already holds this combination, so its score counts once.
                            int newFans = count.getHuxi(findResult);
                            if (newFans > bestFans || findResultBest == null)
                            {
                                bestFans = newFans;
                                findResultBest = findResult;
                            }
                        }
                        else
                        {
                            // 直接返回第一组牌即可
                            return findResult;
                        }
                    }
                }
                return findResultBest;
            }
            return null;
        }

        /// <summary>
        /// Adds one group to the groups found so far and removes its cards from the hand. It then
        /// either returns the finished split or recurses on the remainder with the same start
        /// index; a null group ends the branch with null.
        /// </summary>
        private static PokerType[] getBestSpliceType(PokerType pType, IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps, PokerType[] pTypes, int startCheckIndex, bool eveyCheckAllMode, com.priravo.game.poker.majiang.HuScoreCount count)
        {
            if (pType != null)
            {
                PokerType[] newPTS = PokerTypeUtils.merge(pTypes, new PokerType[] { pType });//合并历史数据
                short[] leftPokers = null;
                // 找到后，计算剩下的牌
                leftPokers = PokerUtils.getSubPokers(sortedPokers, pType.pokers);
                if (leftPokers == null || leftPokers.Length == 0)
                {
                    return newPTS;
                }
                else
                {
                    // When count is set, this call returns the best split of the remainder, so
                    // each level compares completed splits rather than partial ones.
                    PokerType[] leftPokersResult = getBestSpliceType(checkers, leftPokers, ps, newPTS, startCheckIndex, eveyCheckAllMode, count);
                    if (leftPokersResult != null)
                    {
                        return leftPokersResult;
                    }
                }
            }
            return null;
        }
    }
}
