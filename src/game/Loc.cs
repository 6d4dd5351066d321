using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Godot;
using RO2.UI;

namespace RO2;

/// <summary>
/// Client-side localization. Text is looked up in a per-language table loaded from
/// res://assets/lang/&lt;client language&gt;/*.json; numbers are matched as {0},{1}… slots and keys
/// holding {s} act as patterns. Anything not in the table passes through unchanged, and "en" is
/// never translated.
/// </summary>
public static class Loc
{
    private static string _lang = "";
    private static Dictionary<string, string> _table;
    private static readonly Regex Numbers = new(@"\d+(?:\.\d+)?");   // numbers become {0},{1}… slots
    private static readonly Regex Slot = new(@"\{(\d+)\}");

    /// <summary>The local character's name, substituted for {name} and highlighted by HighlightName.</summary>
    public static string PlayerName = "";
    private static readonly Regex SkillBook =
        new(@"^Skill:\s*(.+?)(?:\s+LV\s*(\d+))?\s*$", RegexOptions.IgnoreCase);

    /// <summary>Item names of the form "Skill: &lt;name&gt; [Lv &lt;n&gt;]": translate the name, keep the
    /// level. Anything else goes through T.</summary>
    public static string ItemName(string name)
    {
        var m = SkillBook.Match(name ?? "");
        if (!m.Success) return T(name);
        var skill = T(m.Groups[1].Value.Trim());
        return m.Groups[2].Success ? skill + " " + T("Lv") + m.Groups[2].Value : skill;
    }

    /// <summary>Expand {name} to the local character's name. Applied after translating.</summary>
    private static string WithName(string text) =>
        text.Contains("{name}") ? text.Replace("{name}", PlayerName) : text;

    /// <summary>The colour HighlightName wraps the local character's name in.</summary>
    public const string NameColor = "b3e6ff";

    /// <summary>
    /// The lookarounds stop the name from matching inside a longer word.
    /// </summary>
    public static string HighlightName(string text) =>
        PlayerName == "" ? text
            : Regex.Replace(text, @"(?<!\w)" + Regex.Escape(PlayerName) + @"(?!\w)",
                            $"[color=#{NameColor}]{PlayerName}[/color]");

    /// <summary>Translate text and expand {name}; null becomes an empty string.</summary>
    public static string T(string text) => WithName(Translate(text));

    private static string Translate(string text)
    {
        if (string.IsNullOrEmpty(text) || RoUi.Language == "en") return text ?? "";
        var t = Table();
        var exact = Lookup(t, text.Trim());
        if (exact != null) return exact;
        // multi-line text: localize each line on its own
        if (text.Contains('\n'))
        {
            var lines = text.Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                var s = lines[i].Trim();
                if (s.Length == 0) continue;
                var tr = Lookup(t, s);
                // A translated line loses its surrounding whitespace, while an unmatched line
                // keeps it.
                if (tr != null) lines[i] = tr;
            }
            return string.Join("\n", lines);
        }
        return text;
    }

    /// <summary>Exact, numbered-form and {s}-pattern lookup; null when nothing matches.</summary>
    private static string Lookup(Dictionary<string, string> t, string text)
    {
        if (t.TryGetValue(text, out var full)) return full;
        var nums = new List<string>();
        // Each number becomes a slot in order, e.g. "Deal 12 for 3.5s" becomes "Deal {0} for {1}s"
        // with nums ["12","3.5"].
        var form = Numbers.Replace(text, m => { nums.Add(m.Value); return "{" + (nums.Count - 1) + "}"; });
        // With no numbers the form equals the text, which the exact lookup already tried.
        if (nums.Count > 0 && t.TryGetValue(form, out var numForm))
            return Splice(numForm);
        foreach (var (re, template) in _patterns)
        {
            var m = re.Match(form);
            if (m is { Success: true })
                return Splice(t[template].Replace("{s}", T(Splice(m.Groups[1].Value))));
        }
        return null;

        // Substitute the numbers back in by slot; a slot beyond the captured numbers stays as it is.
        string Splice(string s) => Slot.Replace(s,
            m => int.Parse(m.Groups[1].Value) is var i && i < nums.Count ? nums[i] : m.Value);
    }

    /// <summary>Localize a format string, then format it with the invariant culture.</summary>
    public static string F(string template, params object[] args) =>
        string.Format(CultureInfo.InvariantCulture, T(template), args);

    /// <summary>Marker for export scanning: a literal a generated label builds at runtime (str(x)+"…"),
    /// so the key extractor sees these strings in the client source. Returns its argument unchanged.</summary>
    public static string N(string text) => text;

    private static readonly List<(Regex Re, string Key)> _patterns = new();

    private static Dictionary<string, string> Table()
    {
        // The cache is keyed on the language, so changing RoUi.Language reloads the table on the
        // next lookup.
        if (_table != null && _lang == RoUi.Language) return _table;
        _lang = RoUi.Language;
        _table = new Dictionary<string, string>();
        // res://: the .json files are read through Godot's own resource loader
        var dir = "res://assets/lang/" + _lang;
        var da = DirAccess.Open(dir);
        if (da != null)
            foreach (var f in da.GetFiles())
                if (f.EndsWith(".json") &&
                    Json.ParseString(FileAccess.GetFileAsString(dir + "/" + f)).AsGodotDictionary() is { } m)
                    foreach (var (k, v) in m)
                        if (v.AsString() is { Length: > 0 } s) _table[k.AsString().Trim()] = s;
        // Patterns are rebuilt after the table is filled, because Lookup indexes the table with
        // each pattern's key.
        _patterns.Clear();
        foreach (var k in _table.Keys)
            if (k.Contains("{s}"))
                _patterns.Add((new Regex("^" + Regex.Escape(k).Replace(@"\{s}", "(.+?)") + "$"), k));
        return _table;
    }
}
