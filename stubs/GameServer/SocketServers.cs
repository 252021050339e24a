// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// The game socket ([u16 N][i16 code][body]) and voice socket ([u32 N][i16 code][body]) servers; N = 2 + body length,
// all big-endian. They answer what the client's login path waits for, record every frame and let tests push any message.
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

namespace GameServer;

/// <summary>One frame received from a client.</summary>
public sealed record Frame(Session Session, short Code, byte[] Body, DateTime Time)
{
    public MessageReader Reader() => new(Body);
}

/// <summary>One client connection.</summary>
public sealed class Session
{
    readonly FrameServer server;
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly object writeLock = new();
    volatile bool closed;

    internal Session(FrameServer server, TcpClient client, int id)
    {
        this.server = server; this.client = client; stream = client.GetStream(); Id = id;
        RemoteEndPoint = client.Client.RemoteEndPoint as IPEndPoint;
    }

    public int Id { get; }
    public IPEndPoint RemoteEndPoint { get; }
    /// <summary>Set by a successful token login (8).</summary>
    public Account Account { get; set; }
    public int UserID => Account?.UserID ?? 0;
    /// <summary>Room the session is in (voice: set by 10000; game: set by the hall login, tests may change it).</summary>
    public int RoomID { get; set; }
    public bool Connected => !closed;
    internal NetworkStream Stream => stream;

    /// <summary>Sends one frame; returns false (and closes) if the client is gone. Never throws on a dead socket.</summary>
    public bool Send(short code, byte[] body)
    {
        var frame = server.BuildFrame(code, body ?? []);
        if (closed) return false;
        try { lock (writeLock) stream.Write(frame); return true; }
        catch { Close(); return false; }
    }

    public void Close()
    {
        if (closed) return;
        closed = true;
        try { client.Client.Shutdown(SocketShutdown.Both); } catch { }
        try { client.Dispose(); } catch { }
    }
}

/// <summary>Common framed TCP server on 127.0.0.1.</summary>
public abstract class FrameServer : IDisposable
{
    readonly TcpListener listener;
    readonly CancellationTokenSource cts = new();
    readonly List<Session> sessions = new();
    readonly List<Frame> received = new();
    readonly List<Exception> errors = new();
    readonly ConcurrentDictionary<short, Action<Session, MessageReader>> handlers = new();
    readonly int lengthBytes, maxFrame;
    int nextSession;

    protected FrameServer(Accounts accounts, int port, int lengthBytes, int maxFrame)
    {
        Accounts = accounts ?? new Accounts();
        this.lengthBytes = lengthBytes; this.maxFrame = maxFrame;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        _ = AcceptLoop();
    }

    public Accounts Accounts { get; }
    public int Port { get; }
    /// <summary>Open sessions (copy).</summary>
    public IReadOnlyList<Session> Sessions { get { lock (sessions) return sessions.Where(s => s.Connected).ToList(); } }
    /// <summary>Every frame received, in arrival order (copy).</summary>
    public IReadOnlyList<Frame> Received { get { lock (received) return received.ToList(); } }
    /// <summary>Exceptions thrown by handlers (they never reach the socket loop).</summary>
    public IReadOnlyList<Exception> Errors { get { lock (errors) return errors.ToList(); } }
    /// <summary>Raised on the connection's thread after the frame is recorded and before its handler runs.</summary>
    public event Action<Frame> FrameReceived;
    public event Action<Session> SessionOpened;
    public event Action<Session> SessionClosed;

    /// <summary>Sets (or replaces, including the built-in ones) the handler for a code.</summary>
    public void On(short code, Action<Session, MessageReader> handler) => handlers[code] = handler;
    public void Off(short code) => handlers.TryRemove(code, out _);

    /// <summary>Sends to every open session.</summary>
    public void Push(short code, byte[] body) { foreach (var s in Sessions) s.Send(code, body); }

    /// <summary>Closes every client socket (the listener stays up, so clients can reconnect).</summary>
    public void DropAll() { foreach (var s in Sessions) s.Close(); }

    public void ClearReceived() { lock (received) received.Clear(); }

    /// <summary>Waits for a received frame matching pred (frames already recorded count); null on timeout.</summary>
    public Frame WaitFor(Func<Frame, bool> pred, int timeoutMs = 5000)
    {
        var end = Environment.TickCount64 + timeoutMs;
        lock (received)
        {
            while (true)
            {
                var f = received.FirstOrDefault(pred);
                if (f != null) return f;
                var left = end - Environment.TickCount64;
                if (left <= 0) return null;
                Monitor.Wait(received, (int)left);
            }
        }
    }
    public Frame WaitFor(short code, int timeoutMs = 5000) => WaitFor(f => f.Code == code, timeoutMs);

    /// <summary>Waits until a session is open (or one that is logged in, if loggedIn); null on timeout.</summary>
    public Session WaitForSession(bool loggedIn = false, int timeoutMs = 5000)
    {
        var end = Environment.TickCount64 + timeoutMs;
        do
        {
            var s = Sessions.FirstOrDefault(x => !loggedIn || x.Account != null);
            if (s != null) return s;
            Thread.Sleep(10);
        } while (Environment.TickCount64 < end);
        return null;
    }

    internal byte[] BuildFrame(short code, byte[] body)
    {
        int n = 2 + body.Length;
        if (n > maxFrame) throw new ArgumentException($"frame of {n} bytes exceeds {maxFrame}");
        var f = new byte[lengthBytes + n];
        if (lengthBytes == 2) BinaryPrimitives.WriteUInt16BigEndian(f, (ushort)n); else BinaryPrimitives.WriteUInt32BigEndian(f, (uint)n);
        BinaryPrimitives.WriteInt16BigEndian(f.AsSpan(lengthBytes), code);
        body.CopyTo(f, lengthBytes + 2);
        return f;
    }

