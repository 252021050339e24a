/*
 * These tests call the checker and type singletons directly, without any UI. They cover pk between
 * two typed hands, whole-hand specials under both the standard and FJ checkers, three-card row
 * types, the badge conversion for a type placed in a given row, and the score lookup. Hands are
 * sorted with ThirtweenSorter before checking, and T builds a PokerType from a type and int codes
 * through the shared S helper.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.fujian1.core;
using Xunit;
using static Tests.Thirtween.ArrangeTests;

namespace Tests.Thirtween
{
    /// <summary>The checkers' rules as the game and the table call them.</summary>
    public class RulesTests
    {
        static PokerType T(int type, params int[] codes) => new PokerType { type = type, pokers = S(codes) };

        /// <summary>
        /// Each case gives two typed hands and the pk result expected: 1, -1 or 0. The last two
        /// typed cases share type 16, so only their cards and kickers decide.
        /// </summary>
        [Theory]
        [InlineData(8, new[] { 52, 53, 8 }, 16, new[] { 32, 33, 10, 31, 13 }, 1)]
        [InlineData(514, new[] { 4, 9, 14, 19, 20 }, 512, new[] { 36, 33, 30, 27, 20 }, 1)]
        [InlineData(64, new[] { 48, 49, 50 }, 4096, new[] { 52, 53, 54, 36, 37 }, -1)]
        [InlineData(8, new[] { 52, 53, 38 }, 16, new[] { 54, 55, 9, 20, 43 }, -1)]
        [InlineData(16, new[] { 52, 53, 13, 20, 38 }, 16, new[] { 54, 55, 9, 20, 43 }, -1)]
        [InlineData(524288, new[] { 8 }, 131072, new[] { 9 }, 0)]
        public void PkRanksTypesThenCardsWithKickersFromHighToLow(int t1, int[] c1, int t2, int[] c2, int result)
        {
            Assert.Equal(result, ThirtweenPokerTypeChecker.instance.pk(T(t1, c1), T(t2, c2), ThirtweenSorter.instance));
        }

        [Theory]
        [InlineData(new[] { 4, 9, 14, 19, 20, 25, 30, 35, 36, 41, 46, 51, 52 }, 268435456)]
        [InlineData(new[] { 8, 9, 16, 17, 24, 25, 32, 33, 40, 41, 48, 49, 7 }, 524288)]
        [InlineData(new[] { 5, 9, 13, 17, 21, 25, 29, 35, 39, 43, 47, 51, 55 }, 4194304)]
        [InlineData(new[] { 4, 8, 12, 16, 20, 24, 28, 34, 38, 42, 46, 50, 54 }, 4194304)]
        public void WholeHandSpecials(int[] hand, int type)
        {
            // Both checkers must report the same special for every hand.
            foreach (var checker in new[] { ThirtweenPokerTypeChecker.instance, ThirtweenPokerTypeCheckerFJ.instance })
            {
                // The hand is sorted again for each checker, so each call receives its own sorted
                // array.
                short[] sorted = Poker.sort(S(hand), ThirtweenSorter.instance);
                // The null-conditional makes a failed check yield null, which fails the comparison
                // instead of throwing.
                Assert.Equal(type, checker.checkGetByPokerType(sorted, ThirtweenSorter.instance, type, 0)?.type);
            }
        }

        [Fact]
        public void MixedSuitsAreNoOneColour()
        {
            short[] hand = Poker.sort(S(5, 9, 13, 17, 21, 25, 29, 32, 36, 40, 44, 48, 52), ThirtweenSorter.instance);
            // This hand is expected to return null for 4194304, unlike the two hands
            // WholeHandSpecials expects to be that type.
            Assert.Null(ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(hand, ThirtweenSorter.instance, 4194304, 0));
        }

        [Theory]
        [InlineData(new[] { 26, 29, 32 }, 256)]
        [InlineData(new[] { 9, 29, 37 }, 1024)]
        [InlineData(new[] { 9, 29, 64 }, 1024)]
        [InlineData(new[] { 48, 52, 4 }, 16384)]
        public void ThreeCardRunsAndFlushes(int[] cards, int type)
        {
            short[] sorted = Poker.sort(S(cards), ThirtweenSorter.instance);
            Assert.Equal(type, ThirtweenPokerTypeChecker.instance.checkGetByPokerType(sorted, ThirtweenSorter.instance, type, 0)?.type);
        }

        [Theory]
        [InlineData(64, 1, 65)]
        [InlineData(64, 2, 64)]
        [InlineData(4096, 2, 4097)]
        [InlineData(8192, 2, 8193)]
        [InlineData(32768, 2, 32769)]
        [InlineData(32772, 2, 32773)]
        [InlineData(4096, 3, 4096)]
        public void RowBadgeTypes(int type, int row, int badge)
        {
            // Worked cases: 64 in row 1 becomes 65, but is unchanged in row 2. 4096 in row 2
            // becomes 4097, but is unchanged in row 3.
            Assert.Equal(badge, ThirtweenPokerType.pokerTypeChange(type, row));
        }

        [Fact]
        public void BonusKeysScoreMoreAndUnknownKeysScoreOne()
        {
            // The badge values produced by pokerTypeChange are expected to score above their base
            // types.
            Assert.True(ThirtweenPokerType.getScoreByPokertype(65) > ThirtweenPokerType.getScoreByPokertype(64));
            Assert.True(ThirtweenPokerType.getScoreByPokertype(8193) > ThirtweenPokerType.getScoreByPokertype(8192));
            // 515 is a key with no score of its own, and it falls back to 1.
            Assert.Equal(1, ThirtweenPokerType.getScoreByPokertype(515));
        }
    }
}
