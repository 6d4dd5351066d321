using RO2.Net;
using RO2.Net.Pb;
using RO2.ServerStandIn;
using Godot;

namespace RO2.Tests;

/// <summary>One player in the world as the main node joins it: a login for the ticket, the world
/// connection (NetConnection) and the world's view of it (WorldView), on a stage of its own.</summary>
public sealed class WorldClient
{
    public readonly NetConnection Net;
    public readonly WorldView World;
    public readonly List<RO2.Net.ServerEvent> Events = new();
    private readonly Frames _frames;

    private WorldClient(Frames frames, NetConnection net, WorldView world)
    {
        _frames = frames;
        Net = net;
        World = world;
    }

    /// <summary>Registers the account, creates the character and enters the world with it.</summary>
    public static WorldClient Enter(Frames frames, StandIn server, string name)
    {
        // Enter is synchronous, so it blocks until the login exchange ends. Frames only run later,
        // inside Next.
        var ticket = Ticket(server, name).GetAwaiter().GetResult();
        var stage = frames.Add(new Node3D { Name = "Stage_" + name });
        var map = new Node3D { Name = "Map" };
        var player = new Node3D { Name = "Player" };
        stage.AddChild(map);
        stage.AddChild(player);
        // LoginAddr and Relog let the connection take a new ticket by itself when the world link
        // drops.
        var net = frames.Add(new NetConnection { Name = "Net_" + name, LoginAddr = server.LoginAddr, Relog = ticket.Relog.ToByteArray() });
        var world = frames.Add(new WorldView { Name = "World_" + name, MapRoot = map, OwnCharacterNode = player,
            Loader = GD.Load<GDScript>("res://loader.gd").New().AsGodotObject() });
        world.Attach(net);
        var client = new WorldClient(frames, net, world);
        // The handlers are hooked before Connect so that no event arriving after it is missed.
        net.EventReceived += client.Events.Add;
        // Each requested map is resumed at once, with nothing to load.
        net.MapRequested += m => net.Resume(m);
        net.Connect(ticket.Addr, ticket.Ticket.ToByteArray());
        // Enter returns only once the world has welcomed the character, and throws after 10 s
        // otherwise.
        client.Next<RO2.Net.Welcome>();
        return client;
    }

    /// <summary>Registers, creates the character and takes a world ticket, as the login screen does.</summary>
    public static async Task<WorldTicket> Ticket(StandIn server, string name)
    {
        using var tcp = new System.Net.Sockets.TcpClient();
        var stream = await Tls.Connect(tcp, "127.0.0.1", server.LoginPort, CancellationToken.None);
        void Send(LoginClientMsg m) => Google.Protobuf.MessageExtensions.WriteDelimitedTo(m, stream);
        Send(new LoginClientMsg { Login = new Login { Version = 2, Account = name, Password = "pw", Register = true } });
        // The reply to Login is read only to keep the stream in step.
        LoginServerMsg.Parser.ParseDelimitedFrom(stream);
        Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = name, Look = new RO2.Net.Pb.Look(), Weapon = 1 } });
        // A fresh account holds just the character made here, so the first one listed is it.
        var id = LoginServerMsg.Parser.ParseDelimitedFrom(stream).Characters.Characters[0].Id;
        Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = id } });
        return LoginServerMsg.Parser.ParseDelimitedFrom(stream).Ticket;
    }

    /// <summary>Runs frames until an event of the kind (and matching, when asked) arrives after the
    /// ones already seen; answers it.</summary>
    public T Next<T>(Func<T, bool> match = null, double seconds = 10) where T : RO2.Net.ServerEvent
    {
        // The search starts after the last event taken. Events before the match that don't fit are
        // passed over for later calls too.
        int seen = _seen;
        T found = null;
        bool ok = _frames.Until(() =>
        {
            for (int i = seen; i < Events.Count && found == null; i++)
                if (Events[i] is T e && (match == null || match(e))) { found = e; _seen = i + 1; }
            return found != null;
        }, seconds);
        if (!ok) throw new Xunit.Sdk.XunitException($"no {typeof(T).Name} within {seconds} s; got {string.Join(", ", Events.Skip(seen).Select(e => e.GetType().Name))}");
        return found;
    }

    private int _seen;

    /// <summary>Sends an intent as the game does, and lets a frame run.</summary>
    public void Send(Intent intent) => Net.Send(intent);
}
