using com.priravo.game;
using com.priravo.game.poker;
using GameServer;
using Tests.Harness;
using Xunit;

namespace Tests.Cards
{
    /// <summary>
    /// A logged-in client seated at seat 0 of a three-seat table; the server stand-in pushes what the
    /// game server would.
    /// </summary>
    public static class CardTable
    {
        public const short TABLE_STAT = 204, GAME_SWITCH = 70, UPDATE_POKERS = 1010, GAME_STAT = 1015, CHU_PAI = 1020;

        public static Servers Join(short roomType)
        {
            Servers servers = App.LoginToHall();
            int me = GameDataCenter.getUserID();
            servers.Game.Push(TABLE_STAT, new MessageWriter().WriteInt(1).WriteIntArray(new[] { me, me + 1, me + 2 }).WriteInt(0).ToArray());
            Assert.True(App.Run(() => GameTable.instance.getMySeatIndex() == 0));
            // Back to no game first, as at a fresh start: a switch to the last switched type is ignored even when
            // another game (a 13-water room entered since) has taken over the current poker data.
            Switch(servers, 0);
            Switch(servers, roomType);
            return servers;
        }

        public static void Switch(Servers servers, short roomType)
        {
            servers.Game.Push(GAME_SWITCH, new MessageWriter().WriteShort(roomType).ToArray());
            App.Run(null, 10);
        }

        public static void Hand(Servers servers, params short[] pokers)
        {
            servers.Game.Push(UPDATE_POKERS, new MessageWriter().WriteShortArray(pokers).WriteInt(0).WriteInt(0).WriteInt(pokers.Length).ToArray());
            Assert.True(App.Run(() => GamePokerData.getCurrent().getSeatPokers(0)?.pokersTotal == pokers.Length));
        }

        /// <summary>My turn in round <paramref name="round"/> (0 = I lead), after seat 1 played <paramref name="big"/>.</summary>
        public static void MyTurn(Servers servers, int round, short[] big = null, int bigType = 0)
        {
            if (big != null)
            {
                servers.Game.Push(CHU_PAI, new MessageWriter().WriteShortArray(big).WriteInt(1).WriteInt(bigType).ToArray());
                Assert.True(App.Run(() => GamePokerData.getCurrent().getBigPokerType() == bigType));
            }
            servers.Game.Push(GAME_STAT, new MessageWriter().WriteInt(0).WriteInt(0).WriteDouble(0).WriteInt(15).WriteByte(10)
                .WriteInt(0).WriteInt(round).WriteShortArray(new short[] { 17, 17, 17 }).WriteInt(0).WriteInt(0).WriteIntArray(new[] { 0, 0, 0 }).ToArray());
            Assert.True(App.Run(() => GamePokerData.getCurrent().getRoundIndex() == round && GamePokerData.getCurrent().getCurrentActionIndex() == 0));
        }

        /// <summary>The play the client sent (pokers, type), or null when it sent none within a few frames.</summary>
        public static (short[] pokers, int type)? Sent(Servers servers)
        {
            App.Run(() => servers.Game.Received.Any(f => f.Code == CHU_PAI), 30);
            Frame f = servers.Game.Received.LastOrDefault(x => x.Code == CHU_PAI);
            if (f == null) return null;
            MessageReader r = f.Reader();
            return (r.ReadShortArray(), r.ReadInt());
        }
    }
}
