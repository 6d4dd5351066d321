/*
 * Builds the world-map place labels, positions the player marker and quest-giver dots on that map,
 * and drives zone-entry alerts and announcement banners. Each frame TickZoneAlerts first runs
 * PlaceWayBeacons, which resets the zone state and reopens the map effects whenever the map's
 * Actors node changes. At most every quarter second it then asks the parent's map_audio object for
 * the zone under the player. When that zone changes to a nonzero one, it shows the text found in a
 * JSON file that is loaded once on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Fx;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    void BuildWorldMapLabels()
    {
        // Labels from the previous build are freed first, so repeated calls don't stack
        // duplicates.
        foreach (var child in _worldMapLabels.GetChildren())
            child.QueueFree();

        var panel = _worldMapLabels.Size;
        var font = ThemeDB.FallbackFont;

        foreach (var entry in (Godot.Collections.Array)WorldMapTable["labels"])
        {
            var data = (Godot.Collections.Dictionary)entry;
            // Label ids carry the map id in all but their last digit: id 1234 belongs to map 123.
            if (data["id"].AsInt32() / 10 != _mapInfoId)
                continue;

            // An out-of-range font index falls back to the first or last style.
            var style = WorldMapFonts[Mathf.Clamp(data["font"].AsInt32(), 0, WorldMapFonts.Length - 1)];
            // The separator is the literal two characters "/n", not a newline, and each line is
            // translated on its own.
            var lines = data["name"].AsString().Split("/n").Select(Loc.T).ToArray();
            float width = lines.Max(s => font.GetStringSize(s, fontSize: style.size).X);
            // The 4 per gap matches the line_spacing override set below, so the box fits the text
            // exactly.
            float height = lines.Length * font.GetHeight(style.size) + (lines.Length - 1) * 4;

            var source_box = new Rect2(data["x"].AsSingle(), data["y"].AsSingle(), data["w"].AsSingle(), data["h"].AsSingle());
            // Source boxes are in a 512-unit space scaled to the panel: x 256 on a 1024-wide panel
            // becomes 512.
            var box = new Rect2(source_box.Position * panel / 512f, source_box.Size * panel / 512f);

            // align: 0-8, a 3x3 grid — 0 pins to the box's left/top, 1 to its right/bottom edge.
            int align = Mathf.Clamp(data["align"].AsInt32(), 0, 8);
            // Integer division picks the column and the remainder picks the row: align 5 gives X
            // 0.5 (5/3=1) and Y 1.0 (5%3=2), so the label is centred horizontally and sits on the
            // bottom edge.
            var frac = new Vector2(align / 3 * 0.5f, align % 3 * 0.5f);

            var label = new Godot.Label { Text = string.Join("\n", lines) };
            // The clamp keeps the label inside the panel, and Max(Zero) stops the upper bound
            // going negative when the label is larger than the panel.
            label.Position = (box.Position + (box.Size - new Vector2(width, height)) * frac).Clamp(Vector2.Zero, (panel - new Vector2(width, height)).Max(Vector2.Zero));
            label.HorizontalAlignment = frac.X == 0 ? HorizontalAlignment.Left : frac.X == 0.5f ? HorizontalAlignment.Center : HorizontalAlignment.Right;
            label.MouseFilter = Control.MouseFilterEnum.Ignore;
            label.Size = new Vector2(width, height);
            label.AddThemeFontSizeOverride("font_size", style.size);
            label.AddThemeColorOverride("font_color", style.fill);
            label.AddThemeColorOverride("font_outline_color", style.outline);
            label.AddThemeConstantOverride("outline_size", 3);
            label.AddThemeConstantOverride("line_spacing", 4);
            _worldMapLabels.AddChild(label);
        }
    }

    /// <summary>
    /// Linear map from the _minimapWorld rectangle to panel pixels using world X and Y, with Z
    /// ignored.
    /// </summary>
    Vector2 ToOriginalWorldMap(Vector3 ue) => new(
        (ue.X - _minimapWorld.Position.X) / _minimapWorld.Size.X * _worldMapLabels.Size.X,
        (ue.Y - _minimapWorld.Position.Y) / _minimapWorld.Size.Y * _worldMapLabels.Size.Y);

    void UpdateOriginalWorldMap()
    {
        _worldMapMe.Position = ToOriginalWorldMap(_me.FeetPos) - _worldMapMe.Size / 2;
        _worldMapMe.Rotation = _yaw + Mathf.Pi / 2f;

        var map = ((NetConnection)Server).CurrentMap;
        // Givers at the same position collapse into one dot, which is named after the first giver.
        var giverDots = World.Quests.Values
            .Where(q => q.State != QuestState.Done && q.GiverPos.HasValue && q.GiverMap == map)
            .GroupBy(q => q.GiverPos.Value)
            .Select(g => (ue: g.Key, name: g.First().Giver))
            .ToArray();
        // Icons past the giver count are hidden, and givers past the icon pool size are not drawn.
        for (int i = 0; i < _worldMapQuestIcons.Count; i++)
        {
            var dot = _worldMapQuestIcons[i];
            dot.Visible = i < giverDots.Length;
            if (dot.Visible)
            {
                dot.Position = ToOriginalWorldMap(giverDots[i].ue) - dot.Size / 2;
                dot.TooltipText = giverDots[i].name;
            }
        }
    }

    void TickZoneAlerts(float dt)
    {
        PlaceWayBeacons();

        // The zone query is throttled, but PlaceWayBeacons above still runs every frame.
        if ((_zoneCheck -= dt) > 0)
            return;

        _zoneCheck = .25f;

        var audio = ((Node)GetParent()).Get("map_audio").AsGodotObject();
        if (audio is null)
            return;
        // The zone is sampled 40 units above the feet on Z.
        int zone = audio.Call("zone_at", _me.FeetPos + new Vector3(0, 0, 40)).AsInt32();

        if (zone == _zone)
            return;

        _zone = zone;

        // Zone 0 still updates _zone but never shows an alert, so leaving a zone and re-entering
        // it alerts again.
        if (zone != 0 && ZoneText(((Node)GetParent()).Get("current_map").AsString(), zone) is string text)
            ShowZoneAlert(text, zone);
    }

    void PlaceWayBeacons()
    {
        var actors = World.MapRoot?.GetNodeOrNull("Actors");
        // The reset runs only when the Actors node differs from the last one seen. Clearing _zone
        // lets the first zone on the new map raise an alert.
        if (actors is not null && actors != _beaconsFor)
        {
            _beaconsFor = actors;
            _zoneTween?.Kill();
            if (_zoneAlert is not null)
                _zoneAlert.Visible = false;
            _zone = 0;
            _mapFx.Only = MapFxOnly;
            // Actors are registered only when Open succeeds.
            if (_mapFx.Open(World.MapRoot, World.Loader))
                foreach (Node child in actors.GetChildren())
                    _mapFx.AddActor(child);
        }

        _mapFx.Tick(_me.FeetPos, (float)GetProcessDeltaTime());
        WayBeacons = _mapFx.Active;
    }

    string ZoneText(string map, int zone)
    {
        // A missing or unparsable file leaves an empty cache, so the file is not read again.
        if (_zoneTexts is null)
        {
            _zoneTexts = new Dictionary<string, Dictionary<string, string>>();
            if (FileAccess.FileExists(ZoneAlertsFile)
                && Json.ParseString(FileAccess.GetFileAsString(ZoneAlertsFile)).AsGodotDictionary() is { } data)
            {
                foreach (var (section, value) in data)
                {
                    // Sections that are not dictionaries, or whose keys start with an underscore,
                    // are skipped.
                    if (value.VariantType != Variant.Type.Dictionary || section.AsString().StartsWith('_'))
                        continue;

                    var cells = new Dictionary<string, string>();
                    foreach (var (cell, cellText) in value.AsGodotDictionary())
                        cells[cell.AsString()] = cellText.AsString();
                    // Map keys are lowercased here and at lookup, so matching ignores case.
                    _zoneTexts[section.AsString().ToLowerInvariant()] = cells;
                }
            }
        }

        // An empty string counts the same as a missing entry, which suppresses the alert.
        if (!_zoneTexts.TryGetValue(map.ToLowerInvariant(), out var grid)
            || !grid.TryGetValue(zone.ToString(), out var text)
            || text == "")
            return null;

        return text;
    }

    void ShowAnnouncement(string text, string title = null, Color? color = null, float hold = 8f)
    {
        if (_announce is null)
        {
            _announce = new RichTextLabel
            {
                BbcodeEnabled = true,
                FitContent = true,
                ScrollActive = false,
                MouseFilter = Control.MouseFilterEnum.Ignore,
                AutowrapMode = TextServer.AutowrapMode.WordSmart
            };
            _announce.AddThemeFontSizeOverride("normal_font_size", 24);
            _announce.AddThemeFontSizeOverride("bold_font_size", 18);
            _announce.AddThemeColorOverride("default_color", Godot.Colors.White);
            _announce.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, 0.9f));
            _announce.AddThemeConstantOverride("outline_size", 6);
            _announce.AddThemeColorOverride("font_shadow_color", new Color(0, 0, 0, 0.5f));
            _announce.AnchorLeft = .2f; _announce.AnchorRight = .8f;
            _announce.AnchorTop = _announce.AnchorBottom = .2f;
            _uiLayer.Root.AddChild(_announce);
        }

        // Only the body is escaped; the title is inserted as BBCode. The colour defaults to
        // GmColor.
        _announce.Text = $"[center][color=#{(color ?? GmColor).ToHtml(false)}]" + (title ?? Loc.T("GM Notice")) + $"[/color]\n{RO2.UI.UiMessageList.Escape(text)}[/center]";
        _announce.Visible = true;
        _announce.MoveToFront();
        // The running tween is killed, so a new announcement restarts the sequence: 0.6 s fade in,
        // then the hold time, then 1 s fade out, then the label is hidden.
        _announceTween?.Kill();
        _announce.Modulate = new Color(1, 1, 1, 0);
        _announceTween = _announce.CreateTween();
        _announceTween.TweenProperty(_announce, "modulate:a", 1.0, 0.6);
        _announceTween.TweenInterval(hold);
        _announceTween.TweenProperty(_announce, "modulate:a", 0.0, 1f);
        _announceTween.TweenCallback(Callable.From(() => _announce.Visible = false));
    }
}
