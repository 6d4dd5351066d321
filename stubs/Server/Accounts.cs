// Stand-in for the game's login and world servers: the accounts, their characters and the tickets
// that carry a character from the login port to the world port. Everything lives in memory only.
using System.Security.Cryptography;
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

internal sealed class Account
{
    public string Name;
    public string Password;
    public readonly List<Character> Characters = new();
}

internal sealed partial class Character
{
    public long Id;
    public Account Owner;
    public string Name;
    public Look Look;
    public int Weapon;
    public string WeaponName;   // the name with its title, as the client shows it
    public string WeaponBase;   // the name as typed, and the title it took (an index of StandIn.WeaponTitles)
    public int WeaponTitle;
    public int Clv = 1, Jlv = 1;
    public string Job = "Novice";
    public string Map;
    public Vec3 Pos;
    public float Yaw;
    public int Hp, MaxHp;

    public CharacterSummary Summary() => new()
    {
        Id = Id, Name = Name, Look = Look.Clone(), Weapon = Weapon, WeaponName = WeaponName,
        Clv = Clv, Jlv = Jlv, Map = Map, Job = Job,
    };
}

/// <summary>
/// The accounts and the two kinds of token: a world ticket (single use, from EnterWorld to Hello) and a
/// relog token (one live per character, replaced by each new ticket) that logs the account back in.
/// Every member takes the one lock: logins and world links run on threads of their own.
/// </summary>
internal sealed class Accounts
{
    // where a new character starts, and its hit points at level 1
    public const string StartMap = "rag2startzone_01";
    public static readonly Vec3 StartPos = new() { X = 1473f, Y = -300f, Z = 300f };
    public const int StartHp = 100;

    private readonly object _gate = new();
    private readonly Dictionary<string, Account> _accounts = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Character> _tickets = new();
    private readonly Dictionary<string, Character> _relogs = new();
    private long _lastId;

    /// <summary>The account, made (created) when register asks for it. Null and a reason when refused.</summary>
    public Account LogIn(string name, string password, bool register, out bool created, out string reason)
    {
        lock (_gate)
        {
            reason = "";
            created = false;
            name = name.Trim();
            if (name == "" || password == "") { reason = "Enter your account and password."; return null; }
            if (!_accounts.TryGetValue(name, out var account))
            {
                if (!register) { reason = $"There is no account named {name}. Check the name or create the account."; return null; }
                account = _accounts[name] = new Account { Name = name, Password = password };
                created = true;
            }
            if (account.Password != password)
            {
                reason = register ? $"The account name {name} is already taken." : "Wrong password.";
                return null;
            }
            return account;
        }
    }

    /// <summary>The character a relog token was given for, or null for an unknown (or spent) token.</summary>
    public Character Relog(byte[] token)
    {
        lock (_gate) return _relogs.GetValueOrDefault(Convert.ToHexString(token));
    }

    public Character Create(Account account, CreateCharacter c, IReadOnlyList<string> titles, int max, out string reason)
    {
        lock (_gate)
        {
            reason = "";
            string name = c.Name.Trim();
            if (name == "") { reason = "Enter a name for your character."; return null; }
            if (_accounts.Values.Any(a => a.Characters.Any(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))))
            {
                reason = $"The name {name} is already taken. Choose another one.";
                return null;
            }
            if (account.Characters.Count >= max) { reason = "No free character slot."; return null; }
            var ch = new Character
            {
                Id = ++_lastId, Owner = account, Name = name, Look = c.Look?.Clone() ?? new Look(),
                Weapon = c.Weapon, WeaponBase = c.WeaponName, WeaponTitle = Math.Max(0, c.WeaponTitle),
                WeaponName = c.WeaponTitle >= 0 && c.WeaponTitle < titles.Count
                    ? titles[c.WeaponTitle].Replace("###", c.WeaponName) : c.WeaponName,
                Map = StartMap, Pos = StartPos.Clone(), Hp = StartHp, MaxHp = StartHp,
            };
            account.Characters.Add(ch);
            return ch;
        }
    }

    public Character Find(Account account, long id)
    {
        lock (_gate) return account.Characters.FirstOrDefault(c => c.Id == id);
    }

    /// <summary>Any account's character by its name (any case), or null.</summary>
    public Character Named(string name)
    {
        lock (_gate) return _accounts.Values.SelectMany(a => a.Characters)
            .FirstOrDefault(c => c.Name.Equals(name.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Every character of every account.</summary>
    public List<Character> Everyone()
    {
        lock (_gate) return _accounts.Values.SelectMany(a => a.Characters).ToList();
    }

    /// <summary>Any account's character by its number, or null.</summary>
    public Character ById(long id)
    {
        lock (_gate) return _accounts.Values.SelectMany(a => a.Characters).FirstOrDefault(c => c.Id == id);
    }

    /// <summary>Removes the character, and the tickets and relog token it had.</summary>
    public Character Delete(Account account, long id)
    {
        lock (_gate)
        {
            var ch = account.Characters.FirstOrDefault(c => c.Id == id);
            if (ch == null) return null;
            account.Characters.Remove(ch);
            Forget(_tickets, ch);
            Forget(_relogs, ch);
            return ch;
        }
    }

    /// <summary>
    /// A world ticket and a fresh relog token for the character; its old relog token is spent, and so is
    /// the token the login came in with (spent, may be null).
    /// </summary>
    public (byte[] Ticket, byte[] Relog) Issue(Character ch, byte[] spent)
    {
        lock (_gate)
        {
            var ticket = RandomNumberGenerator.GetBytes(32);
            var relog = RandomNumberGenerator.GetBytes(32);
            _tickets[Convert.ToHexString(ticket)] = ch;
            Forget(_relogs, ch);
            if (spent != null) _relogs.Remove(Convert.ToHexString(spent));
            _relogs[Convert.ToHexString(relog)] = ch;
            return (ticket, relog);
        }
    }

    /// <summary>The character a world ticket was for; a ticket is good once.</summary>
    public Character Redeem(byte[] ticket)
    {
        lock (_gate) return _tickets.Remove(Convert.ToHexString(ticket), out var ch) ? ch : null;
    }

    public List<CharacterSummary> List(Account account)
    {
        lock (_gate) return account.Characters.Select(c => c.Summary()).ToList();
    }

    private static void Forget(Dictionary<string, Character> tokens, Character ch)
    {
        foreach (var key in tokens.Where(t => t.Value == ch).Select(t => t.Key).ToList()) tokens.Remove(key);
    }
}
