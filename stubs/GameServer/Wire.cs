// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// Wire helpers: big-endian writer/reader matching com/priravo/net/AbstratMessage.cs, and message bodies
// built from the client's read() methods.
using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text;

namespace GameServer;

/// <summary>Big-endian body writer (string = i32 byte count + UTF-8; arrays = i32 count + elements, null = 0).</summary>
public sealed class MessageWriter
{
    readonly MemoryStream ms = new();
    readonly byte[] tmp = new byte[8];
    MessageWriter Put(int n) { ms.Write(tmp, 0, n); return this; }
    public MessageWriter WriteByte(byte v) { ms.WriteByte(v); return this; }
    public MessageWriter WriteBool(bool v) => WriteByte(v ? (byte)1 : (byte)0);
    public MessageWriter WriteShort(short v) { BinaryPrimitives.WriteInt16BigEndian(tmp, v); return Put(2); }
    public MessageWriter WriteInt(int v) { BinaryPrimitives.WriteInt32BigEndian(tmp, v); return Put(4); }
    public MessageWriter WriteLong(long v) { BinaryPrimitives.WriteInt64BigEndian(tmp, v); return Put(8); }
    public MessageWriter WriteFloat(float v) { BinaryPrimitives.WriteSingleBigEndian(tmp, v); return Put(4); }
    public MessageWriter WriteDouble(double v) { BinaryPrimitives.WriteDoubleBigEndian(tmp, v); return Put(8); }
    public MessageWriter WriteBytes(byte[] raw) { ms.Write(raw); return this; }
    public MessageWriter WriteString(string s)
    {
        var b = Encoding.UTF8.GetBytes(s ?? "");
        return WriteInt(b.Length).WriteBytes(b);
    }
    public MessageWriter WriteIntArray(int[] a) { WriteInt(a?.Length ?? 0); foreach (var v in a ?? []) WriteInt(v); return this; }
    public MessageWriter WriteShortArray(short[] a) { WriteInt(a?.Length ?? 0); foreach (var v in a ?? []) WriteShort(v); return this; }
    public MessageWriter WriteByteArray(byte[] a) { WriteInt(a?.Length ?? 0); if (a != null) ms.Write(a); return this; }
    public byte[] ToArray() => ms.ToArray();
}

/// <summary>Big-endian body reader; the array reads return null for count 0, like the client.</summary>
public sealed class MessageReader
{
    readonly byte[] buf; int pos;
    public MessageReader(byte[] body) { buf = body ?? []; }
    public int Position => pos;
    public int Remaining => buf.Length - pos;
    ReadOnlySpan<byte> Take(int n)
    {
        if (n < 0 || n > Remaining) throw new InvalidDataException($"read {n} bytes past end ({Remaining} left)");
        var s = new ReadOnlySpan<byte>(buf, pos, n); pos += n; return s;
    }
    public byte ReadByte() => Take(1)[0];
    public bool ReadBool() => ReadByte() == 1;
    public short ReadShort() => BinaryPrimitives.ReadInt16BigEndian(Take(2));
    public int ReadInt() => BinaryPrimitives.ReadInt32BigEndian(Take(4));
    public long ReadLong() => BinaryPrimitives.ReadInt64BigEndian(Take(8));
    public float ReadFloat() => BinaryPrimitives.ReadSingleBigEndian(Take(4));
    public double ReadDouble() => BinaryPrimitives.ReadDoubleBigEndian(Take(8));
    public byte[] ReadBytes(int n) => Take(n).ToArray();
    public string ReadString() => Encoding.UTF8.GetString(Take(ReadInt()));
    public int[] ReadIntArray() { int n = ReadInt(); if (n <= 0) return null; var a = new int[n]; for (int i = 0; i < n; i++) a[i] = ReadInt(); return a; }
    public short[] ReadShortArray() { int n = ReadInt(); if (n <= 0) return null; var a = new short[n]; for (int i = 0; i < n; i++) a[i] = ReadShort(); return a; }
    public byte[] ReadByteArray() { int n = ReadInt(); return n <= 0 ? null : ReadBytes(n); }
}

