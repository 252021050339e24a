/*
 * Drives the DDZ test screen and its UI. Each test builds its objects under the shared root from
 * TestScreen and sets private fields by name with LoginScene.Set. It then runs a couple of frames
 * with App.Run so the components have started before any method is called. Results are read back
 * from the newest toast text, the shown card list and the UI's big type. The click test feeds
 * mouse input frame by frame through PressAndRelease.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.ddz.core;
using com.priravo.game.poker.ui;
using Example;
using Tests.Harness;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests.Cards
{
    public class DdzTestScreenTests : TestScreen
    {
        /// <summary>
        /// Takes the last element of the array FindObjectsOfType returns as the newest popup, so
        /// each toast assertion reads one message only.
        /// </summary>
        static string Toast() => UnityEngine.Object.FindObjectsOfType<InfoPop>()[^1].GetComponentInChildren<Text>().text;

        [Fact]
        public void TheScreenFindsTheTypesInTheSelectionOneTypeAtATime()
        {
            var list = List<SelectAblePokerList>("hand");
            var shown = List<PokerList>("type");
            var screen = LoginScene.Child(root, "test").AddComponent<DDZTestPoker>();
            LoginScene.Set(screen, "pokerList", list);
            LoginScene.Set(screen, "selectPokerList", List<PokerList>("sel"));
            LoginScene.Set(screen, "pokerShowTypeList", shown);
            screen.ddzTestUI = LoginScene.Child(root, "ui").AddComponent<DDZTestUI>();
            // The two frames let the added components initialise before makePoker, which must fill
            // the hand with 53 cards as the next assertion checks.
            App.Run(null, 2);
            screen.makePoker();
            Assert.Equal(53, list.getPokers().Length);
            // 3 3 4 5 6 7 8: a single, the pair of 3s and the 3-8 straight
            list.setSelectedPokers(new short[] { 12, 13, 16, 20, 24, 28, 32 });
            // Checking the seven selected cards reports the three types from the comment above in
            // one toast.
            screen.checkPokerTypes();
            Assert.Equal("共找出[3]种牌型", Toast());
            // a type's button shows it only when the whole selection is that type
            screen.testPokerType(DDZPokerType.SHUN);
            Assert.Equal("未找到牌型", Toast());
            // The selection is given in descending order but the shown list comes back ascending,
            // so the screen sorts the cards before showing them.
            list.setSelectedPokers(new short[] { 32, 28, 24, 20, 16 });
            screen.testPokerType(DDZPokerType.SHUN);
            Assert.Equal(new short[] { 16, 20, 24, 28, 32 }, shown.getPokers());
            // A successful type test also records that type as the UI's big type.
            Assert.Equal(DDZPokerType.SHUN, screen.ddzTestUI.bigPokerType);
            list.setSelectedPokers(new short[] { 12, 13 });
            screen.testPokerType(DDZPokerType.DUI);
            Assert.Equal(new short[] { 12, 13 }, shown.getPokers());
        }

        [Fact]
        public void TheHintWorksOnTheSelectionAndAnEmptyHandShowsNothing()
        {
            var hand = List<PokerList>("hand");
            var shown = List<PokerList>("shown");
            DDZTestUI ui = LoginScene.Child(root, "ui").AddComponent<DDZTestUI>();
            ui.pokerList = hand;
            ui.showPokerList = shown;
            ui.isNewRound = true;
            App.Run(null, 2);
            // With isNewRound set and nothing in the hand, the hint leaves the shown list null
            // rather than empty.
            ui.tiShi();
            Assert.Null(shown.getPokers());
            // 3 3 4 5 6 7 8 with the pair of 3s selected
            hand.setPokers(new short[] { 12, 13, 16, 20, 24, 28, 32 });
            hand.setSelectedPokers(new short[] { 12, 13 });
            // The hint starts from the selected pair, so the shown list equals the selection.
            ui.tiShi();
            Assert.Equal(new short[] { 12, 13 }, shown.getPokers());
        }

        [Fact]
        public void InClickModeACardIsChosenOnlyWhenPressedAndReleasedOnIt()
        {
            LoginScene.Child(root, "events").AddComponent<EventSystem>();
            var hand = List<SelectAblePokerList>("hand");
            // clickSelectMode switches selection to press and release, checked below against
            // dragging from one card to another.
            LoginScene.Set(hand, "clickSelectMode", true);
            App.Run(null, 2);
            hand.setPokers(new short[] { 12, 16, 20 });
            // cards step 18.5 apart from x -55: the first under x -40, the second under x -20
            PressAndRelease(-40, -20);
            // Pressed over the first card and released over the second, so nothing is selected.
            Assert.Null(hand.getSelectionPokers());
            PressAndRelease(-20, -20);
            Assert.Equal(new short[] { 16 }, hand.getSelectionPokers());
        }

        /// <summary>
        /// Simulates one click: the button goes down at pressX, the pointer moves to releaseX while
        /// held, then the button goes up. The frames between the steps let each state be seen in a
        /// frame of its own.
        /// </summary>
        private static void PressAndRelease(float pressX, float releaseX)
        {
            Input.mousePosition = new Vector3(pressX, 0, 0);
            Input.SetMouseButton(0, true);
            App.Run(null, 2);
            Input.mousePosition = new Vector3(releaseX, 0, 0);
            App.Run(null, 2);
            Input.SetMouseButton(0, false);
            App.Run(null, 3);
        }
    }
}
