// Stand-in for the game's login and world servers: the world port. A link opens with Hello and a
// ticket from the login port, gets Welcome, and from then on each ClientMsg goes to Handle.
using Google.Protobuf;
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>One character in the world over one TLS connection.</summary>
internal sealed class Link
{
    public uint Id;             // the entity id the client knows itself by
    public Character Character;
    public Stream Stream;
    public System.Net.Sockets.TcpClient Tcp;
    public volatile bool Closed;

    public void Send(ServerMsg m)
    {
        lock (this) { if (!Closed) m.WriteDelimitedTo(Stream); }
    }

    public void Close()
    {
        Closed = true;
        Tcp.Close();
    }
}

/// <summary>
/// The world: the characters online, what they say and what they are told. Requests come in through
/// Handle, a switch on the message case.
/// </summary>
internal sealed class World
{
    // the client's read timeout is 30 s and it sends nothing while standing still: the clock goes out
    // every 10 s to keep a quiet link alive, as the real server's heartbeat does
    private const int HeartbeatMs = 10000;
    // game time: it starts at 08:00 and one game minute passes every 5 real seconds
    private const double StartMinutes = 8 * 60;
    private const float MinuteSeconds = 5f;

    private readonly StandIn _server;
    private readonly List<Link> _links = new();
    private readonly DateTime _born = DateTime.UtcNow;
    private uint _lastId;
    private Timer _heartbeat;

    public World(StandIn server) => _server = server;

    public int Count { get { lock (_links) return _links.Count; } }

    public void Start() => _heartbeat = new Timer(_ => Broadcast(new ServerMsg { Clock = Clock() }), null, HeartbeatMs, HeartbeatMs);

    public void Stop()
    {
        _heartbeat?.Dispose();
        DropAll();
    }

    public int DropAll()
    {
        List<Link> all;
        lock (_links) all = _links.ToList();
        foreach (var l in all) l.Close();
        return all.Count;
    }

    /// <summary>A world connection, from its Hello to its close.</summary>
    public void Serve(Stream stream, System.Net.Sockets.TcpClient tcp)
    {
        var first = ClientMsg.Parser.ParseDelimitedFrom(stream);
        var link = new Link { Stream = stream, Tcp = tcp };
        string refusal = first.MsgCase != ClientMsg.MsgOneofCase.Hello ? "Say Hello first."
            : first.Hello.Version != StandIn.Version ? $"This game client is out of date (protocol {first.Hello.Version}, the server speaks {StandIn.Version})."
            : (link.Character = _server.Accounts.Redeem(first.Hello.Ticket.ToByteArray())) == null ? "Your ticket is not valid. Please log in again."
            : null;
        if (refusal != null)
        {
            _server.Say($"rejected: {refusal}");
            link.Send(new ServerMsg { Rejected = new Rejected { Reason = refusal } });
            return;
        }

        Link old;
        lock (_links)
        {
            link.Id = ++_lastId;
            old = _links.FirstOrDefault(l => l.Character == link.Character);
            _links.Add(link);
        }
        if (old != null)   // the same character again: the newer link is the one that counts
        {
            old.Send(new ServerMsg { Rejected = new Rejected { Reason = "Logged in again from another connection." } });
            old.Close();
        }
        var c = link.Character;
        link.Send(new ServerMsg { Welcome = new Welcome
        {
            Id = link.Id, Name = c.Name, Pos = c.Pos.Clone(), Yaw = c.Yaw, Map = c.Map,
            Hp = c.Hp, MaxHp = c.MaxHp, Look = c.Look.Clone(),
        } });
        link.Send(new ServerMsg { Clock = Clock() });
        _server.Say($"welcome: {c.Owner.Name}/{c.Name} as #{link.Id} on {c.Map}");
        try
        {
            while (!link.Closed) Handle(link, ClientMsg.Parser.ParseDelimitedFrom(stream));
        }
        catch (Exception)
        {
            if (!link.Closed) _server.Say($"link lost: {c.Name}");
        }
        finally
        {
            link.Closed = true;
            lock (_links) _links.Remove(link);
        }
    }

    private void Handle(Link link, ClientMsg m)
    {
        switch (m.MsgCase)
        {
            case ClientMsg.MsgOneofCase.Logout:
                _server.Say($"logout: {link.Character.Name}");
                link.Close();
                break;
            // the other requests are not served yet
        }
    }

    private void Broadcast(ServerMsg m)
    {
        List<Link> all;
        lock (_links) all = _links.ToList();
        foreach (var l in all)
        {
            try { l.Send(m); } catch (Exception) { l.Close(); }
        }
    }

    private Clock Clock() => new()
    {
        GameMinutes = StartMinutes + (DateTime.UtcNow - _born).TotalSeconds / MinuteSeconds,
        MinuteSeconds = MinuteSeconds, Weather = Weather.Fine,
    };
}