    async Task AcceptLoop()
    {
        while (!cts.IsCancellationRequested)
        {
            TcpClient c;
            try { c = await listener.AcceptTcpClientAsync(cts.Token); } catch { return; }
            c.NoDelay = true;
            var s = new Session(this, c, Interlocked.Increment(ref nextSession));
            lock (sessions) sessions.Add(s);
            _ = Task.Run(() => ReadLoop(s));
        }
    }

    async Task ReadLoop(Session s)
    {
        try { SessionOpened?.Invoke(s); } catch (Exception e) { AddError(e); }
        try
        {
            var head = new byte[lengthBytes];
            while (!cts.IsCancellationRequested && s.Connected)
            {
                await s.Stream.ReadExactlyAsync(head, cts.Token);
                long n = lengthBytes == 2 ? BinaryPrimitives.ReadUInt16BigEndian(head) : BinaryPrimitives.ReadUInt32BigEndian(head);
                if (n < 2 || n > maxFrame) break;
                var data = new byte[n];
                await s.Stream.ReadExactlyAsync(data, cts.Token);
                var f = new Frame(s, BinaryPrimitives.ReadInt16BigEndian(data), data[2..], DateTime.UtcNow);
                lock (received) { received.Add(f); Monitor.PulseAll(received); }
                try
                {
                    FrameReceived?.Invoke(f);
                    if (handlers.TryGetValue(f.Code, out var h)) h(s, f.Reader());
                }
                catch (Exception e) { AddError(e); }
            }
        }
        catch { }
        finally
        {
            s.Close();
            lock (sessions) sessions.Remove(s);
            try { SessionClosed?.Invoke(s); } catch (Exception e) { AddError(e); }
        }
    }

    void AddError(Exception e) { lock (errors) errors.Add(e); }

    public void Dispose()
    {
        if (cts.IsCancellationRequested) return;
        cts.Cancel();
        try { listener.Stop(); } catch { }
        List<Session> all; lock (sessions) all = sessions.ToList();
        foreach (var s in all) s.Close();
    }
}

/// <summary>Game socket: token login → 10, 400, 200 (hall), 210; 30 TIME; 1 PING; 11 ignored; the rest only recorded.</summary>
public sealed class GameSocketServer : FrameServer
{
    public int HallRoomID { get; set; } = 2000;
    public string HallName { get; set; } = "大厅";
    public short HallType { get; set; } = 20;
    /// <summary>resultStat sent in the 8 reply to an unknown token (2 → client web stat 11, else 10).</summary>
    public int TokenFailStat { get; set; } = 1;

    public GameSocketServer(Accounts accounts = null, int port = 0) : base(accounts, port, 2, 65535)
    {
        On(Messages.TOKEN_LOGIN, (s, r) =>
        {
            var token = r.ReadString(); byte mode = r.Remaining > 0 ? r.ReadByte() : (byte)0;
            var a = Accounts.FindByToken(token);
            if (a == null) { s.Send(Messages.TOKEN_LOGIN, Messages.TokenLoginFail(TokenFailStat)); return; }
            s.Account = a;
            s.Send(Messages.LOGIN, Messages.Login(a.UserID, a.Name, mode, 0));
            s.Send(Messages.USER_INFO, Messages.UserInfo(a));
            SendHall(s);
        });
        On(Messages.TIME, (s, r) => s.Send(Messages.TIME, Messages.Time(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())));
        On(Messages.PING, (s, r) => s.Send(Messages.PING, []));
        On(Messages.FOCUS, (s, r) => { });
    }

    /// <summary>Sends 200 ROOM_INFO for the hall, then 210 ROOM_INTO {hall, userID}.</summary>
    public void SendHall(Session s)
    {
        s.RoomID = HallRoomID;
        s.Send(Messages.ROOM_INFO, Messages.RoomInfo(HallRoomID, HallName, HallType));
        s.Send(Messages.ROOM_INTO, Messages.RoomInto(HallRoomID, s.UserID));
    }
}

/// <summary>Voice socket: 8 → 10; 10000 {roomID, serverID} → 210 {roomID, uid}; 10001 relayed to the others in the room.</summary>
public sealed class VoiceServer : FrameServer
{
    public VoiceServer(Accounts accounts = null, int port = 0) : base(accounts, port, 4, 256 * 1024 + 64)
    {
        On(Messages.TOKEN_LOGIN, (s, r) =>
        {
            var token = r.ReadString(); byte mode = r.Remaining > 0 ? r.ReadByte() : (byte)0;
            var a = Accounts.FindByToken(token);
            if (a == null) { s.Send(Messages.TOKEN_LOGIN, Messages.TokenLoginFail(1)); return; }
            s.Account = a;
            s.Send(Messages.LOGIN, Messages.Login(a.UserID, a.Name, mode, 0));
        });
        On(Messages.CHAT_ENTER_TABLE, (s, r) =>
        {
            s.RoomID = r.ReadInt();
            s.Send(Messages.ROOM_INTO, Messages.RoomInto(s.RoomID, s.UserID));
        });
        On(Messages.CHAT_VOICE_DATA, (s, r) =>
        {
            float len = r.ReadFloat(); int seat = r.ReadInt(); var data = r.ReadByteArray();
            var body = new MessageWriter().WriteInt(s.UserID).WriteInt(seat).WriteFloat(len).WriteByteArray(data).ToArray();
            foreach (var o in Sessions) if (o != s && o.RoomID != 0 && o.RoomID == s.RoomID) o.Send(Messages.CHAT_VOICE_DATA, body);
        });
    }
}
