/*
 * These tests build the Thirtween test screens and the Fujian and WuTong components with the Add
 * and With helpers from ShowdownTests. They run a couple of frames so the components start, then
 * call button handlers or assign ThirtweenGameData values, and check texts, sprites, panels and
 * the checker and sorter singletons. Tests that change a global singleton put it back in a finally
 * block, so later tests see the defaults. Dispose reuses ArrangeTests' cleanup of alerts.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween;
using com.priravo.game.poker.thirtween.fujian1;
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.thirtween.fujian1.ui;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.ui;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Thirtween.ArrangeTests;
using static Tests.Thirtween.ShowdownTests;

namespace Tests.Thirtween
{
    /// <summary>The test screens and the Fujian/WuTong parts, as their buttons and scenes call them.</summary>
    public class ScreensTests : IDisposable
    {
        public void Dispose() => new ArrangeTests().Dispose();

        /// <summary>
        /// The frames run before setPokers, so the screen has started before its list receives the
        /// hand. The out parameters hand back the type list and text for assertions.
        /// </summary>
        static TestPoker Screen(short[] hand, out PokerList shown, out Text txt)
        {
            var list = Add<SelectAblePokerList>("hand");
            shown = Add<PokerList>("type");
            txt = Add<Text>("txt");
            var screen = With(Add<TestPoker>("test"), ("pokerList", list), ("selectPokerList", Add<PokerList>("sel")),
                ("pokerShowTypeList", shown), ("txt", txt));
            App.Run(null, 2);
            list.setPokers(hand);
            return screen;
        }

        [Fact]
        public void TestPokerListsTypesComparesAndFindsSixPairs()
        {
            var screen = Screen(Fapai, out PokerList shown, out Text txt);
            // The 11 in the pop-up matches the eleven flags ArrangeTests requires for the same
            // Fapai hand.
            screen.checkPokerTypes();
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<InfoPop>(), p => Field<Text>(p, "infoText").text == "共找出[11]种牌型");
            screen.testPk();
            Assert.Equal("1", txt.text);
            // This is the six-pairs hand that WholeHandSpecials expects both checkers to detect.
            // test6Dui1 is expected to show all 13 cards in the type list.
            screen = Screen(S(8, 9, 16, 17, 24, 25, 32, 33, 40, 41, 48, 49, 7), out shown, out txt);
            screen.test6Dui1();
            Assert.Equal(13, shown.getPokers().Length);
        }

        [Fact]
        public void TestFJ13sShowsTheMiddleRowBadgeAndScore()
        {
            // Thirteen sprites are supplied so that the badge lookup has an entry at index 10.
            var cpoker = With(Add<ComparePokerUI>("cpoker"), ("scoreTxt2", Add<Text>("s2")), ("pokerTypeName2", Add<Image>("t2", false)),
                ("pokerTypeImgList", Enumerable.Range(0, 13).Select(_ => new Sprite()).ToArray()));
            var screen = With(Add<TestFJ13s>("fj13"), ("cpoker", cpoker));
            screen.testComparePoker(2);
            Assert.Equal("1", Field<Text>(cpoker, "scoreTxt2").text);
            // The middle row's image must hold the same sprite object as index 10, not just an
            // equal one.
            Assert.Same(Field<Sprite[]>(cpoker, "pokerTypeImgList")[10], Field<Image>(cpoker, "pokerTypeName2").sprite);
        }

        [Fact]
        public void FujianAnalysisFindsTheThreeFlushes()
        {
            ThirtweenGameData.instance.clearData();
            ThirtweenGameData.instance.MyPokerList = (short[])Fapai.Clone();
            GameThirtweenFJ.instance.analysisAllPokerType(null);
            // 264766 is 2 + 4 + 8 + 16 + 32 + 512 + 2048 + 262144. Unlike the standard analysis of
            // the same hand, it carries none of 256, 1024 or 16384.
            Assert.Equal(264766, ThirtweenGameData.instance.RecommandPokerType);
        }

        [Fact]
        public void AHiddenHandScreenAnalysesANewHandAtOnce()
        {
            TableTests.Seat(Fapai);
            MonoBehaviour[] screens = {
                With(Add<GamePokerThirtweenUI>("hand13"), ("pokerList", Add<SelectAblePokerList>("list13"))),
                With(Add<GamePokerThirtweenUIFJ>("handFJ"), ("pokerList", Add<SelectAblePokerList>("listFJ"))),
                With(Add<GamePokerThirtweenUIWuTong>("handWuTong"), ("pokerList", Add<SelectAblePokerList>("listWuTong"))) };
            App.Run(null, 2);
            foreach (var hidden in screens)
            {
                // Each pass hides one screen and keeps the other two active.
                foreach (var screen in screens) screen.gameObject.SetActive(screen != hidden);
                ThirtweenGameData.instance.RecommandPokerType = 0;
                // The mask is reset and a fresh copy assigned with no frames run in between, so
                // the setter alone must make the mask non-zero.
                ThirtweenGameData.instance.MyPokerList = (short[])Fapai.Clone();
                Assert.NotEqual(0, ThirtweenGameData.instance.RecommandPokerType);
            }
        }

        [Fact]
        public void FujianSpecialPanelPopsOnlyWhileTheHandIsStillSpecial()
        {
            var panel = Add<ThirtweenSpecialPokerTypePanelFJ>("specialFJ", false);
            string[] names = { "dui1Btn", "dui2Btn", "tiao3Btn", "shunBtn", "tongHuaBtn", "huLuBtn", "tieZhiBtn", "tongHuaShunBtn" };
            With(Add<ThitweenPokerTypeRecommandUIFJ>("recommandFJ"), names.Select(n => (n, (object)Add<Button>(n))).Append(("specialPanel", panel)).ToArray());
            App.Run(null, 2);
            ThirtweenGameData.instance.RecommandPokerType = 264766;
            // The special mask is replaced by 2 before any frame runs. The panel must then stay
            // closed, because the hand is no longer special when it would pop.
            ThirtweenGameData.instance.RecommandPokerType = 2;
            App.Run(null, 150);
            Assert.False(panel.gameObject.activeSelf);
            ThirtweenGameData.instance.RecommandPokerType = 264766;
            Assert.True(App.Run(() => panel.gameObject.activeSelf, 150));
            // The mask is reset afterwards so the singleton does not carry a special hand into
            // other tests.
            ThirtweenGameData.instance.RecommandPokerType = 0;
        }

        [Fact]
        public void WuTongTableSetsTheColourRule()
        {
            var fj = (ThirtweenPokerTypeCheckerFJ)ThirtweenPokerTypeCheckerFJ.instance;
            var pair1 = new PokerType { type = 8, pokers = S(52, 53, 8) };
            var pair2 = new PokerType { type = 8, pokers = S(54, 55, 10) };
            try
            {
                // The table's false colour mode is expected to reach the shared FJ checker once
                // the table has started.
                With(Add<GameThirtweenTableUIWuTong>("wutong"), ("pkColorMode", false));
                App.Run(null, 2);
                Assert.False(fj.pkColorMode);
                // With colour mode off, these two pairs compare equal. With it on, after the
                // finally block, the first wins.
                Assert.Equal(0, fj.pk(pair1, pair2, com.priravo.game.poker.thirtween.core.ThirtweenSorter.instance));
            }
            finally
            {
                fj.pkColorMode = true;
            }
            Assert.Equal(1, fj.pk(pair1, pair2, com.priravo.game.poker.thirtween.core.ThirtweenSorter.instance));
        }
    
        [Fact]
        public void RuleSettingsSwitchTheCheckerAndTheSorter()
        {
            var fj = ThirtweenPokerTypeCheckerFJ.instance;
            var sorter = com.priravo.game.poker.thirtween.core.ThirtweenSorter.instance;
            // Settings 2 and 3 are added before the switch exists, so its start-up reads them.
            global::GameDataCenter.gameSetting.addData(2, 1);
            global::GameDataCenter.gameSetting.addData(3, 1);
            var ruleSwitch = Add<ThirtweenCheckerSwitch>("switch");
            try
            {
                App.Run(null, 2);
                Assert.IsType<com.priravo.game.poker.majiang.MJFilterChecker>(ThirtweenPokerTypeCheckerFJ.instance);
                Assert.IsType<com.priravo.game.poker.thirtween.core.ThirtweenSorterByPower>(com.priravo.game.poker.thirtween.core.ThirtweenSorter.instance);
            }
            finally
            {
                // The switch is destroyed before the settings and the saved checker and sorter are
                // restored, so it cannot act again on the restored state.
                UnityEngine.Object.DestroyImmediate(ruleSwitch.gameObject);
                global::GameDataCenter.gameSetting.removeData(2);
                global::GameDataCenter.gameSetting.removeData(3);
                ThirtweenPokerTypeCheckerFJ.instance = fj;
                com.priravo.game.poker.thirtween.core.ThirtweenSorter.instance = sorter;
            }
        }
    }
}
