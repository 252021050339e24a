/*
 * Tests DDZ play logic. Each test joins a table through CardTable with this room type and may
 * first deal a hand. It then makes it my turn, optionally after seat 1's play. Next it drives
 * DDZChuPai's selection, play and hint. Finally it checks the play frame the client sent and the
 * selection left afterwards.
 */
using com.priravo.game.poker.ddz;
using com.priravo.game.poker.ddz.core;
using com.priravo.pdp;
using GameServer;
using Xunit;

namespace Tests.Cards
{
    public class DdzTests
    {
        /// <summary>
        /// Room type pushed in the game switch frame when joining.
        /// </summary>
        private const short DDZ_GAME = 120;

        [Fact]
        public void PlayingASelectionThatBeatsTheLastPlaySendsIt()
        {
            Servers servers = CardTable.Join(DDZ_GAME);
            // Round 1 means following seat 1's single {36} rather than leading.
            CardTable.MyTurn(servers, 1, new short[] { 36 }, DDZPokerType.SINGLE);
            DDZChuPai.instance.setSelectionPokers(new short[] { 41 });
            Assert.True(DDZChuPai.instance.chuPai());
            var sent = CardTable.Sent(servers);
            Assert.Equal(new short[] { 41 }, sent.Value.pokers);
            Assert.Equal(DDZPokerType.SINGLE, sent.Value.type);
            // the rule parser DDZInit registered reads a room's rule as the room list does
            Assert.Equal(5, ((AbstractGameRuleParser)AbstractProtocalDataParser.getParser(new[] { ConstRuleType.DDZ, 5, 100, -1, 0, 1, 1 })).getDiZhu());
        }

        // big play, its type, my selection → what is sent (null: nothing) and the selection left after
        [Theory]
        [InlineData(new short[] { 36 }, DDZPokerType.SINGLE, new short[] { 41, 12 }, null, 0, new short[] { 41 })]
        [InlineData(new short[] { 36 }, DDZPokerType.SINGLE, new short[] { 12 }, null, 0, null)]
        [InlineData(new short[] { 32, 33 }, DDZPokerType.DUI, new short[] { 44, 45 }, new short[] { 44, 45 }, DDZPokerType.DUI, null)]
        [InlineData(new short[] { 32, 33 }, DDZPokerType.DUI, new short[] { 12, 13, 14, 15 }, new short[] { 12, 13, 14, 15 }, DDZPokerType.POKER4, null)]
        [InlineData(new short[] { 8, 9, 10, 11 }, DDZPokerType.POKER4, new short[] { 12, 13, 14, 15 }, null, 0, null)]
        [InlineData(new short[] { 8, 9, 10, 11 }, DDZPokerType.POKER4, new short[] { 56, 60 }, new short[] { 56, 60 }, DDZPokerType.DUI_WANG, null)]
        [InlineData(new short[] { 12, 17, 22, 24, 31 }, DDZPokerType.SHUN, new short[] { 16, 21, 26, 28, 35 }, new short[] { 16, 21, 26, 28, 35 }, DDZPokerType.SHUN, null)]
        [InlineData(new short[] { 12, 17, 22, 24, 31 }, DDZPokerType.SHUN, new short[] { 16, 21, 26, 28, 35, 36 }, null, 0, new short[] { 16, 21, 26, 28, 35 })]
        public void AFollowingPlayIsSentOnlyWhenAllOfItBeatsTheLastOne(short[] big, int bigType, short[] selection, short[] sent, int sentType, short[] left)
        {
            // Each case sets seat 1's play, selects cards and plays, then checks the sent play and
            // the leftover selection.
            Servers servers = CardTable.Join(DDZ_GAME);
            CardTable.MyTurn(servers, 1, big, bigType);
            DDZChuPai.instance.setSelectionPokers(selection);
            DDZChuPai.instance.chuPai();
            var got = CardTable.Sent(servers);
            // got is null when no play frame arrived, so got?.pokers is null and got?.type ?? 0
            // folds a missing type into 0.
            Assert.Equal(sent, got?.pokers);
            Assert.Equal(sentType, got?.type ?? 0);
            // In the first case nothing is sent and the selection shrinks from {41, 12} to {41};
            // in the last it drops 36 and keeps the first five.
            Assert.Equal(left, DDZChuPai.instance.getSelectionPokers());
        }

        [Fact]
        public void TheHintBeatsAStraightWithAHigherOne()
        {
            Servers servers = CardTable.Join(DDZ_GAME);
            CardTable.Hand(servers, 20, 25, 30, 32, 39, 41, 45, 12);
            CardTable.MyTurn(servers, 1, new short[] { 12, 17, 22, 24, 31 }, DDZPokerType.SHUN);
            // A null selection makes the hint pick from the dealt hand.
            DDZChuPai.instance.setSelectionPokers(null);
            Assert.True(DDZChuPai.instance.checkCanChuPai());
            DDZChuPai.instance.tiShi();
            // The hint selects five cards from the eight dealt to beat the straight.
            Assert.Equal(new short[] { 20, 25, 30, 32, 39 }, DDZChuPai.instance.getSelectionPokers());
        }

        [Fact]
        public void TriplesAndPairsCanBeatAPlaneWithWings()
        {
            Servers servers = CardTable.Join(DDZ_GAME);
            CardTable.Hand(servers, 20, 21, 22, 24, 25, 26, 28, 29, 32, 33, 36, 37);
            CardTable.MyTurn(servers, 1, new short[] { 12, 13, 14, 16, 17, 18, 23, 27 }, DDZPokerType.SHUN_3D1);
            Assert.True(DDZChuPai.instance.checkCanChuPai());
        }

        [Fact]
        public void LeadingTheHintIsTheSmallestPlay()
        {
            Servers servers = CardTable.Join(DDZ_GAME);
            CardTable.Hand(servers, 36, 12, 53, 13);
            CardTable.MyTurn(servers, 0);
            DDZChuPai.instance.setSelectionPokers(null);
            DDZChuPai.instance.tiShi();
            Assert.Equal(new short[] { 12, 13 }, DDZChuPai.instance.getSelectionPokers());
            // The hint only selects cards; no play frame is sent.
            Assert.Null(CardTable.Sent(servers));
        }

        [Fact]
        public void WithNothingToBeatTheLastPlayTheHintPasses()
        {
            Servers servers = CardTable.Join(DDZ_GAME);
            CardTable.Hand(servers, 12, 17, 22, 36, 41);
            CardTable.MyTurn(servers, 1, new short[] { 8, 9 }, DDZPokerType.DUI);
            DDZChuPai.instance.setSelectionPokers(null);
            // With nothing able to beat the pair, the hint sends a pass, a frame with null pokers
            // and type 0, and leaves the selection empty.
            Assert.False(DDZChuPai.instance.checkCanChuPai());
            DDZChuPai.instance.tiShi();
            var sent = CardTable.Sent(servers);
            Assert.Null(sent.Value.pokers);
            Assert.Equal(0, sent.Value.type);
            Assert.Null(DDZChuPai.instance.getSelectionPokers());
        }
    }
}
