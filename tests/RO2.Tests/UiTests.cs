/*
 * Builds UI pieces in code and drives them frame by frame through Frames, with none of the game's
 * images or string tables present. N assembles style trees like the ones read from the frames'
 * JSON. UiErrors captures what the engine writes to standard error while an action runs, keeping
 * it only when a stack trace passes through the game's UI or scene player code. The tests check
 * layout, widget state and input handling by asserting on positions, sizes, visibility and raised
 * events.
 */
using Godot;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>The UI pieces as the game builds them, on the stand-in engine and without the game's art.</summary>
[Collection("Shared state")]
public class UiTests
{
    /// <summary>A style node as the frames' JSON gives it: a tag, its attributes and its children.</summary>
    private static XNode N(string tag, params object[] parts)
    {
        // Parts are told apart by type: an XNode is added as a child, a (string, string) pair sets
        // an attribute (a later pair with the same name replaces it), and anything else is
        // skipped.
        var n = new XNode { Tag = tag };
        foreach (var p in parts)
            if (p is XNode c) n.C.Add(c);
            else if (p is ValueTuple<string, string> a) n.A[a.Item1] = a.Item2;
        return n;
    }

    /// <summary>What the engine logged (and went on) while the action ran, when it came from the game's UI code.</summary>
    private static string UiErrors(Action run)
    {
        var err = new StringWriter();
        var was = Console.Error;
        // Console.Error is process-wide; it is restored in the finally block even when the action
        // throws, and that exception still reaches the test.
        Console.SetError(err);
        try { run(); }
        finally { Console.SetError(was); }
        string text = err.ToString();
        // Engine messages from elsewhere are dropped, so only output traced to RO2.UI or
        // RO2.ScenePlayer fails a test.
        return text.Contains("at RO2.UI.") || text.Contains("at RO2.ScenePlayer.") ? text : "";
    }

    [Fact]
    public void StyleNodesWithoutTheirImagesBuildPlainControlsWithTheirTextAndSize()
    {
        // A 200x120 window holding a button, a caption, an item slot and a gauge, each naming
        // image files that RoUi.Tex cannot find here.
        var ui = RoUi.Build(N("Control", ("name", "w_test"), ("class", "Wallpaper"), ("width", "200"), ("height", "120"),
            N("Wallpaper", ("wallpaperfilename", "w_test_bg.tga")),
            N("Control", ("name", "ok"), ("class", "TextButton"), ("stylename", "basic_button"),
                ("x", "10"), ("y", "80"), ("width", "60"), ("height", "20"),
                N("ImageButton", ("imagename1", "btn_normal.tga")), N("TextButton", ("buttontext", "OK"))),
            N("Control", ("name", "title"), ("class", "StaticText"), ("width", "200"), ("height", "20"),
                N("StaticText", ("text", "Title"), ("stringindex", "9001"))),
            N("Control", ("name", "slot"), ("class", "Slot"), ("x", "10"), ("y", "30"), ("width", "32"), ("height", "32"),
                N("Icon", ("name", "Back"), ("filename", "slot_back.tga"), ("offset", "0 0"), ("size", "32 32")),
                N("Icon", ("name", "Icon"), ("offset", "2 2"), ("size", "28 28")),
                N("Icon", ("name", "Over"), ("filename", "slot_over.tga"), ("offset", "0 0"), ("size", "32 32"))),
            N("Control", ("name", "hp"), ("class", "Gage"), ("x", "80"), ("y", "30"), ("width", "100"), ("height", "8"),
                N("Gage", ("gagestartimage", "hp_start.tga")))));

        Assert.Null(RoUi.Tex("w_test_bg.tga"));
        Assert.Equal("", RoUi.Text("9001"));                    // no string table: the style's own text shows
        Assert.Equal(typeof(Control), ui.GetType());            // a missing picture leaves a plain box
        Assert.Equal(new Vector2(200, 120), ui.Size);
        // The button is still a TextureButton at its style's place and size, only without a normal
        // texture, and its caption sits in a child Label named text.
        var ok = ui.GetNode<TextureButton>("ok");
        Assert.Null(ok.TextureNormal);
        Assert.Equal(new Vector2(10, 80), ok.Position);
        Assert.Equal(new Vector2(60, 20), ok.Size);
        Assert.Equal("OK", ok.GetNode<Label>("text").Text);
        Assert.Equal("Title", ui.GetNode("title").GetNode<Label>("text").Text);
        var slot = ui.GetNode<UiSlot>("slot");
        // The slot's layers take their names from its Icon nodes; Over starts hidden while Back
        // and the icon show.
        Assert.True(slot.Layers["Back"].Visible);
        Assert.True(slot.Icon.Visible);
        Assert.False(slot.Layers["Over"].Visible);
        slot.Set(null, 3);
        // A count above one is written into the slot's text label.
        Assert.Equal("3", slot.GetNode<Label>("text").Text);
        slot.Set(null, 1);                                      // a single item shows no count
        Assert.Equal("", slot.GetNode<Label>("text").Text);
        var hp = ui.GetNode<UiGage>("hp");
        hp.Value = 1.5f;
        // The gauge caps its value, so 1.5 comes back as 1.
        Assert.Equal(1f, hp.Value);

        var frames = new Frames();
        var layer = frames.Add(new UiLayer());
        string errors = UiErrors(() =>
        {
            // Adding the window to the layer's root puts it in the scene tree, so its ready and
            // per-frame code first runs inside the error capture.
            layer.Root.AddChild(ui);
            frames.Until(() => frames.Tree.Frames >= 15);        // the buttons fit their text after their first frame
        });
        Assert.Equal("", errors);
        Assert.True(ui.IsVisibleInTree());
        Assert.Equal("OK", ok.GetNode<Label>("text").Text);
    }

