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

    public sealed record Action(string Id, int Tab, string Name, Key Key1 = 0, Key Key2 = 0);

    public static readonly Action[] All =
    [
        new("toggle_menu",    0, "Toggle the ESC menu", Key.Escape),
        new("toggle_chat",    0, "Focus chat / send"),
        new("toggle_inv",     0, "Inventory",           Key.I),
        new("toggle_storage", 0, "Character",           Key.O),
        new("toggle_skill",   0, "Skill",               Key.K),
        new("toggle_status",  0, "Status",              Key.P),
    ];

    private const string File = "user://keys_v2.json";

    private static Dictionary<string, Key[]> _keys;

    public static Dictionary<string, Key[]> Defaults() =>
        All.ToDictionary(a => a.Id, a => new[] { a.Key1, a.Key2 });

    public static Dictionary<string, Key[]> Current() =>
        _keys.ToDictionary(p => p.Key, p => (Key[])p.Value.Clone());

    public static void Set(Dictionary<string, Key[]> keys)
    {
        _keys = keys;
        using var f = FileAccess.Open(File, FileAccess.ModeFlags.Write);
        if (f == null) return;    // the file can't be opened — the bindings just don't persist
        f.StoreString(JsonSerializer.Serialize(keys.ToDictionary(p => p.Key, p => p.Value.Select(k => (long)k).ToArray())));
    }

    public static void Load()
    {
        _keys = Defaults();
        if (!FileAccess.FileExists(File)) return;
        try
        {
            var map = JsonSerializer.Deserialize<Dictionary<string, long[]>>(FileAccess.GetFileAsString(File));
            foreach (var (id, seats) in map ?? new Dictionary<string, long[]>())
                if (_keys.ContainsKey(id) && seats.Length == 2)
                    _keys[id] = seats.Select(k => (Key)k).ToArray();
        }
        catch (JsonException) { }
    }

    /// <summary>True when the event is one of the keys bound to this action.</summary>
    public static bool Is(string id, InputEventKey e)
    {
        var code = e.Keycode == Key.None ? e.PhysicalKeycode : e.Keycode;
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
