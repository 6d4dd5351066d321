using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Godot;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>PlayMode's members that the in-world jobs rest on and that run without the UI frames: read and
/// called by name, as PlayMode itself reaches them.</summary>
internal static class Inside
{
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// A Type passed as the target selects static methods of that type; otherwise the object's own
    /// type is searched.
    /// </summary>
    public static object Call(object on, string name, params object[] args)
    {
        var type = on as Type ?? on.GetType();
        // Chosen by name and argument count only; Single throws if no method or several methods
        // match.
        var m = type.GetMethods(Any).Single(m => m.Name == name && m.GetParameters().Length == args.Length);
        // A failure inside is rethrown as the original exception with its stack, not the
        // TargetInvocationException wrapper, so the test sees the real cause.
        try { return m.Invoke(m.IsStatic ? null : on, args); }
        catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException!).Throw(); throw; }
    }

    /// <summary>
    /// Fields are tried before properties.
    /// </summary>
    public static T Get<T>(object on, string name) =>
        (T)(on.GetType().GetField(name, Any) is { } f ? f.GetValue(on) : on.GetType().GetProperty(name, Any)!.GetValue(on));

    /// <summary>
    /// Writes fields only; a property name fails here.
    /// </summary>
    public static void Set(object on, string name, object value) => on.GetType().GetField(name, Any)!.SetValue(on, value);
}

/// <summary>What changes process-wide state: the HUD layout and settings under user://, the audio buses,
/// the engine's frame rate, and the user arguments of the scripted checks (jobs 24, 25, 28).</summary>
[Collection("Shared state")]
public sealed class WorldStateHudSharedTests
{
    private const string ModernFile = "hud_modern_layout_v2.json";

    private static PlayMode Hud(Frames frames)
    {
        var play = new PlayMode();
        Inside.Set(play, "_uiLayer", frames.Add(new UI.UiLayer()));     // a 1600x900 screen
        return play;
    }

    /// <summary>
    /// The live table, not a copy, so edits made through PlayMode show up here.
    /// </summary>
    private static Dictionary<string, HudPlace> Places(PlayMode p) => Inside.Get<Dictionary<string, HudPlace>>(p, "_hudPos");