    [Fact]
    public void AScenePlaysItsScriptToTheEndWithoutItsPictures()
    {
        var frames = new Frames();
        var layer = frames.Add(new UiLayer());
        // DataDir is empty, so nothing is read from disk; PlayerName replaces <USERNAME> in
        // speeches and speaker names.
        var scene = new ScenePlayer { Name = "Scene", PlayerName = "Ana", DataDir = "" };
        layer.Root.AddChild(scene);
        scene.Size = layer.Root.Size;
        Assert.False(scene.Play(ScenePlayer.Prologue));          // no res://assets/scenario: nothing to play
        bool finished = false;
        // Subscribed after the failed Play, so only the scripted run below can set it.
        scene.Finished += () => finished = true;
        string errors = UiErrors(() =>
        {
            // Steps count the script's lines from zero: step 2 is the first Text and step 5 the
            // second.
            scene.PlayText("00020101", """
                Action(LEFT_IMAGE, "MoveIn_00", "cv_klaret_01")
                Action(LEFT_SPEECH_BG_NORMAL, "SetSpeechType", 0, 0, "Klaret")
                Text(LEFT_SPEECH_TEXT, "Hello <USERNAME>, the road is long and the night is cold; stay by the fire and keep your sword at hand until the sun is up.", 0)
                Action(BACK_IMAGE, "FadeIn_00", "bgv_town_01")
                Action(USER_SPEECH_BG_SHOUT, "SetSpeechType", 0, 0, "<USERNAME>")
                Text(USER_SPEECH_TEXT, "Hi!", 0)
                WaitSeconds(0.2)
                PlayBGM("BGM_Scenario.Stephan")
                """);
            Assert.True(frames.Until(() => scene.CurrentStep == 2));
            Assert.Equal("Klaret", scene.CurrentSpeaker);
            Assert.StartsWith("Hello Ana, the road", scene.CurrentText);
            scene.Advance();                                     // completes the typing
            Assert.Equal(2, scene.CurrentStep);
            // The scene takes Space as its own key and moves past the finished line to the next
            // one that waits for the player.
            Assert.True(scene.HandleKey(new InputEventKey { Pressed = true, Keycode = Key.Space }));
            Assert.True(frames.Until(() => scene.CurrentStep == 5));
            Assert.Equal("Ana", scene.CurrentSpeaker);
            Assert.Equal("Hi!", scene.CurrentText);
            // The first Advance completes the typing of Hi! and the second leaves it; the wait and
            // the music line then run on their own until Finished fires.
            scene.Advance();
            scene.Advance();
            Assert.True(frames.Until(() => finished));              // after the wait, the end
        });
        Assert.Equal("", errors);
    }

    [Fact]
    public void TheLoadingCoverFadesOutInHalfASecondAndHides()
    {
        var frames = new Frames();
        var loading = frames.Add(new LoadingScreen());
        // Layer 100 puts the cover above lower canvas layers.
        Assert.Equal(100, loading.Layer);
        Assert.False(loading.Visible);
        int faded = 0;
        // Counts Faded calls, so the test can tell the event fires exactly once.
        loading.Faded += () => faded++;
        loading.Visible = true;
        loading.End();                                           // no frame open: only the black goes
        // The test expects the fade to be still under way after 20 frames.
        frames.Until(() => frames.Tree.Frames >= 20);
        Assert.Equal(0, faded);
        Assert.True(frames.Until(() => faded == 1, 2));
        Assert.False(loading.Visible);
        Assert.Equal(0f, loading.Root.Modulate.R);
    }

