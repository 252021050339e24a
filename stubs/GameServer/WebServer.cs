// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// A tiny HTTP/1.1 server on 127.0.0.1: checkv.php, login.php, reg.php, login_reg.php and static files.
// Replies are `k=v&k=v` with no trailing newline (UserWebUtils.getKeyValueDic).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace GameServer;

public sealed record WebRequest(string Method, string PathAndQuery, IReadOnlyDictionary<string, string> Form, DateTime Time);

public sealed class WebServer : IDisposable
{
    readonly TcpListener listener;
    readonly CancellationTokenSource cts = new();
    readonly ConcurrentDictionary<TcpClient, byte> clients = new();
    readonly List<WebRequest> requests = new();

    public Accounts Accounts { get; }
    public int Port { get; }
    public string Root => $"http://127.0.0.1:{Port}/";
    /// <summary>Answered to checkv.php as v=.</summary>
    public int Version { get; set; } = 448;
    /// <summary>Answered to checkv.php as u= (no '&amp;' or '='); null means Root + "app".</summary>
    public string UpdateUrl { get; set; }
    /// <summary>When set, checkv.php also answers &amp;iosCheck=N.</summary>
    public int? IosCheck { get; set; }
    /// <summary>Body of a failed login (must hold no '&amp;'). Empty makes the client raise web stat 9.</summary>
    public string LoginErrorText { get; set; } = "密码错误";
    public string RegErrorText { get; set; } = "用户名已存在";
    /// <summary>ip/port sent in login replies.</summary>
    public string GameIp { get; set; } = "127.0.0.1";
    public int GamePort { get; set; } = 12050;
    /// <summary>Files served on GET/POST, keyed by path without the leading '/' (e.g. "record/1.rec"); a key also matches any path ending in "/"+key.</summary>
    public ConcurrentDictionary<string, byte[]> Files { get; } = new();
    /// <summary>Every request, in arrival order (copy).</summary>
    public IReadOnlyList<WebRequest> Requests { get { lock (requests) return requests.ToList(); } }
    public event Action<WebRequest> RequestReceived;

    public WebServer(Accounts accounts = null, int port = 0)
    {
        Accounts = accounts ?? new Accounts();
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        _ = AcceptLoop();
    }

    async Task AcceptLoop()
    {
        while (!cts.IsCancellationRequested)
        {
            TcpClient c;
            try { c = await listener.AcceptTcpClientAsync(cts.Token); } catch { return; }
            clients[c] = 0;
            _ = Serve(c);
        }
    }

