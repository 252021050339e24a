// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// Echoes what the admin tools and the roulette table wait for; orders, rooms and draws are pushed by a test.
namespace GameServer;

public static class AdminReplies
{
    public const short BET = 11004, BET_REMOVE = 11006, MONITORING_ROOM = 10006, QUERY_USER_INFO = 441;

    public static void Install(Servers servers)
    {
        int nextBet = 0;
        // 11004: the bet back with a record id (a new one for id 0); 11006: the removal back.
        servers.Game.On(BET, (s, r) =>
        {
            int id = r.ReadInt(); byte[] rest = r.ReadBytes(r.Remaining);
            s.Send(BET, new MessageWriter().WriteInt(id != 0 ? id : Interlocked.Increment(ref nextBet)).WriteBytes(rest).ToArray());
        });
        servers.Game.On(BET_REMOVE, (s, r) => s.Send(BET_REMOVE, new MessageWriter().WriteInt(r.ReadInt()).ToArray()));
        // 10006 mode 0 makes the room the monitored one; ±1 (page keep) needs no answer.
        servers.Game.On(MONITORING_ROOM, (s, r) =>
        {
            int room = r.ReadInt();
            if (r.ReadInt() == 0) s.Send(MONITORING_ROOM, new MessageWriter().WriteInt(room).ToArray());
        });
        // 441: the queried user's 400 USER_INFO.
        servers.Game.On(QUERY_USER_INFO, (s, r) =>
        {
            var a = servers.Accounts.FindByID(r.ReadInt());
            if (a != null) s.Send(Messages.USER_INFO, Messages.UserInfo(a));
        });
    }
}
