using System.Reflection;
using System.Text.Json;
using Godot;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>user:// in a temporary folder while a test runs: on Linux the engine keeps it under
/// $XDG_CONFIG_HOME/Godot/app_userdata/RO2.</summary>
public sealed class TempUser : IDisposable
{
    /// <summary>
    /// Read by the field initialiser, which runs before the constructor body replaces the variable,
    /// so Dispose can restore the earlier value, including its absence when this is null.
    /// </summary>
    private readonly string _was = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    /// <summary>
    /// A fresh, uniquely named directory under the system temporary folder for each instance, so
    /// tests never see each other's files.
    /// </summary>
    public readonly string Home = Directory.CreateTempSubdirectory("ro2-user-").FullName;

    public TempUser() => System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);

    public string PathOf(string name) => Path.Combine(Home, "Godot", "app_userdata", "RO2", name);

    public void Dispose()
    {
        System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _was);
        // The recursive delete also removes everything the game saved during the test.
        Directory.Delete(Home, true);
    }
}

/// <summary>The tests that change process-wide state (user://, the language, the current settings) run one at a time.</summary>
[CollectionDefinition("Shared state", DisableParallelization = true)]
public sealed class SharedState { }

[Collection("Shared state")]
public class SettingsTests
{
    [Fact]
    public void KeyLabelsAreShortNames()
    {
        // Keypad keys take a Num prefix, some keys take short or symbol forms, and Key.None gives
        // an empty label for an unused seat.
        Assert.Equal("", KeyBindings.Label(Key.None));
        Assert.Equal("Num7", KeyBindings.Label(Key.Kp7));
        Assert.Equal("Num+", KeyBindings.Label(Key.KpAdd));
        Assert.Equal("Ins", KeyBindings.Label(Key.Insert));
        Assert.Equal("~", KeyBindings.Label(Key.QuoteLeft));
        Assert.Equal("K", KeyBindings.Label(Key.K));
        Assert.Equal("F5", KeyBindings.Label(Key.F5));
    }

    [Fact]
    public void BindingsStartAtTheDefaultsMatchEitherKeyAndPersistUnderUser()
    {
        using var user = new TempUser();
        // The user folder is new, so there is no saved file and Load falls back to the defaults.
        KeyBindings.Load();
        Assert.Equal(KeyBindings.Defaults(), KeyBindings.Current());
        // A key event matches when either its logical Keycode or its PhysicalKeycode is bound to
        // the action.
        Assert.True(KeyBindings.Is("inventory", new InputEventKey { Keycode = Key.I }));
        Assert.True(KeyBindings.Is("inventory", new InputEventKey { PhysicalKeycode = Key.I }));
        Assert.False(KeyBindings.Is("skills", new InputEventKey { Keycode = Key.I }));
        Assert.False(KeyBindings.Is("toggle_chat", new InputEventKey()));     // an empty seat matches no key

        var keys = KeyBindings.Current();
        keys["inventory"] = [Key.B, Key.Kp1];
        KeyBindings.Set(keys);
        Assert.True(KeyBindings.Is("inventory", new InputEventKey { Keycode = Key.Kp1 }));
        Assert.False(KeyBindings.Is("inventory", new InputEventKey { Keycode = Key.I }));
        KeyBindings.Load();
        Assert.Equal([Key.B, Key.Kp1], KeyBindings.Current()["inventory"]);

        // a file from elsewhere: unknown actions and seats not in pairs are skipped, broken JSON gives the defaults
        File.WriteAllText(user.PathOf("keys_v2.json"), """{"inventory":[66],"skills":[76,0],"gone":[1,2]}""");
        KeyBindings.Load();
        Assert.Equal([Key.I, Key.None], KeyBindings.Current()["inventory"]);
        Assert.Equal([Key.L, Key.None], KeyBindings.Current()["skills"]);
        Assert.False(KeyBindings.Current().ContainsKey("gone"));
        File.WriteAllText(user.PathOf("keys_v2.json"), "{not json");
        KeyBindings.Load();
        Assert.Equal(KeyBindings.Defaults(), KeyBindings.Current());
    }

    [Fact]
    public void SettingsSaveEveryFieldByNameAndLoadBack()
    {
        _ = GameSettings.Current;                  // loaded once at the start, before user:// moves
        using var user = new TempUser();
        // Public instance fields, skipping statics and constants, so any option added to
        // GameSettings is checked without changing this test.
        var fields = typeof(GameSettings).GetFields().Where(f => !f.IsStatic && !f.IsLiteral).ToArray();
        void Same(GameSettings want, GameSettings got)
        {
            // Compares boxed values with object.Equals, so floats must round-trip exactly, and the
            // message names the field that differs.
            foreach (var f in fields)
                Assert.True(Equals(f.GetValue(want), f.GetValue(got)), $"{f.Name}: {f.GetValue(want)} != {f.GetValue(got)}");
        }
        Same(new GameSettings(), GameSettings.Load());      // no file: the defaults

        var s = new GameSettings
        {
            Quality = 0, Windowed = false, Resolution = 4, UiScale = 1.3f, Master = 0.25f, Brightness = 0.7f,
            Language = "pt", MuteMusic = true, ModernHud = true, ModernStyle = false, FrameLimit = 3, ActionControls = true,
        };
        // Save writes settings.cfg under the temporary user folder with one Name=value line per
        // option, which the filter below relies on.
        s.Save();
        Same(s, GameSettings.Load());

        // an option the file does not hold keeps its default
        string file = user.PathOf("settings.cfg");
        File.WriteAllLines(file, File.ReadAllLines(file).Where(l => !l.StartsWith("Quality=")));
        // Quality was saved as 0, so getting 2 shows that the missing line fell back to the
        // default rather than keeping the last value.
        Assert.Equal(2, GameSettings.Load().Quality);
    }

