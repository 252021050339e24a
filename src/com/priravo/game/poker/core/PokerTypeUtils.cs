/*
 * Static helpers over arrays of PokerType groups: joining group lists, comparing two groups,
 * collecting their cards, finding the group that holds given cards, stripping cards out, dropping
 * empty groups and OR-ing their type bits. Card-level work is passed to PokerUtils, and several
 * helpers return an input array itself, not a copy, when nothing changes.
 */
using System;

namespace com.priravo.game.poker.core
{
    public class PokerTypeUtils
    {
        public PokerTypeUtils()
        {
        }

        /// <summary>
        /// 合并（arr1 + arr2）
        /// </summary>
        /// <param name="arr1"></param>
        /// <param name="arr2"></param>
        /// <returns></returns>
        public static PokerType[] merge(PokerType[] arr1, PokerType[] arr2)
        {
            // When one side is null, the other array is returned as is, not copied, so callers may
            // end up sharing it; both null gives null.
            if (arr1 == null)
            {
                return arr2;
            }
            if (arr2 == null)
            {
                return arr1;
            }
            PokerType[] rsPT = new PokerType[arr1.Length + arr2.Length];
            Array.ConstrainedCopy(arr1, 0, rsPT, 0, arr1.Length);
            Array.ConstrainedCopy(arr2, 0, rsPT, arr1.Length, arr2.Length);
            return rsPT;
        }

        /// <summary>
        /// 比牌
        /// </summary>
        /// <returns>正数:p1大, 负数:p1小, 0:相等</returns>
        public static int compare(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            if (p1.type == p2.type)
            {
                // Same type: equal-sized groups compare by first-card power, and different sizes
                // return -1 whichever order they are passed in.
                if (p1.pokers.Length == p2.pokers.Length)
                {
                    return ps.getPokerPower(p1.pokers[0]) - ps.getPokerPower(p2.pokers[0]);
                }
                return -1;
            }
            else if ((p1.type & p2.type) == p2.type)//p1包含p2
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 合并对牌组合中包含的牌至一个集合
        /// </summary>
        public static short[] mergePokers(PokerType[] pTypes)
        {
            if (pTypes != null)
            {
                // Starting from null, each group's cards are folded in through
                // PokerUtils.mergePokers; an empty list returns null, and a null element would
                // throw.
                short[] result = null;
                for (int i = 0, n = pTypes.Length; i < n; i++)
                {
                    result = PokerUtils.mergePokers(result, pTypes[i].pokers);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取包含制定牌的牌型
        /// </summary>
        /// <returns></returns>
        public static PokerType getContainerPokerType(PokerType[] pTypes,short[] containerPokerCode)
        {
            if (pTypes == null)
            {
                return null;
            }
            for (int i = 0, n = pTypes.Length; i < n; i++)
            {
                PokerType pType = pTypes[i];
                // Null entries are skipped; the first group for which PokerUtils.contianer
                // succeeds is returned.
                if (pType != null && PokerUtils.contianer(pType.pokers, containerPokerCode))
                {
                    return pType;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据牌组合类型返回其中所有的牌
        /// </summary>
        /// <returns></returns>
        public static short[] getPokersByPokerTypes(PokerType[] pTypes)
        {
            if (pTypes != null)
            {
                int i = 0, n = pTypes.Length;
                int pi = 0;
                PokerType pType;
                //合并牌
                short[] pokers = null;
                for (; i < n; i++)
                {
                    pType = pTypes[i];
                    // Unlike mergePokers above, this skips groups whose card array is null.
                    if (pType.pokers != null)
                    {
                        pokers = PokerUtils.mergePokers(pokers, pType.pokers);
                    }
                }
                return pokers;
            }
            return null;
        }

        /// <summary>
        /// 从牌类型集中移除所有包含的制定牌
        /// </summary>
        public static PokerType[] removePokersFromPokerTypes(PokerType[] pTypes, short[] newPokers)
        {
            if (pTypes == null)
            {
                return null;
            }
            if (newPokers == null)
            {
                return pTypes;
            }

            short[] pokers = getPokersByPokerTypes(pTypes);
            if (pokers == null)
            {
                return null;
            }

            // The first getSubPokers2 runs over all cards of all groups against newPokers, and
            // each group is then reduced by getSubPokers2 against that result. A null result
            // leaves every group as it was.
            short[] leftPokers = PokerUtils.getSubPokers2(pokers, newPokers);
            int rmCount = 0;
            if (leftPokers != null)
            {
                for (int i = 0, n = pTypes.Length; i < n; i++)
                {
                    PokerType pType = pTypes[i];
                    // The groups are changed in place: each PokerType's pokers is overwritten, so
                    // the caller's objects change even when the same array comes back.
                    pType.pokers = PokerUtils.getSubPokers2(pType.pokers, leftPokers);
                    if (pType.pokers == null || pType.pokers.Length == 0)
                    {
                        rmCount++;
                    }
                }
            }

            // Groups left empty are dropped into a new, shorter array; if none emptied, pTypes
            // itself is returned.
            if (rmCount > 0)
            {
                int i = 0, n = pTypes.Length;
                if (n > 0)
                {
                    PokerType[] newPTypes = new PokerType[n - rmCount];
                    int ni = 0;
                    for (i = 0; i < n; i++)
                    {
                        if (pTypes[i].pokers != null && pTypes[i].pokers.Length > 0)
                        {
                            newPTypes[ni] = pTypes[i];
                            ni++;
                        }
                    }
                    return newPTypes;
                }
                else
                {
                    return null;
                }
            }
            return pTypes;
        }

        /// <summary>
        /// 过滤掉没有牌的集合
        /// </summary>
        public static PokerType[] removeEmpty(PokerType[] pTypes)
        {
            if (pTypes != null)
            {
                int i = 0, n = pTypes.Length;
                int count = 0;
                for (; i < n; i++)
                {
                    // A first pass counts the empty groups so an unchanged list can be returned
                    // without copying; null elements would throw here.
                    if (pTypes[i].pokers == null || pTypes[i].pokers.Length == 0)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    return pTypes;
                }

                PokerType[] newPTypes = new PokerType[pTypes.Length - count];
                i = 0;
                int ni = 0;
                for (; i < n; i++)
                {
                    if (pTypes[i].pokers != null && pTypes[i].pokers.Length != 0)
                    {
                        newPTypes[ni] = pTypes[i];
                        ni++;
                    }
                }
                return newPTypes;
            }
            return null;
        }

        /// <summary>
        /// 获取牌总类型
        /// </summary>
        /// <param name="pTypes"></param>
        /// <returns></returns>
        public static int getMergeTypes(PokerType[] pTypes)
        {

            if (pTypes != null)
            {
                int n;
                int i;
                int sum = 0;
                for (i = 0,n=pTypes.Length; i < n; i++)
                {
                    // Type values are OR-ed as bit flags, so 16 and 64 give 80; an empty or null
                    // list gives 0.
                    sum = sum | pTypes[i].type;
                }
                return sum;
            }

            return 0;
        }
      
    }
}
