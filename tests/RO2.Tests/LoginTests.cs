using RO2.Net;
using RO2.Net.Pb;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The login connection (LoginClient) against the server stand-in on loopback.</summary>
public sealed class LoginTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();
    private readonly List<LoginServerMsg> _got = new();

    public void Dispose() => _server.Dispose();

    private LoginClient Connect(string account, string password, bool register)
    {
        var client = _frames.Add(new LoginClient());
        client.Received += m => _got.Add(m);
        client.Connect(_server.LoginAddr, account, password, register);
        return client;
    }

    private LoginServerMsg Next()
    {
        int seen = _got.Count;
        Assert.True(_frames.Until(() => _got.Count > seen), "no answer from the login server");
        return _got[^1];
    }

    [Fact]
    public void RegisterListsNoCharactersThenCreateDeleteAndEnter()
    {
        var client = Connect("ana", "secret", register: true);
        var list = Next();
        Assert.Empty(list.Characters.Characters);
        Assert.True(list.Characters.Max >= 2);

        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "Ana", Look = new RO2.Net.Pb.Look(), Weapon = 1 } });
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "Bia", Look = new RO2.Net.Pb.Look(), Weapon = 2 } });
        Next();
        var two = _frames.Until(() => _got[^1].Characters?.Characters.Count == 2) ? _got[^1].Characters : null;
        Assert.NotNull(two);

        client.Send(new LoginClientMsg { DeleteCharacter = new DeleteCharacter { Id = two.Characters[0].Id } });
        Assert.Equal(new[] { "Bia" }, Next().Characters.Characters.Select(c => c.Name));

        client.Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = two.Characters[1].Id } });
        var ticket = Next().Ticket;
        Assert.Equal(_server.WorldAddr, ticket.Addr);
        Assert.False(ticket.Ticket.IsEmpty);
        Assert.False(ticket.Relog.IsEmpty);
    }

    [Fact]
    public void AnEmptyOrTakenNameIsRefusedWithTheServersReason()
    {
        var client = Connect("caio", "pw", register: true);
        Next();
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "Caio", Look = new RO2.Net.Pb.Look() } });
        Next();
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "", Look = new RO2.Net.Pb.Look() } });
        Assert.NotEqual("", Next().Error.Reason);
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "caio", Look = new RO2.Net.Pb.Look() } });
        Assert.NotEqual("", Next().Error.Reason);
    }

    [Fact]
    public void AWrongPasswordIsRefusedWithAReason()
    {
        Connect("dora", "right", register: true);
        Next();
        Connect("dora", "wrong", register: false);
        var failed = Next().Failed;
        Assert.NotNull(failed);
        Assert.NotEqual("", failed.Reason);
    }

    [Fact]
    public void AnUnreachableServerEndsWithAMessageForAPerson()
    {
        var client = _frames.Add(new LoginClient());
        client.Received += m => _got.Add(m);
        client.Connect("127.0.0.1:1", "eva", "pw", false);
        Assert.True(_frames.Until(() => _got.Count > 0));
        Assert.Null(_got[0]);
        Assert.Equal("Cannot reach the login server.", client.Error);
    }

    [Fact]
    public async Task TheRelogTokenGetsANewTicketForTheSameCharacter()
    {
        var client = Connect("fabi", "pw", register: true);
        Next();
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "Fabi", Look = new RO2.Net.Pb.Look() } });
        var id = Next().Characters.Characters[0].Id;
        client.Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = id } });
        var first = Next().Ticket;

        var again = await LoginClient.Reenter(_server.LoginAddr, first.Relog.ToByteArray(), "Fabi", 5000, CancellationToken.None);
        Assert.NotEqual(first.Ticket, again.Ticket);
        Assert.NotEqual(first.Relog, again.Relog);
        await Assert.ThrowsAsync<IOException>(() =>
            LoginClient.Reenter(_server.LoginAddr, first.Relog.ToByteArray(), "Fabi", 5000, CancellationToken.None));
    }
}