    [Fact]
    public void TheHudEditorPlacesByScreenThirdsSnapsToGridAndEdgesAndSavesRoundedToUser()
    {
        using var user = new TempUser();
        var frames = new Frames();
        var play = Hud(frames);
        Inside.Set(play, "_hudEdit", new HudEditOverlay());                   // the editor is open
        var size = new Vector2(300, 200);
        // In the right third, chat's right edge at 1203 + 300 = 1503 is 97 px from 1600 and snaps
        // to −100; y 5 is within 10 px of the top and goes to 0.
        Inside.Call(play, "HudEditMove", "chat", size, new Vector2(1203, 5), true);
        Assert.Equal(new HudPlace(new Vector2(1, 0), new Vector2(-100, 0), 1), Places(play)["chat"]);
        Inside.Call(play, "HudEditMove", "exp", size, new Vector2(1295, 700), true);   // within 10 px of the edges: on them
        Assert.Equal(new HudPlace(new Vector2(1, 1), Vector2.Zero, 1), Places(play)["exp"]);
        // Without snapping, the middle third anchors the centre: 660.5 + 150 − 800 = 10.5 and 361
        // + 100 − 450 = 11.
        Inside.Call(play, "HudEditMove", "party", size, new Vector2(660.5f, 361), false);
        Assert.Equal(new HudPlace(new Vector2(0.5f, 0.5f), new Vector2(10.5f, 11), 1), Places(play)["party"]);

        // a resize scales from the start rectangle, in 5% steps with the grid, between 50% and 200%
        Inside.Call(play, "HudEditScale", "chat", new Rect2(1200, 0, 300, 200), 1f, 2.37f, true);
        // 2.37 is capped at 2, and the left edge stays at 1200, so the right edge is 1200 + 600 =
        // 1800, 200 past the screen's right.
        Assert.Equal(new HudPlace(new Vector2(1, 0), new Vector2(200, 0), 2), Places(play)["chat"]);
        Inside.Call(play, "HudEditScale", "party", new Rect2(660, 360, 300, 200), 1f, 1.234f, true);
        // 1.234 rounds to the 5% step 1.25.
        Assert.Equal(1.25f, Places(play)["party"].Scale, 4);
        Inside.Call(play, "HudEditScale", "exp", new Rect2(1300, 700, 300, 200), 1f, 0.2f, false);
        // 0.2 is raised to the 50% floor.
        Assert.Equal(0.5f, Places(play)["exp"].Scale);
        // Without the grid the scale stays 1.234, which the save below rounds.
        Inside.Call(play, "HudEditScale", "party", new Rect2(660, 360, 300, 200), 1f, 1.234f, false);

        Inside.Call(play, "HudEditDone", true);                               // Done: saved, the editor gone
        Assert.Null(Inside.Get<HudEditOverlay>(play, "_hudEdit"));
        // Each piece is saved as anchor x, anchor y, delta x, delta y and scale. Party's scaled
        // rectangle is 370.2 x 246.8, with its centre 45.1 and 33.4 from the screen centre, so it
        // is saved as 45 and 33 with a scale of 1.23.
        var saved = JsonSerializer.Deserialize<Dictionary<string, float[]>>(File.ReadAllText(user.PathOf(ModernFile)));
        Assert.Equal([1, 0, 200, 0, 2], saved["chat"]);
        Assert.Equal([0.5f, 0.5f, 45, 33, 1.23f], saved["party"]);             // whole pixels, hundredths of scale

        var next = Hud(frames);                                                // the next start reads it back
        // Reading back into a fresh PlayMode gives exactly the three pieces that were saved.
        Inside.Call(next, "LoadHudModern");
        var party = Places(next)["party"];
        Assert.Equal((new Vector2(0.5f, 0.5f), new Vector2(45, 33)), (party.Anchor, party.Delta));
        Assert.Equal(1.23f, party.Scale, 4);
        Assert.Equal(Places(play)["chat"], Places(next)["chat"]);
        Assert.Equal(3, Places(next).Count);
    }

    [Fact]
    public void TheHudLayoutLoadsOnceSkipsBadEntriesAndCancelResetAndResetOneTakeTheirPlacesBack()
    {
        using var user = new TempUser();
        var frames = new Frames();
        Directory.CreateDirectory(Path.GetDirectoryName(user.PathOf(ModernFile))!);
        File.WriteAllText(user.PathOf(ModernFile), """{"chat":[1,0,-20,4],"menu":[0,0,5],"quests":"x","exp":[0,1,3,-2,1.5]}""");
        var play = Hud(frames);
        Inside.Call(play, "LoadHudModern");
        // A four-number entry takes a scale of 1, while the three-number entry and the string
        // entry are skipped.
        Assert.Equal(new HudPlace(new Vector2(1, 0), new Vector2(-20, 4), 1), Places(play)["chat"]);   // no scale: 100%
        Assert.Equal(["chat", "exp"], Places(play).Keys.Order());
        File.WriteAllText(user.PathOf(ModernFile), "{}");
        Inside.Call(play, "LoadHudModern");                                    // read once: what is in hand stays
        Assert.Equal(2, Places(play).Count);

        // Cancel puts back the places from when the editor opened, and saves nothing
        var before = new Dictionary<string, HudPlace>(Places(play));
        // The backup the editor keeps from when it opened is set by hand, since the test opens the
        // editor only by setting _hudEdit.
        Inside.Set(play, "_hudPosBackup", new Dictionary<string, HudPlace>(before));
        Inside.Set(play, "_hudEdit", new HudEditOverlay());
        Inside.Call(play, "HudEditMove", "chat", new Vector2(300, 200), new Vector2(0, 0), true);
        Inside.Call(play, "HudEditDone", false);
        Assert.Equal(before, Places(play));
        // The file still holds what the test wrote.
        Assert.Equal("{}", File.ReadAllText(user.PathOf(ModernFile)));

        Inside.Call(play, "HudEditResetOne", "chat");                          // a right click: that piece back home
        Assert.Equal(["exp"], Places(play).Keys);
        Inside.Call(play, "HudEditReset");                                     // Restore default: all of them
        Assert.Empty(Places(play));
    }

