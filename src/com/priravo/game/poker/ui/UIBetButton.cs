/*
 * Button handlers for betting actions, each sending one MsgPokerBet through GameSocket. The fixed
 * actions send amount 0 with their own stat code. addBet shows chipSelector, then sends the chosen
 * value with code 512. pk either shows seatSelector or picks the other seat directly, then sends
 * the seat index as the amount with code 1024. Selector events are wired in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using com.priravo.game.ui;
using com.priravo.net;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 下注操作按钮：看牌、跟注、全押、弃牌、比牌、加注
    /// </summary>
    public class UIBetButton : MonoBehaviour
    {

        [SerializeField]
        UISeatSelector seatSelector;

        [SerializeField]
        UIValueSelector chipSelector;

        /// <summary>
        /// When true, pk skips the seat picker if no more than two seats pass seatHasStat with 1.
        /// </summary>
        [SerializeField]
        bool autoPkOn2 = true;

        void Start()
        {
            if (seatSelector != null)
            {
                seatSelector.onSelectSeat += onSeatSelect;
            }

            if (chipSelector != null)
            {
                chipSelector.onSelectIntValue += onChipSelect;
            }
        }

        void OnDestroy()
        {
            if (seatSelector != null)
            {
                seatSelector.onSelectSeat -= onSeatSelect;
            }

            if (chipSelector != null)
            {
                chipSelector.onSelectIntValue -= onChipSelect;
            }
        }

        void onSeatSelect(int seatIndex)
        {
            pk(seatIndex);
        }

        void onChipSelect(int chips)
        {
            addBet(chips);
        }

        void sendBetStat(int betStat)
        {
            MsgPokerBet m = new MsgPokerBet(0, betStat);
            GameSocket.instance.send(m);
        }

        public void seePoker()
        {
            sendBetStat(64);
        }

        public void follow()
        {
            sendBetStat(256);
        }

        public void allIn()
        {
            sendBetStat(2048);
        }

        public void discard()
        {
            sendBetStat(128);
        }

        /// <summary>
        /// Counts the seats for which seatHasStat(i, 1) holds and keeps the last such seat that is
        /// not the local player's. Example: seats 0 and 3 qualify and the player sits at 0, so
        /// count is 2 and seat 3 is sent directly. With three or more qualifying seats the picker
        /// is shown; if no other seat qualifies, pk(-1) is sent.
        /// </summary>
        public void pk()
        {
            if (autoPkOn2)
            {
                int seatTotal = GamePokerData.getCurrent().getSeatTotal();
                int pkIndex = -1;

                int count = 0;
                for (int i = 0; i < seatTotal; i++)
                {
                    if (GamePokerData.getCurrent().seatHasStat(i, 1))
                    {
                        count++;
                        if (GameTable.instance.getMySeatIndex() != i)
                        {
                            pkIndex = i;
                        }
                    }
                }

                if (count > 2)
                {
                    seatSelector.gameObject.SetActive(true);
                }
                else
                {
                    pk(pkIndex);
                }
            }
            else
            {
                seatSelector.gameObject.SetActive(true);
            }
        }

        public void pk(int seatIndex)
        {
            if (seatSelector != null)
            {
                seatSelector.gameObject.SetActive(false);
            }
            // The target seat travels in the amount field of the message.
            MsgPokerBet m = new MsgPokerBet(seatIndex, 1024);
            GameSocket.instance.send(m);
        }

        public void addBet()
        {
            // Only shows the selector; the bet is sent when its onSelectIntValue event reaches
            // onChipSelect.
            chipSelector.gameObject.SetActive(true);
        }

        public void addBet(int bets)
        {
            chipSelector.gameObject.SetActive(false);
            MsgPokerBet m = new MsgPokerBet(bets, 512);
            GameSocket.instance.send(m);
        }
    }
}
