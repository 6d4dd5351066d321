// Stand-in for the game's login and world servers: the two TLS ports and the login protocol
// (LoginClientMsg in, LoginServerMsg out), as src/game/Net/LoginClient.cs speaks it.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Google.Protobuf;
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>
/// The game's servers in one object: the login port (accounts, characters, world tickets) and the world
/// port (<see cref="World"/>). Both speak delimited protobuf frames over TLS with a self-signed
/// certificate made at start. Ports given as 0 are picked free; read the real ones after Start.
/// </summary>
public sealed class StandIn : IDisposable
{
    /// <summary>The protocol version the client sends in Login and Hello.</summary>
    public const uint Version = 2;

    /// <summary>The titles a new weapon's name can take; "###" is where the name goes.</summary>
    public static readonly string[] WeaponTitles =
        { "###", "Sharp ###", "Shining ###", "### of Valor", "### of the Wind", "### of Flames" };

    public string Host { get; }
    public int LoginPort { get; private set; }
    public int WorldPort { get; private set; }
    /// <summary>"host:port" to give the client's login (LoginClient.Connect, NetConnection.LoginAddr).</summary>
    public string LoginAddr => $"{Host}:{LoginPort}";
    /// <summary>"host:port" the world tickets send the client to.</summary>
    public string WorldAddr => $"{Host}:{WorldPort}";
    /// <summary>Character slots per account (CharacterList.max). Set before the first login.</summary>
    public int MaxCharacters { get; set; } = 3;
    /// <summary>Characters in the world right now.</summary>
    public int Online => World.Count;

    /// <summary>One line per event: listening, logins, characters, tickets, welcomes, drops...</summary>
    public event Action<string> Log;

    internal readonly Accounts Accounts = new();
    internal readonly World World;
    internal X509Certificate2 Certificate;
    private TcpListener _login, _world;
    private readonly CancellationTokenSource _stop = new();
    private readonly HashSet<TcpClient> _open = new();

    public StandIn(int loginPort = 7778, int worldPort = 7777, string host = "127.0.0.1")
    {
        Host = host;
        LoginPort = loginPort;
        WorldPort = worldPort;
        World = new World(this);
    }

    /// <summary>Makes the certificate, opens both ports and starts answering.</summary>
    public StandIn Start()
    {
        Certificate = MakeCertificate(Host);
        var ip = IPAddress.TryParse(Host, out var parsed) ? parsed : Dns.GetHostAddresses(Host)[0];
        _login = new TcpListener(ip, LoginPort);
        _world = new TcpListener(ip, WorldPort);
        _login.Start();
        _world.Start();
        LoginPort = ((IPEndPoint)_login.LocalEndpoint).Port;
        WorldPort = ((IPEndPoint)_world.LocalEndpoint).Port;
        _ = Accept(_login, ServeLogin);
        _ = Accept(_world, World.Serve);
        World.Start();
        Say($"listening: login {LoginAddr}, world {WorldAddr}");
        return this;
    }

    /// <summary>Closes every world link at once, as a lost connection would; returns how many.</summary>
    public int DropWorldLinks()
    {
        int n = World.DropAll();
        Say($"drop: {n} world link(s) closed");
        return n;
    }

    public void Stop()
    {
        if (_stop.IsCancellationRequested) return;
        _stop.Cancel();
        _login?.Stop();
        _world?.Stop();
        World.Stop();
        lock (_open) foreach (var tcp in _open) tcp.Close();
        Say("stopped");
    }

    public void Dispose() => Stop();

    internal void Say(string line) => Log?.Invoke(line);