    [Fact]
    public void TheClassicCharacterWindowComesBackOnScreenPinsToItsNearestCornerAndIsSaved()
    {
        using var user = new TempUser();
        var frames = new Frames();
        var play = Hud(frames);
        // A 1600x900 area plays the screen the window is kept on.
        var area = frames.Add(new Control { Size = new Vector2(1600, 900) });
        var info = new UI.UiFrame { Size = new Vector2(150, 80) };
        area.AddChild(info);
        Inside.Set(play, "_infoMe", info);
        info.Position = new Vector2(1500, 860);                                 // dragged partly off the screen

        Inside.Call(typeof(PlayMode), "KeepOnScreen", info);                  // what its Moved handler does
        Inside.Call(typeof(PlayMode), "PinToNearestCorner", info);
        Assert.Equal((1f, 1f), (info.AnchorLeft, info.AnchorTop));
        Assert.Equal((-150f, -80f), (info.OffsetLeft, info.OffsetTop));
        // KeepOnScreen pulls the window back to 1600 − 150 and 900 − 80. The bottom-right corner
        // is then nearest, so it is anchored there with offsets of minus its size and keeps the
        // same position.
        Assert.Equal(new Vector2(1450, 820), info.Position);
        // SaveHud writes the classic layout, which LoadHud below reads back as a Godot dictionary
        // keyed by piece and axis.
        Inside.Call(play, "SaveHud");

        var saved = Inside.Call(typeof(PlayMode), "LoadHud") as Godot.Collections.Dictionary;
        Assert.Equal(1f, saved["info_me_ax"].AsSingle());
        Assert.Equal(1f, saved["info_me_ay"].AsSingle());
        Assert.Equal(-150f, saved["info_me_x"].AsSingle());
        Assert.Equal(-80f, saved["info_me_y"].AsSingle());
        Assert.False(saved["menu_pinned"].AsBool());
        File.WriteAllText(user.PathOf("hud_layout_v3.json"), "[1]");           // not a layout: nothing placed
        Assert.Empty((Godot.Collections.Dictionary)Inside.Call(typeof(PlayMode), "LoadHud"));
    }

