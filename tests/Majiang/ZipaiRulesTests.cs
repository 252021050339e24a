/*
 * Checks the zipai rule classes directly, with no table running: the winning split of a hand and
 * its huxi total, the huxi of one group, which chi options are kept, and the discard check against
 * a recorded wei. Each hand is built from tile names with Zi and sorted with the shared ZipaiSort
 * before it goes to a checker. The checker gets the same sorter as an argument.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.zipai;
using Xunit;
using static Tests.Majiang.Tiles;

namespace Tests.Majiang
{
    public class ZipaiRulesTests
    {
        /// <summary>
        /// One sorter instance serves both Sorted and the rule calls, so tiles and checker share
        /// one order.
        /// </summary>
        private static readonly ZipaiSort ps = ZipaiSort.ZipaiSorter;

        [Theory]
        [InlineData("1D 2D 3D 2D 7D 10D 4x 4x 4x 5x 6x 7x 9x 9x 9x", "32|32|64|514|516", 14)]
        [InlineData("1D 2D 3D 2D 7D 10D 4x 4x 4x 5x 6x 7x 9x 9x", "16|32|64|514|516", 13)]
        [InlineData("1x 2x 3x 2x 7x 10x 5D 5D 5x", "256|513|515", 6)]
        [InlineData("1x 2x 4x", null, 0)]
        public void ZipaiWinningSplitAndHuXi(string hand, string types, int huxi)
        {
            // A null result means the hand has no winning split. The last case, 1x 2x 4x, expects
            // exactly that, with zero huxi.
            PokerType[] r = ZipaiTypeChecker.instance.checkGetHuPokerTypes(Sorted(Zi(hand), ps), ps);
            // Type codes are sorted and joined with '|', so the order of the returned groups does
            // not matter. Removing one 9x from the first hand turns one 32 into 16 and drops the
            // huxi from 14 to 13.
            Assert.Equal(types, r == null ? null : string.Join("|", r.Select(t => t.type).OrderBy(t => t)));
            // Huxi is counted only when a split is found, from the same PokerType array the
            // checker returned.
            Assert.Equal(huxi, r == null ? 0 : new ZipaiHuXiCount().getHuxi(r));
        }

        [Theory]
        [InlineData(32, "4x 4x 4x", 1)]
        [InlineData(35, "4D 4D 4D", 6)]
        [InlineData(129, "4D 4D 4D 4D", 12)]
        [InlineData(514, "2D 7D 10D", 6)]
        public void HuXiOfOneGroup(int type, string tiles, int huxi)
        {
            // Each case wraps one group in a PokerType with the given type code. For example, 4x
            // 4x 4x under 32 counts 1, while 4D 4D 4D under 35 counts 6.
            Assert.Equal(huxi, new ZipaiHuXiCount().getHuxiByPokerType(new PokerType { type = type, pokers = Zi(tiles) }));
        }

        [Fact]
        public void ChiOptionsKeepOnlyThoseThatCanAlsoBi()
        {
            // The result is compared after ordering by type and sorting each group's tiles, so the
            // order returned does not affect the check. Only two chi groups may remain.
            PokerType[] r = ZipaiChiBipaiUtils.getAllChiAblePokerTypes(Sorted(Zi("2x 3x 7x 10x 5D 5D 1x"), ps), Zi("2x"), ps);
            Assert.Equal("513:2x 7x 10x | 515:1x 2x 3x", Show(r.OrderBy(t => t.type).Select(t => new PokerType { type = t.type, pokers = Sorted(t.pokers, ps) }), ZiNames));
        }

        [Fact]
        public void ADiscardEqualToAWeiIsRefused()
        {
            // PokerCominationData is a shared instance, so it is reset before and after the test
            // to keep the wei from reaching other tests.
            PokerCominationData.instance.reset();
            var go = new UnityEngine.GameObject("zipai");
            ZipaiCheckChuPai check = go.AddComponent<ZipaiCheckChuPai>();
            // With a 6D wei recorded as local temp data, a 6D discard is refused and 6x is still
            // allowed.
            PokerCominationData.instance.addLocalTempData(1, Zi("6D 6D 6D"), ZipaiType.WEI, 0);
            Assert.False(check.check(Zi("6D")));
            Assert.True(check.check(Zi("6x")));
            PokerCominationData.instance.reset();
            UnityEngine.Object.Destroy(go);
        }
    }
}
