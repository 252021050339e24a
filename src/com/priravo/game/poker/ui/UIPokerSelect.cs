/*
 * A selectable card list with single-card rules: in onlyOneMode a click selects only that card,
 * and in loopMode clicking a selected card deselects it. Starting any drag can clear the
 * selection. Clicks on selected cards are passed on through onSelectedPokerClick.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class UIPokerSelect : SelectAblePokerList
    {
        [SerializeField]
        private bool onlyOneMode = true;
        [SerializeField]
        private bool loopMode = true;
        [SerializeField]
        private bool unSelectOnDrag = true;
        public OnShortEvent onSelectedPokerClick;

        public override void init()
        {
            base.init();
            if (unSelectOnDrag)
            {
                // Attached only when unSelectOnDrag is set, and clear detaches under the same
                // flag, so the flag should stay fixed while the list is alive.
                DragMgr.onDragStart += new DragMgr.OnDragEvent(onDragStart);
            }
        }

        protected override void clear()
        {
            base.clear();
            if (unSelectOnDrag)
            {
                DragMgr.onDragStart -= new DragMgr.OnDragEvent(onDragStart);
            }
        }

        private void onDragStart(GameObject dragObj)
        {
            // The cast picks the short[] overload of setSelectedPokers.
            setSelectedPokers((short[])null);
        }

        protected override void onSelectPokerClick(short poker, bool onSelectedClickMode)
        {

            if (!onSelectedClickMode)
            {
                if (onlyOneMode)
                {
                    short[] tPokers = new short[] { poker };
                    if (loopMode)
                    {
                        var selectedPokers = getSelectionPokers();
                        // Toggle: if card 5 is already selected, clicking 5 again sets the
                        // selection to null instead of {5}.
                        if (selectedPokers != null && PokerUtils.contianer(selectedPokers, tPokers))
                        {
                            tPokers = null;
                        }
                    }
                    setSelectedPokers(tPokers);
                }
            }
            else
            {

                if (loopMode)
                {
                    // With loopMode off, a click on a selected card leaves the selection as it is
                    // and only raises the event.
                    removeSelectPoker(poker);
                }
                if (onSelectedPokerClick != null)
                {
                    onSelectedPokerClick(poker);
                }
            }
        }
    }
}
