using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Godot;

namespace RO2;

/// <summary>NPC dialog text, read from the client's strings/dialog.tbl: the
/// whole definition of navi 0 as JSON from AWF.DATA, decoded once. Rows are a
/// page's lines; <FREE color=0xAARRGGBB> marks colored spans and <BR> splits a
/// page in two. Dialog and Command rows are the choices a line offers</summary>
public static class NpcText
{
    public sealed record Page(string Text, Choice[] Choices);

    public sealed record Choice(int Dialog, string Text);

    const string File = "res://assets/npc/dialogs.json";

    static Dictionary<string, JsonElement>? _all;

    /// <summary>Dialog number → its pages</summary>
    public static Page[] Get(int dialog)
    {
        // The table loads on the first call only. A missing file or a JSON null leaves an empty
        // table, and that result stays cached.
        _all ??= FileAccess.FileExists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(
                  FileAccess.GetFileAsString(File))
              ?? new Dictionary<string, JsonElement>()
            : new Dictionary<string, JsonElement>();
        // Keys are the dialog number in decimal; an unknown dialog gives no pages.
        if (!_all.TryGetValue(dialog.ToString(), out var dialogPages)) return [];
        var pages = new List<Page>();
        foreach (var page in dialogPages.EnumerateArray())
        {
            var text = new StringBuilder();
            var choices = new List<Choice>();
            foreach (var part in page.EnumerateArray())
            {
                string line = part.TryGetProperty("text", out var t) ? t.GetString() ?? "" : "";
                // client-side tokens become the game language's own table keys
                line = Loc.T(line);
                // The bbcode form goes into the page text; a choice takes the tag-free line
                // instead.
                string spans = Colored(line);
                if (part.TryGetProperty("choice", out var choice))
                    choices.Add(new Choice(choice.GetInt32(), Clean(line)));
                else if (part.TryGetProperty("br", out _))
                    text.Append('\n');
                else
                    text.Append(spans);
            }
            // Newlines from <BR> at the start or end would leave blank lines, so they are trimmed.
            pages.Add(new Page(text.ToString().Trim('\n'), choices.ToArray()));
        }
        return pages.ToArray();
    }

    /// <summary>The line with its <FREE> tags dropped, the plain label</summary>
    static string Clean(string s) => Regex.Replace(s, @"</?FREE[^>]*>", "");

    /// <summary><FREE color=0xAARRGGBB> as the HUD's bbcode tags</summary>
    static string Colored(string s)
    {
        // a literal "[" in the text would open a bbcode tag
        s = s.Replace("[", "[lb]");
        // Only the RRGGBB digits are kept and alpha is dropped: 0xFF33CC66 becomes
        // [color=#33CC66].
        s = Regex.Replace(s, @"<FREE color=0x[0-9a-fA-F]{2}([0-9a-fA-F]{6})>",
            "[color=#$1]");
        return Regex.Replace(s, @"</FREE>", "[/color]");
    }
}