    [Fact]
    public void ThePaletteTablePicksTheClickedCellAndClosesOnAClickOutside()
    {
        var frames = new Frames();
        var layer = frames.Add(new CanvasLayer());
        // Five colours: four fill the first row and the fifth starts the second.
        var swatch = new UiColor
        {
            Palette = [new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), Colors.White, Colors.Black],
            Position = new Vector2(10, 10), Size = new Vector2(20, 20),
        };
        layer.AddChild(swatch);
        int changed = -1;
        swatch.Changed += i => changed = i;
        swatch.OpenTable();
        var table = swatch.Table;
        swatch.OpenTable();                                      // one table at a time
        Assert.Same(table, swatch.Table);
        Assert.Same(layer, table.GetParent());
        // The swatch ends at x 30, so the table opens 8 px to its right, level with its top.
        Assert.Equal(new Vector2(38, 10), table.At);             // beside the swatch
        // 4 columns of 21 px cells, 6 px apart, 12 px padding: 5 colours make 2 rows
        Assert.True(table._HasPoint(table.At + new Vector2(125, 71)));
        Assert.False(table._HasPoint(table.At + new Vector2(127, 40)));
        Assert.False(table._HasPoint(table.At + new Vector2(40, 73)));

        void Click(Vector2 at, MouseButton b = MouseButton.Left) =>
            table._GuiInput(new InputEventMouseButton { Pressed = true, ButtonIndex = b, Position = table.At + at });
        // x 36 lies in the gap between the first cell (12 to 33) and the second (39 to 60), so
        // neither this click nor the right click changes anything.
        Click(new Vector2(12 + 21 + 3, 15));                     // between two cells
        Click(new Vector2(15, 15), MouseButton.Right);
        Assert.Equal(-1, changed);
        // y 44 is in the second row, which starts at 12 + 27 = 39, and x 15 is in the first
        // column, which gives index 4.
        Click(new Vector2(15, 12 + 27 + 5));                     // the fifth colour, second row
        Assert.Equal(4, changed);
        Assert.Equal(4, swatch.Selected);
        Assert.Equal(4, table.Selected);

        // _Input sees clicks anywhere; one inside the panel's rectangle leaves the table open.
        table._Input(new InputEventMouseButton { Pressed = true, ButtonIndex = MouseButton.Left, Position = table.At + new Vector2(5, 5) });
        frames.Until(() => frames.Tree.Frames >= 2);
        Assert.Same(table, swatch.Table);                        // a click on the panel keeps it
        table._Input(new InputEventMouseButton { Pressed = true, ButtonIndex = MouseButton.Left, Position = new Vector2(500, 500) });
        // A click outside closes the table within a frame, frees it and clears swatch.Table.
        Assert.True(frames.Until(() => swatch.Table == null, 1));
        Assert.False(GodotObject.IsInstanceValid(table));
    }

    [Fact]
    public void TheXpBarKeepsItsEndsAtTextureScaleAndSplitsIntoHalvesGapApart()
    {
        // At this size the left end takes 87.5 px and the right end 87 px: 87.5 + 911.5 = 999 =
        // 1086 − 87.
        var bar = new HudXpBar { Size = new Vector2(1086, 130) };  // half the frame's 260 px height
        Assert.Equal(new Rect2(87.5f, 37, 911.5f, 21), bar.CxpRect);
        bar.Size = new Vector2(2000, 130);                        // the middle stretches, the ends keep their width
        Assert.Equal(87.5f, bar.CxpRect.Position.X);
        Assert.Equal(2000 - 87f, bar.CxpRect.End.X);
        // With a gap, the bar splits into CxpRect and JxpRect, 10 px apart on the same row, with
        // JxpRect ending where the whole bar did.
        bar.Gap = 10;
        Assert.Equal(10f, bar.JxpRect.Position.X - bar.CxpRect.End.X, 3);
        Assert.Equal(bar.CxpRect.Position.Y, bar.JxpRect.Position.Y);
        Assert.Equal(56.5f, bar.CxpRect.Size.Y);                  // both holes together
        Assert.Equal(2000 - 87f, bar.JxpRect.End.X, 3);
    }
}
