// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// Usage: GameServer [webPort=18080] [gamePort=12050] [voicePort=12060] [user:password ...]
// Runs until killed or stdin closes; every received message is printed.
using GameServer;

int Arg(int i, int d) => args.Length > i && int.TryParse(args[i], out var v) ? v : d;
using var servers = Servers.Start(Arg(0, 18080), Arg(1, 12050), Arg(2, 12060));
foreach (var a in args.Where(a => a.Contains(':')))
    servers.Accounts.AddUser(a[..a.IndexOf(':')], a[(a.IndexOf(':') + 1)..]);
if (!args.Any(a => a.Contains(':'))) servers.Accounts.AddUser("test", "123456");
servers.Web.RequestReceived += r => Console.WriteLine($"web  {r.Method} {r.PathAndQuery} {string.Join("&", r.Form.Select(kv => kv.Key + "=" + kv.Value))}");
servers.Game.FrameReceived += f => Console.WriteLine($"game #{f.Session.Id} code {f.Code} ({f.Body.Length} bytes)");
servers.Voice.FrameReceived += f => Console.WriteLine($"voice #{f.Session.Id} code {f.Code} ({f.Body.Length} bytes)");
Console.WriteLine($"web   {servers.Web.Root}");
Console.WriteLine($"game  127.0.0.1:{servers.Game.Port}");
Console.WriteLine($"voice 127.0.0.1:{servers.Voice.Port}");
Console.WriteLine($"users {string.Join(", ", servers.Accounts.All.Select(a => a.Name))}");
var quit = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; quit.Set(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => quit.Set();
_ = Task.Run(() => { try { while (Console.In.ReadLine() != null) { } } catch { } quit.Set(); });
quit.Wait();
