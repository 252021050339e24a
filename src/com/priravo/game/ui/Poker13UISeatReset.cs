/*
 * Extends the seat reset so that it also reorders the comparison table's per-seat widget arrays.
 * Awake snapshots the table's compare, special, background and effect arrays. setSeatTotal then
 * writes into the table's own arrays, in order, only those snapshot entries whose position passes
 * check for the given seat total.
 */
using System;
using UnityEngine;

namespace com.priravo.game.ui
{
    /// <summary>
    /// 比牌游戏的座位
    /// </summary>
    public class Poker13UISeatReset : UISeatReset
    {
        public com.priravo.game.poker.thirtween.fujian1.ui.GameThirtweenTableUIWuTong thirtweenTableUI;
        
        [SerializeField] 
        public com.priravo.game.poker.thirtween.ui.ComparePokerUI[] compares;
        [SerializeField] 
        public com.priravo.game.poker.thirtween.ui.SpecialPokerUI[] specials;
        [SerializeField] 
        public com.priravo.game.poker.PokerList[] pokerShowBgList;
        [SerializeField] 
        public GameObject[] baozhaEffectList;

        private void Awake()
        {
            // The copies are separate arrays that hold the same object references, so later writes
            // into the table's arrays leave the source used for selection unchanged.
            if (thirtweenTableUI != null)
            {
                compares = new com.priravo.game.poker.thirtween.ui.ComparePokerUI[thirtweenTableUI.compares.Length];
                thirtweenTableUI.compares.CopyTo(compares, 0);
                specials = new com.priravo.game.poker.thirtween.ui.SpecialPokerUI[thirtweenTableUI.specials.Length];
                thirtweenTableUI.specials.CopyTo(specials, 0);
                pokerShowBgList = new com.priravo.game.poker.PokerList[thirtweenTableUI.pokerShowBgList.Length];
                thirtweenTableUI.pokerShowBgList.CopyTo(pokerShowBgList, 0);
                baozhaEffectList = new GameObject[thirtweenTableUI.baozhaEffectList.Length];
                thirtweenTableUI.baozhaEffectList.CopyTo(baozhaEffectList, 0);
            }
        }
        

        public override void setSeatTotal(int seatTotal)
        {
            // The base reset runs first; when there is no table UI, nothing else changes.
            base.setSeatTotal(seatTotal);
            if (thirtweenTableUI != null)
            {
                checkSet(seatTotal, compares, thirtweenTableUI.compares);
                checkSet(seatTotal, specials, thirtweenTableUI.specials);
                checkSet(seatTotal, baozhaEffectList, thirtweenTableUI.baozhaEffectList);
                checkSetNoMy(seatTotal, pokerShowBgList, thirtweenTableUI.pokerShowBgList);
            }
        }

        /// <summary>
        /// Copies the kept entries, in order, to the front of toArr; slots past the kept count keep
        /// their old values. A null source leaves toArr untouched, and toArr must have room for
        /// every kept entry.
        /// </summary>
        private void checkSet(int seatTotal, object[] arr, object[] toArr)
        {
            if (arr != null)
            {
                int i = 0;
                int length = arr.Length;
                int index = 0;
                for (; i < length; i++)
                {
                    if (check(i, seatTotal))
                    {
                        toArr[index] = arr[i];
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Works like checkSet, except that entry i is tested as position i + 1; for example, entry
        /// 0 is kept under the rule for position 1.
        /// </summary>
        private void checkSetNoMy(int seatTotal, object[] arr, object[] toArr)
        {
            if (arr != null)
            {
                int i = 0;
                int length = arr.Length;
                int index = 0;
                for (; i < length; i++)
                {
                    if (check(i+1, seatTotal))
                    {
                        toArr[index] = arr[i];
                        index++;
                    }
                }
            }
        }
    }
}
