/*
 * Shows itself only while the local player's seat is allowed to add a bet, as read from a seat
 * bitmask in PokerAppandBetDataCenter. appandBet sends the chosen amount to the server.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.game.poker;
using com.priravo.game.poker.message;

namespace com.priravo.game.ui
{
    public class AppandBetPanel : MonoBehaviour
    {
        void Start()
        {
            checkShow();
            // Subscribed after the first check. Deactivation does not destroy the component, so
            // the handler stays and can show the panel again.
            setEvent(true);
        }

        void OnDestroy()
        {
            setEvent(false);
        }

        public void appandBet(int bet)
        {
            GameSocket.instance.send(new MsgOneInt(PokerProtocalCode.POKER_BET_APPAND, bet));
        }

        private void setEvent(bool b)
        {
            if (b)
            {
                PokerAppandBetDataCenter.instance.onStatChange += checkShow;
            }
            else
            {
                PokerAppandBetDataCenter.instance.onStatChange -= checkShow;
            }
        }

        private void checkShow()
        {
            int chairIndex = GameTable.instance.getMySeatIndex();
            int stats = PokerAppandBetDataCenter.instance.getStats();
            // Example: seat 2 gives flag 4; stats 5 (binary 101) has that bit, so the panel shows,
            // while stats 3 (011) hides it.
            int flag = 1 << chairIndex;

            gameObject.SetActive((stats & flag) == flag);
        }
    }
}
