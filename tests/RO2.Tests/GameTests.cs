using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The game as the host starts it, through PlayMode's frames.</summary>
[Collection("Game")]
public sealed class GameTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();

    public void Dispose() => _server.Dispose();

    /// <summary>PlayMode opens with its frames; the player walks and another player sees it; others come,
    /// move and leave; a map change goes under the loading cover and back; a dropped link comes back to the
    /// same game.</summary>
    [Fact]
    public void TheGameOpensChangesMapUnderTheCoverAndComesBackAfterADrop()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        Assert.Equal("Ana", game.Text("w_info_me", "chr_name"));

        var bo = WorldClient.Enter(game.Frames, _server, "Bo");
        Assert.True(game.Frames.Until(() => play.World.Views.Any(v => v.DisplayName == "Bo")));
        var from = play.World.Views.Single(v => v.DisplayName == "Bo");
        var to = new Vector3(1600, -200, 300);
        // Bo moves on the server. Ana's view of him must follow to within a unit.
        bo.Send(new MoveIntent(to, 1.5f));
        Assert.True(game.Frames.Until(() => from.Character.FeetPos.DistanceTo(to) < 1f));
        play.WalkTo(new Vector3(1400, -250, 300));
        // Bo has to receive a Moved for Ana's id, which shows another player sees her walk.
        bo.Next<Moved>(m => m.Id == play.World.OwnId);
        bo.Send(new MoveIntent(new Vector3(1473, 1200, 300), 1.5f));              // into the portal
        Assert.True(game.Frames.Until(() => !play.World.Views.Any(v => v.DisplayName == "Bo")));

        bool covered = false;
        game.Type("!warp rag2startzone_02");
        // covered records that the loading cover was seen on some frame. The wait ends only after
        // that, once the map is the new one and the cover is gone again.
        Assert.True(game.Frames.Until(() => (covered |= game.Main.loading.Visible)
            && game.Main.current_map == "rag2startzone_02" && !game.Main.loading.Visible));
        Assert.True(game.Frames.Until(() => game.Play.World.Views.Any(v => v.DisplayName == "Kafra Mira")));

        int welcomes = 0;
        // Counts Welcomes after the links drop. Exactly one proves a single rejoin.
        game.Main.server.EventReceived += e => welcomes += e is Welcome ? 1 : 0;
        _server.DropWorldLinks();
        Assert.True(game.Frames.Until(() => welcomes == 1, 15));
        // The same PlayMode instance carries on after the rejoin.
        Assert.Same(play, game.Main.play_mode);
        Assert.Equal("Ana", game.Text("w_info_me", "chr_name"));
        game.NoErrors();
    }
}
