/*
 * Drives the in-game screen for one table. It subscribes to seat-card and game-state events on the
 * current GamePokerData, and to data changes on GamePdk, and refreshes the hand and bottom-card
 * PokerLists when they fire. onGameStatChange is the central refresh: it hides every panel,
 * reopens the ones that fit the current game state and the acting seat, sets the auto-mode button
 * and labels, and rewrites each seat's remaining-card text. Start runs each handler once so the
 * screen matches state that already exists, and OnDestroy removes the same handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
namespace com.priravo.game.poker.pdk.ui{
	/// <summary>
	/// 跑得快游戏界面
	/// </summary>
	public class GamePokerPdkUI:MonoBehaviour {

        /// <summary>
        /// 我的牌组件
        /// </summary>
        [SerializeField]
        private PokerList pokerList;

        /// <summary>
        /// 底牌组件
        /// </summary>
        [SerializeField]
        private PokerList bottomPokerList;


        [SerializeField]
        private GameObject jiaoFen;
        [SerializeField]
        private GameObject jiaBei;
        [SerializeField]
        private GameObject chuPai;
        [SerializeField]
        private GameObject endPanel;

        [SerializeField]
        private Text[] playerPokerNums;

        [SerializeField]
        private Button exitBtn;

        /// <summary>
        /// 拖管按钮
        /// </summary>
        [SerializeField]
        private Button autoModeBtn;

        /// <summary>
        /// 自动...
        /// </summary>
        [SerializeField]
        private Image autoLabel;

        /// <summary>
        /// 取消自动...
        /// </summary>
        [SerializeField]
        private Image unautoLabel;

        [SerializeField]
        private GameObject loadingIcon;

        /// <summary>
        /// Captured once in a field initializer when the component is created, so later calls to
        /// getCurrent are not read again by this screen.
        /// </summary>
        private GamePokerData current = GamePokerData.getCurrent();

        private void Start()
        {
            if (current!=null)
            {
                current.onSeatPokersChange += new OnIntEvent(onSeatPokerChange);
            }
            current.onGameStatChange += onGameStatChange;
            GamePdk.instance.onPdkDataChange += onPdkDataChange;
            // The handlers are called directly after subscribing so the hand, panels and bottom
            // cards reflect state that existed before this screen opened.
            onMyPokerChange(GamePdk.instance.getMyPokers());
            onGameStatChange(current.getCurrentActionIndex());
            onPdkDataChange();
        }

        void OnDestroy() {
            // Resets GameControler before unsubscribing; removing the handlers keeps later events
            // from reaching this destroyed component.
            GameControler.instance.reset();
            if (current != null)
            {
                // A new delegate still removes the earlier one, because delegates compare equal by
                // target and method.
                current.onSeatPokersChange -= new OnIntEvent(onSeatPokerChange);
            }
            current.onGameStatChange -= onGameStatChange;
            GamePdk.instance.onPdkDataChange -= onPdkDataChange;
        }

        private void onSeatPokerChange(int seatIndex) {
            // Changes to other seats are ignored here; their card counts are refreshed only by
            // onGameStatChange.
            if (seatIndex == GameTable.instance.getMySeatIndex())
            {
                onMyPokerChange(GamePdk.instance.getMyPokers());
            }
        }

        private void onMyPokerChange(short[] pokers) {
            pokerList.setPokers(pokers);
        }

        private void onPdkDataChange() {
            bottomPokerList.setPokers(GamePdk.instance.getBottomPokers());
        }

        private void onGameStatChange(int actionIndex) {

            GLog.log("当前行动："+actionIndex);

            bool showAutoMode = false;
            // An action index of -1 is treated like the local seat, so panels that depend on whose
            // turn it is also open then.
            bool isMe = actionIndex == -1 || actionIndex == GameTable.instance.getMySeatIndex();

            // Everything is hidden and exit is disabled first, so only the matching case below
            // decides what shows; state 12 or any unlisted state leaves all of it hidden.
            jiaoFen.SetActive(false);
            jiaBei.SetActive(false);
            chuPai.SetActive(false);
            endPanel.SetActive(false);
            exitBtn.interactable = false;
            loadingIcon.SetActive(false);

            switch (current.getCurrentGameStat())
            {
                // State 6 opens jiaoFen only on the local seat's turn, while state 8 opens jiaBei
                // whoever is acting.
                case 6:
                    if (isMe)
                    {
                        jiaoFen.SetActive(true);
                    }
                    break;
                case 8:
                    jiaBei.SetActive(true);
                    break;
                // State 10 is the only state that shows the auto-mode button; chuPai still needs
                // the local turn.
                case 10:
                    showAutoMode =true;
                    if (isMe)
                    {
                        chuPai.SetActive(true);
                    }
                    break;
                case 12:
                    break;
                case 16:
                    exitBtn.interactable = true;
                    endPanel.SetActive(true);
                    break;
                // In state 14 a local seat that is ready sees only the loading icon, and otherwise
                // the end panel; exit is enabled either way.
                case 14:
                    if (GameTable.instance.isReady(GameTable.instance.getMySeatIndex()))
                    {
                        //获取当前准备的图标.
                        loadingIcon.SetActive(true);
                    }
                    else
                    {
                        endPanel.SetActive(true);
                    }
                    exitBtn.interactable = true;
                    break;
            }


            //显示自动模式相关UI()
            int mySeatIndex = GameTable.instance.getMySeatIndex();
            // The button's visibility is set before showAutoMode is reused to hold the local
            // seat's auto flag for the two labels.
            autoModeBtn.gameObject.SetActive(showAutoMode);
            showAutoMode = current.getAutoMode(mySeatIndex);
            autoLabel.gameObject.SetActive(!showAutoMode);//"自动"按钮,则取消托管
            unautoLabel.gameObject.SetActive(showAutoMode);//"取消自动"按钮,则现在是托管中

            //重新刷数值就可以了,用显示序号获取对家牌数.
            for (int i = 0, l = playerPokerNums.Length; i < l; i++)
            {
                // Text slot i is a display position; SeatUtils maps it to data seat j, with the
                // length of the text array passed as the seat count.
                int j = priravo.utils.SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), l);
                // Null slots are skipped, so the layout may leave a seat without a count label.
                if (playerPokerNums[i] != null)
                {
                    playerPokerNums[i].text = "剩余牌数：" + current.getPlayerPokerNum(j);
                }
            }
        }

        public void test()
        {
            // Fills the hand straight from Poker.makePokers, without going through GamePdk.
            short[] pokers = Poker.makePokers(1, 0);
            pokerList.setPokers(pokers);
        }

        public void back() {
        }

        public void exit() {
            // Only closes the socket; this handler does not change screens itself.
            GameSocket.instance.close();
        }

        /// <summary>
        /// 切换托管/非托管
        /// </summary>
        public void autoMode()
        {
            // Sends the opposite of the local seat's current flag without changing local state, so
            // the labels switch only when onGameStatChange runs again.
            bool toAutoMode = !current.getAutoMode(GameTable.instance.getMySeatIndex());
            GameSocket.instance.send(new MsgGameAutoMode(toAutoMode));
        }

        private int getShowIndex(int actionIndex, int myIndex)
        {
            // Uses a fixed seat count of 3, unlike the card-count loop, which uses the text array
            // length.
            return priravo.utils.SeatUtils.getDisplayIndexBySeatIndex(actionIndex, myIndex, 3);
        }

    }
}
