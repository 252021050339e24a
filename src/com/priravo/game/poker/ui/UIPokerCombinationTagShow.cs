/*
 * Shows, through a UIDisplayTagSwitch, the type of the first poker type a seat has for the
 * configured tag, or tag 0 when there is none. It refreshes on init, on
 * PokerCominationData.instance seat changes and whenever the base seat view updates.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class UIPokerCombinationTagShow : com.priravo.game.ui.UIBaseSeat
    {
        [SerializeField]
        private UIDisplayTagSwitch tagSwitch;
        [SerializeField]
        private int tag = -1;
        [SerializeField]
        private bool ignoreSeatIndexMode;

        protected override void onInit()
        {
            base.onInit();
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
            // By default only this seat's changes count; with ignoreSeatIndexMode, a change for
            // any seat is shown using that seat's data.
            if (!ignoreSeatIndexMode && seatIndex != getSeatIndex())
            {
                return;
            }
            if (tagSwitch == null)
            {
                return;
            }
            PokerType[] pTypes = PokerCominationData.instance.getSeatPokerTypes(seatIndex, tag);
            if (pTypes != null && pTypes.Length > 0)
            {
                tagSwitch.showTag(pTypes[0].type);
            }
            else
            {
                tagSwitch.showTag(0);
            }
        }

        protected override void updateShow()
        {
            base.updateShow();
            // Re-reads with this view's own seat, whichever seat was shown last.
            onSeatDataChange(getSeatIndex());
        }


    }
}
