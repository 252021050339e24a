/*
 * These tests drive the GameThirtween singleton over the shared ThirtweenGameData singleton, the
 * way the hand UI does. Deal clears the data and installs a copy of a hand; each test then selects
 * cards, calls the analysis or the putIn and back methods, and reads back input positions, row
 * states, row types and the cards left. Because the data is static and survives between tests,
 * each test clears or deals before it starts. Fapai and S are public and are reused by the other
 * Thirtween test classes.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.core.services;
using com.priravo.game.poker.thirtween.fujian1;
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.thirtween.ui;
using UnityEngine.UI;
using Xunit;

namespace Tests.Thirtween
{
    /// <summary>Arranging my 13 cards: GameThirtween on ThirtweenGameData, as the hand UI calls it.</summary>
    public class ArrangeTests : IDisposable
    {
        /// <summary>Closes the alerts a test raised (e.g. "倒水了！"), so the next test starts with none.</summary>
        public void Dispose()
        {
            // DestroyImmediate removes the alerts at once, whereas Destroy would wait for the end
            // of a frame that may never run between tests.
            foreach (var a in UnityEngine.Object.FindObjectsOfType<global::Alert>()) UnityEngine.Object.DestroyImmediate(a.gameObject);
        }

        /// <summary>
        /// This is the shared standard hand. Every use hands over a clone, so no test can alter it
        /// for the next.
        /// </summary>
        public static readonly short[] Fapai = { 10, 14, 22, 24, 31, 28, 34, 39, 38, 43, 47, 44, 55 };
        static ThirtweenGameData Data => ThirtweenGameData.instance;
        static GameThirtween Game => GameThirtween.instance;

        /// <summary>
        /// InlineData supplies int arrays, and this helper turns them into the short card codes the
        /// game uses.
        /// </summary>
        public static short[] S(params int[] codes) => codes.Select(c => (short)c).ToArray();

        static void Deal(short[] hand)
        {
            // clearData runs first so that rows, selection and masks left by an earlier test do
            // not mix with the new hand.
            Data.clearData();
            Data.MyPokerList = (short[])hand.Clone();
        }

        [Fact]
        public void AnalysisFindsEveryTypeInTheHandAndEnablesItsButtons()
        {
            string[] names = { "dui1Btn", "dui2Btn", "tiao3Btn", "shunBtn", "tongHuaBtn", "huLuBtn", "tieZhiBtn", "tongHuaShunBtn",
                "wutiaoBtn", "paixuBtn", "specialBtn", "firstBtn", "secondBtn", "thirdBtn", "enterBtn" };
            var buttons = names.ToDictionary(n => n, n => ShowdownTests.Add<Button>(n));
            // The buttons are assigned to the recommend UI's fields under their own names, so the
            // UI can enable or disable them after analysis.
            ShowdownTests.With(ShowdownTests.Add<ThitweenPokerTypeRecommandUI>("recommand"), buttons.Select(b => (b.Key, (object)b.Value)).ToArray());
            Tests.Harness.App.Run(null, 2);
            Deal(Fapai);
            Game.analysisAllPokerType(null);
            int mask = Data.RecommandPokerType;
            // Eleven flags must each be present in the mask for Fapai, and the four below must be
            // absent.
            foreach (int t in new[] { 2, 4, 8, 16, 32, 256, 512, 1024, 2048, 16384, 262144 })
                Assert.True((mask & t) == t, "missing " + t);
            Assert.Equal(0, mask & (64 | 128 | 4096 | 8192));
            Assert.True(buttons["dui1Btn"].interactable && buttons["shunBtn"].interactable && buttons["specialBtn"].interactable);
            Assert.False(buttons["tiao3Btn"].interactable || buttons["huLuBtn"].interactable || buttons["tieZhiBtn"].interactable);
            // With no hand, a new analysis must reset the mask to 0 and disable the buttons it had
            // enabled.
            Data.MyPokerList = null;
            Game.analysisAllPokerType(null);
            Assert.Equal(0, Data.RecommandPokerType);
            Assert.False(buttons["dui1Btn"].interactable || buttons["specialBtn"].interactable);
        }

        [Fact]
        public void HintCyclesThroughThePairsAndWraps()
        {
            var manager = ThirtweenPokerServiceManager.instance;
            manager.setPokerList((short[])Fapai.Clone());
            // Four calls in a row on the same manager show the cursor advancing through pairs of
            // 7, 9 and 11 and then wrapping back to 7.
            var pairs = Enumerable.Range(0, 4).Select(_ => manager.findNext(16, ThirtweenPokerTypeCheckerSimpleFJ.instance))
                .Select(p => string.Join(",", p.pokers.Take(2).Select(c => Poker.getPokerValue(c)))).ToArray();
            Assert.Equal(new[] { "7,7", "9,9", "11,11", "7,7" }, pairs);
            Assert.Null(manager.findNext(256, ThirtweenPokerTypeChecker.instance));
            // The list is set again before the 512 search, so that search starts from a fresh
            // list.
            manager.setPokerList((short[])Fapai.Clone());
            Assert.Equal(512, manager.findNext(512, ThirtweenPokerTypeCheckerFJ.instance).type);
        }

        [Theory]
        [InlineData(new[] { 4, 52, 48, 44, 40 }, 32772)]
        [InlineData(new[] { 4, 9, 14, 19, 20 }, 514)]
        [InlineData(new[] { 36, 33, 30, 27, 20 }, 512)]
        [InlineData(new[] { 52, 53, 54, 36, 37 }, 4096)]
        [InlineData(new[] { 48, 49, 50, 51, 12 }, 8192)]
        [InlineData(new[] { 32, 33, 8, 9, 54 }, 32)]
        [InlineData(new[] { 32, 33, 54, 23, 13 }, 16)]
        [InlineData(new[] { 8, 20, 28, 36, 52 }, 2048)]
        public void ARowOfFiveIsRecognisedAndTheRestFillsItself(int[] row, int type)
        {
            // No row in these cases holds any of 5, 6, 7, 11, 15, 16, 17 or 18. All eight fillers
            // therefore pass the filter, making a 13-card hand.
            short[] rest = S(5, 6, 7, 11, 15, 16, 17, 18).Where(c => !row.Contains(c)).Take(8).ToArray();
            Deal(S(row).Concat(rest).ToArray());
            Data.CurrSelectedPokers = S(row);
            Game.analysisInputPos(null);
            // The test expects InputPos 6 for five selected cards with no row filled yet, and 8
            // once every row is set.
            Assert.Equal(6, Data.InputPos);
            Game.putInThird();
            Assert.Equal(type, Data.getMyPokerType(2).type);
            // Only the back row is filled at this point, giving PosState 4.
            Assert.Equal(4, Data.PosState);
            Data.CurrSelectedPokers = rest.Take(3).ToArray();
            Game.putInFirst();
            // Filling the front row leaves five cards, which are expected to go into the middle
            // row on their own. That empties the hand and gives PosState 7.
            Assert.Equal(7, Data.PosState);
            Assert.Null(Data.MyPokerList);
            // The rows are compared after sorting, because only their contents, not their order,
            // are checked.
            Assert.Equal(rest.Skip(3).OrderBy(c => c), Data.SecondPokers.OrderBy(c => c));
            Game.analysisInputPos(null);
            Assert.Equal(8, Data.InputPos);
        }

        [Theory]
        [InlineData(new[] { 48, 49, 50 }, 64)]
        [InlineData(new[] { 52, 53, 8 }, 8)]
        [InlineData(new[] { 6, 53, 36 }, 2)]
        public void AFrontRowOfThreeIsRecognised(int[] row, int type)
        {
            // Three row cards plus ten fillers make 13. After putInFirst, ten cards are expected
            // to remain.
            Deal(S(row).Concat(S(5, 7, 11, 15, 16, 17, 18, 19, 21, 22)).ToArray());
            Data.CurrSelectedPokers = S(row);
            Game.analysisInputPos(null);
            Assert.Equal(1, Data.InputPos);
            Game.putInFirst();
            Assert.Equal(type, Data.getMyPokerType(0).type);
            Assert.Equal(10, Data.MyPokerList.Length);
        }

        [Fact]
        public void FujianRowsFillPartlyAndTheLastRowTakesTheRest()
        {
            Deal(Fapai);
            // Four cards is too many for the front row and six too many for the middle. Both calls
            // are expected to place nothing and leave all 13 in hand.
            Data.CurrSelectedPokers = S(10, 14, 22, 24);
            GameThirtweenFJ.instance.putInFirst();
            Data.CurrSelectedPokers = S(24, 31, 28, 34, 39, 38);
            GameThirtweenFJ.instance.putInSecond();
            GameThirtweenFJ.instance.putInThird();
            Assert.True(Data.FirstPokers == null && Data.SecondPokers == null && Data.ThirdPokers == null);
            Assert.Equal(13, Data.MyPokerList.Length);
            Data.CurrSelectedPokers = S(10);
            GameThirtweenFJ.instance.putInFirst();
            Assert.Single(Data.FirstPokers);
            // A single card is accepted into the front row, but PosState stays 0 because the row
            // is not yet full.
            Assert.Equal(0, Data.PosState);
            Data.CurrSelectedPokers = S(24, 31, 28, 34, 39);
            GameThirtweenFJ.instance.putInSecond();
            Data.CurrSelectedPokers = S(38, 43, 47, 44, 55);
            GameThirtweenFJ.instance.putInThird();
            // After 1 + 5 + 5 cards, the two left over join the front row. Its cards become 10, 14
            // and 22, and every row is set.
            Assert.Equal(7, Data.PosState);
            Assert.Equal(S(10, 14, 22).OrderBy(c => c), Data.FirstPokers.OrderBy(c => c));
            Assert.Equal(2, Data.getMyPokerType(0).type);
        }

        [Fact]
        public void RowsGoBackOneOrAll()
        {
            Deal(Fapai);
            Data.CurrSelectedPokers = S(10, 14, 22);
            Game.putInFirst();
            Data.CurrSelectedPokers = S(24, 31, 28, 34, 39);
            Game.putInSecond();
            // The first row takes three and the second five, and the last five fill the back row
            // by themselves, giving PosState 7.
            Assert.Equal(7, Data.PosState);
            Game.secondBack();
            Assert.Null(Data.SecondPokers);
            Assert.Null(Data.getMyPokerType(1));
            // With the hand empty after all rows filled, secondBack returns just the middle row's
            // five cards and clears its type.
            Assert.Equal(5, Data.MyPokerList.Length);
            Game.allBack();
            Assert.Equal(0, Data.PosState);
            // allBack returns every card, restoring the original 13 and PosState 0.
            Assert.Equal(Fapai.OrderBy(c => c), Data.MyPokerList.OrderBy(c => c));
            Assert.Null(Data.getMyPokerType(0));
        }

        [Fact]
        public void NoHandAndNoSelectionLeavesNoRowOpen()
        {
            Data.clearData();
            Game.analysisInputPos(null);
            Assert.Equal(0, Data.InputPos);
        }
    }
}
