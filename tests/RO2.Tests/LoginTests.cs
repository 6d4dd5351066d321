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
        // Counting first means only an answer that arrives after this call counts; the newest
        // answer is the one returned.
        int seen = _got.Count;
        Assert.True(_frames.Until(() => _got.Count > seen), "no answer from the login server");
        return _got[^1];
    }

    [Fact]
    public async Task TheRelogTokenGetsANewTicketForTheSameCharacter()
    {
        var client = Connect("fabi", "pw", register: true);
        // The first answer, the reply to the login, is discarded.
        Next();
        client.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = "Fabi", Look = new RO2.Net.Pb.Look() } });
        var id = Next().Characters.Characters[0].Id;
        client.Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = id } });
        var first = Next().Ticket;

        var again = await LoginClient.Reenter(_server.LoginAddr, first.Relog.ToByteArray(), "Fabi", 5000, CancellationToken.None);
        Assert.NotEqual(first.Ticket, again.Ticket);
        Assert.NotEqual(first.Relog, again.Relog);
        // Reusing the first token fails with IOException, so a relog token works only once.
        await Assert.ThrowsAsync<IOException>(() =>
            LoginClient.Reenter(_server.LoginAddr, first.Relog.ToByteArray(), "Fabi", 5000, CancellationToken.None));
    }
}