    [Fact]
    public void TheAudioOptionsSetTheBusesByNameCreatingThemOnceAndTheDisplayKeepsAHeadlessWindow()
    {
        var frames = new Frames();
        // Engine.MaxFps and the window mode are process-wide and kept for the checks and the
        // finally block; the audio buses are restored by applying the current settings again.
        int maxFps = Engine.MaxFps;
        var mode = DisplayServer.WindowGetMode();
        try
        {
            var s = new GameSettings { Master = 0.5f, Effects = 0f, Music = 1f, Ambient = 0.25f, MuteMusic = true, MuteUnfocused = true, ReducedEffects = true };
            s.ApplyAudio();
            int count = AudioServer.BusCount;
            // A second ApplyAudio must find the buses it made by name instead of adding more.
            s.ApplyAudio();
            Assert.Equal(count, AudioServer.BusCount);
            float Db(string bus) => AudioServer.GetBusVolumeDb(AudioServer.GetBusIndex(bus));
            bool Mute(string bus) => AudioServer.IsBusMute(AudioServer.GetBusIndex(bus));
            Assert.Equal(0, AudioServer.GetBusIndex("Master"));
            foreach (var bus in new[] { "Effects", "Music", "Ambient" })
                Assert.Equal("Master", (string)AudioServer.GetBusSend(AudioServer.GetBusIndex(bus)));
            // Linear volume becomes decibels as 20·log10: 0.5 gives −6.02, 0.25 gives −12.04 and 1
            // gives 0, while 0 is floored at −80.
            Assert.Equal(-6.02f, Db("Master"), 2);
            Assert.Equal(-80f, Db("Effects"), 2);                          // silent, not minus infinity
            Assert.Equal(0f, Db("Music"), 2);
            Assert.Equal(-12.04f, Db("Ambient"), 2);
            // MuteMusic mutes only the Music bus.
            Assert.True(Mute("Music"));
            Assert.False(Mute("Master"));                                  // in focus: MuteUnfocused leaves it
            // ReducedEffects is published as a project setting for other code to read.
            Assert.True(ProjectSettings.GetSetting("ro2/reduced_effects").AsBool());

            s.FrameLimit = 3;
            s.Fxaa = true;
            s.Windowed = false;
            s.ApplyDisplay(frames.Tree.Root);
            // The test expects entry 3 of the frame limit list to give 60.
            Assert.Equal(60, Engine.MaxFps);
            Assert.Equal(Viewport.ScreenSpaceAAEnum.Fxaa, frames.Tree.Root.ScreenSpaceAA);
            Assert.Equal(mode, DisplayServer.WindowGetMode());                // a headless run keeps its window
            s.FrameLimit = 99;                                              // past the list: the last one
            s.ApplyDisplay(frames.Tree.Root);
            Assert.Equal(30, Engine.MaxFps);
        }
        finally
        {
            GameSettings.Current.ApplyAudio();
            Engine.MaxFps = maxFps;
        }
    }

    [Fact]
    public void TheChecksReadTheirUserArgumentsAfterTheDoubleDashByNameOrByTheNextWord()
    {
        RuntimeHelpers.RunClassConstructor(typeof(PlayMode).TypeHandle);    // its launch flags are read once, before these
        _ = GameSettings.Current;
        // OS.Arguments is replaced for the test and put back in finally; the settings write goes
        // to the temporary user folder.
        var was = OS.Arguments;
        using var user = new TempUser();
        try
        {
            // The file asks for the classic HUD with action controls on, the opposite of the --hud
            // and --action arguments below.
            new GameSettings { ModernHud = false, ActionControls = true }.Save();
            OS.Arguments = ["--headless", "--snap=/engine.png", "--", "--snap=/tmp/a.png", "--snap2=/tmp/b.png",
                "--hud-drag=chat,10,-5", "--friend", "Ana", "--via=party:Bo", "--hud=modern", "--action=off", "--ask"];
            // CmdArg reads --name=value among the user arguments after --, and returns def when
            // the name is absent.
            string Arg(string name, string def) => (string)Inside.Call(typeof(PlayMode), "CmdArg", name, def);
            Assert.Equal("/tmp/a.png", Arg("snap", "user://teste.png"));      // the engine's own arguments don't count
            Assert.Equal("/tmp/b.png", Arg("snap2", ""));
            Assert.Equal("chat,10,-5", Arg("hud-drag", ""));
            Assert.Equal("modern", Arg("hud", ""));
            Assert.Equal("0", Arg("warpdest", "0"));                           // absent: the default
            Assert.Equal("/tmp/a.png", Inside.Call(typeof(PlayMode), "TestArg", "snap", ""));

            // GetCmdlineUserArgs returns only the words after --.
            var args = OS.GetCmdlineUserArgs();
            // Cmd returns the word after a flag given on its own, or null when the flag is missing
            // or nothing follows it.
            string Cmd(string flag) => (string)Inside.Call(typeof(PlayMode), "Cmd", args, flag);
            Assert.Equal("Ana", Cmd("--friend"));
            Assert.Equal("party:Bo", Cmd("--via"));
            Assert.Null(Cmd("--block"));
            Assert.Null(Cmd("--ask"));                                         // last, with no word after it

            var s = GameSettings.Load();                                       // --hud= and --action= win over the file
            Assert.True(s.ModernHud);
            Assert.False(s.ActionControls);
        }
        finally { OS.Arguments = was; }
        // With the arguments restored, the saved file's classic HUD comes back.
        Assert.False(GameSettings.Load().ModernHud);
    }

