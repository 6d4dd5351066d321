using System.Reflection;
using Godot;
namespace RO2;
/// <summary>The player's options, saved to user://settings.cfg. Every field is saved by name,
/// so a new option needs no migration: image quality, window or fullscreen at a resolution,
/// view distance, character view, the self and other shadow levels, weather, audio,
/// brightness and the interface scale.</summary>
public sealed class GameSettings
{
    /// <summary>
    /// The file lives in the user data folder, so it is kept per machine and per user.
    /// </summary>
    public const string File = "user://settings.cfg";

    // The screen: a 100% scale up to 2x, a frame rate limit (0 = the screen's own), fxaa
    // smoothing and whether the window fills the screen without a border.
    public static readonly float[] UiScales = { 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f, 1.7f, 1.8f, 1.9f, 2f };
    /// <summary>
    /// FrameLimit is an index into this table, not a frame rate. Index 0 means the screen's own
    /// rate, resolved in ApplyDisplay.
    /// </summary>
    public static readonly int[] FrameLimits = { 0, 144, 120, 60, 30 };
    public static readonly Vector2I[] Resolutions =
    {
        new(1280, 720), new(1366, 768), new(1600, 900), new(1920, 1080), new(2560, 1440), new(3840, 2160)
    };
    public int FrameLimit;
    public bool Fxaa;
    public bool Borderless;

    /// <summary>The settings in use, loaded once at the start.</summary>
    public static GameSettings Current = Load();

    /// <summary>
    /// Static, so Load and Save skip it and it is never written to the file.
    /// </summary>
    public static int Version;

    // Image quality levels 0 - 2, like the shadow levels.
    public int Quality = 2;
    public bool Windowed = true;
    /// <summary>
    /// An index into Resolutions, clamped when applied. The default 2 is 1600x900.
    /// </summary>
    public int Resolution = 2;
    public float Brightness = 0.5f;
    public bool HdTextures;
    public bool Custom;

    // Placed plants.
    public bool Foliage = true;

    // The HUD look; --hud=modern or another value overrides it at launch.
    public bool ModernHud;

    // The HUD text style: the new outlined text at the same size, or the dense one.
    public bool ModernStyle = true;

    // The origin of the system box above the hp. The item box follows it.
    public float SystemBoxHeight = 106f;

    // The interface scale above native: 1 is exact, 2 is twice the panels; the 3D view below
    // does not change.
    public float UiScale = 1f;

    public int TextureDetail = 2;
    public int ViewDistance = 2;
    public int CharacterView = 2;
    public int ShadowSelf = 2;
    public int ShadowOthers = 2;
    public float Weather = 1f;

    // The sound and music controls: the master bus for all, effects, music and world
    // ambience. Applied to the buses by name, creating them the first time.
    public float Master = 0.8f;
    public float Effects = 0.8f;
    public float Music = 0.8f;
    public float Ambient = 0.8f;

    // The combat music when there is one, instead of the area's. Machine setting.
    public bool CombatMusic = true;

    // Sounds fade with the distance from the listener when spatial audio is on. A machine
    // setting.
    public bool Sound3D = true;

    // The names and damage the game draws on the screen: above other players, above NPCs, and
    // the damage a hit dealt. A machine setting: it is how your own screen reads.
    public bool ShowOtherNames = true;
    public bool ShowNpcNames = true;
    public bool ShowDamage = true;

    // NPC chat bubbles over the sprite. A machine setting.
    public bool BubbleNpcs = true;

    // The system message and a sound when a friend comes online. A machine setting.
    public bool FriendNotify = true;

    // The client's display settings, 0 to 1: the mouse sensitivity to turn and raise the
    // camera, and how fast the view moves to its place after a zoom.
    public float MouseSensitivity = 0.5f;
    public float CameraSpeed = 0.5f;

    // The language of the interface text, en or pt-BR. A machine setting: it is how your own
    // screen reads.
    public string Language = "en";

