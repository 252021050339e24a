/*
 * Orders PokerType groups by the mode chosen at construction. NONE and POKER_MIN_POWER read
 * pokers[0] through the IPokerAccount, so they need non-empty groups and a non-null ps.
 */
using System.Collections.Generic;

namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 牌类型排序
    /// NONE = 1; 顺序按牌的自身大小为准
    /// POKER_MIN_POWER = 2; 按牌组合中“牌的最小权值”
    /// POKER_TYPE = 3;按类型从大到小排序
    /// </summary>
    public class PokerTypeSort : IComparer<PokerType>
    {
        public static readonly int NONE = 1;
        public static readonly int POKER_MIN_POWER = 2;
        public static readonly int POKER_TYPE = 3;
        public const int PK = 5;
        public const int ID = 6;
        public static readonly int POKER_TATAL;
        
        private int sortMode;
        private IPokerAccount ps;

        /// <summary>
        /// Leaves sortMode at 0 and ps null, so Compare falls to the length-then-type branch, which
        /// uses neither.
        /// </summary>
        public PokerTypeSort()
        {
        }

        public PokerTypeSort(IPokerAccount ps)
        {
            this.ps = ps;
            this.sortMode = PokerTypeSort.NONE;
        }

        public PokerTypeSort(IPokerAccount ps, int sortMode)
        {
            this.sortMode = sortMode;
            this.ps = ps;
        }

        public int Compare(PokerType a, PokerType b)
        {
            if (sortMode == PokerTypeSort.NONE)
            {
                return getPower(a) - getPower(b);
            }
            else if (sortMode == PokerTypeSort.POKER_MIN_POWER)
            {
                return ps.getPokerPower(a.pokers[0]) - ps.getPokerPower(b.pokers[0]);
            }
            else if (sortMode == PokerTypeSort.POKER_TYPE)
            {
                return a.type - b.type;
            }
            else if (sortMode == PokerTypeSort.ID)
            {
                return a.id - b.id;
            }
            else //按编码排序
            {
                // Reached for PK and any other unlisted mode: fewer cards sort first, and ties go
                // to the smaller type.
                int tt = a.pokers.Length - b.pokers.Length;
                if (tt == 0)
                {
                    return a.type - b.type;
                }
                return tt;
            }
        }

        private int getPower(PokerType pType)
        {
            // Blends the type with first-card power squared times card count. Example: type 16,
            // first-card power 25 and two cards give 16 + 625*2 = 1266.
            return pType.type + ps.getPokerPower(pType.pokers[0]) * ps.getPokerPower(pType.pokers[0]) * pType.pokers.Length;
        }
    }
}