    /// <summary>Keeps what an async void check ends with: done, or the exception it threw (which would
    /// otherwise be thrown on the thread pool and end the test run).</summary>
    private sealed class CheckEnd : SynchronizationContext
    {
        /// <summary>
        /// Set when the async void method completes, through the context it captured when it
        /// started.
        /// </summary>
        public bool Done;
        public Exception Failed;
        public override void OperationCompleted() => Done = true;
        /// <summary>
        /// Continuations run inline on the posting thread, and an exception posted from the async
        /// void method is stored here instead of escaping.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            try { d(state); }
            catch (Exception e) { Failed = e; }
        }
    }

    [Fact]
    public void TheHudCheckStartedWithAResizeRunsToItsReportWithoutTheArt()
    {
        // Runs PlayMode's static setup now, while OS.Arguments still holds the process's own
        // arguments.
        RuntimeHelpers.RunClassConstructor(typeof(PlayMode).TypeHandle);
        using var server = new StandIn(0, 0).Start();
        var frames = new Frames();
        // WorldClient logs in, enters the world and waits for its welcome before the check starts.
        var a = WorldClient.Enter(frames, server, "Hud");
        var cam = new Camera3D();
        a.World.OwnCharacterNode.GetParent().AddChild(cam);
        var was = OS.Arguments;
        string dir = Directory.CreateTempSubdirectory("ro2-snap-").FullName;
        var log = new StringWriter();
        var (wasOut, wasErr) = (Console.Out, Console.Error);
        var end = new CheckEnd();
        PlayMode play = null;
        try
        {
            // The check reads the resize and the snapshot path from the user arguments.
            OS.Arguments = ["--", "--hud-resize=1280x720", $"--snap={dir}/hud.png"];
            // The check's report lines are collected from standard output.
            Console.SetOut(log);
            Console.SetError(TextWriter.Null);                                // PlayMode's frames without its HUD
            play = frames.Add(new PlayMode { World = a.World, Character = a.World.OwnCharacterNode, MapRoot = a.World.MapRoot, Camera = cam, Server = a.Net });
            var ctx = SynchronizationContext.Current;
            // The context is set only around the call, so the async void method captures CheckEnd
            // while the rest of the test keeps its own.
            SynchronizationContext.SetSynchronizationContext(end);
            try { play.TestHudEditor(); }
            finally { SynchronizationContext.SetSynchronizationContext(ctx); }
            // Runs frames for up to 30 seconds until the check ends or fails.
            frames.Until(() => end.Done || end.Failed != null, 30);
        }
        finally
        {
            Console.SetOut(wasOut);
            Console.SetError(wasErr);
            OS.Arguments = was;
            // The PlayMode is detached from the tree so it does no more work in later frames.
            play?.GetParent().RemoveChild(play);
        }
        Assert.Null(end.Failed);
        Assert.True(end.Done);
        var report = log.ToString().Split('\n').Where(l => l.StartsWith("[teste] hud")).ToArray();
        int marks = a.World.NpcMarks.Count;
        // Three report lines: the marks on entering, the new screen size, and the marks after the
        // resize, with both counts equal to the world's NPC mark count.
        Assert.Equal([$"[teste] hud ao entrar: {marks} marcados", "[teste] hud tela: (1280, 720)", $"[teste] hud redimensionado: {marks} marcados"],
            report.Select(l => l.TrimEnd('\r')));
        // The window has taken the requested 1280x720, and the snapshot was written to the
        // temporary folder.
        Assert.Equal(new Vector2I(1280, 720), frames.Tree.Root.Size);
        Assert.True(File.Exists($"{dir}/hud.png"));
        Directory.Delete(dir, true);
    }
}
