/*
 * Pooled item that shows one PokerType through its pokerList. When that list is a PokerListGroup
 * and the type's type appears in pokerListGroupLimitTypes, the matching length caps the group's
 * last child, which is filled first, and the first child takes the rest; otherwise the group
 * splits the hand by its own limits. Returning it to the pool clears the type and the
 * highlighting.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
    public class PokerTypeItem : PokerCellInstancePoolChild
    {
        [SerializeField]
        AbstractPokerList pokerList;

        [SerializeField]
        int[] pokerListGroupLimitTypes;

        [SerializeField]
        int[] pokerListGroupLimitlengths;

        private PokerType pokerType;

        public PokerType getPokerType()
        {
            return this.pokerType;
        }

        public void setPokerType(PokerType pokerType)
        {
            this.pokerType = pokerType;
            updateShow();
        }

        public void updateShow()
        {
            if (pokerType != null)
            {
                if (pokerList is PokerListGroup) 
                {
                    PokerListGroup group = (PokerListGroup)pokerList;
                    // Example: types {5}, lengths {2}, type 5 with 6 cards gives limits {-1, 2}
                    // reversed, so child 1 gets the first 2 cards and child 0 the other 4.
                    int index = typesIndexOf(pokerType.type);
                    if (index != -1 && pokerListGroupLimitlengths != null && index < pokerListGroupLimitlengths.Length)
                    {
                        group.specifiedLimitLenghts = new int[] { -1, pokerListGroupLimitlengths[index] };
                        group.reversal = true;
                    }
                    else 
                    {
                        // Clearing resets limits left over from a previous type, since the group
                        // is reused.
                        group.specifiedLimitLenghts = null;
                        group.reversal = false;
                    }
                }
                pokerList.setPokers(pokerType.pokers);
            }
            else 
            {
                pokerList.setPokers(null);
            }
        }

        /**
         * 这里是获取类型;
         * */
        int typesIndexOf(int type)
        {
            if (pokerListGroupLimitTypes != null)
            {
                for (int i = 0, max_i = pokerListGroupLimitTypes.Length; i < max_i; i++)
                {
                    if (pokerListGroupLimitTypes[i] == type)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public float getWidth()
        {
            return pokerList.getWidth();
        }

        public float getHeight()
        {
            return pokerList.getHeight();
        }

        public override bool backPool()
        {
            // Reset only when the base accepts the return to the pool.
            if (base.backPool())
            {
                setPokerType(null);
                pokerList.clearActivePokers();
                return true;
            }
            return false;
        }

        public void setActivePokers(short[] pokers,int priority)
        {
            if(pokerList != null)
            {
                pokerList.setActivePokers(pokers, priority);
            }
        }

    }
}
