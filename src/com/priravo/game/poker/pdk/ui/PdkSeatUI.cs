/*
 * Keeps one player seat's display in step with table and game events: who sits there, the double
 * marker, the auto-play flag, the turn timer, and the cards last played or a pass marker. Start
 * resets the icons and subscribes to four events, and OnDestroy removes the same four. The
 * handlers filter by seatIndex, where -1 means no seat is shown. setSeat rebinds the seat and
 * replays the table, game-state and doubling handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils.ui;
using com.priravo.room.message;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.pdk.ui
{
    public class PdkSeatUI : MonoBehaviour
    {
        [SerializeField]
        private UserInfo userInfo;
        [SerializeField]
        private GameObject diZhuIcon;

        [SerializeField]
        private GameObject longMinIcon;

        [SerializeField]
        private GameObject autoModeIcon;

        [SerializeField]
        private GameObject beiIcon;

        [SerializeField]
        private TimeCount timerCount;

        [SerializeField]
        private PokerList chuPaiList;

        [SerializeField]
        private GameObject pass;

        [SerializeField]
        private int seatIndex;

        private GamePokerData pokerDataInstance = GamePokerData.getCurrent();
        private MsgTableStat tableStat;
        private int userID;

        void Start()
        {
            init();
            GameTable.instance.onTableStatChangeHandler += onTableStatChange;
            pokerDataInstance.onGameStatChange += onGameStatDataChange;
            GamePdk.instance.onJiaBei += onJiaBei;
            pokerDataInstance.onChuPai += onChuPai;
        }

        void OnDestroy()
        {
            GameTable.instance.onTableStatChangeHandler -= onTableStatChange;
            pokerDataInstance.onGameStatChange -= onGameStatDataChange;
            GamePdk.instance.onJiaBei -= onJiaBei;
            pokerDataInstance.onChuPai -= onChuPai;
        }

        /// <summary>
        /// Returns the seat to its blank look: no pass marker, no played cards, a stopped timer and
        /// all four icons hidden.
        /// </summary>
        private void init()
        {
            pass.SetActive(false);
            chuPaiList.setPokers(null);
            timerCount.stop();
            beiIcon.SetActive(false);
            diZhuIcon.SetActive(false);
            longMinIcon.SetActive(false);
            autoModeIcon.SetActive(false);
        }

        private void onJiaBei(int index)
        {
            if (seatIndex == index)
            {
                // Any value above 0 shows the marker and anything else hides it. Unless the value
                // is -1, the timer is stopped while the game state is 8 and the action index is
                // -1.
                int jb = GamePdk.instance.getJiaBei(seatIndex);
                if (jb > 0)
                {
                    beiIcon.SetActive(true);
                }
                else
                {
                    beiIcon.SetActive(false);
                }
                if (jb != -1)
                {
                    if(pokerDataInstance.getCurrentGameStat() == 8 && pokerDataInstance.getCurrentActionIndex() == -1 )
                    {
                        timerCount.stop(); 
                    }
                }
               
            }
        }

        private void onChuPai(MsgPokerChuPai msg)
        {
            if (msg.seatIndex == seatIndex)
            {
                // A null or empty array means this seat passed, so the pass marker replaces the
                // card list; the list still receives the array either way.
                if (msg.getPokers() == null || msg.getPokers().Length == 0)
                {
                    pass.SetActive(true);
                    chuPaiList.gameObject.SetActive(false);
                }
                else
                {
                    pass.SetActive(false);
                    chuPaiList.gameObject.SetActive(true);
                }
                chuPaiList.setPokers(msg.getPokers());
            }
        }

        private void onTableStatChange(MsgTableStat msg)
        {
            // Kept for updateShow, which reads this seat's user from it.
            tableStat = msg;
            updateShow();
        }

        private void onGameStatDataChange(int actoinIndex)
        {
            // State 14 resets the seat before the seat check, so even an unbound seat is cleared.
            if (pokerDataInstance.getCurrentGameStat() == 14)
            {
                init();
                return;
            }

            if (seatIndex == -1)
            {
                return;
            }

            // Played cards are cleared while the round index is 0, except in state 16.
            if (pokerDataInstance.getCurrentGameStat() != 16 && pokerDataInstance.getRoundIndex() == 0)
            {
                chuPaiList.setPokers(null);
            }

            autoModeIcon.SetActive(pokerDataInstance.getAutoMode(seatIndex));

            // Action index -1 is treated as every seat acting. The timer ends at the action start
            // time plus the total action time, e.g. start 1000 plus total 15 gives 1015.
            if (actoinIndex == seatIndex || actoinIndex == -1)
            {
                timerCount.setEndTimePoint(
                           pokerDataInstance.getActionTimeTotal()
                             + pokerDataInstance.getCurrentActionStartTime(), 10
                );
                // Outside state 16 the previous cards are hidden as the turn starts, and the pass
                // marker is always cleared.
                if (pokerDataInstance.getCurrentGameStat() != 16)
                {
                    chuPaiList.gameObject.SetActive(false);
                }
                pass.SetActive(false);
            }
            else
            {
                // Another seat's turn stops this seat's timer.
                timerCount.stop();
            }
        }


        /// <summary>
        /// Refreshes the user, timer and double marker straight away instead of waiting for events.
        /// The current action index is passed as the action index.
        /// </summary>
        public void setSeat(int seat)
        {
            // seatIndex must be set first because every call below reads it.
            seatIndex = seat;
            tableStat = GameTable.instance.getTableStat();
            updateShow();
            onGameStatDataChange(pokerDataInstance.getCurrentActionIndex());
            onJiaBei(seatIndex);
        }

        /// <summary>
        /// The two icons are exclusive: true shows diZhuIcon, false shows longMinIcon.
        /// </summary>
        public void setDiZhu(bool isDz)
        {
            diZhuIcon.SetActive(isDz);
            longMinIcon.SetActive(!isDz);
        }

        private void updateShow()
        {
            if (tableStat != null)
            {
                // An index of -1, an index past the seat array or a missing table state all bind
                // user ID 0.
                if (seatIndex > -1 && tableStat.getSeatArray().Length > seatIndex)
                {
                    userID = tableStat.getSeatArray()[seatIndex];
                }else
                {
                    userID = 0;
                }

                userInfo.setUserID(userID);

            }
            else
            {
                userInfo.setUserID(0);
            }
        }
    }
}
