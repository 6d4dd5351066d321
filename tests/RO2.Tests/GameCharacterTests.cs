using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>The character, the world state, the HUD, the settings, the scenes, leaving the game and the
/// scripted checks (jobs 22 to 28), played through PlayMode's frames.</summary>
[Collection("Game")]
public sealed class GameCharacterTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();

    public void Dispose() => _server.Dispose();

    private static void Click(UiFrame frame, string node) => frame.Get<BaseButton>(node).EmitSignal(BaseButton.SignalName.Pressed);

    private static void ClickLine(UiList list, string text) => list._GuiInput(new InputEventMouseButton
        { ButtonIndex = MouseButton.Left, Pressed = true, Position = new Vector2(10, (list.Items.ToList().IndexOf(text) + 0.5f) * list.LineHeight) });

    /// <summary>Jumps next to the NPC and talks to it as a click on it does; answers its talk box once the
    /// menu's buttons show.</summary>
    private static UiFrame TalkTo(Game game, string npc, Vector3 near)
    {
        game.Type($"!jump {near.X} {near.Y} {near.Z}");
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(near) < 50
            && game.Play.World.Views.Any(v => v.DisplayName == npc)));
        Inside.Call(game.Play, "TalkTo", game.Play.World.Views.Single(v => v.DisplayName == npc).Character.Node);
        var talk = game.Frame("w_npc_talkbox");
        Assert.True(game.Frames.Until(() => talk.Get<BaseButton>("question_02").Visible));
        return talk;
    }

    private static void Press(Key key)
    {
        Input.ParseInputEvent(new InputEventKey { Keycode = key, Pressed = true });
        Input.ParseInputEvent(new InputEventKey { Keycode = key });
    }

    private static void DoubleClick(UiSlot slot) => slot._GuiInput(new InputEventMouseButton
        { ButtonIndex = MouseButton.Left, Pressed = true, DoubleClick = true });

    /// <summary>Experience raises both levels and fills the bars; the points are spent with the status
    /// window's + buttons and Confirm; a ring worn from the bag shows in the equipment window and as a bonus in
    /// the status window; Cattleya's job list changes the job.</summary>
    [Fact]
    public void LevelsPointsGearAndAJobChangeShowInTheStatusAndEquipmentWindows()
    {
        using var game = new Game(_server, "Ana");
        string Status(string node) => game.Text("w_status", node);
        game.Type("!exp 130 1500");
        Assert.True(game.Frames.Until(() => Status("jlv_parameter") == "5"));
        Assert.Equal(("2", "30", "400", "5"), (Status("clv_parameter"), Status("cxp_parameter"), Status("cxp_parameter_max"), Status("stp_parameter")));
        Assert.Equal(30f / 400, game.Frame("w_quickslot").Get<UiGage>("cxp_gage").Value, 3);

        var status = game.Frame("w_status");
        Click(game.Frame("w_menu"), "mainmenu_01");
        Assert.True(status.Visible);
        foreach (var stat in new[] { "str", "str", "con", "con", "con", "con" }) Click(status, stat + "_plus");   // the sixth: no point left
        Assert.Equal(("7", "8", "0"), (Status("str_parameter_add"), Status("con_parameter_add"), Status("stp_parameter_add")));
        Click(status, "button_confirm");
        Assert.True(game.Frames.Until(() => Status("stp_parameter") == "0" && Status("str_parameter") == "7"));
        Assert.Equal("8", Status("con_parameter"));

        game.Type("!item 26 1");                                                     // a Ring of Strength
        Click(game.Frame("w_menu"), "mainmenu_02");
        Assert.True(game.Frames.Until(() => Screen.All<UiSlot>(game.Play).Any(s => s.Id == 26 && s.IsVisibleInTree())));
        DoubleClick(Screen.All<UiSlot>(game.Play).First(s => s.Id == 26 && s.IsVisibleInTree()));
        var finger = game.Frame("w_equipment").Get<UiSlot>("slot_finger_l");
        Assert.True(game.Frames.Until(() => finger.Id != 0));
        Assert.True(game.Frames.Until(() => status.Get<Control>("str_parameter").GetNodeOrNull<Label>("bonus")?.Text == "+1"));

        var talk = TalkTo(game, "Cattleya", new Vector3(1400, 100, 300));
        Click(talk, "question_02");                                                   // Change job
        var jobs = game.Frame("w_npc_selectbox").Get<UiList>("npc_selectbox");
        Assert.Contains("Swordsman", jobs.Items);
        ClickLine(jobs, "Swordsman");
        Assert.True(game.Frames.Until(() => Status("job_name") == "Swordsman"));
        Assert.Equal("1", Status("jlv_parameter"));
        game.NoErrors();
    }

    /// <summary>The server's clock and a weather change reach the main node and the menu bar's clock; a
    /// haste potion shows in the buff bar with its time; a Stun Blow in the arena shows on the one struck.</summary>
    [Fact]
    public void TheClockAndWeatherReachTheStageAHasteShowsInTheBuffBarAndAStunOnTheOneStruck()
    {
        using var game = new Game(_server, "Ana");
        Assert.True(game.Frames.Until(() => game.Main.game_hour is >= 8f and < 8.2f));   // the server's day starts at 08:00
        Assert.True(game.Frames.Until(() => game.Text("w_menu", "time").StartsWith("08:0")));
        Assert.Matches("^08:0\\d AM$", game.Text("w_menu", "time"));
        game.Type("!weather 4");                                                     // rain
        Assert.True(game.Frames.Until(() => game.Main.weather_kind == "Black"));
        Assert.Equal(0.65f, game.Main.weather_gen);

        game.Type("!item 6");                                                        // a haste potion, drunk from the bag
        Click(game.Frame("w_menu"), "mainmenu_02");
        Assert.True(game.Frames.Until(() => Screen.All<UiSlot>(game.Play).Any(s => s.Id == 6 && s.IsVisibleInTree())));
        DoubleClick(Screen.All<UiSlot>(game.Play).First(s => s.Id == 6 && s.IsVisibleInTree()));
        var haste = game.Frame("w_addition").Get<UiSlot>("addition_01");
        Assert.True(game.Frames.Until(() => haste.IsVisibleInTree() && haste.Id == 1));
        Assert.Matches("^(1m|5\\ds)$", Inside.Get<Label>(haste, "_stack").Text);

        var bo = WorldClient.Enter(game.Frames, _server, "Bo");
        game.Type("!job Swordsman");
        game.Type("!jump 3300 -300 300");                                            // into the Training Arena
        bo.Send(new ChatIntent("!jump 3400 -300 300"));
        bo.Next<PvpZoneChanged>(z => z.Inside);
        Assert.True(game.Frames.Until(() => game.Play.World.PvpZone != null
            && game.Play.World.Views.Any(v => v.DisplayName == "Bo" && v.Character.FeetPos.X > 3350)));
        var target = game.Play.World.Views.Single(v => v.DisplayName == "Bo");
        Inside.Call(game.Play, "SetTarget", target.Character.Node);                  // what a click on Bo does
        Click(game.Frame("w_menu"), "mainmenu_04");
        Assert.True(game.Frames.Until(() => Screen.All<UiSlot>(game.Frame("w_skill_tile")).Any(s => s.Id == 201)));
        DoubleClick(Screen.All<UiSlot>(game.Frame("w_skill_tile")).First(s => s.Id == 201));
        var stun = bo.Next<StatusChanged>();
        Assert.Equal((target.Id, "stun", 3f), (stun.Id, stun.Kind, stun.Secs));
        Assert.True(game.Frames.Until(() => Inside.Get<Label3D>(target, "_label").Text.EndsWith("\nStunned")));
        game.NoErrors();
    }

    /// <summary>The minimap's button opens the world map; the start menu's button unpins the menu bar and
    /// the HUD file under user:// keeps it; the game options switch to the modern HUD, whose editor drags the chat
    /// and saves the place under user://, and Restore default puts it back.</summary>
    [Fact]
    public void TheMapsOpenTheMenuBarUnpinsAndTheModernHudIsChosenEditedAndReset()
    {
        using var user = new TempUser();
        var settings = GameSettings.Current;
        GameSettings.Current = new GameSettings();
        try
        {
            using var game = new Game(_server, "Ana");
            Click(game.Frame("w_minimap"), "worldmap");
            Assert.True(game.Frame("w_worldmap").Visible);
            Click(game.Frame("w_worldmap"), "close");
            Click(game.Frame("w_startmenu"), "btn_mainmenu");
            Assert.Contains("\"menu_pinned\":false", File.ReadAllText(user.PathOf("hud_layout_v3.json")));

            Click(game.Frame("w_menu"), "mainmenu_08");                             // System
            Click(game.Frame("w_main_menu"), "button_view_game");
            var options = game.Frame("w_option_game");
            options.Get<BaseButton>("hud_modern").ButtonPressed = true;
            Assert.True(game.Frames.Until(() => game.Play.HudEditRects().Any(r => r.Item1 == "chat")));
            Assert.False(game.Frame("w_info_me").Visible);
            Screen.Click(Screen.Button(options, "Edit interface"));
            var editor = Screen.All<HudEditOverlay>(game.Play).Single();
            var chat = game.Play.HudEditRects().Single(r => r.Item1 == "chat").Item3;
            foreach (var e in new InputEvent[] {
                new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = chat.GetCenter() },
                new InputEventMouseMotion { Position = chat.GetCenter() + new Vector2(300, -200), ButtonMask = MouseButtonMask.Left },
                new InputEventMouseButton { ButtonIndex = MouseButton.Left, Position = chat.GetCenter() + new Vector2(300, -200) } })
                editor._GuiInput(e);
            Screen.Click(Screen.Button(editor, "Done"));
            Assert.Contains("\"chat\"", File.ReadAllText(user.PathOf("hud_modern_layout_v2.json")));
            game.Frames.Until(() => false, 0.1);
            Assert.Equal(((chat.Position + new Vector2(300, -200)) / 16).Round() * 16,                    // on the editor's grid
                game.Play.HudEditRects().Single(r => r.Item1 == "chat").Item3.Position);

            for (int i = 0; i < 2 && !game.Frame("w_main_menu").Visible; i++) Press(Key.Escape);   // the first may drop the target
            Assert.True(game.Frame("w_main_menu").Visible);
            Click(game.Frame("w_main_menu"), "button_view_game");
            Screen.Click(Screen.Button(options, "Edit interface"));
            editor = Screen.All<HudEditOverlay>(game.Play).Single(o => !o.IsQueuedForDeletion());
            Screen.Click(Screen.Button(editor, "Restore default"));
            Screen.Click(Screen.Button(editor, "Done"));
            Assert.Equal("{}", File.ReadAllText(user.PathOf("hud_modern_layout_v2.json")));
            Assert.Equal(chat, game.Play.HudEditRects().Single(r => r.Item1 == "chat").Item3);
            game.NoErrors();
        }
        finally { GameSettings.Current = settings; }
    }

    /// <summary>FXAA set in the video options and kept with OK goes to user://settings.cfg; a muted master
    /// is undone by Cancel; the language picked in the game options; a second key for Status set in the key
    /// config and kept with OK goes to user://keys_v2.json.</summary>
    [Fact]
    public void OptionsAreKeptWithOkOrUndoneWithCancelAndAKeyIsRebound()
    {
        using var user = new TempUser();
        var settings = GameSettings.Current;
        GameSettings.Current = new GameSettings();
        KeyBindings.Load();
        try
        {
            using var game = new Game(_server, "Ana");
            var menu = game.Frame("w_main_menu");
            Click(game.Frame("w_menu"), "mainmenu_08");                             // System
            Assert.True(menu.Visible);
            Click(menu, "button_view_video");
            var video = game.Frame("w_option_video");
            video.Get<BaseButton>("fxaa_enable").ButtonPressed = true;
            Assert.Equal(Viewport.ScreenSpaceAAEnum.Fxaa, game.Play.GetViewport().ScreenSpaceAA);
            Click(video, "button_video_setting");
            Assert.False(video.Visible);
            Assert.Contains("Fxaa=true", File.ReadAllText(user.PathOf("settings.cfg")));

            Click(game.Frame("w_menu"), "mainmenu_08");
            Click(menu, "button_view_audio");
            var audio = game.Frame("w_option_audio");
            audio.Get<BaseButton>("audio_master_mute").ButtonPressed = true;
            Assert.True(AudioServer.IsBusMute(0));
            Click(audio, "button_audio_cancel");
            Assert.False(AudioServer.IsBusMute(0));

            Click(game.Frame("w_menu"), "mainmenu_08");
            Click(menu, "button_view_game");
            var language = game.Frame("w_option_game").Get<UiCombo>("language_select");
            Click(game.Frame("w_option_game"), "language_select");
            language.List.Pick(1);                                                     // Português
            Assert.Equal("pt", RoUi.Language);
            Click(game.Frame("w_option_game"), "button_game_setting");
            Assert.Contains("Language=\"pt\"", File.ReadAllText(user.PathOf("settings.cfg")));

            Click(game.Frame("w_menu"), "mainmenu_08");
            Click(menu, "button_view_keyconfig");
            var keys = game.Frame("w_option_keyconfig");
            keys.Get<UiTab>("key_option_tab").Select(2);                               // the windows' keys
            var status = Screen.All<Control>(keys.Get<Control>("key_tab_system")).First(r => r.Name.ToString().StartsWith("keyconfig_set")
                && (r.FindChild("keycofig_info", false, false)?.FindChild("text", false, false) as Label)?.Text == "Status");
            var second = (BaseButton)status.FindChild("keyconfig_2nd", false, false);
            second.EmitSignal(BaseButton.SignalName.Pressed);
            Press(Key.J);
            Assert.Equal("J", (second.FindChild("text", false, false) as Label).Text);
            Click(keys, "button_keyconfig_setting");
            Assert.False(keys.Visible);
            Assert.Contains("\"status\":[80,74]", File.ReadAllText(user.PathOf("keys_v2.json")));   // P and J
            Assert.False(game.Frame("w_status").Visible);
            Press(Key.J);                                                              // the new key opens it in the world
            Assert.True(game.Frames.Until(() => game.Frame("w_status").Visible, 1));
            game.NoErrors();
        }
        finally
        {
            GameSettings.Current = settings;
            RoUi.SetLanguage(settings.Language);
            settings.ApplyAudio();
            KeyBindings.Load();
        }
    }

    /// <summary>Accepting Guide Elin's scenario quest makes the server ask for its scene; the talk box
    /// closes and the scene player takes it, as far as the scripts (the original's data) go.</summary>
    [Fact]
    public void TheScenarioQuestsSceneIsTakenByTheScenePlayer()
    {
        using var game = new Game(_server, "Ana");
        var talk = TalkTo(game, "Guide Elin", new Vector3(1400, -100, 300));
        Click(talk, "question_02");                                                   // Quests
        var list = game.Frame("w_npc_selectbox").Get<UiList>("npc_selectbox");
        Assert.True(game.Frames.Until(() => list.Items.Contains("Poro Problem")));
        ClickLine(list, "Poro Problem");
        ClickLine(list, "Accept the request.");
        Assert.True(game.Frames.Until(() => game.Errors.ToString().Contains("cena 00010101: roteiro nao encontrado")));
        Assert.False(talk.Visible);
        Assert.Empty(game.Play.World.PendingScenes);
        Assert.True(game.Play.World.Quests.ContainsKey(1));
        game.NoErrors();
    }

    /// <summary>The system menu's Character Select leaves the world and lists the account's characters
    /// again, from where the character comes back; its Quit leaves the world and ends the game.</summary>
    [Fact]
    public void TheSystemMenuGoesBackToTheCharacterSelectAndQuits()
    {
        using var game = new Game(_server, "Ana");
        var bo = WorldClient.Enter(game.Frames, _server, "Bo");
        int ana = game.Play.World.OwnId;
        Click(game.Frame("w_menu"), "mainmenu_08");
        Click(game.Frame("w_main_menu"), "button_select_char");
        bo.Next<Despawned>(d => d.Id == ana);
        Assert.True(game.Frames.Until(() => game.Main.play_mode == null
            && Screen.All<LoginScreen>(game.Main).SingleOrDefault() is { } login && Screen.Lists(login, "Ana")));
        var slot = Screen.Button(Screen.All<LoginScreen>(game.Main).Single(), "Ana");
        Screen.Click(slot);
        Screen.Click(slot, doubleClick: true);
        ana = bo.Next<Spawned>(s => s.Name == "Ana").Id;
        Assert.True(game.Frames.Until(() => game.Main.play_mode != null));
        game.Frames.Until(() => false, 0.2);

        Click(game.Frame("w_menu"), "mainmenu_08");
        Click(game.Frame("w_main_menu"), "button_close_client");
        Assert.True(game.Frames.Tree.Quitting);
        bo.Next<Despawned>(d => d.Id == ana);
        game.NoErrors();
    }

    /// <summary>The scripted checks that --play= starts (with their own arguments, and the launch flag
    /// --hud= with no settings saved yet) run to their last report line without an exception; the hunt's and
    /// the animation flow's summaries count what happened.</summary>
    [Fact]
    public void TheScriptedChecksStartedWithPlayRunToTheirLastReport()
    {
        using var user = new TempUser();
        var (settings, args, stdout) = (GameSettings.Current, OS.Arguments, Console.Out);
        var log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        try
        {
            foreach (var (play, last) in new (string[], string)[] {
                (["--play=chat", "--text=hello"], "[teste] --play=chat: TestChat(hello)"),
                (["--play=hudeditor", "--hud=modern"], "[teste] hud arquivo: {\"chat\":[0,0.5,320,144,1]}"),
                (["--play=scene", "--name=00010101"], "[teste] cena 00010101: fala \": \""),
                (["--play=hunt", "--secs=2", "--levelup"], "[teste] caca: 0 abates, 30000 CXP"),        // the experience it gained
                (["--play=animflow"], "[teste] animflow fim: ") })
            {
                OS.Arguments = ["--", .. play];
                GameSettings.Current = GameSettings.Load();                              // as a start reads them
                using var game = new Game(_server, "Ana", play);
                Assert.True(game.Frames.Until(() => log.ToString().Contains(last), 60), $"{play[0]}: {log}");
                game.NoErrors();
            }
            int failed = System.Text.RegularExpressions.Regex.Count(log.ToString(), @"\[teste\] animflow [^\n]*: FALHOU");
            Assert.Contains($"[teste] animflow fim: {failed} falha(s)", log.ToString());   // its summary counts its failures
        }
        finally
        {
            (GameSettings.Current, OS.Arguments) = (settings, args);
            Console.SetOut(stdout);
        }
    }
}
