using Godot;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>Tests that start the whole game and read what the engine reports run alone.</summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public sealed class GameCollection { }

/// <summary>The game started as the host starts it: ProjectMainLoop, the main node under its root and the
/// login arguments, against the server stand-in, until PlayMode is in the world. What the engine stand-in
/// catches and reports on the way is kept in <see cref="Errors"/>.</summary>
public sealed class Game : IDisposable
{
    public readonly Frames Frames;
    public readonly Main Main;
    public readonly StringWriter Errors = new();
    private readonly TextWriter _was = Console.Error;
    /// <summary>
    /// The earlier stderr and arguments are kept so Dispose puts them back for the next test.
    /// </summary>
    private readonly string[] _args = OS.Arguments;
    // user:// in a folder of its own, unless the test has given it one
    private readonly TempUser _user = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME")?.Contains("ro2-user-") == true ? null : new TempUser();

    public Game(StandIn server, string name, params string[] args)
    {
        // Errors are gathered behind a lock, since the engine may report from other threads;
        // NoErrors reads them afterwards.
        Console.SetError(TextWriter.Synchronized(Errors));
        // Everything after "--" is the game's own; the login name is lower-cased, while the
        // character keeps the case given.
        OS.Arguments = ["--", $"--server={server.LoginAddr}", $"--login={name.ToLowerInvariant()}:pw", "--register", $"--char={name}", .. args];
        var tree = new ProjectMainLoop();
        tree._Initialize();
        Frames = new Frames(tree);
        Main = Frames.Add(new Main { Name = "Main" });
        Assert.True(Frames.Until(() => Main.play_mode != null, 20), "PlayMode never started");
        // A fifth of a second more frames lets the first world updates land before the test reads
        // anything.
        Frames.Until(() => false, 0.2);
    }

    public PlayMode Play => Main.play_mode;

    /// <summary>The open UI frame of that name.</summary>
    public UiFrame Frame(string name) => Screen.All<UiFrame>(Play).Single(f => f.FrameName == name);

    /// <summary>The text a frame's node shows (its "text" label).</summary>
    public string Text(string frame, string node) =>
        (Frame(frame).Get<Control>(node).FindChild("text", false, false) as Label).Text;

    /// <summary>A line typed into the chat frame's edit and sent with Enter.</summary>
    public void Type(string line)
    {
        var edit = Frame("w_chat").Get<LineEdit>("chat_edit");
        edit.Text = line;
        edit.EmitSignal(LineEdit.SignalName.TextSubmitted, line);
    }

    /// <summary>Fails on any exception the engine stand-in caught and reported during the run.</summary>
    public void NoErrors() => Assert.DoesNotContain("Exception", Errors.ToString());

    public void Dispose()
    {
        Console.SetError(_was);
        OS.Arguments = _args;
        Sentry.SentrySdk.Close();
        _user?.Dispose();
    }
}
