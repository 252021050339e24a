// Stand-in of the fishing game server's replies (not the server's code): it seats a player in a
// fishing room (its ready, 230, answered in TableReplies, gets that table's seats) and echoes shots
// with a server id; everything else a test pushes itself.
using System.Collections.Concurrent;

namespace GameServer;

public static class FisherReplies
{
    public const short ROOM_TYPE_FISHER = 210, TABLE_STAT = 204, GAME_READY = 230, BUY_SAVE_SCORE = 240,
        GAME_DATA = 20000, BULLET_FIRE = 20010, BULLET_HIT = 20030, FISH_DATA = 20050, SCORE = 20100, FULL_FREE = 20101;

    private static readonly ConcurrentDictionary<Session, (int Room, int[] Seats)> tables = new();
    private static int nextBulletID = 500;

    public static void Install(Servers servers)
    {
        servers.Game.On(BULLET_FIRE, (s, r) =>
        {
            double time = r.ReadDouble(); short x = r.ReadShort(), y = r.ReadShort();
            int seat = tables.TryGetValue(s, out var t) ? System.Array.IndexOf(t.Seats, s.UserID) : 0;
            s.Send(BULLET_FIRE, BulletFire(System.Threading.Interlocked.Increment(ref nextBulletID), time, seat, x, y));
        });
    }

    /// <summary>Answers a room entry as a fishing room: 200 ROOM_INFO (type 210), 210 ROOM_INTO, 204 TABLE_STAT.</summary>
    public static void SitDown(Session s, int roomID, int[] seatArray, int[] rule = null)
    {
        tables[s] = (roomID, seatArray);
        s.RoomID = roomID;
        s.Send(Messages.ROOM_INFO, Messages.RoomInfo(roomID, "fish " + roomID, ROOM_TYPE_FISHER, rule: rule, maxPlayerNum: 4));
        s.Send(Messages.ROOM_INTO, Messages.RoomInto(roomID, s.UserID));
        s.Send(TABLE_STAT, new MessageWriter().WriteInt(roomID).WriteIntArray(seatArray).WriteInt(0).ToArray());
    }

    /// <summary>The seats of the fishing table SitDown put the session at, while it is in that room; else null.</summary>
    public static int[] SeatsOf(Session s) => tables.TryGetValue(s, out var t) && t.Room == s.RoomID ? t.Seats : null;

    /// <summary>20010 (MsgFisherBulletFire.read): i32 instanceID, i32 bulletID, f64 time, i32 seat, i16 x, i16 y.</summary>
    public static byte[] BulletFire(int instanceID, double time, int seat, short x, short y) =>
        new MessageWriter().WriteInt(instanceID).WriteInt(0).WriteDouble(time).WriteInt(seat).WriteShort(x).WriteShort(y).ToArray();

    /// <summary>20050 (MsgFisherFishData.read); path points in design pixels.</summary>
    public static byte[] FishData(int instanceID, int fishID, double time, int timeLength, short[] path, int bonus = 0, int bonusAdd = 0)
    {
        var w = new MessageWriter().WriteInt(instanceID).WriteInt(fishID).WriteInt(bonus).WriteInt(bonusAdd).WriteDouble(time).WriteInt(timeLength);
        foreach (short v in path) w.WriteShort(v);
        return w.ToArray();
    }

    /// <summary>20030 (MsgFisherBulletHit.read).</summary>
    public static byte[] BulletHit(int bulletID, int seat, int effect, int[] fishIDs, int[] scores) =>
        new MessageWriter().WriteInt(bulletID).WriteInt(seat).WriteInt(effect).WriteIntArray(fishIDs).WriteIntArray(scores).WriteShort(0).WriteShort(0).ToArray();

    /// <summary>20000 (MsgFisherGameData.read): i16 levelState, i32 level.</summary>
    public static byte[] GameData(short levelState, int level) => new MessageWriter().WriteShort(levelState).WriteInt(level).ToArray();

    /// <summary>20100 (MsgFisherScores.read): the bet of every seat.</summary>
    public static byte[] Scores(params int[] bets) => new MessageWriter().WriteIntArray(bets).ToArray();
}
