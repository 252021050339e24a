/*
 * Lists one seat's poker types filtered by tag. On init and on each change for this seat from
 * PokerCominationData.instance, getSeatPokerTypes is asked with filterTag and ignoreFilterMode.
 * Its result, null included, goes straight to the type list.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class UIPokerCombinationTagPokerType : com.priravo.game.ui.UIBaseSeat
    {
        [SerializeField]
        private AbstractPokerTypeList pokerList;
        [SerializeField]
        private bool ignoreFilterMode;
        [SerializeField]
        private int filterTag = -1;

        protected override void onInit()
        {

            base.onInit();
            if (pokerList == null)
            {
                // Falls back to the type list on this GameObject when none is set in the
                // inspector.
                pokerList = this.GetComponent<AbstractPokerTypeList>();
            }

            PokerCominationData.instance.onSeatDataAddChange += new OnIntEvent(onSeatDataChange);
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

                // Both filter settings are passed through unchanged, so their meaning is decided
                // entirely by getSeatPokerTypes.
                PokerType[] pTypes = PokerCominationData.instance.getSeatPokerTypes(seatIndex, filterTag, ignoreFilterMode);

                pokerList.setPokerTypes(pTypes);
            }
        }


    }
}