    /// <summary>Which audio buses exist and in what order; the order is their bus index.</summary>
    private static readonly string[] AudioBuses = { "Master", "Effects", "Music", "Ambient" };
    public void ApplyAudio()
    {
        for (int i = 0; i < AudioBuses.Length; i++)
        {
            int bus = AudioServer.GetBusIndex(AudioBuses[i]);
            if (bus < 0) // not in the layout: created at the end, routed to master, named
            {
                AudioServer.AddBus();
                bus = AudioServer.BusCount - 1;
                AudioServer.SetBusName(bus, AudioBuses[i]);
                AudioServer.SetBusSend(bus, "Master");
            }
            // The index follows the AudioBuses order: 0 is Master, 1 is Effects, 2 is Music and 3
            // is Ambient. Reordering that array changes which field drives which bus.
            float volume = i == 0 ? Master : i == 1 ? Effects : i == 2 ? Music : Ambient;
            bool mute = i == 0 ? MuteMaster : i == 1 ? MuteEffects : i == 2 ? MuteMusic : MuteAmbient;
            // LinearToDb of 0 has no finite value, so silence is floored at 0.0001, which is -80
            // dB.
            AudioServer.SetBusVolumeDb(bus, Mathf.LinearToDb(Mathf.Max(volume, 0.0001f)));
            // Out of focus the master bus mutes, over any volume: MuteUnfocused.
            AudioServer.SetBusMute(bus, mute || (i == 0 && MuteUnfocused && !_focused));
        }
        // The focus handlers are hooked only once, since _watchingFocus is static. They call
        // Current.ApplyAudio, so a focus change applies the settings in use, not the copy this
        // call ran on.
        if (!_watchingFocus)
        {
            SceneTree tree = Engine.GetMainLoop() as SceneTree;
            // Before the main loop is a SceneTree, nothing is hooked and the flag stays false, so
            // the next call tries again.
            if (tree != null)
            {
                _watchingFocus = true;
                tree.Root.FocusEntered += () => { _focused = true; Current.ApplyAudio(); };
                tree.Root.FocusExited += () => { _focused = false; Current.ApplyAudio(); };
            }
        }
        // Written on every call so that code reading these project settings sees the latest
        // values.
        ProjectSettings.SetSetting("ro2/reduced_effects", ReducedEffects);
        ProjectSettings.SetSetting("ro2/combat_music", CombatMusic);
        ProjectSettings.SetSetting("ro2/sound_3d", Sound3D);
        ProjectSettings.SetSetting("ro2/foliage", Foliage);
    }

    /// <summary>The game's reduced effects setting. Read through the project settings, like
    /// the other render switches.</summary>
    public bool ReducedEffects;

    // The mute switches: each bus on its own, and MuteUnfocused mutes the master bus out of
    // focus. Saved booleans, by their names.
    public bool MuteMaster;
    public bool MuteEffects;
    public bool MuteMusic;
    public bool MuteAmbient;

    public bool MuteUnfocused;
    private static bool _focused = true;
    private static bool _watchingFocus;

    /// <summary>Whether the client shows the player's own name.</summary>
    public bool ShowMyName;

    /// <summary>The trade switches: accept or refuse every request by itself.</summary>
    public bool AutoAcceptTrade;
    public bool AutoRefuseTrade;

    /// <summary>The action control scheme. --action=on or another value overrides it at
    /// launch.</summary>
    public bool ActionControls;

