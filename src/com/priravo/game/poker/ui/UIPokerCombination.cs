/*
 * Draws every card of one seat's combinations as a single list. On init and on each seat data
 * change from PokerCominationData.instance, changes for other seats are ignored. For this seat,
 * the combinations are merged in order through PokerUtils.mergePokers and the result is passed to
 * pokerList.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class UIPokerCombination : com.priravo.game.ui.UIBaseSeat
    {
        [SerializeField]
        private AbstractPokerList pokerList;

        protected override void onInit()
        {
            base.onInit();
            PokerCominationData.instance.onSeatDataAddChange += new OnIntEvent(onSeatDataChange);
            // Draws the current data at once, since the event only fires on later changes.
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
                    // Starts as null so the first merge begins from nothing; with an empty
                    // combination array it stays null and the list is cleared.
                    short[] pokers = null;
                    for (int i = 0, l = combinations.Length; i < l; i++)
                    {
                        pokers = PokerUtils.mergePokers(pokers, getPokers(combinations[i]));
                    }
                    pokerList.setPokers(pokers);
                }
                else
                {
                    pokerList.setPokers(null);
                }
            }

        }

        private short[] getPokers(MsgPokerCombination msg)
        {
            if (msg != null)
            {
                if (msg.pokers == null)
                {
                    // A combination without card codes still adds pokerTotal entries, all 0; with
                    // pokerTotal 3 it contributes three zeros to the merged list.
                    return new short[msg.pokerTotal];
                }
                return msg.pokers;
            }

            return null;
        }

    }
}
