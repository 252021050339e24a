/*
 * Opens a 13-water room through the fake servers, deals a hand to seat 0, and checks the 1022
 * frames the client sends back when rows or a special are submitted. Seat does the setup that
 * ShowdownTests reuses, and Sent waits for and decodes the outgoing frames.
 */
using com.priravo.game;
using com.priravo.game.poker;
using com.priravo.game.poker.thirtween;
using GameServer;
using Tests.Harness;
using Xunit;
using static Tests.Thirtween.ArrangeTests;

namespace Tests.Thirtween
{
    /// <summary>A 13-water room opened by the server: the deal reaches my hand, and my rows go back to it.</summary>
    public class TableTests : IDisposable
    {
        /// <summary>
        /// Cleanup is passed to a new ArrangeTests instance.
        /// </summary>
        public void Dispose() => new ArrangeTests().Dispose();

        static ThirtweenGameData Data => ThirtweenGameData.instance;

        /// <summary>Logs in; the server puts u1 in a 13-water room at seat 0 with a second player, and deals.</summary>
        public static Servers Seat(short[] hand)
        {
            // The room info and room-entry pushes use room 3150, the same id that later 1022
            // frames carry; the test then waits for the poker13shui scene before seating.
            Servers servers = App.LoginToHall();
            Data.clearData();
            int uid = servers.Accounts.Find("u1").UserID;
            servers.Game.Push(Messages.ROOM_INFO, Messages.RoomInfo(3150, "13", 150));
            servers.Game.Push(Messages.ROOM_INTO, Messages.RoomInto(3150, uid));
            Assert.True(App.Run(() => App.InScene("poker13shui")));
            // Message 204 seats u1 at index 0 and user id uid + 1 at index 1, leaving the other
            // two seats as 0.
            servers.Game.Push(204, new MessageWriter().WriteInt(3150).WriteIntArray(new[] { uid, uid + 1, 0, 0 }).WriteInt(0).ToArray());
            servers.Game.Push(1010, new MessageWriter().WriteShortArray(hand).WriteInt(0).WriteInt(0).WriteInt(hand.Length).ToArray());
            // Waits until the whole dealt hand is in MyPokerList, then clears received frames so
            // Sent only counts frames sent after setup.
            Assert.True(App.Run(() => Data.MyPokerList != null && Data.MyPokerList.Length == hand.Length));
            servers.Game.ClearReceived();
            return servers;
        }

        static (short[] pokers, int type, int tag)[] Sent(Servers servers, int count)
        {
            // Waits for exactly count frames with code 1022, then reads each one's cards, type and
            // tag in that order.
            Assert.True(App.Run(() => servers.Game.Received.Count(f => f.Code == 1022) == count));
            return servers.Game.Received.Where(f => f.Code == 1022).Select(f => f.Reader())
                .Select(r => (r.ReadShortArray(), r.ReadInt(), r.ReadInt())).ToArray();
        }

        [Fact]
        public void ADealtHandIsArrangedAndSubmittedRowByRow()
        {
            Servers servers = Seat(Fapai);
            Assert.Same(Data, GamePokerData.getCurrent());
            Assert.Equal(Fapai.OrderBy(c => c), Data.MyPokerList.OrderBy(c => c));
            // Picks 3 cards for the first row and 5 for the second; the third row is never set
            // here.
            Data.CurrSelectedPokers = S(10, 14, 22);
            GameThirtween.instance.putInFirst();
            Data.CurrSelectedPokers = S(24, 31, 28, 34, 39);
            GameThirtween.instance.putInSecond();
            GameThirtween.instance.submitMyPokers();
            var sent = Sent(servers, 3);
            Assert.Equal(new[] { 1, 2, 3 }, sent.Select(s => s.tag));
            // The three frames carry tags 1, 2 and 3, and together hold 13 cards, so the third
            // frame holds the other 5.
            Assert.Equal(new[] { 2, 16, 16 }, sent.Select(s => s.type));
            Assert.Equal(13, sent.Sum(s => s.pokers.Length));
            // MyPokerList is cleared once the rows are submitted.
            Assert.Null(Data.MyPokerList);
        }

        [Fact]
        public void AWholeHandSpecialIsSubmittedAsOneCombination()
        {
            Servers servers = Seat(S(8, 9, 16, 17, 24, 25, 32, 33, 40, 41, 48, 49, 7));
            // A first row is placed before the special is submitted, yet only one tag-0 frame of
            // all 13 cards is sent.
            Data.CurrSelectedPokers = S(8, 9, 16);
            GameThirtween.instance.putInFirst();
            GameThirtween.instance.submitSpecialPoker(524288);
            var sent = Sent(servers, 1);
            Assert.Equal(0, sent[0].tag);
            Assert.Equal(524288, sent[0].type);
            Assert.Equal(13, sent[0].pokers.Length);
        }
    }
}
