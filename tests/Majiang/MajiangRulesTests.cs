/*
 * Checks the mahjong rule checkers directly, without client or server. Hands are built from names
 * with Tiles.Mj, sorted with the shared majiang sorter and handed to a checker. The PokerType
 * results are turned back into tile names or type numbers for comparison. Checker maps a short key
 * to a checker instance, and HuType reduces a check to its first result's type. The theories cover
 * whole-hand wins, wait lists, discards that leave a ready hand, claims on a discard, type lookup
 * in regional checkers, the set breakdown of GSMajiangTypeChecker, and deck sizes and sort powers.
 */
using com.priravo.game.majiang.ui;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.majiang;
using Xunit;
using static Tests.Majiang.Tiles;

namespace Tests.Majiang
{
    public class MajiangRulesTests
    {
        /// <summary>
        /// Every check in this class is given this one sorter, which is also the default that
        /// Tiles.Sorted falls back to.
        /// </summary>
        private static readonly MajiangSort ps = MajiangSort.majiangSorter;

        /// <summary>
        /// Any key not listed, such as base in RegionalHandsAreFoundByType, falls through to
        /// MajiangTypeChecker.instance.
        /// </summary>
        private static AbstractPokerTypeChecker Checker(string name)
        {
            return name switch
            {
                "pinhu" => MajiangPinHuChecker.instance,
                "hu" => MajiangHuChecker.instance,
                "kdd" => KDDMajiangHuChecker.instance,
                "258" => MajiangPinHu258Checker.instance,
                "qkbd" => QKBDMajiangHuChecker.instance,
                "changsha" => MajiangChangShaChecker.instance,
                "hz" => MajiangHongZhongChecker.hongzhongHuChecker,
                "wannian" => WanNianMajiangTypeChecker.instance,
                _ => MajiangTypeChecker.instance,
            };
        }

        private static int HuType(string checker, string hand)
        {
            // Only the first result's type is compared, and a null result becomes 0, which the
            // rows use to mean no win.
            PokerType[] r = Checker(checker).check(Sorted(Mj(hand)), ps);
            return r == null ? 0 : r[0].type;
        }

