using RO2.Net;
using RO2.Net.Pb;
using Welcome = RO2.Net.Welcome;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The world connection (NetConnection) against the server stand-in on loopback.</summary>
public sealed class WorldTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    /// <summary>Registers, creates the character and takes a world ticket, as the login screen does.</summary>
    private async Task<WorldTicket> Ticket(string name)
    {
        using var tcp = new System.Net.Sockets.TcpClient();
        var stream = await Tls.Connect(tcp, "127.0.0.1", _server.LoginPort, CancellationToken.None);
        void Send(LoginClientMsg m) => Google.Protobuf.MessageExtensions.WriteDelimitedTo(m, stream);
        Send(new LoginClientMsg { Login = new Login { Version = 2, Account = name, Password = "pw", Register = true } });
        LoginServerMsg.Parser.ParseDelimitedFrom(stream);
        Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = name, Look = new RO2.Net.Pb.Look() } });
        var id = LoginServerMsg.Parser.ParseDelimitedFrom(stream).Characters.Characters[0].Id;
        Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = id } });
        return LoginServerMsg.Parser.ParseDelimitedFrom(stream).Ticket;
    }

    private (NetConnection Net, List<ServerEvent> Events) Connect(WorldTicket t)
    {
        var net = _frames.Add(new NetConnection());
        var events = new List<ServerEvent>();
        net.EventReceived += events.Add;
        net.MapRequested += map => net.Resume(map);
        net.LoginAddr = _server.LoginAddr;
        net.Relog = t.Relog.ToByteArray();
        net.Connect(t.Addr, t.Ticket.ToByteArray());
        return (net, events);
    }

    [Fact]
    public async Task TheTicketIsWelcomedWithTheCharacter()
    {
        var (net, events) = Connect(await Ticket("Gil"));
        Assert.True(_frames.Until(() => events.OfType<Welcome>().Any()));
        var w = events.OfType<Welcome>().First();
        Assert.Equal("Gil", w.Name);
        Assert.NotEqual("", w.Map);
        Assert.Equal(w.Map, net.CurrentMap);
        Assert.True(net.InWorld);
    }

    [Fact]
    public async Task ALostLinkGetsANewTicketAndTheSameCharacterBack()
    {
        var (net, events) = Connect(await Ticket("Hugo"));
        Assert.True(_frames.Until(() => events.OfType<Welcome>().Any()));
        Assert.Equal(1, _server.DropWorldLinks());
        Assert.True(_frames.Until(() => events.OfType<Welcome>().Count() == 2, 20));
        Assert.Equal("Hugo", events.OfType<Welcome>().Last().Name);
        Assert.Equal(1, _server.Online);
    }

    [Fact]
    public void AnUnknownTicketIsRefused()
    {
        var (net, events) = Connect(new WorldTicket { Addr = _server.WorldAddr, Ticket = Google.Protobuf.ByteString.CopyFromUtf8("forged") });
        Assert.True(_frames.Until(() => events.Count > 0));
        Assert.DoesNotContain(events, e => e is Welcome);
        Assert.False(net.InWorld);
    }
}
