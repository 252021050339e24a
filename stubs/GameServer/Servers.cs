// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// Starts the web, game and voice stand-ins together with one shared Accounts.
namespace GameServer;

public sealed class Servers : IDisposable
{
    public Accounts Accounts { get; }
    public WebServer Web { get; }
    public GameSocketServer Game { get; }
    public VoiceServer Voice { get; }

    /// <summary>Port 0 = a free port. The web server's login replies carry the game server's port.</summary>
    public Servers(int webPort = 0, int gamePort = 0, int voicePort = 0, Accounts accounts = null)
    {
        Accounts = accounts ?? new Accounts();
        try
        {
            Game = new GameSocketServer(Accounts, gamePort);
            Voice = new VoiceServer(Accounts, voicePort);
            Web = new WebServer(Accounts, webPort) { GamePort = Game.Port };
            AdminReplies.Install(this);
            HallReplies.Install(this);
            FisherReplies.Install(this);
            TableReplies.Install(this);
        }
        catch { Dispose(); throw; }
    }

    public static Servers Start(int webPort = 0, int gamePort = 0, int voicePort = 0, Accounts accounts = null) =>
        new(webPort, gamePort, voicePort, accounts);

    public void Dispose() { Web?.Dispose(); Game?.Dispose(); Voice?.Dispose(); }
}
