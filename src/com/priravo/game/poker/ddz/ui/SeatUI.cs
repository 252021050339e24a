/*
 * Draws one seat at the card table: who sits there, the diZhu or longMin icon, the doubling icon,
 * the auto-play icon, a countdown, and the cards last played or a pass marker. seatIndex comes
 * from the inspector or from setSeat. setSeat pulls the current table state and replays the
 * game-state and doubling handlers, so a seat bound late catches up. After that the seat follows
 * events from GameTable, GamePokerData.getCurrent() and GameDdz, each filtered by seatIndex.
 * Subscriptions last from Start to OnDestroy, so a seat that updateShow hid for being empty keeps
 * listening and shows itself again when a user sits down.
 */
using com.priravo.room.message;
using com.priravo.game.poker.message;
using com.priravo.utils.ui;
using UnityEngine;
using DG.Tweening;
namespace com.priravo.game.poker.ddz.ui
{
    public class SeatUI:MonoBehaviour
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
        /// <summary>
        /// When true, an empty seat stays visible; when false, updateShow hides the whole object
        /// while userID is 0.
        /// </summary>
        [SerializeField]
        private bool showEmptySeatMode;
        private MsgTableStat tableStat;
        /// <summary>
        /// 0 means no one sits in this seat.
        /// </summary>
        private int userID;
        
        void Start()
        {
            init();
            GameTable.instance.onTableStatChangeHandler+=onTableStatChange;
            GamePokerData.getCurrent().onGameStatChange += onGameStatDataChange;
            GameDdz.instance.onJiaBei += onJiaBei;
            GamePokerData.getCurrent().onChuPai += onChuPai;
            GamePokerData.getCurrent().onNewGame += onNewGame;
        }

        void OnDestroy()
        {
            GameTable.instance.onTableStatChangeHandler -= onTableStatChange;
            GamePokerData.getCurrent().onGameStatChange -= onGameStatDataChange;
            GameDdz.instance.onJiaBei -= onJiaBei;
            GamePokerData.getCurrent().onChuPai -= onChuPai;
            GamePokerData.getCurrent().onNewGame -= onNewGame;
        }

        /// <summary>
        /// Returns every indicator to its empty state; used in Start and whenever the game goes
        /// back to WAIT. diZhuIcon and longMinIcon are optional and null-checked, while the other
        /// references must be assigned.
        /// </summary>
        private void init()
        {
            pass.SetActive(false);
            chuPaiList.setPokers(null);
            timerCount.stop();
            beiIcon.SetActive(false);
            if (diZhuIcon != null)
            {
                diZhuIcon.SetActive(false);
            }
            if (longMinIcon != null)
            {
                longMinIcon.SetActive(false);
            }
            autoModeIcon.SetActive(false);
        }

        private void onNewGame()
        {
            if (chuPaiList != null)
            {
                chuPaiList.setPokers(null);
            }
        }

        void onJiaBei(int index)
        {
            if (seatIndex == index)
            {
                // A value above 0 shows the doubling icon; 0 or -1 hides it.
                int num = GameDdz.instance.getJiaBei(this.seatIndex);
                if (num > 0)
                {
                    beiIcon.SetActive(true);
                }
                else
                {
                    beiIcon.SetActive(false);
                }
                // In the JIA_BEI state with action index -1, a seat whose value is not -1 stops
                // its own countdown, while seats still at -1 keep counting.
                if (num != -1 && GamePokerData.getCurrent().getCurrentGameStat() == PokerDdzGameStat.JIA_BEI && GamePokerData.getCurrent().getCurrentActionIndex() == -1)
                {
                    timerCount.stop();
                }
            }
        }
        void onChuPai(MsgPokerChuPai msg)
        {
            if (msg.seatIndex == this.seatIndex)
            {
                // A null or empty card array means the seat passed, so the pass marker replaces
                // the card list. setPokers below still receives that value, which clears the old
                // cards.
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
        void onTableStatChange(MsgTableStat msg)
        {
            // Kept so that updateShow, and later setSeat calls, can read the seat array from it.
            this.tableStat = msg;
            this.updateShow();
        }
        void onGameStatDataChange(int actoinIndex)
        {
            // Returning to WAIT resets every indicator and skips the rest, including the timer
            // logic.
            if (GamePokerData.getCurrent().getCurrentGameStat() == PokerDdzGameStat.WAIT)
            {
                this.init();
                return;
            }
            // -1 marks an unbound seat; only the WAIT reset above applies to it.
            if (seatIndex == -1)
            {
                return;
            }
            // While the round index is 0, earlier played cards are cleared, except in state 16.
            if (GamePokerData.getCurrent().getCurrentGameStat() != 16 && GamePokerData.getCurrent().getRoundIndex() == 0)
            {
                chuPaiList.setPokers(null);
            }
            autoModeIcon.SetActive(GamePokerData.getCurrent().getAutoMode(seatIndex));

            // The countdown runs when this seat acts or when the action index is -1. Its end point
            // is the action start time plus the total action time; for example, a start of 5000
            // and a total of 15000 end at 20000. Any other seat stops its timer.
            if (actoinIndex == seatIndex || actoinIndex == -1)
            {
                timerCount.setEndTimePoint(GamePokerData.getCurrent().getActionTimeTotal() + GamePokerData.getCurrent().getCurrentActionStartTime(), 10);
                if (GamePokerData.getCurrent().getCurrentGameStat() != 16)
                {
                    // At the start of this seat's turn, the played cards are hidden except in
                    // state 16, and the pass marker is always cleared.
                    chuPaiList.gameObject.SetActive(false);
                }
                pass.SetActive(false);
            }
            else
            {
                timerCount.stop();
            }
        }
        public void setSeat(int seat)
        {
            // Order matters: tableStat is loaded before updateShow so the occupant is known, and
            // only then are the game state and doubling state replayed for the new index.
            seatIndex = seat;
            tableStat = GameTable.instance.getTableStat();
            updateShow();
            onGameStatDataChange(GamePokerData.getCurrent().getCurrentActionIndex());
            this.onJiaBei(seatIndex);
        }
        /// <summary>
        /// true shows diZhuIcon and hides longMinIcon, and false does the opposite; resetDiZhu
        /// hides both.
        /// </summary>
        public void setDiZhu(bool isDz)
        {
            if (diZhuIcon != null)
            {
                diZhuIcon.SetActive(isDz);
            }
            if (longMinIcon != null)
            {
                longMinIcon.SetActive(!isDz);
            }
        }
        public void resetDiZhu()
        {
            if (diZhuIcon != null)
            {
                diZhuIcon.SetActive(false);
            }
            if (longMinIcon != null)
            {
                longMinIcon.SetActive(false);
            }
        }
        private void updateShow()
        {
            userID = 0;
            if (tableStat != null)
            {
                // A negative or out-of-range index counts as empty. For example, seat 3 on a seat
                // array of length 3 gives userID 0.
                if (seatIndex > -1 && tableStat.getSeatArray().Length > seatIndex)
                {
                    userID = tableStat.getSeatArray()[seatIndex];
                }
                else
                {
                    userID = 0;
                }
                userInfo.setUserID(userID);
            }
            else
            {
                userInfo.setUserID(0);
            }
            if (userID == 0)
            {
                if (!showEmptySeatMode)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }
}
