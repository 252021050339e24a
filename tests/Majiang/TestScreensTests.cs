/*
 * Builds the test screen components in code and drives them through their button methods. Screen
 * adds a component of the given type under root, fills its list fields, runs briefly and sends
 * makePoker to deal. Select then picks dealt tiles matching the wanted ones, comparing codes
 * modulo 128, and marks them as the list's selection, which the screen methods read. Results are
 * checked on the shown and selected lists, the last InfoPop's text, or list fields read by name.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.ui;
using Example;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Majiang.Tiles;

namespace Tests.Majiang
{
    /// <summary>The test screens as their scene holds them: a dealt list, a selection, the buttons' methods.</summary>
    public class TestScreensTests : TestScreen
    {
        /// <summary>The screen with its lists; the hand is dealt with its own button and picked from the deal.</summary>
        T Screen<T>(out PokerList shown, out PokerList selected, params string[] more) where T : Component
        {
            // root comes from the TestScreen base.
            var screen = LoginScene.Child(root, typeof(T).Name).AddComponent<T>();
            LoginScene.Set(screen, "pokerList", List<SelectAblePokerList>("list"));
            LoginScene.Set(screen, "selectPokerList", selected = List<PokerList>("sel"));
            LoginScene.Set(screen, "pokerShowTypeList", shown = List<PokerList>("shown"));
            // Each extra field's list type follows its name: a name containing Type gets a
            // PokerTypeList, one starting with my a SelectAblePokerList, and the rest a PokerList.
            // So pokerTypeList2 gets a PokerTypeList and vMajiangList a PokerList.
            foreach (string f in more) LoginScene.Set(screen, f, f.Contains("Type") ? List<PokerTypeList>(f) : f.StartsWith("my") ? List<SelectAblePokerList>(f) : List<PokerList>(f));
            App.Run(null, 2);
            screen.SendMessage("makePoker");
            return screen;
        }

        /// <summary>Selects tiles of the dealt list by name, as a user's taps would.</summary>
        static short[] Select(Component screen, short[] like)
        {
            var list = Field<SelectAblePokerList>(screen, "pokerList");
            var free = list.getPokers().ToList();
            // Each wanted tile takes the first free dealt code equal to it modulo 128 and removes
            // it, so three 5W pick three different codes. First throws when the deal has no match
            // left.
            short[] sel = like.Select(t => { short c = free.First(c => c % 128 == t % 128); free.Remove(c); return c; }).ToArray();
            list.setSelectedPokers(sel);
            return sel;
        }

        /// <summary>
        /// GetField returns null for a missing or public field, and GetValue then throws.
        /// </summary>
        static T Field<T>(object screen, string name) => (T)screen.GetType()
            .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(screen);

        /// <summary>
        /// Reads the text of the last InfoPop in the array FindObjectsOfType returns.
        /// </summary>
        static string Toast() => UnityEngine.Object.FindObjectsOfType<InfoPop>()[^1].GetComponentInChildren<Text>().text;

        [Fact]
        public void TestMajiangShowsTheKddDiscardAndWaitAndLooksUpChangshaTypes()
        {
            var screen = Screen<TestMajiang>(out PokerList shown, out PokerList selected);
            Select(screen, Mj("2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T 东"));
            Assert.Equal(14, selected.getPokers().Length);
            screen.testDaTing();
            Assert.Equal("东", Names(shown.getPokers()));
            Select(screen, Mj("2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T"));
            screen.testTing();
            Assert.Equal("4W", Names(shown.getPokers()));
            Select(screen, Mj("1W 3W 4W 6W 7W 9W 1T 3T 4T 6T 7T 1B 3B"));
            // The thirteen-tile changsha hand from the rule tests is found under 1032, while the
            // same hand with 5W in place of 3B yields the toast text instead.
            screen.testPokerTypeCS(1032);
            Assert.Equal(13, shown.getPokers().Length);
            Select(screen, Mj("1W 3W 4W 6W 7W 9W 1T 3T 4T 6T 7T 1B 5W"));
            screen.testPokerTypeCS(1032);
            Assert.Equal("未找到牌型", Toast());
        }

        [Fact]
        public void TestMajiangGSFindsThe31HandAndItsWait()
        {
            var screen = Screen<TestMajiangGS>(out PokerList shown, out PokerList selected);
            Select(screen, Mj("东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B 5B"));
            screen.testGSMJHu(true);
            Assert.Equal(14, shown.getPokers().Length);
            Select(screen, Mj("东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B"));
            screen.testAllHuPai();
            // testAllHuPai writes the waits into the selected list, not the shown one.
            Assert.Equal("5B", Names(selected.getPokers()));
        }

        [Fact]
        public void TestMajiangWanNianLooksUpWanNianTypes()
        {
            var screen = Screen<TestMajiangWanNian>(out PokerList shown, out _);
            Select(screen, Mj("东 东 东 南 南 南 西 西 西 中 中 中 白 白"));
            screen.testPokerTypeGS(1025);
            Assert.Equal(14, shown.getPokers().Length);
        }

        [Fact]
        public void TestPhzDealsAHandAndShowsItsWinningSplit()
        {
            var screen = Screen<TestPHZ>(out PokerList shown, out _, "myPokersList", "vMajiangList", "topMajiangList", "pokerTypeList", "pokerTypeList2");
            short[] hand = Select(screen, Zi("1D 2D 3D 2D 7D 10D 4x 4x 4x 5x 6x 7x 9x 9x 9x"));
            // fapai(15) puts the fifteen selected codes, in order, into myPokersList and leaves 65
            // in pokerList.
            screen.fapai(15);
            Assert.Equal(hand, Field<PokerList>(screen, "myPokersList").getPokers());
            Assert.Equal(65, Field<PokerList>(screen, "pokerList").getPokers().Length);
            screen.testZipaiHu();
            Assert.Equal(15, shown.getPokers().Length);
            // Types are ordered numerically, so only which types were found matters, not their
            // order.
            Assert.Equal("32|32|64|514|516", string.Join("|", Field<PokerTypeList>(screen, "pokerTypeList").getPokerTypes().Select(t => t.type).Order()));
        }
    }
}