    async Task Serve(TcpClient c)
    {
        try
        {
            using var s = c.GetStream();
            while (!cts.IsCancellationRequested)
            {
                var head = await ReadHead(s);
                if (head == null) return;
                var lines = head.Split("\r\n");
                var parts = lines[0].Split(' ');
                if (parts.Length < 2) return;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var l in lines.Skip(1)) { int i = l.IndexOf(':'); if (i > 0) headers[l[..i].Trim()] = l[(i + 1)..].Trim(); }
                if (headers.TryGetValue("Expect", out var ex) && ex.Contains("100")) await s.WriteAsync("HTTP/1.1 100 Continue\r\n\r\n"u8.ToArray());
                byte[] body = headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked") ? await ReadChunked(s)
                    : await ReadExact(s, headers.TryGetValue("Content-Length", out var cl) && int.TryParse(cl, out var n) ? n : 0);
                if (body == null) return;
                var req = new WebRequest(parts[0].ToUpperInvariant(), parts[1], ParseForm(headers.GetValueOrDefault("Content-Type", ""), body), DateTime.UtcNow);
                lock (requests) requests.Add(req);
                try { RequestReceived?.Invoke(req); } catch { }
                var (status, reply) = Handle(req);
                bool close = headers.TryGetValue("Connection", out var conn) && conn.Equals("close", StringComparison.OrdinalIgnoreCase);
                var h = $"HTTP/1.1 {status}\r\nContent-Type: {(status.StartsWith("200") && IsFile(req) ? "application/octet-stream" : "text/plain; charset=utf-8")}\r\n" +
                        $"Content-Length: {reply.Length}\r\nConnection: {(close ? "close" : "keep-alive")}\r\n\r\n";
                await s.WriteAsync(Encoding.ASCII.GetBytes(h));
                if (req.Method != "HEAD") await s.WriteAsync(reply);
                if (close) return;
            }
        }
        catch { }
        finally { clients.TryRemove(c, out _); c.Dispose(); }
    }

    static bool IsFile(WebRequest r) => !Path.GetFileName(r.PathAndQuery.Split('?')[0]).EndsWith(".php");

    async Task<string> ReadHead(NetworkStream s)
    {
        var sb = new List<byte>(); var one = new byte[1];
        while (true)
        {
            if (await s.ReadAsync(one, cts.Token) == 0) return null;
            sb.Add(one[0]);
            int n = sb.Count;
            if (n >= 4 && sb[n - 4] == 13 && sb[n - 3] == 10 && sb[n - 2] == 13 && sb[n - 1] == 10)
                return Encoding.UTF8.GetString(sb.ToArray(), 0, n - 4);
            if (n > 65536) return null;
        }
    }

    async Task<byte[]> ReadExact(NetworkStream s, int n)
    {
        var b = new byte[n];
        try { await s.ReadExactlyAsync(b, cts.Token); } catch { return null; }
        return b;
    }

    async Task<byte[]> ReadChunked(NetworkStream s)
    {
        var ms = new MemoryStream();
        while (true)
        {
            var line = await ReadLine(s);
            if (line == null) return null;
            int n = Convert.ToInt32(line.Split(';')[0].Trim(), 16);
            if (n == 0) { await ReadLine(s); return ms.ToArray(); }
            var b = await ReadExact(s, n); if (b == null) return null;
            ms.Write(b); await ReadLine(s);
        }
    }

    async Task<string> ReadLine(NetworkStream s)
    {
        var sb = new StringBuilder(); var one = new byte[1];
        while (true)
        {
            if (await s.ReadAsync(one, cts.Token) == 0) return null;
            if (one[0] == 10) return sb.ToString().TrimEnd('\r');
            sb.Append((char)one[0]);
        }
    }

    /// <summary>Parses urlencoded or multipart/form-data bodies (what WWWForm may send).</summary>
    static Dictionary<string, string> ParseForm(string contentType, byte[] body)
    {
        var d = new Dictionary<string, string>();
        if (body.Length == 0) return d;
        int bi = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (contentType.Contains("multipart", StringComparison.OrdinalIgnoreCase) && bi >= 0)
        {
            var boundary = "--" + contentType[(bi + 9)..].Split(';')[0].Trim('"', ' ');
            foreach (var part in Encoding.UTF8.GetString(body).Split(boundary))
            {
                int sep = part.IndexOf("\r\n\r\n"); if (sep < 0) continue;
                var hdr = part[..sep]; int ni = hdr.IndexOf(" name=", StringComparison.OrdinalIgnoreCase); if (ni < 0) continue;
                var name = hdr[(ni + 6)..].Split(';', '\r')[0].Trim().Trim('"');
                var val = part[(sep + 4)..]; if (val.EndsWith("\r\n")) val = val[..^2];
                d.TryAdd(name, val);
            }
            return d;
        }
        foreach (var kv in Encoding.UTF8.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = kv.IndexOf('=');
            var k = WebUtility.UrlDecode(i < 0 ? kv : kv[..i]); var v = i < 0 ? "" : WebUtility.UrlDecode(kv[(i + 1)..]);
            d.TryAdd(k, v);
        }
        return d;
    }

    static Dictionary<string, string> ParseQuery(string pathAndQuery)
    {
        int q = pathAndQuery.IndexOf('?');
        return q < 0 ? new() : ParseForm("", Encoding.UTF8.GetBytes(pathAndQuery[(q + 1)..]));
    }

    (string, byte[]) Text(string s) => ("200 OK", Encoding.UTF8.GetBytes(s));

    string LoginReply(Account a) => $"token={Accounts.IssueToken(a)}&ip={GameIp}&port={GamePort}&name={a.Name}";

    (string, byte[]) Handle(WebRequest r)
    {
        var path = Uri.UnescapeDataString(r.PathAndQuery.Split('?')[0]).TrimStart('/');
        var f = r.Form;
        string F(string k) => f.TryGetValue(k, out var v) ? v : "";
        switch (Path.GetFileName(path))
        {
            case "checkv.php":
                return Text($"v={Version}&u={UpdateUrl ?? Root + "app"}" + (IosCheck is int ic ? $"&iosCheck={ic}" : ""));
            case "login.php":
            {
                var a = Accounts.Find(F("username"));
                return a != null && string.Equals(a.PasswordMd5, F("password"), StringComparison.OrdinalIgnoreCase) ? Text(LoginReply(a)) : Text(LoginErrorText);
            }
            case "reg.php":
            {
                string name = F("username"), psw = F("password");
                if (ParseQuery(r.PathAndQuery).GetValueOrDefault("auto") == "1" && name == "")
                {
                    name = Accounts.NextGuestName();
                    if (psw == "") psw = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(4));
                }
                if (name == "" || Accounts.Find(name) != null) return Text(RegErrorText);
                var a = Accounts.AddUser(name, psw, F("nicename"));
                a.Email = F("email");
                return Text(LoginReply(a));
            }
            case "login_reg.php":
            {
                if (F("username") == "") return Text(LoginErrorText);
                var a = Accounts.Find(F("username")) ?? Accounts.AddUserMd5(F("username"), Messages.Md5(F("password")), F("nicename"));
                if (F("nicename") != "") a.Nickname = F("nicename");
                if (byte.TryParse(F("sex"), out var sex)) a.Sex = sex;
                if (F("iconURL") != "") a.IconURL = F("iconURL");
                return Text(LoginReply(a));
            }
        }
        if (Files.TryGetValue(path, out var file)) return ("200 OK", file);
        foreach (var kv in Files) if (path.EndsWith("/" + kv.Key.TrimStart('/'))) return ("200 OK", kv.Value);
        return ("404 Not Found", Encoding.UTF8.GetBytes("not found"));
    }

    public void Dispose()
    {
        if (cts.IsCancellationRequested) return;
        cts.Cancel();
        try { listener.Stop(); } catch { }
        foreach (var c in clients.Keys) try { c.Dispose(); } catch { }
        clients.Clear();
    }
}
