using System;
using System.Threading.Tasks;
using Godot;
using RO2.Net;
namespace RO2;

/// <summary>The game's instances run by a script: one player leads and invites, the invited
/// one answers, both warp to the test instance; the leader walks to the checkpoint and waits
/// to be sent back to the start zone, the other leaves with a logout.</summary>
public partial class InstanceTest : Node
{
    public Node Main;
    public string Mode = "";

    private string _map = "";
    private bool _unlocked;
    private bool _closed;
    private long _inviter;

    private NetConnection Net => (NetConnection)Main.Get("server").AsGodotObject();

    private static void Log(string s) => GD.Print("[teste] instancia: " + s);

    private async Task Wait(double s)
    {
        await ToSignal(GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
    }

    private async Task Until(Func<bool> ok, double max)
    {
        double t = 0;
        // Returns after max seconds even if the condition never held. Callers go on either way.
        // The time is counted in 0.1 s steps, not measured.
        while (t < max && !ok())
        {
            await Wait(0.1);
            t += 0.1;
        }
    }

    /// <summary>Logs the server's events the test watches, then runs the leader's side when
    /// the mode is "ask:" and the partner's name, the invited side otherwise.</summary>
    public override async void _Ready()
    {
        // Registered before Lead or Join, so events that arrive during their waits are seen.
        Net.EventReceived += ev =>
        {
            switch (ev)
            {
                case Welcome w:
                    _map = w.Map;
                    Log($"Welcome em {w.Map} ({w.Pos.X:0},{w.Pos.Y:0},{w.Pos.Z:0})");
                    break;
                case Notice n:
                    Log("aviso: " + n.Text);
                    // These flags only ever turn on, so a later notice cannot clear them.
                    _unlocked |= n.Text == "Checkpoint unlocked.";
                    _closed |= n.Text.Contains("dungeon is closing");
                    break;
                case Spawned sp when sp.Kind == EntityKind.Player:
                    Log("vejo " + sp.Name + " em " + _map);
                    break;
                case PartyInvited pi:
                    // The latest invite wins.
                    _inviter = pi.From;
                    break;
                case PartyChanged pc:
                    Log($"grupo com {pc.Members.Length}");
                    break;
            }
        };
        if (Mode.StartsWith("ask:"))
            await Lead(Mode["ask:".Length..]);
        else
            await Join();
    }

    private async Task Lead(string partner)
    {
        await Wait(4); // the welcome and the area's own spawn in
        Net.Send(new PartyInviteIntent(0, partner));
        await Wait(3); // the partner's own answer
        Net.DebugWarp("inst_test");
        await Until(() => _map == "inst_test", 20);
        await Wait(6);
        Log("andando ate o checkpoint meio");
        ((PlayMode)Main.Get("play_mode").AsGodotObject()).WalkTo(new Vector3(1500f, 0f, 0));
        await Until(() => _unlocked, 15);
        Log("checkpoint destravado: " + _unlocked);
        // The leader waits up to 30 s to be sent back to the start zone, then quits either way.
        await Until(() => _map == "rag2startzone_01", 30);
        Log($"fim: mapa {_map}, fechou com aviso {_closed}");
        GetTree().Quit();
    }

    private async Task Join()
    {
        // This side waits up to 30 s for an invite. Without one, it answers with inviter 0.
        await Until(() => _inviter != 0, 30);
        Net.Send(new PartyAnswerIntent(_inviter, true));
        await Wait(5);
        Net.DebugWarp("inst_test");
        await Until(() => _map == "inst_test", 20);
        // The leader walks to the checkpoint; this side waits for its notice.
        await Until(() => _unlocked, 30);
        await Wait(2);
        Log("saindo com Logout");
        Net.Logout();
        GetTree().Quit();
    }
}
