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

    private Task<WorldTicket> Ticket(string name) => WorldClient.Ticket(_server, name);

    private (NetConnection Net, List<ServerEvent> Events) Connect(WorldTicket t)
    {
        var net = _frames.Add(new NetConnection());
        var events = new List<ServerEvent>();
        net.EventReceived += events.Add;
        // Each map request is answered at once with Resume on the same map, so entry continues
        // without a loader.
        net.MapRequested += map => net.Resume(map);
        net.LoginAddr = _server.LoginAddr;
        net.Relog = t.Relog.ToByteArray();
        net.Connect(t.Addr, t.Ticket.ToByteArray());
        return (net, events);
    }

    [Fact]
    public async Task ALostLinkGetsANewTicketAndTheSameCharacterBack()
    {
        var (net, events) = Connect(await Ticket("Hugo"));
        Assert.True(_frames.Until(() => events.OfType<Welcome>().Any()));
        // Exactly one link is dropped, so a second Welcome must come from reconnecting, and Online
        // staying at 1 shows no duplicate character.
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
