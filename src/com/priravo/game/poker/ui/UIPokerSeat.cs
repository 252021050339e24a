/*
 * Shows one seat's hand, auto-mode icon and remaining card count from the current GamePokerData.
 * Events from that data are attached and detached in checkSetEvent. Hand changes redraw the list
 * only for this seat, and game stat changes refresh the icon and count. Becoming usable or
 * unusable shows or hides the card list, and it is redrawn when shown.
 */
using com.priravo.game.poker.ui;
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using UnityEngine.UI;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 扑克的座位
    /// 显示每个位置的扑克数据
    /// </summary>
    public class UIPokerSeat : UITimerSeat
    {


        /// <summary>
        /// Captured once in onInit; checkSetEvent both attaches and detaches its handlers through
        /// this reference.
        /// </summary>
        private GamePokerData current;
        /// <summary>
        /// 扑克列表
        /// </summary>
        public AbstractPokerList pokerList;
        [SerializeField]
        private GameObject autoModeIcon;
        [SerializeField]
        private Text pokerSurplusNumText;
        protected override void onInit()
        {
            // Assigned before base.onInit so that checkSetEvent, which attaches nothing while
            // current is null, already sees it if the base initialization calls it.
            current = GamePokerData.getCurrent();
            base.onInit();
            updatePokers();
            updateAutoMode();
            updatePokerSurplusNum();
        }



        protected override void onClear()
        {
            base.onClear();
        }

        protected override void checkSetEvent(bool addEvent)
        {
            base.checkSetEvent(addEvent);
            if (addEvent)
            {
                if (current != null)
                {
                    current.onSeatPokersChange += new OnIntEvent(onSeatPokerChange);
                    current.onGameStatChange += new GamePokerData.OnGameStatChange(onGameStatChange);
                }
            }
            else
            {
                if (current != null)
                {
                    current.onSeatPokersChange -= new OnIntEvent(onSeatPokerChange);
                    current.onGameStatChange -= new GamePokerData.OnGameStatChange(onGameStatChange);
                }
            }
        }

        /// <summary>
        /// 扑克数据改变
        /// </summary>
        private void onSeatPokerChange(int seatIndex)
        {
            // In test mode every hand change logs this seat's index, whichever seat changed.
            if (testMode)
            {
                GLog.log(getSeatIndex());
            }
            if (seatIndex == this.getSeatIndex())
            {
                updatePokers();
            }
        }


        /// <summary>
        /// Refreshes this seat's icon and count on every stat change, whichever seat acted.
        /// </summary>
        private void onGameStatChange(int actionSeatIndex)
        {
            updateAutoMode();
            updatePokerSurplusNum();
        }

        private void updatePokerSurplusNum()
        {
            if (pokerSurplusNumText != null)
            {
                pokerSurplusNumText.text = current.getPlayerPokerNum(getSeatIndex()).ToString();
            }
        }

        private void updateAutoMode()
        {
            if (current != null)
            {
                if (autoModeIcon != null)
                {
                    autoModeIcon.SetActive(current.getAutoMode(getSeatIndex()));
                }
            }

        }


        protected virtual void updatePokers()
        {
            if (pokerList == null)
            {
                return;
            }
            // Reads GamePokerData.getCurrent() again rather than the captured current, and does
            // nothing while there is no current game data.
            if (GamePokerData.getCurrent() == null)
            {
                return;
            }
            int seatIndex = getSeatIndex();
            var pokers = GamePokerData.getCurrent().getSeatPokersArray(seatIndex);
            GLog.log(pokers + "============================================================" + seatIndex);
            PokerTest.printMajiangs(pokers);
            pokerList.setPokers(pokers);
        }


        protected override void onUseAbleChange(bool useAble)
        {
            base.onUseAbleChange(useAble);
            if (pokerList != null)
            {
                // The list is hidden along with the seat; on becoming usable it is redrawn from
                // the data so it matches the current hand.
                pokerList.gameObject.SetActive(useAble);
                if (useAble)
                {
                    updatePokers();
                }
            }
        }
    }
}
