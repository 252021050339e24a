/*
 * Checks PDK play and hint rules against a table joined through CardTable. Each table test joins
 * game 600, sets whose turn it is and which play must be beaten, selects cards, then reads the
 * frame sent to the server, if any. The wild card test calls the type checker directly on a worker
 * thread with a timeout and resets the static wild card setting afterwards.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.pdk;
using com.priravo.game.poker.pdk.core;
using GameServer;
using Xunit;

namespace Tests.Cards
{
    public class PdkTests
    {
        /// <summary>
        /// Game id passed to CardTable.Join, which must leave a PDKGameData as the current game
        /// data.
        /// </summary>
        private const short PDK_GAME = 600;

        [Fact]
        public void LeadingThreeWithAnyTwoIsSentAsOnePlay()
        {
            Servers servers = CardTable.Join(PDK_GAME);
            Assert.IsType<PDKGameData>(GamePokerData.getCurrent());
            CardTable.MyTurn(servers, 0);
            PDKChuPai.instance.setSelectionPokers(new short[] { 12, 13, 14, 16, 37 });
            // chuPai returns true when the selection forms a valid play and is sent; 3 3 3 with
            // any two goes out as one POKER3_2 of five cards.
            Assert.True(PDKChuPai.instance.chuPai());
            var sent = CardTable.Sent(servers);
            Assert.Equal(PDKPokerType.POKER3_2, sent.Value.type);
            Assert.Equal(5, sent.Value.pokers.Length);
        }

        // round, big play, its type, my selection → type sent (0: nothing sent)
        [Theory]
        [InlineData(0, null, 0, new short[] { 12, 21 }, 0)]
        [InlineData(1, new short[] { 12, 17, 22, 27, 28 }, PDKPokerType.SHUN, new short[] { 16, 21, 26, 28, 35 }, PDKPokerType.SHUN)]
        [InlineData(1, new short[] { 16, 21, 26, 28, 35 }, PDKPokerType.SHUN, new short[] { 12, 17, 22, 27, 28 }, 0)]
        [InlineData(1, new short[] { 32 }, PDKPokerType.SINGLE, new short[] { 12, 13, 14, 15 }, PDKPokerType.POKER4)]
        [InlineData(1, new short[] { 32 }, PDKPokerType.SINGLE, new short[] { 8 }, PDKPokerType.SINGLE)]
        [InlineData(1, new short[] { 52, 53, 4, 5 }, PDKPokerType.SHUN_2, new short[] { 12, 13, 16, 17 }, 0)]
        public void AFollowingPlayMustBeatTheLastOneWithTheSameType(int round, short[] big, int bigType, short[] selection, int sentType)
        {
            Servers servers = CardTable.Join(PDK_GAME);
            // Sets the table state for the row: the round, the play to beat and its type, which
            // are null and 0 in the first row.
            CardTable.MyTurn(servers, round, big, bigType);
            PDKChuPai.instance.setSelectionPokers(selection);
            PDKChuPai.instance.chuPai();
            // Sent gives null when nothing went out, and the row expresses that as type 0.
            Assert.Equal(sentType, CardTable.Sent(servers)?.type ?? 0);
        }

        [Fact]
        public void FourWildCardsAgainstAPairRunTheRestCannotBeatStillOfferTheBomb()
        {
            // the four 9s are wild; the 3 alone cannot beat 6677
            PDKSorter.xPoker = new short[] { 36 };
            try
            {
                PokerType[] types = null;
                // Runs off the test thread so a check that never returns fails the five second
                // Wait instead of hanging the run.
                Task check = Task.Run(() => types = PDKPokerTypeChecker.instance.check(new short[] { 24, 25, 28, 29 }, PDKPokerType.SHUN_2,
                    new short[] { 12, 36, 37, 38, 39 }, PDKSorter.sorter3toA));
                Assert.True(check.Wait(5000));
                Assert.Contains(types, t => t.type == PDKPokerType.POKER4);
            }
            finally
            {
                // xPoker is static, so it is cleared even when an assertion fails, keeping the
                // wild setting out of other tests.
                PDKSorter.xPoker = null;
            }
        }

        [Fact]
        public void TheHintFindsABiggerPairOrPasses()
        {
            Servers servers = CardTable.Join(PDK_GAME);
            CardTable.Hand(servers, 12, 20, 21, 36, 37, 44);
            CardTable.MyTurn(servers, 1, new short[] { 24, 25 }, PDKPokerType.DUI);
            // Clearing the selection makes the hint choose cards itself.
            PDKChuPai.instance.setSelectionPokers(null);
            PDKChuPai.instance.tiShi();
            // The hint selects the pair that beats 24 25 but sends nothing.
            Assert.Equal(new short[] { 36, 37 }, PDKChuPai.instance.getSelectionPokers());
            Assert.Null(CardTable.Sent(servers));

            CardTable.MyTurn(servers, 1, new short[] { 48, 49 }, PDKPokerType.DUI);
            PDKChuPai.instance.setSelectionPokers(null);
            PDKChuPai.instance.tiShi();
            // Against a pair the hand cannot beat, the hint sends a play whose cards are null,
            // which is the pass.
            Assert.Null(CardTable.Sent(servers).Value.pokers);
        }
    }
}