/// <summary>Bodies of the common server→client messages, in the order the client's read() methods expect.</summary>
public static class Messages
{
    public const short PING = 1, TOKEN_LOGIN = 8, LOGIN = 10, FOCUS = 11, TIME = 30,
        ROOM_INFO = 200, TABLE_INFO = 202, ROOM_INTO = 210, USER_INFO = 400,
        CHAT_ENTER_TABLE = 10000, CHAT_VOICE_DATA = 10001;

    /// <summary>Lowercase hex md5 of the UTF-8 bytes, like MD5Utils.PHP_MD5.</summary>
    public static string Md5(string s) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s ?? "")));

    /// <summary>10 LOGIN (MsgLogin.read): i32 userID, str name, u8 mode, i32 roomID.</summary>
    public static byte[] Login(int userID, string name, byte mode, int roomID = 0) =>
        new MessageWriter().WriteInt(userID).WriteString(name).WriteByte(mode).WriteInt(roomID).ToArray();

    /// <summary>8 TOKEN_LOGIN failure (MsgTokenLogin.read): i32 resultStat (1 fail, 2 error → web stat 11).</summary>
    public static byte[] TokenLoginFail(int resultStat = 1) => new MessageWriter().WriteInt(resultStat).ToArray();

    /// <summary>30 TIME (MsgTime.read): f64 epoch ms.</summary>
    public static byte[] Time(double epochMs) => new MessageWriter().WriteDouble(epochMs).ToArray();

    /// <summary>210 ROOM_INTO reply (MsgRoomInto.read): i32 roomID, i32 userID.</summary>
    public static byte[] RoomInto(int roomID, int userID) => new MessageWriter().WriteInt(roomID).WriteInt(userID).ToArray();

    /// <summary>200 ROOM_INFO (MsgRoomInfo.read); for 202 TABLE_INFO pass seatArray (appended as int[]).</summary>
    public static byte[] RoomInfo(int roomID, string name, short type, int[] childRooms = null, string info = "",
        int maxPlayerNum = 0, int playerNum = 0, int[] rule = null, bool hasPassword = false, int ownerID = 0, int[] seatArray = null)
    {
        var w = new MessageWriter().WriteInt(roomID).WriteString(name).WriteString(info).WriteInt(maxPlayerNum).WriteInt(playerNum)
            .WriteIntArray(childRooms).WriteIntArray(rule).WriteShort(type).WriteBool(hasPassword).WriteInt(ownerID);
        if (seatArray != null) w.WriteIntArray(seatArray);
        return w.ToArray();
    }

    /// <summary>400 USER_INFO (MsgUserInfo.read).</summary>
    public static byte[] UserInfo(int userID, string name, string nickname = null, int money = 0, int userType = 0, int platfrom = 0,
        string iconURL = "", byte sex = 0, int headIcon = 0, int bank = 0, int score = 0, int goods1 = 0, int goods2 = 0,
        string ip = "127.0.0.1", string ipLocation = "", double loginTime = 0, byte onlineStat = 1, int friendID = 0,
        double latitude = 0, double longitude = 0) =>
        new MessageWriter().WriteInt(userID).WriteInt(userType).WriteInt(platfrom).WriteString(nickname ?? name).WriteString(name)
            .WriteString(iconURL).WriteByte(sex).WriteInt(headIcon).WriteInt(bank).WriteInt(money).WriteInt(score)
            .WriteInt(goods1).WriteInt(goods2).WriteString(ip).WriteString(ipLocation).WriteDouble(loginTime)
            .WriteByte(onlineStat).WriteInt(friendID).WriteDouble(latitude).WriteDouble(longitude).ToArray();

    public static byte[] UserInfo(Account a) => UserInfo(a.UserID, a.Name, a.Nickname, a.Money, iconURL: a.IconURL, sex: a.Sex,
        loginTime: DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
}