    public void ApplyDisplay(Viewport vp)
    {
        // Out-of-range saved indexes are clamped. For example, 9 becomes 4, which is 30 fps.
        int fps = FrameLimits[Mathf.Clamp(FrameLimit, 0, FrameLimits.Length - 1)];
        // Unlimited caps at the screen's refresh rate, a game left to 1000 fps heats the
        // machine for nothing.
        Engine.MaxFps = fps > 0 ? fps : Mathf.RoundToInt(DisplayServer.ScreenGetRefreshRate());
        vp.ScreenSpaceAA = Fxaa ? Viewport.ScreenSpaceAAEnum.Fxaa : Viewport.ScreenSpaceAAEnum.Disabled;
        // A --shot run keeps the window it was given, the visual ones pass their own size.
        if (DisplayServer.GetName() == "headless"
            || System.Array.Exists(OS.GetCmdlineUserArgs(), a => a.StartsWith("--shot")))
            return;
        // Fullscreen returns before the size and border steps, so Resolution and Borderless only
        // act in a window.
        if (!Windowed)
        {
            if (DisplayServer.WindowGetMode() != DisplayServer.WindowMode.Fullscreen)
                DisplayServer.WindowSetMode(DisplayServer.WindowMode.Fullscreen);
            return;
        }
        // Leaving fullscreen keeps the client's own size choice, clamped to what fits.
        if (DisplayServer.WindowGetMode() != DisplayServer.WindowMode.Windowed)
            DisplayServer.WindowSetMode(DisplayServer.WindowMode.Windowed);
        DisplayServer.WindowSetFlag(DisplayServer.WindowFlags.Borderless, Borderless);
        Rect2I area = DisplayServer.ScreenGetUsableRect();
        Vector2I size = Resolutions[Mathf.Clamp(Resolution, 0, Resolutions.Length - 1)];
        // Each axis is clamped on its own, so the aspect can change. For example, 3840x2160 on a
        // 1920x1040 usable area becomes 1920x1040.
        size = new Vector2I(Mathf.Min(size.X, area.Size.X), Mathf.Min(size.Y, area.Size.Y));
        // The window is resized and centred only when the size changes, so a window the player
        // moved keeps its place.
        if (DisplayServer.WindowGetSize() != size)
        {
            DisplayServer.WindowSetSize(size);
            // This centres the window in the usable area. For example, 1600x900 in a 1920x1040
            // area at (0,0) is placed at (160,70).
            DisplayServer.WindowSetPosition(area.Position + (area.Size - size) / 2);
        }
    }

    /// <summary>
    /// A shallow copy. Every saved field is a value type or a string, so editing the copy leaves
    /// Current unchanged.
    /// </summary>
    public GameSettings Clone() => (GameSettings)MemberwiseClone();

    public static GameSettings Load()
    {
        GameSettings s = new();
        ConfigFile cfg = new();
        // Every saved field comes back by name; a new option just keeps its default.
        if (cfg.Load(File) == Error.Ok)
            foreach (FieldInfo f in typeof(GameSettings).GetFields())
                if (!f.IsStatic && !f.IsLiteral && cfg.HasSectionKey("settings", f.Name))
                    f.SetValue(s, Convert(cfg.GetValue("settings", f.Name), f.FieldType));
        // Launch flags, read once at the start: the HUD look for the compatibility runs.
        string hud = System.Array.Find(
            OS.GetCmdlineUserArgs(), a => a.StartsWith("--hud="));
        // The launch flags are read after the file, so they override the saved value. Any value
        // other than exactly modern sets ModernHud to false.
        if (hud != null)
            s.ModernHud = hud == "--hud=modern";
        // The control scheme.
        string action = System.Array.Find(
            OS.GetCmdlineUserArgs(), a => a.StartsWith("--action="));
        // Any value other than exactly on turns the action controls off.
        if (action != null)
            s.ActionControls = action == "--action=on";
        return s;
    }

    public void Save()
    {
        ConfigFile cfg = new();
        // A saved field must be bool, int, float or string, because Convert reads back only these
        // four.
        foreach (FieldInfo f in typeof(GameSettings).GetFields())
            if (!f.IsStatic && !f.IsLiteral)
                cfg.SetValue("settings", f.Name, f.GetValue(this) switch
                {
                    bool b => b,
                    int i => i,
                    float fl => fl,
                    string s => s,
                    _ => default
                });
        cfg.Save(File);
    }

    private static object Convert(Variant v, System.Type t)
    {
        if (t == typeof(bool))
            return v.AsBool();
        if (t == typeof(int))
            return v.AsInt32();
        if (t == typeof(string))
            return v.AsString();
        // Every type not listed above is read as a float, which covers all the float fields.
        return v.AsSingle();
    }
}