    [Fact]
    public void TheUiFitsBelow1600x900NeverUnderMinScaleAndTheSettingScalesOnTop()
    {
        var frames = new Frames();
        var window = frames.Tree.Root;
        // UiScale lives on the process-wide Current settings, so it is kept here and restored in
        // the finally block.
        float was = GameSettings.Current.UiScale;
        try
        {
            GameSettings.Current.UiScale = 1f;
            window.Size = new Vector2I(1280, 720);
            frames.Add(new ScreenScale());
            Assert.Equal(Window.ContentScaleModeEnum.CanvasItems, window.ContentScaleMode);
            Assert.Equal(Window.ContentScaleAspectEnum.Expand, window.ContentScaleAspect);
            Assert.Equal(new Vector2I(1280, 720), window.ContentScaleSize);
            // 1280/1600 and 720/900 are both 0.8, so the fit shrinks the UI to 0.8 while the
            // content size follows the window.
            Assert.Equal(0.8f, window.ContentScaleFactor, 3);
            window.Size = new Vector2I(1600, 600);             // the tighter axis decides, never under MinScale
            Assert.Equal(new Vector2I(1600, 600), window.ContentScaleSize);
            // 600/900 is about 0.667 on the height axis, and the test expects the factor to stop
            // at ScreenScale.MinScale instead.
            Assert.Equal(ScreenScale.MinScale, window.ContentScaleFactor, 3);
            window.Size = new Vector2I(2560, 1440);            // never enlarged by the fit
            // The fit here would be 2560/1600 = 1.6, but it is capped at 1.
            Assert.Equal(1f, window.ContentScaleFactor, 3);
            GameSettings.Current.UiScale = 1.5f;
            // Refresh applies the changed setting; 1.5 times the capped fit of 1 gives 1.5.
            ScreenScale.Refresh();
            Assert.Equal(1.5f, window.ContentScaleFactor, 3);
        }
        finally { GameSettings.Current.UiScale = was; }
    }

    [Fact]
    public void TextPassesThroughWithTheNameExpandedWhenNoTableHoldsIt()
    {
        // The language and the player name are process-wide, so both are kept for the finally
        // block.
        string lang = RoUi.Language, name = Loc.PlayerName;
        try
        {
            RoUi.SetLanguage("en");
            Loc.PlayerName = "Ana";
            Assert.Equal("", Loc.T(null));
            Assert.Equal("Welcome, Ana!", Loc.T("Welcome, {name}!"));
            // The Skill: prefix goes and LV 3 becomes Lv3, while a book with no level keeps only
            // its name.
            Assert.Equal("Bash Lv3", Loc.ItemName("Skill: Bash LV 3"));     // a skill book keeps its level
            Assert.Equal("Bash", Loc.ItemName("Skill: Bash"));
            // Only the whole word Ana is wrapped; Anabel stays plain.
            Assert.Equal("[color=#b3e6ff]Ana[/color] meets Anabel", Loc.HighlightName("Ana meets Anabel"));
            RoUi.SetLanguage("pt");                                           // no res://assets/lang/pt here
            Assert.Equal("pt", RoUi.Language);
            Assert.Equal("Inventory 12\nAna", Loc.T("Inventory 12\n{name}"));
            RoUi.SetLanguage("xx");                                           // not a language of the game
            Assert.Equal("en", RoUi.Language);
        }
        finally { RoUi.SetLanguage(lang); Loc.PlayerName = name; }
    }

    [Fact]
    public void DialogPagesJoinTheirLinesColourTheSpansAndCollectTheChoices()
    {
        // NpcText caches the decoded dialog file in the private static _all; null makes Get load
        // again, and setting a dictionary skips the file.
        var all = typeof(NpcText).GetField("_all", BindingFlags.NonPublic | BindingFlags.Static)!;
        string name = Loc.PlayerName;
        try
        {
            all.SetValue(null, null);
            Assert.Empty(NpcText.Get(7));                    // no res://assets/npc/dialogs.json: no pages
            // the decoded dialogs.json, as Get reads it
            all.SetValue(null, JsonSerializer.Deserialize<Dictionary<string, JsonElement>>("""
                {"7": [[{"br":1},{"text":"Hi <FREE color=0xFFFF8000>{name}</FREE> [sic]"},{"br":1},{"text":"Go?"},
                        {"text":"<FREE color=0xFF00FF00>Yes</FREE>","choice":12},{"text":"No","choice":0}],
                       [{"text":"Bye"},{"br":1}]]}
                """));
            Loc.PlayerName = "Ana";
            var pages = NpcText.Get(7);
            Assert.Equal(2, pages.Length);
            // Leading and trailing br entries add no line and the inner one becomes a newline.
            // FREE colour tags become BBCode colour tags with the first two hex digits dropped,
            // and a literal [ is escaped as [lb] so it is not read as markup.
            Assert.Equal("Hi [color=#FF8000]Ana[/color] [lb]sic]\nGo?", pages[0].Text);
            // Entries with a choice key leave the page text and become choices holding their id
            // and their text without markup.
            Assert.Equal([new NpcText.Choice(12, "Yes"), new NpcText.Choice(0, "No")], pages[0].Choices);
            Assert.Equal("Bye", pages[1].Text);
            Assert.Empty(pages[1].Choices);
            // An id the data does not hold gives no pages rather than failing.
            Assert.Empty(NpcText.Get(8));
        }
        finally { all.SetValue(null, null); Loc.PlayerName = name; }
    }
}
