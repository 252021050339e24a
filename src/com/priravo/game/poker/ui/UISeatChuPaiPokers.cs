/*
 * Shows the cards this seat played last. On init it attaches to the current GamePokerData's play
 * and clear events and draws the last play at once. A play by this seat replaces the list. In
 * onlyOneMode a play by any other seat clears it, so only the latest player's cards stay visible.
 */
using UnityEngine;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 显示出牌
    /// </summary>
    public class UISeatChuPaiPokers : com.priravo.game.ui.UIBaseSeat
    {


        private GamePokerData current;
        [SerializeField]
        protected bool onlyOneMode = true;
        /// <summary>
        /// 扑克列表
        /// </summary>
        [SerializeField]
        protected AbstractPokerList pokerList;

        protected override void onInit()
        {
            base.onInit();
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                current.onChuPai += new GamePokerData.OnChuPai(onChuPai);
                current.onClearChuPai += new GamePokerData.OnEvent(onClearChuPai);
                onChuPai(current.getLastChuPai());
            }
        }

        protected override void onClear()
        {
            base.onClear();
            if (current != null)
            {
                current.onChuPai -= new GamePokerData.OnChuPai(onChuPai);
                current.onClearChuPai -= new GamePokerData.OnEvent(onClearChuPai);

            }
        }

        private void onClearChuPai()
        {
            if (current != null)
            {
                // After a clear, the list is redrawn from whatever getLastChuPai now returns.
                onChuPai(current.getLastChuPai());
            }
        }



        private void onChuPai(MsgPokerChuPai msg)
        {

            if (msg != null)
            {
                int cSeatIndex = msg.seatIndex;
                if (cSeatIndex == this.getSeatIndex())
                {
                    GLog.log("打出牌显示");
                    updatePokers(msg.getPokers());
                    return;
                }
            }
            // Also reached with a null message; when onlyOneMode is off, plays by other seats
            // leave the list unchanged.
            if (onlyOneMode)
            {
                updatePokers(null);
            }
        }

        /// <summary>
        /// Overridden to animate; the base only hands the cards, null included, to pokerList.
        /// </summary>
        protected virtual void updatePokers(short[] pokers)
        {

            if (pokerList == null)
            {
                return;
            }

            pokerList.setPokers(pokers);
        }
    }
}
