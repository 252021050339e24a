/*
 * The main card-game screen mirrors the local player's hand and the bottom cards into PokerLists
 * and shows at most one action panel for the current game stat. Start subscribes to hand,
 * game-stat and game-data events, then calls each handler once so the screen matches state that
 * existed before subscription. onGameStatChange is the hub: it hides every panel, switches on
 * getCurrentGameStat(), then refreshes the auto-mode controls and each seat's remaining card
 * count. OnDestroy resets GameControler before unsubscribing.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.room.message;
using com.priravo.game.poker.message;
using com.priravo.utils;
using UnityEngine.UI;

namespace com.priravo.game.poker.ddz.ui
{
    public class GamePokerDdzUI : MonoBehaviour
    {
        [SerializeField]private PokerList pokerList;
        [SerializeField]private PokerList bottomPokerList;
        [SerializeField]private GameObject jiaoFen;
        [SerializeField]private GameObject jiaBei;
        [SerializeField]private GameObject chuPai;
        [SerializeField]private GameObject endPanel;
        [SerializeField] private Text[] playerPokerNums;
        [SerializeField]private Button exitBtn;
        [SerializeField]private Button autoModeBtn;
        [SerializeField]private Image autoLabel;
        [SerializeField]private Image unautoLabel;
        [SerializeField]private GameObject loadingIcon;

        /// <summary>
        /// The GamePokerData captured at Start, kept so OnDestroy removes the hand handler from the
        /// same object it was added to.
        /// </summary>
        private GamePokerData current;

        // Use this for initialization
        void Start()
        {
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                current.onSeatPokersChange += onSeatPokerChange;
            }
            GamePokerData.getCurrent().onGameStatChange += onGameStatChange;
            GameDdz.instance.onDdzDataChange += onDdzDataChange;

            onMyPokerChange(GameDdz.instance.getMyPokers());
            onGameStatChange(GamePokerData.getCurrent().getCurrentActionIndex());
            onDdzDataChange();
        }

        void OnDestroy()
        {
            GameControler.instance.reset();
            if (current != null)
            {
                current.onSeatPokersChange -= onSeatPokerChange;
            }
            GamePokerData.getCurrent().onGameStatChange -= onGameStatChange;
            GameDdz.instance.onDdzDataChange -= onDdzDataChange;
        }

        private void onSeatPokerChange(int seatIndex)
        {
            // Hand changes for other seats are ignored; only the local seat refreshes the hand
            // list.
            if (seatIndex == GameTable.instance.getMySeatIndex())
            {
                onMyPokerChange(GameDdz.instance.getMyPokers());
            }
        }

        private void onMyPokerChange(short[] pokers)
        {
            pokerList.setPokers(pokers);
        }

        private void onDdzDataChange()
        {
            bottomPokerList.setPokers(GameDdz.instance.getBottomPokers());
        }

        private void onGameStatChange(int actionIndex)
        {
            GLog.log("当前行动：" + actionIndex);
            bool autoModeOK = false;
            // An action index of -1 counts as the local player's action too.
            bool isMyAction = actionIndex == -1 || actionIndex == GameTable.instance.getMySeatIndex();
            // Everything is hidden and exit locked first, so each case only turns on what it needs
            // and no earlier panel stays up.
            jiaoFen.SetActive(false);
            jiaBei.SetActive(false);
            chuPai.SetActive(false);
            endPanel.SetActive(false);
            exitBtn.interactable = false;
            loadingIcon.SetActive(false);
            switch (GamePokerData.getCurrent().getCurrentGameStat())
            {
                // Stat 6 shows jiaoFen to the acting player only, 8 shows jiaBei to everyone, 10
                // allows auto mode and shows chuPai to the actor, 12 shows nothing.
                case 6:
                    if (isMyAction)
                    {
                        jiaoFen.SetActive(true);
                    }
                    break;
                case 8:
                    jiaBei.SetActive(true);
                    break;
                case 10:
                    autoModeOK = true;
                    if (isMyAction)
                    {
                        chuPai.SetActive(true);
                    }
                    break;
                case 12:
                    break;
                // Stats 16 and 14 unlock exit; in 14 a seat already marked ready sees the loading
                // icon instead of the end panel.
                case 16:
                    exitBtn.interactable = true;
                    endPanel.SetActive(true);
                    break;
                case 14:
                    if (GameTable.instance.isReady(GameTable.instance.getMySeatIndex()))
                    {
                        loadingIcon.SetActive(true);
                    }
                    else
                    {
                        endPanel.SetActive(true);
                    }
                    exitBtn.interactable = true;
                    break;
            }

            int mySeatIndex = GameTable.instance.getMySeatIndex();
            // autoModeOK first decides whether the auto button is visible, then is reused to hold
            // the local seat's current auto mode, which picks the label to show.
            autoModeBtn.gameObject.SetActive(autoModeOK);
            autoModeOK = GamePokerData.getCurrent().getAutoMode(mySeatIndex);
            autoLabel.gameObject.SetActive(!autoModeOK);
            unautoLabel.gameObject.SetActive(autoModeOK);

            for (int i = 0, n = playerPokerNums.Length; i < n; i++)
            {
                // The label at display slot i shows the card count of the data seat SeatUtils maps
                // it to; a null label is skipped.
                int index = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), n);
                if (playerPokerNums[i] != null)
                {
                    playerPokerNums[i].text = "剩余牌数：" + GamePokerData.getCurrent().getPlayerPokerNum(index);
                }
            }

        }

        public void test()
        {
            short[] pokers = Poker.makePokers(1, 0);
            pokerList.setPokers(pokers);  
        }

        public void back()
        {
            GameSocket.instance.send(new com.priravo.room.message.MsgRoomInto(2000));
        }

        public void exit()
        {
            GameSocket.instance.close();
        }

        public void autoMode()
        {
            // Requests the opposite of the local seat's current auto mode; the labels here are
            // refreshed only in onGameStatChange, not by this call.
            GameSocket.instance.send(new MsgGameAutoMode(!GamePokerData.getCurrent().getAutoMode(GameTable.instance.getMySeatIndex())));
        }

        private int getShowIndex(int actionIndex, int myIndex)
        {
            // Uses a fixed seat count of 3.
            return com.priravo.utils.SeatUtils.getDisplayIndexBySeatIndex(actionIndex, myIndex, 3);
        }

    }
}