        /// <summary>
        /// The same fourteen tiles give 1024 with pinhu and 258 but 0 with qkbd, and qkbd accepts
        /// them only once 7B 8B 9B becomes 7T 8T 9T. The 258 checker takes 5W 5W as the pair but
        /// rejects 3W 3W.
        /// </summary>
        [Theory]
        [InlineData("pinhu", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 东 5W 5W", 1024)]
        [InlineData("pinhu", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 东 5W 6W", 0)]
        [InlineData("258", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 东 5W 5W", 1024)]
        [InlineData("258", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 东 3W 3W", 0)]
        [InlineData("hu", "1W 1W 3T 3T 5B 5B 7W 7W 9T 9T 东 东 中 中", 2048)]
        [InlineData("kdd", "1W 1W 3T 3T 5B 5B 7W 7W 9T 9T 东 东 中 中", 2048)]
        [InlineData("pinhu", "1W 1W 3T 3T 5B 5B 7W 7W 9T 9T 东 东 中 中", 0)]
        [InlineData("qkbd", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 东 5W 5W", 0)]
        [InlineData("qkbd", "1W 2W 3W 4T 5T 6T 7T 8T 9T 东 东 东 5W 5W", 1024)]
        [InlineData("qkbd", "1W 1W 3T 3T 5T 5T 7W 7W 9T 9T 东 东 中 中", 2048)]
        public void AFourteenTileHandIsAWinOrNot(string checker, string hand, int type)
        {
            Assert.Equal(type, HuType(checker, hand));
        }

        /// <summary>
        /// The first two rows use one thirteen-tile hand: the plain list waits on 5W and 东, while
        /// the NoFeng variant leaves only 5W.
        /// </summary>
        [Theory]
        [InlineData("1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W", false, "5W 东")]
        [InlineData("1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W", true, "5W")]
        [InlineData("2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T", false, "1W 4W")]
        [InlineData("1W 1W 1W 2W 3W 4W 5W 6W 7W 8W 9W 9W 9W", true, "1W 2W 3W 4W 5W 6W 7W 8W 9W")]
        public void TheTingListNamesTheTilesThatComplete(string hand, bool noFeng, string waits)
        {
            short[] h = Sorted(Mj(hand));
            // Both variants take the thirteen-tile hand and the pinhu checker, and the result is
            // sorted before naming so the expected string has a fixed order.
            short[] r = noFeng ? MajiangHuPaiCheckerUtils.getMajiangHuPaiPokersNoFeng(h, MajiangPinHuChecker.instance, ps)
                : MajiangHuPaiCheckerUtils.getMajiangHuPaiPokers(h, MajiangPinHuChecker.instance, ps);
            Assert.Equal(waits, Names(Sorted(r)));
        }

        /// <summary>
        /// Against the pinhu wait lists above, the first hand loses 1W and the second loses 1W and
        /// 2W, leaving the waits under type 512.
        /// </summary>
        [Theory]
        [InlineData("2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T", "512:4W")]
        [InlineData("1W 1W 1W 2W 3W 4W 5W 6W 7W 8W 9W 9W 9W", "512:3W 4W 5W 6W 7W 8W 9W")]
        public void KddTingNeverWaitsOnOneOrTwo(string hand, string expected)
        {
            PokerType[] r = MajiangKDDTingChecker.instance.check(Sorted(Mj(hand)), ps);
            // SameTile compares codes by name, so several codes for one waited tile are shown
            // once.
            Assert.Equal(expected, r[0].type + ":" + Names(Sorted(r[0].pokers).Select(p => p).Distinct(new SameTile())));
        }

        /// <summary>
        /// Each result names the discard that leaves a ready hand under type 514, while qkbd finds
        /// none for the first hand and its row expects null.
        /// </summary>
        [Theory]
        [InlineData("kdd", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W 南", "514:南")]
        [InlineData("plain", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W 南", "514:南")]
        [InlineData("qkbd", "1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W 南", null)]
        [InlineData("kdd", "2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T 东", "514:东")]
        [InlineData("gs", "2W 3W 4T 5T 6T 7B 8B 9B 5W 5W 5W 7T 7T 东", "514:东")]
        public void DaTingListsTheDiscardsThatLeaveAReadyHand(string checker, string hand, string expected)
        {
            // The plain key and any other unlisted key build a MajiangDaTingChecker over the pinhu
            // checker, with false as its second argument.
            AbstractPokerTypeChecker c = checker switch
            {
                "kdd" => MajiangKDDDaTingChecker.instance,
                "qkbd" => MajiangQKBDDaTingChecker.instance,
                "gs" => MajiangGanShuDaTingChecker.instance,
                _ => new MajiangDaTingChecker(MajiangPinHuChecker.instance, false),
            };
            // Show turns a null result into null, which is how the qkbd row passes.
            Assert.Equal(expected, Show(c.check(Sorted(Mj(hand)), ps, 0)));
        }

        /// <summary>
        /// For the hand 2W 3W 4W 4W 4W 6T 7T 8T 1B 1B 1B 1B 东, a 4W discard gives chi 2W 3W 4W,
        /// peng and gang, 5T gives 5T 6T 7T, and 东 gives nothing.
        /// </summary>
        [Theory]
        [InlineData(64, "4W", "64:2W 3W 4W")]
        [InlineData(32, "4W", "32:4W 4W 4W")]
        [InlineData(128, "4W", "128:4W 4W 4W 4W")]
        [InlineData(64, "5T", "64:5T 6T 7T")]
        [InlineData(64, "东", null)]
        [InlineData(128, null, "128:1B 1B 1B 1B")]
        public void ChiPengGangOptionsForADiscard(int action, string discard, string expected)
        {
            short[] hand = Mj("2W 3W 4W 4W 4W 6T 7T 8T 1B 1B 1B 1B 东");
            IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(action);
            PokerType[] r;
            // With no discard, the checker is intersected with the hand itself, which finds the
            // four 1B already held.
            if (discard == null)
            {
                r = PokerCheckerUtils.getAllTypeIntersection(checker, hand, ps);
            }
            else
            {
                short[] chu = Mj(discard);
                // For action 64 only, the hand is first passed through getSubSamePokers with the
                // discard before the options are collected.
                if (action == 64) hand = com.priravo.game.poker.core.PokerUtils.getSubSamePokers(hand, chu, ps);
                r = PokerCheckerUtils.filterSame(MajiangCheckerUtils.getAllCheckPokerTypes(checker, ps, hand, chu), ps);
            }
            // Both null and an empty array count as no option. Each group's tiles are sorted into
            // a new PokerType so they line up with the expected names.
            Assert.Equal(expected, r == null || r.Length == 0 ? null : Show(r.Select(t => new PokerType { type = t.type, pokers = Sorted(t.pokers) })));
        }

        /// <summary>
        /// Only the length of the PokerType found for the requested type is compared, with 0 when
        /// none is found. For changsha 1152, the hand with 5B 5B yields 14 tiles, while the same
        /// hand with 3B 3B yields none.
        /// </summary>
        [Theory]
        [InlineData("changsha", "1W 3W 4W 6W 7W 9W 1T 3T 4T 6T 7T 1B 3B", 1032, 13)]
        [InlineData("changsha", "1W 3W 4W 6W 7W 9W 1T 3T 4T 6T 7T 1B 5W", 1032, 0)]
        [InlineData("changsha", "2W 2W 2W 5T 5T 5T 8B 8B 8B 2T 2T 5W 5W 8W", 1026, 14)]
        [InlineData("changsha", "3W 3W 3W 3W", 1028, 4)]
        [InlineData("changsha", "3W 3W 3W 7T 7T 7T 1B", 1040, 6)]
        [InlineData("changsha", "1W 2W 3W 4T 5T 6T 7B 8B 9B 3W 3W 3W 5B 5B", 1152, 14)]
        [InlineData("changsha", "1W 2W 3W 4T 5T 6T 7B 8B 9B 3W 3W 3W 3B 3B", 1152, 0)]
        [InlineData("hz", "中 中 中 中 1W 3W 5W 7W 9W 2T 4T 6T 8T 1B", 1025, 14)]
        [InlineData("hz", "中 中 中 东 1W 3W 5W 7W 9W 2T 4T 6T 8T 1B", 1025, 0)]
        [InlineData("wannian", "东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B 5B", 1024, 14)]
        [InlineData("wannian", "东 东 东 南 南 南 西 西 西 中 中 中 白 白", 1025, 14)]
        [InlineData("base", "1W 1W 1W 1W 3T 3T 5B 5B 7W 7W 9T 9T 东 东", 4096, 14)]
        public void RegionalHandsAreFoundByType(string checker, string hand, int type, int tiles)
        {
            PokerType r = Checker(checker).checkGetByPokerType(Sorted(Mj(hand)), ps, type, 0);
            Assert.Equal(tiles, r == null ? 0 : r.pokers.Length);
        }

        /// <summary>
        /// With filter 3, the jiang flag turns the 16 in the first row into 17, and filter 2 finds
        /// nothing for the same hand.
        /// </summary>
        [Theory]
        [InlineData(3, "东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B 5B", false, "16|64|64|1026|1028")]
        [InlineData(3, "东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B 5B", true, "17|64|64|1026|1028")]
        [InlineData(2, "东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B 5B", true, null)]
        [InlineData(3, "1W 2W 3W 4T 5T 6T 7B 8B 9B 3W 3W 3W 5B 5B", true, "17|32|64|64|64")]
        public void GanShuCountsItsThirtyOneSets(int filter, string hand, bool jiang, string types)
        {
            PokerType[] r = new GSMajiangTypeChecker(filter).checkGetHuPokerTypes(Sorted(Mj(hand)), ps, jiang);
            // Types are sorted numerically so the order the checker returns them in does not
            // matter, and a null result stays null.
            Assert.Equal(types, r == null ? null : string.Join("|", r.Select(t => t.type).OrderBy(t => t)));
        }

        [Fact]
        public void GanShuOneTileStandsInForAnHonour()
        {
            // With filter 3, the 1028 sub-checker accepts 东 南 1T, and checkMul returns four
            // results for 东 南 西 北. Wrapped in MJFilterChecker with 1024, gs gives 5B as the only
            // wait of the thirteen-tile hand.
            GSMajiangTypeChecker gs = new GSMajiangTypeChecker(3);
            Assert.Equal("1028:东 南 1T", Show(new[] { gs.getChecker(1028).check(Sorted(Mj("东 南 1T")), ps) }));
            Assert.Equal(4, ((IPokerTypeCheckerMul)gs.getChecker(1028)).checkMul(Sorted(Mj("东 南 西 北")), ps).Length);
            short[] waits = MajiangHuPaiCheckerUtils.getMajiangHuPaiPokers(Sorted(Mj("东 南 西 中 发 白 1W 2W 3W 4T 5T 6T 5B")),
                new MJFilterChecker(gs, new[] { 1024 }), ps);
            Assert.Equal("5B", Names(waits));
        }

        [Fact]
        public void SortingAndDecks()
        {
            // Sorting puts W before T before B and the honours last, in Honours order. The powers
            // follow the same order: 1W is 0 and 2W is 10, while 1B is 200 and 东 is 300.
            short[] h = Sorted(Mj("东 9B 1W 5T 2W 白 1B"));
            Assert.Equal("1W 2W 5T 1B 9B 东 白", Names(h));
            Assert.Equal(new[] { 0, 10, 140, 200, 280, 300, 360 }, h.Select(p => ps.getPokerPower(p)));
            // Only the lengths of the generated decks are checked, not the tiles they hold.
            Assert.Equal(136, com.priravo.game.poker.core.Majiang.makeMajiangPokers(1, 0, 0).Length);
            Assert.Equal(27, com.priravo.game.poker.core.Majiang.makeMajiangGroup(1, 8, 0).Length);
            Assert.Equal(36, com.priravo.game.poker.core.Majiang.makeMajiangGroup(1, 0, 0).Length);
            Assert.Equal(21, com.priravo.game.poker.core.Majiang.makeMajiangGroup(1, 8, Poker.getFilters(1, 2)).Length);
            Assert.Equal(7, com.priravo.game.poker.core.Majiang.makeFengs().Length);
            Assert.Equal(80, com.priravo.game.poker.zipai.Zipai.makeZipai(4, 0, 0).Length);
        }

        /// <summary>
        /// Compares codes by Name, so two codes that differ only in the id Tiles gave them count as
        /// equal. GetHashCode uses the same key so that it agrees with Equals.
        /// </summary>
        private class SameTile : IEqualityComparer<short>
        {
            public bool Equals(short a, short b) { return Name(a) == Name(b); }
            public int GetHashCode(short a) { return Name(a).GetHashCode(); }
        }
    }
}
