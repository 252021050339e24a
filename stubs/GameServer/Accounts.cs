// Stand-in of the game's servers for tests and local runs; this is not the servers' code.
// The user store shared by the web server (login/register) and the socket servers (token login).
using System.Security.Cryptography;

namespace GameServer;

public sealed class Account
{
    public string Name { get; init; }
    /// <summary>Lowercase md5 hex of the plain password.</summary>
    public string PasswordMd5 { get; set; }
    public string Token { get; set; }
    public int UserID { get; init; }
    public string Nickname { get; set; }
    public int Money { get; set; } = 10000;
    public byte Sex { get; set; }
    public string IconURL { get; set; } = "";
    public string Email { get; set; } = "";
}

/// <summary>Thread-safe accounts; user IDs start at 10001.</summary>
public sealed class Accounts
{
    readonly object gate = new();
    readonly Dictionary<string, Account> byName = new();
    int nextID = 10001, guest;

    public Account AddUser(string name, string plainPassword, string nickname = null) => AddUserMd5(name, Messages.Md5(plainPassword), nickname);

    /// <summary>Adds the user, or returns the existing one unchanged.</summary>
    public Account AddUserMd5(string name, string passwordMd5, string nickname = null)
    {
        lock (gate)
        {
            if (byName.TryGetValue(name, out var a)) return a;
            a = new Account { Name = name, PasswordMd5 = passwordMd5, UserID = nextID++, Nickname = string.IsNullOrEmpty(nickname) ? name : nickname };
            byName[name] = a;
            return a;
        }
    }

    public Account Find(string name) { lock (gate) return name != null && byName.TryGetValue(name, out var a) ? a : null; }
    public Account FindByToken(string token) { lock (gate) return string.IsNullOrEmpty(token) ? null : byName.Values.FirstOrDefault(a => a.Token == token); }
    public Account FindByID(int userID) { lock (gate) return byName.Values.FirstOrDefault(a => a.UserID == userID); }
    public IReadOnlyList<Account> All { get { lock (gate) return byName.Values.ToList(); } }

    /// <summary>Gives the account a token (hex, no '=' or '&amp;'), reusing the one it has.</summary>
    public string IssueToken(Account a) { lock (gate) return a.Token ??= Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16)); }

    /// <summary>A fresh name like "guest1" not yet taken.</summary>
    public string NextGuestName() { lock (gate) { string n; do n = "guest" + ++guest; while (byName.ContainsKey(n)); return n; } }
}
