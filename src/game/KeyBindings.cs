/*
 * Holds the client's keyboard bindings: a fixed table of actions, each with a settings tab, a
 * label and up to two default keys, plus a live map from action id to its two bound keys. Load
 * builds that map from the defaults and then applies any saved JSON over them; Set replaces the
 * map and writes it back to disk. Is and Held answer input queries against the live map, and Label
 * turns a key into a short display string. The live map stays null until Load or Set runs, so
 * Current, Is and Held need one of them to run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Godot;

namespace RO2;

/// <summary>
/// The player's mapping from named keyboard actions to two keys each, starting from the actions'
/// built-in keys. Saved under user://.
/// </summary>
public static class KeyBindings
{
    /// <summary>Reserved for the client itself — fullscreen, screenshot, reload — so they can't be stolen.</summary>
    public static readonly Key[] Reserved = [Key.F1, Key.F2, Key.F4, Key.F8, Key.F11, Key.F12];

    /// <summary>
    /// Omitted keys default to 0, which is Key.None; Is and Held treat None as an empty seat that
    /// never matches.
    /// </summary>
    public sealed record Action(string Id, int Tab, string Name, Key Key1 = 0, Key Key2 = 0);

    /// <summary>
    /// The quick-slot row maps slots 1 to 9 to Key1 through Key9 via Key0 + i, slot 10 to Key0,
    /// slot 11 to Minus and slot 12 to Equal, following the number row. Quick pages 1 to 10 start
    /// with no keys.
    /// </summary>
    public static readonly Action[] All =
    [
        new("toggle_menu",    0, "Toggle the ESC menu", Key.Escape),
        new("toggle_chat",    0, "Focus chat / send"),
        new("inventory",      2, "Inventory",           Key.I),
        new("equipment",      2, "Character",           Key.O),
        new("skills",         2, "Skill",               Key.K),
        new("status",         2, "Status",              Key.P),
        // the other actions the game reads: moving (tab 0), camera and targets (1), windows (2), the quick bar (3)
        new("forward", 0, "Move forward", Key.W), new("backward", 0, "Move back", Key.S),
        new("left", 0, "Step left", Key.A), new("right", 0, "Step right", Key.D),
        new("turn_left", 0, "Turn left", Key.Q), new("turn_right", 0, "Turn right", Key.E),
        new("jump", 0, "Jump", Key.Space), new("run", 0, "Run", Key.Shift), new("autorun", 0, "Walk on its own", Key.R),
        new("sit", 0, "Sit", Key.Insert), new("stance", 0, "Stance"), new("combat", 0, "Combat mode"),
        new("act", 0, "Attack / talk", Key.F), new("loot", 0, "Pick up", Key.Z), new("loot_all", 0, "Pick up all"),
        new("auto_battle", 0, "Auto battle"), new("stop_attack", 0, "Stop attacking"), new("swap_weapon", 0, "Swap weapon set", Key.G),
        new("cam_left", 1, "Camera left", Key.Left), new("cam_right", 1, "Camera right", Key.Right),
        new("cam_up", 1, "Camera up", Key.Up), new("cam_down", 1, "Camera down", Key.Down),
        new("zoom_in", 1, "Zoom in", Key.Pageup), new("zoom_out", 1, "Zoom out", Key.Pagedown), new("reset_camera", 1, "Reset camera", Key.Home),
        new("target_npc", 1, "Target the nearest NPC", Key.F8), new("target_next_npc", 1, "Next NPC", Key.Tab), new("target_prev_npc", 1, "Previous NPC"),
        new("target_player", 1, "Target the nearest player"), new("target_nearest", 1, "Target the nearest"), new("target_farthest", 1, "Target the farthest"),
        new("target_self", 1, "Target yourself"), new("lock_target", 1, "Lock the target"),
        new("target_party_1", 1, "Target party member 1"), new("target_party_2", 1, "Target party member 2"),
        new("target_party_3", 1, "Target party member 3"), new("target_party_4", 1, "Target party member 4"),
        new("hide_players", 1, "Hide other players"), new("photo_mode", 1, "Photo mode"), new("screenshot", 1, "Screenshot", Key.Print),
        new("weapons", 2, "Weapons", Key.U), new("quests", 2, "Quests", Key.L), new("emotes", 2, "Emotes"), new("map", 2, "World map", Key.M),
        new("community", 2, "Community"), new("history", 2, "Chat history"), new("whisper", 2, "Whisper"),
        new("menu_bar", 2, "Menu bar"), new("pet_panel", 2, "Pet"),
        .. Enumerable.Range(1, 12).Select(i => new Action($"slot{i}", 3, $"Quick slot {i}", i < 10 ? Key.Key0 + i : i == 10 ? Key.Key0 : i == 11 ? Key.Minus : Key.Equal)),
        new("page_next", 3, "Next quick page"), new("page_prev", 3, "Previous quick page"),
        .. Enumerable.Range(1, 10).Select(i => new Action($"page_{i}", 3, $"Quick page {i}")),
    ];

    private const string File = "user://keys_v2.json";

    /// <summary>
    /// Is reads indexes 0 and 1 directly, so every array here needs at least two entries. Defaults
    /// always builds two, and Load accepts only saved entries of exactly two.
    /// </summary>
    private static Dictionary<string, Key[]> _keys;

    /// <summary>
    /// Each call builds fresh arrays, so a caller can edit the result without touching the live
    /// map.
    /// </summary>
    public static Dictionary<string, Key[]> Defaults() =>
        All.ToDictionary(a => a.Id, a => new[] { a.Key1, a.Key2 });

    /// <summary>
    /// The arrays are cloned so that a settings screen can edit this copy and only apply it through
    /// Set.
    /// </summary>
    public static Dictionary<string, Key[]> Current() =>
        _keys.ToDictionary(p => p.Key, p => (Key[])p.Value.Clone());

    public static void Set(Dictionary<string, Key[]> keys)
    {
        // The caller's dictionary becomes the live map itself, so later edits to it take effect
        // immediately but are not saved until Set runs again.
        _keys = keys;
        using var f = FileAccess.Open(File, FileAccess.ModeFlags.Write);
        if (f == null) return;    // the file can't be opened — the bindings just don't persist
        // Keys are written as their numeric enum values, which Load casts back to Key.
        f.StoreString(JsonSerializer.Serialize(keys.ToDictionary(p => p.Key, p => p.Value.Select(k => (long)k).ToArray())));
    }

    public static void Load()
    {
        // Defaults are installed first, so any action that is absent from the file, or any file
        // that cannot be read, ends up with its built-in keys.
        _keys = Defaults();
        if (!FileAccess.FileExists(File)) return;
        try
        {
            // If the JSON is malformed, an exception is thrown here before any entry is applied,
            // and the catch below leaves pure defaults.
            var map = JsonSerializer.Deserialize<Dictionary<string, long[]>>(FileAccess.GetFileAsString(File));
            // A file containing only null deserializes to null and is treated as empty. Ids that
            // are not in All, and arrays whose length is not two, are skipped.
            foreach (var (id, seats) in map ?? new Dictionary<string, long[]>())
                if (_keys.ContainsKey(id) && seats.Length == 2)
                    _keys[id] = seats.Select(k => (Key)k).ToArray();
        }
        catch (JsonException) { }
    }

    /// <summary>True when the event is one of the keys bound to this action.</summary>
    public static bool Is(string id, InputEventKey e)
    {
        // The layout-mapped keycode is preferred, and the physical keycode is used only when the
        // event reports none.
        var code = e.Keycode == Key.None ? e.PhysicalKeycode : e.Keycode;
        // An event that resolves to Key.None is rejected first, so it can never match an action's
        // empty seat.
        return code != Key.None && _keys.TryGetValue(id, out var k) && (k[0] == code || k[1] == code);
    }

    /// <summary>True while either bound key is pressed.</summary>
    public static bool Held(string id) =>
        _keys.TryGetValue(id, out var k) && k.Any(key => key != Key.None && Input.IsKeyPressed(key));

    /// <summary>A short readable name for a key ("K", "Ins", "Num+", "F5").</summary>
    public static string Label(Key k) => k switch
    {
        Key.None        => "",
        >= Key.Kp0 and <= Key.Kp9 => $"Num{k - Key.Kp0}",
        Key.KpEnter     => "NumEnter",
        Key.Insert      => "Ins",
        Key.Delete      => "Del",
        Key.Print       => "PrintScreen",
        Key.QuoteLeft   => "~",
        Key.Minus       => "-",
        Key.Equal       => "=",
        Key.BracketLeft => "[",
        Key.BracketRight => "]",
        Key.Backslash   => "\\",
        Key.Semicolon   => ";",
        Key.Apostrophe  => "'",
        Key.Comma       => ",",
        Key.Period      => ".",
        Key.Slash       => "/",
        Key.KpSubtract  => "Num-",
        Key.KpAdd       => "Num+",
        Key.KpMultiply  => "Num*",
        Key.KpDivide    => "Num/",
        Key.KpPeriod    => "Num.",
        _ => OS.GetKeycodeString(k),
    };
}
