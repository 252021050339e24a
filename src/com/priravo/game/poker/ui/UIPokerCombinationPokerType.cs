/*
 * Shows one seat's combinations as typed groups. On init, and whenever
 * PokerCominationData.instance reports a change for this seat, each combination becomes a
 * PokerType holding its type and cards. The array goes to an AbstractPokerTypeList, which falls
 * back to the one on this GameObject.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class UIPokerCombinationPokerType : com.priravo.game.ui.UIBaseSeat
    {
        [SerializeField]
        private AbstractPokerTypeList pokerList;

        protected override void onInit()
        {
            base.onInit();
            if (pokerList == null)
            {
                pokerList = this.GetComponent<AbstractPokerTypeList>();
            }
            PokerCominationData.instance.onSeatDataAddChange += new OnIntEvent(onSeatDataChange);
            // Initial draw, done the same way as for later changes.
            onSeatDataChange(getSeatIndex());
        }

        protected override void onClear()
        {
            base.onClear();
            PokerCominationData.instance.onSeatDataAddChange -= new OnIntEvent(onSeatDataChange);
        }

        private void onSeatDataChange(int seatIndex)
        {

            if (seatIndex == getSeatIndex())
            {
                MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
                if (combinations != null)
                {
                    PokerType[] pTypes = null;
                    // One PokerType per combination, in the same order; an empty combination array
                    // gives an empty list rather than null.
                    pTypes = new PokerType[combinations.Length];

                    for (int i = 0, l = combinations.Length; i < l; i++)
                    {
                        pTypes[i] = new PokerType();
                        pTypes[i].type = combinations[i].type;
                        // The card array is assigned by reference, so the PokerType shares it with
                        // the message instead of holding a copy.
                        pTypes[i].pokers = combinations[i].pokers;
                    }
                    pokerList.setPokerTypes(pTypes);
                }
                else
                {
                    pokerList.setPokerTypes(null);
                }
            }

        }

    }
}
