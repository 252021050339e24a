// Stand-in of the game server's room and table replies (not the server's code). It keeps no game
// rules: it seats whoever asks at the table a test names, echoes chat, ready flags and votes, and
// sends the hall back on leaving.
namespace GameServer;

public static class TableReplies
{
    /// <summary>What a test sets up: table type and, per table id, the password that must be sent (md5).</summary>
    public sealed class Tables
    {
        public short Type = 600;
        public int Seats = 4;
        public readonly Dictionary<int, string> Passwords = new();
        public int ReadyBits;
        public readonly Dictionary<int, int> Votes = new();
        /// <summary>Other players seated after the asker, with the location their 400 carries.</summary>
        /// <summary>Id the next created room gets; the rooms this user has created.</summary>
        public int NextRoomID = 100001;
        public readonly List<int> Created = new();
        public readonly List<(int UserID, string Name, double Lat, double Lon)> Others = new();
    }

    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GameSocketServer, Tables> all = new();

    public static Tables Of(GameSocketServer game) => all.GetOrCreateValue(game);

    public static byte[] TableInfo(int roomID, short type, int[] seats) =>
        Messages.RoomInfo(roomID, "table", type, maxPlayerNum: seats.Length, seatArray: seats);

    public static byte[] TableStat(int roomID, int[] seats, int readyBits) =>
        new MessageWriter().WriteInt(roomID).WriteIntArray(seats).WriteInt(readyBits).ToArray();

    private static int[] SeatsOf(Tables t, Session s)
    {
        var seats = new int[t.Seats];
        seats[0] = s.UserID;
        for (int i = 0; i < t.Others.Count && i + 1 < seats.Length; i++) seats[i + 1] = t.Others[i].UserID;
        return seats;
    }

    public static void Install(Servers servers)
    {
        var game = servers.Game;
        var t = Of(game);
        Action<Session, MessageReader> into = (s, r) =>
        {
            int roomID = r.ReadInt(); r.ReadInt(); string pwd = r.ReadString();
            if (roomID == game.HallRoomID) { game.SendHall(s); return; }
            if (t.Passwords.TryGetValue(roomID, out var p) && pwd != Messages.Md5(p))
            {
                s.Send(211, new MessageWriter().WriteInt(roomID).ToArray());
                return;
            }
            Enter(s, t, roomID);
        };
        game.On(209, into);
        game.On(210, into);
        Action<Session, MessageReader> create = (s, r) =>
        {
            int roomID = t.NextRoomID++;
            t.Created.Add(roomID);
            s.Send(Messages.ROOM_INFO, Messages.RoomInfo(roomID, "room", t.Type, maxPlayerNum: t.Seats, ownerID: s.UserID));
            s.Send(190, MyRooms(t));
            Enter(s, t, roomID);
        };
        game.On(205, create);
        game.On(207, create);
        game.On(208, create);
        game.On(190, (s, r) => s.Send(190, MyRooms(t)));
        game.On(213, (s, r) =>
        {
            foreach (int id in r.ReadIntArray() ?? []) t.Created.Remove(id);
            s.Send(190, MyRooms(t));
        });

        game.On(330, (s, r) =>
        {
            double lat = r.ReadDouble(), lon = r.ReadDouble();
            s.Send(Messages.USER_INFO, Messages.UserInfo(s.UserID, s.Account.Name, latitude: lat, longitude: lon));
            SendOthers(s, t);
        });
        game.On(230, (s, r) =>
        {
            int[] seats = FisherReplies.SeatsOf(s) ?? SeatsOf(t, s);
            int bit = 1 << Array.IndexOf(seats, s.UserID);
            t.ReadyBits = r.ReadByte() == 1 ? t.ReadyBits | bit : t.ReadyBits & ~bit;
            s.Send(204, TableStat(s.RoomID, seats, t.ReadyBits));
        });
        game.On(220, (s, r) => s.Send(220, new MessageWriter().WriteInt(0).WriteShort(t.Type).WriteShort(r.ReadShort()).ToArray()));
        game.On(221, (s, r) => s.Send(221, new MessageWriter().WriteInt(0).WriteString(r.ReadString()).ToArray()));
        game.On(223, (s, r) => s.Send(223, r.ReadBytes(r.Remaining)));
        game.On(5, (s, r) => s.Send(5, r.ReadBytes(r.Remaining)));
        game.On(234, (s, r) => { t.Votes.Clear(); s.Send(700, Vote(s, t)); });
        game.On(700, (s, r) =>
        {
            int type = r.ReadInt();
            t.Votes[s.UserID] = r.ReadInt();
            s.Send(700, Vote(s, t, type));
            s.Send(702, new MessageWriter().WriteInt(type).ToArray());
        });
        foreach (short code in new short[] { 216, 217, 218, 219, 198 }) game.On(code, (s, r) => game.SendHall(s));
    }

    private static byte[] MyRooms(Tables t) => new MessageWriter().WriteIntArray(t.Created.ToArray()).ToArray();

    private static void Enter(Session s, Tables t, int roomID)
    {
        s.RoomID = roomID;
        t.ReadyBits = 0;
        var seats = SeatsOf(t, s);
        s.Send(Messages.TABLE_INFO, TableInfo(roomID, t.Type, seats));
        s.Send(Messages.USER_INFO, Messages.UserInfo(s.Account));
        SendOthers(s, t);
        s.Send(204, TableStat(roomID, seats, 0));
        s.Send(Messages.ROOM_INTO, Messages.RoomInto(roomID, s.UserID));
    }

    private static void SendOthers(Session s, Tables t)
    {
        foreach (var o in t.Others) s.Send(Messages.USER_INFO, Messages.UserInfo(o.UserID, o.Name, latitude: o.Lat, longitude: o.Lon));
    }

    private static byte[] Vote(Session s, Tables t, int type = 1) =>
        new MessageWriter().WriteInt(type).WriteString("dissolve").WriteDouble(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 60000)
            .WriteIntArray([s.UserID]).WriteIntArray(t.Votes.Keys.ToArray()).WriteIntArray(t.Votes.Values.ToArray()).ToArray();
}