    // One thread per connection: TLS first, then the port's own conversation until either side closes.
    private async Task Accept(TcpListener listener, Action<Stream, TcpClient> serve)
    {
        while (!_stop.IsCancellationRequested)
        {
            TcpClient tcp;
            try { tcp = await listener.AcceptTcpClientAsync(_stop.Token); }
            catch (Exception) { return; }
            tcp.NoDelay = true;
            lock (_open) _open.Add(tcp);
            new Thread(() =>
            {
                try
                {
                    using var ssl = new SslStream(tcp.GetStream(), false);
                    tcp.ReceiveTimeout = 10000;   // a peer that never finishes the handshake
                    ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions { ServerCertificate = Certificate },
                                                  _stop.Token).GetAwaiter().GetResult();
                    tcp.ReceiveTimeout = 0;
                    serve(ssl, tcp);
                }
                catch (Exception) { }
                finally
                {
                    lock (_open) _open.Remove(tcp);
                    tcp.Close();
                }
            }) { IsBackground = true }.Start();
        }
    }

    // The login conversation: one answer per request, in order.
    private sealed class LoginSession
    {
        public Account Account;
        public byte[] Relog;   // the token this login came in with, spent by the next ticket
    }

    private void ServeLogin(Stream stream, TcpClient tcp)
    {
        var session = new LoginSession();
        while (!_stop.IsCancellationRequested)
        {
            var m = LoginClientMsg.Parser.ParseDelimitedFrom(stream);
            Answer(session, m).WriteDelimitedTo(stream);
        }
    }

    private LoginServerMsg Answer(LoginSession s, LoginClientMsg m)
    {
        if (m.MsgCase == LoginClientMsg.MsgOneofCase.Login) return Login(s, m.Login);
        if (s.Account == null) return Error("Log in first.");
        switch (m.MsgCase)
        {
            case LoginClientMsg.MsgOneofCase.CreateCharacter:
            {
                var ch = Accounts.Create(s.Account, m.CreateCharacter, WeaponTitles, MaxCharacters, out var reason);
                if (ch == null) { Say($"create refused: {s.Account.Name}: {reason}"); return Error(reason); }
                Say($"created: {s.Account.Name}/{ch.Name} #{ch.Id} ({ch.WeaponName})");
                return List(s.Account);
            }
            case LoginClientMsg.MsgOneofCase.DeleteCharacter:
            {
                var ch = Accounts.Delete(s.Account, m.DeleteCharacter.Id);
                if (ch == null) return Error("That character does not exist.");
                Say($"deleted: {s.Account.Name}/{ch.Name} #{ch.Id}");
                return List(s.Account);
            }
            case LoginClientMsg.MsgOneofCase.EnterWorld:
            {
                var ch = Accounts.Find(s.Account, m.EnterWorld.Id);
                if (ch == null) return Error("That character does not exist.");
                var (ticket, relog) = Accounts.Issue(ch, s.Relog);
                s.Relog = null;
                Say($"ticket: {s.Account.Name}/{ch.Name} -> {WorldAddr}");
                return new LoginServerMsg { Ticket = new WorldTicket
                    { Addr = WorldAddr, Ticket = ByteString.CopyFrom(ticket), Relog = ByteString.CopyFrom(relog) } };
            }
            default:
                return Error("The server does not know that request.");
        }
    }

    private LoginServerMsg Login(LoginSession s, Login l)
    {
        s.Account = null;
        if (l.Version != Version) return Failed(l.Account, $"This game client is out of date (protocol {l.Version}, the server speaks {Version}).");
        if (!l.Relog.IsEmpty)
        {
            var ch = Accounts.Relog(l.Relog.ToByteArray());
            if (ch == null) return Failed("(relog)", "Your session has expired. Please log in again.");
            s.Account = ch.Owner;
            s.Relog = l.Relog.ToByteArray();
            Say($"relog ok: {ch.Owner.Name}/{ch.Name}");
            return List(s.Account);
        }
        var account = Accounts.LogIn(l.Account, l.Password, l.Register, out bool created, out var reason);
        if (account == null) return Failed(l.Account, reason);
        s.Account = account;
        Say($"{(created ? "registered" : "login ok")}: {account.Name} ({account.Characters.Count} character(s))");
        return List(account);
    }

    private LoginServerMsg List(Account account)
    {
        var list = new CharacterList { Max = MaxCharacters, WeaponTitles = { WeaponTitles } };
        list.Characters.AddRange(Accounts.List(account));
        return new LoginServerMsg { Characters = list };
    }

    private LoginServerMsg Failed(string account, string reason)
    {
        Say($"login failed: {account}: {reason}");
        return new LoginServerMsg { Failed = new LoginFailed { Reason = reason } };
    }

    private static LoginServerMsg Error(string reason) => new() { Error = new LoginError { Reason = reason } };

    // Self-signed, for the host the ports listen on; the client takes any certificate on loopback.
    private static X509Certificate2 MakeCertificate(string host)
    {
        using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var req = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256);
        var san = new SubjectAlternativeNameBuilder();
        if (IPAddress.TryParse(host, out var ip)) san.AddIpAddress(ip); else san.AddDnsName(host);
        if (!IPAddress.Loopback.Equals(ip)) san.AddIpAddress(IPAddress.Loopback);
        if (host != "localhost") san.AddDnsName("localhost");
        req.CertificateExtensions.Add(san.Build());
        req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, false));
        req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
            new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));   // server authentication
        using var made = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        // through PKCS#12 so the key is a persisted one, which SslStream wants on every platform
        return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pkcs12), null);
    }
}
