/*
 * Adds prioritised highlight sets to PokerTypeList. Each priority holds one array of codes;
 * setActivePokers replaces it or, with null, removes it and redraws, and every child receives all
 * stored sets right after its cards are set, so highlights survive redraws.
 */
using System.Collections.Generic;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
    public class PokerTypeListActiveAble : PokerTypeList
    {
        Dictionary<int, short[]>
        activePokersPriorityDic = new Dictionary<int, short[]>();

        public void setActivePokers(short[] pokers, int priority)
        {
            // Removing first lets a new array replace the old one for the same priority.
            if (activePokersPriorityDic.ContainsKey(priority))
            {
                activePokersPriorityDic.Remove(priority);
            }
            if (pokers != null)
            {
                activePokersPriorityDic.Add(priority, pokers);
            }
            updateShow();
        }

        protected override void setChildPokers(AbstractPokerList pokerList, PokerType pType)
        {
            base.setChildPokers(pokerList, pType);
            if (activePokersPriorityDic != null)
            {
                foreach (KeyValuePair<int, short[]> kvp in activePokersPriorityDic)
                {
                    pokerList.setActivePokers(kvp.Value, kvp.Key);
                }
            }
        }

        protected override void setChildPokers(PokerTypeItem pts, PokerType pType)
        {
            base.setChildPokers(pts, pType);
            if (activePokersPriorityDic != null)
            {
                foreach (KeyValuePair<int, short[]> kvp in activePokersPriorityDic)
                {
                    pts.setActivePokers(kvp.Value, kvp.Key);
                }
            }
        }


    }
}
