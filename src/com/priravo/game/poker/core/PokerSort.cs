/*
 * Ranks card codes for sorting and hand analysis. getPokerPower turns a code into one comparable
 * number, getPokerIndex maps values onto a 0-based rank scale that begins at minPoker, and Compare
 * sorts by power multiplied by order. Wildcard detection checks the dXPokers list through
 * XPokerUtils, and isXpoker feeds that result into the power ranking.
 */
using System.Collections.Generic;

namespace com.priravo.game.poker.core
{
    public class PokerSort : IPokerAccount, IComparer<short>
    {
        public short minPoker = 1;  // 默认最小牌为A
        private int order = 1;      // (1:表示从小到大排序 2-A, -1:表示从大到小排序 A-2
        private short[] dXPokers = new short[] { Poker.POKER_X_CODE };

		public PokerSort(short minPoker,bool desc){
			this.minPoker = minPoker;
            // desc true sets order to 1, which makes Compare sort by rising power. So instance
            // (desc false) puts the highest power first, and sorter2toA puts the lowest first.
            order = desc ? 1:-1;
		}

        public PokerSort(short minPoker, bool desc, short[] xPokers)
        {
            this.minPoker = minPoker;
            order = desc ? 1 : -1;
            // A null xPokers list makes isXpoker return false for every card.
            dXPokers = xPokers;
        }
		
        public static readonly PokerSort instance = new PokerSort(2,false);
		public static readonly PokerSort sorter2toA = new PokerSort(2,true);
		
		
		public bool orderMode {
			get {
				return order == 1;
			} set{
				order = value?1:-1;
			}
		}

        public virtual int getPokerPower(short poker)
        {
            if (poker == 0)
            {
                return -1;
            }
            short value = Poker.getPokerValue(poker);
            // Values of 14 and up are ranked before the wildcard check, so such a card keeps its
            // own power even if it is listed in dXPokers.
            if (value >= 14) //王
            {
                return value * 10;
            }

            if (isXpoker(poker))//癞子
            {
                return Poker.getPokerValue(16) * 10;
            }

            // Values are rotated so that minPoker ranks lowest, with ten points per step and the
            // suit subtracted from 5 to separate equal values. Example with minPoker 2: value 5
            // gives 30+5-style, while value 1 falls below minPoker and gives (1+13-2)*10+5-style =
            // 125-style.
            if (value >= minPoker)
            {
                return (value - minPoker) * 10 + 5 - Poker.getPokerStyle(poker);
            }
            else
            {
                return (value + 13 - minPoker) * 10 + 5 - Poker.getPokerStyle(poker);
            }

        }

        public virtual int getPokerIndex(short poker)
        {
            short pv = Poker.getPokerValue(poker);
            if (pv >= 14)
            {
                return pv;
            }
            // Same rotation without the ×10 and the suit term: with minPoker 2, values 2..13 map
            // to 0..11 and value 1 maps to 12, matching getShunEndIndex.
            if (pv >= minPoker)
            {
                return pv - minPoker;
            }
            else
            {
                return pv + 13 - minPoker;
            }
        }

        public virtual short getPokerCodeByIndex(int index)
        {
            if (index >= 14)
            {
                return Poker.getPokerCode(index, 0);
            }
            // Inverse of the wrap in getPokerIndex, always with suit 0. With minPoker 2, index 12
            // gives (12+2-1)%13+1 = 1.
            int pv = (index + minPoker - 1) % 13 + 1;
            return Poker.getPokerCode(pv, 0);

        }

        public virtual short[] getPokerX()
        {
            return dXPokers;
        }

        public short[] getXPokers(short[] pokers, short type)
        {
            return XPokerUtils.getXPokers(pokers, getPokerX(), type);
        }

        /// <summary>
        /// 顺子结束的牌索引
        /// </summary>
        /// <returns></returns>
        public virtual int getShunEndIndex()
        {
            return 12;
        }

        /// <summary>
        /// 顺子开始的牌索引
        /// </summary>
        /// <returns></returns>
        public virtual int getShunStartIndex()
        {
            return 0;
        }

        public virtual bool isSame(short poker1, short poker2)
        {
            // Compares rank indexes only, so suits are ignored.
            if (getPokerIndex(poker1) == getPokerIndex(poker2))
            {
                return true;
            }
            return false;
        }

        /**
         * 是否为X牌
         */
        public virtual bool isXpoker(short poker)
        {
            short[] pXs = getPokerX();
            if (pXs != null)
            {
                // A card counts as a wildcard when XPokerUtils returns a non-null result for a
                // one-card array holding it.
                return null != XPokerUtils.getXPokers(new short[] { poker }, pXs, -1);
            }
            return false;
        }

        #region IComparer<short> 成员

        /// <summary>
        /// 比较规则
        /// </summary>
		public int Compare(short a, short b){
            return (getPokerPower(a) - getPokerPower(b)) * order;
		}
        #endregion
        /// <summary>
        /// 清除内部数据
        /// </summary>
        public virtual void clear()
        {

        }
    }
}
