using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>
    /// Positions every modern HUD element in the viewport's size, then applies offsets and forces a
    /// refresh. Does nothing unless the modern HUD exists and modern mode is on.
    /// </summary>
    private void LayoutModernHud()
    {
        // There's no window chrome, so every element is positioned in the viewport's own coordinates.
        if (_mh == null || !Modern) return;
        Vector2 vp = _uiLayer.Root.Size;
        float SW = vp.X, SH = vp.Y;
        var pad = new Vector2(14f, 10);
        // A portrait frame replaces the ring layout below and is placed by its own method.
        if (_mhFrame != null) { LayoutPortraitFrame(); }
        else
        {
            // Top-left vitals.
            Set(_mhHp, pad + new Vector2(60, 22), new Vector2(256, 22));
            Set(_mhSp, pad + new Vector2(60, 46), new Vector2(218, 16));
            Set(_mhLp, pad + new Vector2(94, 64), new Vector2(60, 13));
            Set(_mhNameBg, pad + new Vector2(90, -4), new Vector2(200, 26));
            Set(_mhName, pad + new Vector2(102, -4), new Vector2(188, 26));
            // The readouts start on the value.
            _mhHp.TextLeft = 34; _mhSp.TextLeft = 34;
            // The portrait ring, with the photo clipped inside it and the level badge on its rim.
            Set(_mhFaceRing, pad, new Vector2(92, 92));

            Set(_mhFaceClip, pad + new Vector2(6, 6), new Vector2(80, 80));
            // Uses the same corner and size as the clip, so the photo lines up with the round cut.
            PlaceFace(pad + new Vector2(6, 6), 80f);
            Set(_mhLevel, pad + new Vector2(64, 64), new Vector2(30, 30));
            PlaceAt(_infoMe, pad + new Vector2(96, 104));
        }
        // The minimap stack around the ring in the top-right corner: map layer, points, ring and its buttons.
        var ring = new Vector2(SW - 62f, 60f);
        // The layer map is optional. When present it is forced to 96x96, centred on the ring like
        // the points.
        if (_minimap.Get<Control>("layermap") is Control lm)
            PlaceAt(lm, ring - new Vector2(96f, 96f) / 2f, new Vector2(96f, 96f));
        PlaceAt(_minimap.Get<Control>("minimap_points"), ring - new Vector2(96f, 96f) / 2f);
        // These are placed with SetGlobal, so their positions are in root coordinates whatever
        // their parent. The ring is 108 wide, so half of it (54) centres it: with SW 1280 the ring
        // centre is (1218, 60) and its box starts at (1164, 6).
        SetGlobal(_mhMapRing, ring - new Vector2(54f, 54f), new Vector2(108f, 108f));
        SetGlobal(_mhNorth, ring + new Vector2(-11f, -61f), new Vector2(22f, 22f));
        SetGlobal(_mhZoom, ring + new Vector2(30, 30), new Vector2(24, 24));
        SetGlobal(_mhZoomOut, ring + new Vector2(-54, 30), new Vector2(24, 24));
        SetGlobal(_mhOpenMap, ring + new Vector2(-56f, -56f), new Vector2(28f, 28f));
        _mhZoom.TooltipText = Loc.T("Zoom in");
        // Map name, clock and day/time below the ring.
        Set(_mhMapName, new Vector2(SW - 260, 116), new Vector2(250, 18));
        Set(_mhClock, new Vector2(SW - 150, 133), new Vector2(44, 44));
        Set(_mhTime, new Vector2(SW - 104, 135), new Vector2(92, 20));
        Set(_mhDay, new Vector2(SW - 104, 154), new Vector2(92, 18));
        // Menu tab, which shows or hides the icon row.
        Set(_mhIconsTab, new Vector2(SW - 140, 14), new Vector2(22, 48));
        _mhIconsTab.Left = !_mhIconsOpen;
        _mhIconsTab.TooltipText = Loc.T(_mhIconsOpen ? "Hide menu" : "Show menu");
        _mhIconsTab.QueueRedraw();
        _mhIcons.Visible = _mhIconsOpen;
        // The icon row is right-aligned, ending left of the minimap ring.
        float iconRight = SW - 150f, iconW = (MhButtons.Length - 1) * MhIconStep + MhIcon;
        Set(_mhIcons, new Vector2(iconRight - iconW, 14), new Vector2(iconW, 36));
        // The line under the icons, with a tick at each one.
        Set(_mhLine, new Vector2(-18, 42), new Vector2(iconW + 36, 8));
        // A tick sits at i*MhIconStep + 36 in the line's own space. The first 18 offsets the
        // line's start 18 px left of the row.
        _mhLine.Ticks = Enumerable.Range(0, MhButtons.Length).Select(i => 18f + i * MhIconStep + 18).ToArray();
        _mhLine.QueueRedraw();
        // Quest tracker tab on the right edge.
        Set(_mhQuestTab, new Vector2(SW - 22, 170), new Vector2(22, 44));
        _mhQuestTab.Left = !_mhQuestsOpen;
        _mhQuestTab.TooltipText = Loc.T(_mhQuestsOpen ? "Hide quests" : "Show quests");
        _mhQuestTab.QueueRedraw();
        // Bottom centre: page button, quickbar (10 slots) and the two hand slots.
        float barW = 406, handW = 86, barHand = 56, barTotal = 32 + 6 + barW + 4 + handW;
        float barLeft = Mathf.Round((SW - barTotal) / 2f);
        // Bottom of the viewport.
        float barTop = SH - MhHotbarTop;
        // This centres the 32 px page button in the 56 px bar, 12 px from its top.
        Set(_mhPage, new Vector2(barLeft, barTop + (barHand - 32) / 2f), new Vector2(32, 32));
        var barX = barLeft + 32 + 6;
        var slotsPos = new Vector2(barX, barTop);
        var handsPos = new Vector2(barX + barW + 4, barTop);
        Set(_mhSlots, slotsPos, new Vector2(barW, barHand));
        Set(_mhHands, handsPos, new Vector2(handW, barHand));
        // These rects must match the PlaceAt offsets below. Ten slots 40 apart end at 5 + 9*40 +
        // 36 = 401, inside the 406 bar. The two hand slots end at 81, inside 86.
        _mhSlots.Slots = Enumerable.Range(0, 10).Select(i => new Rect2(5f + i * 40, 5f, 36, 36)).ToArray();
        _mhHands.Slots = Enumerable.Range(0, 2).Select(i => new Rect2(5f + i * 40, 5f, 36, 36)).ToArray(); _mhSlots.KeysAt = 41f;
        _mhSlots.QueueRedraw(); _mhHands.QueueRedraw();
        int b = 0;
        // Order matters: the first ten controls go to the quickbar, any after that to the hand
        // slots, at index b-10.
        foreach (var s in MhSlotsAndHands())
        {
            var at = b < 10 ? slotsPos : handsPos;
            var i = b < 10 ? b : b - 10;
            PlaceAt(s, at + new Vector2(5f + i * 40, 5f));
            b++;
        }
        // Experience bar along the bottom edge, with the home stone in its middle.
        float xpH = 39;
        // The bar starts 106 px left of barLeft and is 212 px wider than barTotal, so it overhangs
        // both ends by 106 and stays centred under the quickbar.
        Set(_mhXp, new Vector2(barLeft - 16 - 90, SH - 4 - xpH), new Vector2(barTotal + 32 + 180, xpH));
        _mhXp.Gap = 46; _mhXp.QueueRedraw();
        var home = _homePoint.Get<Control>("home");
        if (home != null)
        {
            // This is the horizontal centre of the quickbar group and the vertical middle of the
            // experience bar.
            var c = new Vector2(barLeft + barTotal / 2f, SH - 4f - xpH / 2f);
            PlaceAt(home, c - home.Size / 2);
            Set(_mhHomeRing, c - new Vector2(MhStone, MhStone) / 2, new Vector2(MhStone, MhStone));
        }
        // The chat gets the experience bar's left edge as its limit.
        LayoutModernChat(SH, barLeft - 16 - 90);
        LayoutModernQuests();
        LayoutModernParty();
        if (_durAlarm != null) PlaceAt(_durAlarm, new Vector2(SW - 91.2f - 14, SH - 88 - 14));
        PlaceWeaponAlarm();
        PlaceMailAlarm();
        // Runs after every base position is set, just before the forced refresh fills in the
        // values.
        ApplyHudOffsets();
        UpdateModernHud(0, true);
    }

    /// <summary>Bounds of what a frame actually draws: the union of its sized child controls (tooltips
    /// excluded), in the frame's unscaled coordinates; the frame's own size when it has none.</summary>
    private static Rect2 ContentRect(Control frame)
    {
        // Child rects are measured in global space, then shifted by the frame's origin and divided
        // by its scale. At scale 2, a child 40 px wide globally counts as 20.
        var origin = frame.GetGlobalRect().Position;
        var s = frame.GetGlobalTransform().Scale;
        Rect2? r = null;
        foreach (var n in frame.FindChildren("*", "Control"))
            if (n is Control c && c.Size.X > 1 && c.Size.Y > 1 && !((string)n.Name).StartsWith("tooltip"))
            {
                var g = c.GetGlobalRect();
                var cr = new Rect2((g.Position - origin) / s, g.Size / s);
                // The first rect seeds the union and later ones merge into it.
                r = r?.Merge(cr) ?? cr;
            }
        return r ?? new Rect2(Vector2.Zero, frame.Size);
    }

    /// <summary>Places a control at a point given in <see cref="_uiLayer"/>'s root coordinates, converted
    /// to a global position.</summary>
    private void SetGlobal(Control c, Vector2 pos, Vector2 size)
    {
        c.Size = size;
        c.GlobalPosition = _uiLayer.Root.GetGlobalTransform() * pos;
    }

    /// <summary>Places the portrait over a circle at the given corner: as wide as the circle, taller,
    /// and lifted so it reaches above it.</summary>
    private void PlaceFace(Vector2 corner, float diameter)
    {
        // For a diameter of 80 the photo is 80x108 and starts 28 px above the corner.
        if (_mhFace != null) Set(_mhFace, corner - new Vector2(0, diameter * 0.35f), new Vector2(diameter, diameter * 1.35f));
    }

    private static void Set(Control c, Vector2 pos, Vector2 size) { c.Position = pos; c.Size = size; }

    /// <summary>Records the player's HP and refreshes the modern HUD right away.</summary>
    private void ModernHp(int hp, int maxHp)
    {
        // The max is kept at least 1 so the HP fill ratio never divides by zero.
        _mhHpNow = hp; _mhHpMax = Math.Max(maxHp, 1);
        if (_mh != null && Modern) UpdateModernHud(0, true);
    }

    /// <summary>Refreshes the modern HUD: the damage tint every frame, the rest at most four times a
    /// second unless forced.</summary>
    private void UpdateModernHud(float dt, bool now = false)
    {
        // While the HUD is hidden, nothing updates, not even the throttle timer.
        if (_mh == null || !_mh.Visible) return;
        TickStillFace(dt);
        // Tint the portrait red while the damage flash lasts.
        _mhFaceClip.Modulate = Colors.White.Lerp(new Color(1, 0.25f, 0.25f), (float)_flash);
        if (_mhFace != null) _mhFace.Modulate = _mhFaceClip.Modulate;
        _mhTimer -= dt;
        // A forced call skips the 0.25 s throttle but still resets it below.
        if (_mhTimer > 0 && !now) return;
        _mhTimer = 0.25f;
        // LayoutModernHud ends with a forced call, and forced calls skip this check, so the two
        // never loop.
        if (_hudPending && !now) { LayoutModernHud(); return; }
        if (_mq.Visible) LayoutModernQuests();
        var st = World.OwnStats;
        _mhHp.Value = (float)_mhHpNow / _mhHpMax;
        _mhHp.Label = $"{_mhHpNow} / {_mhHpMax}";
        _mhHp.QueueRedraw();
        if (st != null)
        {
            _mhSp.Value = (float)st.Sp / Math.Max(st.MaxSp, 1);
            _mhSp.Label = $"{st.Sp} / {st.MaxSp}";
            // Five LP pips; the first st.Lp of them show.
            for (int i = 0; i < 5; i++) _mhLp.GetChild<Control>(i).Visible = i < st.Lp;
            _mhLevel.Text = $"{st.Clv}";
            // With no next threshold the bar is full and the amount text is empty.
            _mhXp.Value = st.CxpNext > 0 ? (float)st.Cxp / st.CxpNext : 1;
            _mhXp.CxpAmount = st.CxpNext > 0 ? $"{st.Cxp} / {st.CxpNext}" : "";
            _mhXp.Job = st.JxpNext > 0 ? (float)st.Jxp / st.JxpNext : 1;
            _mhXp.JxpAmount = st.JxpNext > 0 ? $"{st.Jxp} / {st.JxpNext}" : "";
            // Stat points to spend.
            _mhDots["status"].Visible = st.StatPoints > 0;
        }
        _mhName.Text = World.OwnName;
        // The map's name, taken from the minimap's title.
        if (_minimap.Get<Control>("map_area_name")?.FindChild("text", false, false) is Label an && an.Text != _mhMapName.Text)
        { _mhMapName.Text = an.Text; RoUi.FitWidth(_mhMapName, 250); }
        _mhSp.QueueRedraw(); _mhLevel.QueueRedraw(); _mhXp.QueueRedraw();
        // A quest ready to hand in lights the quests dot.
        _mhDots["quests"].Visible = World.Quests.Values.Any(q => q.State == QuestState.Ready);
        _mhPage.TooltipText = $"{Loc.T("Page")} {_quickPage + 1}";
        if (_mhPage.Text != $"{_quickPage + 1}") { _mhPage.Text = $"{_quickPage + 1}"; _mhPage.QueueRedraw(); }
        // The fraction of the hour becomes minutes: 13.5 gives h 13, mn 30, shown as 01:30 PM.
        // Hours 0 and 12 show as 12.
        var time = GameHour; int h = (int)time, mn = (int)(time % 1f * 60);
        _mhTime.Text = $"{(h % 12 == 0 ? 12 : h % 12):00}:{mn:00} {(h < 12 ? "AM" : "PM")}";
        _mhDay.Text = Loc.T(WeekDays[GameDay]);
        var w = Weathers[Weather]; int hour = GameDay % 6 + 1;
        // `weather_0N` by day, `weather_night_<day><N>` at night.
        var icon = RoUi.Tex(time is >= 6 and < 18 ? $"weather_0{w.Item4}.png" : $"weather_night_{hour}{w.Item4}.png");
        if (icon != _mhClock.Icon) { _mhClock.Icon = icon; _mhClock.QueueRedraw(); }
    }

    // ---------- Modern NPC talk box --------------------------------------------------

    // The modern NPC talk panel: title bar, parchment text and option rows, shown in place of the
    // classic talk box, which keeps its click and keyboard wiring.
    private void BuildModernNpc(UiLayer layer)
    {
        // The host holds the classic box and select list, so MnSync can hide both with one flag.
        _mnHost = new Control { Name = "NpcClassic", MouseFilter = Control.MouseFilterEnum.Ignore };
        _mnHost.SetAnchorsPreset(Control.LayoutPreset.FullRect);
        layer.Root.AddChild(_mnHost);
        // Takes the classic box's place in the draw order.
        layer.Root.MoveChild(_mnHost, _npcBox.GetIndex());
        _npcBox.Reparent(_mnHost);
        _npcSelect.Reparent(_mnHost);
        // Added after the host, so it draws over it. Stop keeps clicks on the panel from reaching
        // the world.
        _mn = new MnPanel { Name = "ModernNpc", Visible = false, MouseFilter = Control.MouseFilterEnum.Stop };
        layer.Root.AddChild(_mn);
        _mnBody = new MarginContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mnBody.SetAnchorsPreset(Control.LayoutPreset.FullRect);
        _mnBody.AddThemeConstantOverride("margin_left", 26);
        _mnBody.AddThemeConstantOverride("margin_right", 22);
        _mnBody.AddThemeConstantOverride("margin_top", 14);
        _mnBody.AddThemeConstantOverride("margin_bottom", 18);
        _mn.AddChild(_mnBody);
        var outer = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        outer.AddThemeConstantOverride("separation", 10);
        _mnBody.AddChild(outer);
        var head = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        head.AddThemeConstantOverride("separation", 10);
        outer.AddChild(head);
        head.AddChild(new Control { CustomMinimumSize = new Vector2(RequestorShift, 0), MouseFilter = Control.MouseFilterEnum.Ignore });
        var titles = new VBoxContainer { SizeFlagsHorizontal = Control.SizeFlags.ExpandFill, MouseFilter = Control.MouseFilterEnum.Ignore };
        titles.AddThemeConstantOverride("separation", 0);
        head.AddChild(titles);
        _mnTitle = MnLabel(22, Colors.White);
        _mnSub = MnLabel(14, HudGold.Mid);
        titles.AddChild(_mnTitle);
        titles.AddChild(_mnSub);
        var x = new MnOption { Kind = MnOption.Glyph.Close, CustomMinimumSize = new Vector2(32, 32),
            SizeFlagsVertical = Control.SizeFlags.ShrinkBegin };
        x.Pressed += CloseNpcBox;
        head.AddChild(x);
        outer.AddChild(new MnRule { CustomMinimumSize = new Vector2(0, 2) });
        var paper = new MnTextBox { MouseFilter = Control.MouseFilterEnum.Ignore };
        outer.AddChild(paper);
        // Following is off so long text stays at the top. Pass lets the wheel scroll it while
        // other clicks go on up.
        _mnText = new RichTextLabel
        {
            BbcodeEnabled = true, ScrollActive = true, ScrollFollowing = false,
            ScrollFollowingVisibleCharacters = false, FitContent = false,
            AutowrapMode = TextServer.AutowrapMode.WordSmart,
            MouseFilter = Control.MouseFilterEnum.Pass,
            CustomMinimumSize = new Vector2(0, 90),
        };
        _mnText.AddThemeFontSizeOverride("normal_font_size", 16);
        _mnText.AddThemeColorOverride("default_color", new Color(0.9f, 0.92f, 0.96f));
        _mnText.AddThemeConstantOverride("line_separation", 4);
        _mnText.AddThemeConstantOverride("paragraph_separation", 10);
        paper.AddChild(_mnText);
        outer.AddChild(new MnRule { Diamond = true, CustomMinimumSize = new Vector2(0, 14) });
        _mnOptions = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mnOptions.AddThemeConstantOverride("separation", 8);
        outer.AddChild(_mnOptions);
        _mnEmblem = new MnEmblem { MouseFilter = Control.MouseFilterEnum.Ignore,
            Position = new Vector2(-48, -22), Size = new Vector2(96, 170) };
        _mn.AddChild(_mnEmblem);
    }

    private static Label MnLabel(int size, Color color)
    {
        // Clipped so a long title never widens the panel.
        var l = new Label { MouseFilter = Control.MouseFilterEnum.Ignore, ClipText = true };
        l.AddThemeFontSizeOverride("font_size", size);
        l.AddThemeColorOverride("font_color", color);
        l.AddThemeColorOverride("font_shadow_color", new Color(0, 0, 0, 0.85f));
        l.AddThemeConstantOverride("shadow_offset_x", 1);
        l.AddThemeConstantOverride("shadow_offset_y", 1);
        return l;
    }

    /// <summary>
    /// Mirrors the classic talk box each call: text, reveal ratio, options and size. It rebuilds
    /// the option rows only when their labels change.
    /// </summary>
    private void MnSync()
    {
        if (_mn == null) return;
        bool modern = Modern;
        _mnHost.Visible = !modern;
        bool show = modern && _npcBox.Visible;
        _mn.Visible = show;
        // Clearing both keys makes the next show redo the text and options.
        if (!show) { _mnSig = _mnSrc = ""; return; }
        if (_npcText.Text != _mnSrc) MnSetText(_npcText.Text);
        // This follows the classic box's reveal, letter by letter.
        _mnText.VisibleRatio = _npcText.VisibleRatio;
        var options = MnCurrentOptions();
        var sig = string.Join("|", options.ConvertAll(o => o.Item1));
        if (sig != _mnSig)
        {
            _mnSig = sig;
            // Removed at once so the old rows are not laid out next to the new ones until they are
            // freed.
            foreach (var k in _mnOptions.GetChildren()) { _mnOptions.RemoveChild(k); k.QueueFree(); }
            for (int i = 0; i < options.Count; i++)
            {
                var (label, glyph, icon, press) = options[i];
                var o = new MnOption { Text = label, Kind = glyph, Icon = icon, Primary = i == 0,
                    CustomMinimumSize = new Vector2(0, 44) };
                o.Pressed += press;
                _mnOptions.AddChild(o);
            }
        }
        // Height for the real line count, capped.
        var h = Mathf.Clamp(_mnText.GetContentHeight() + 4, MnTextMin, MnTextMax);
        if (!Mathf.IsEqualApprox(_mnText.CustomMinimumSize.Y, h)) _mnText.CustomMinimumSize = new Vector2(0, h);
        var vp = _uiLayer.Root.Size;
        var size = new Vector2(MnWidth, _mnBody.GetCombinedMinimumSize().Y);
        _mn.Size = size;
        // Right-aligned, never left of x 40. Vertically it sits at 16% of the height (115 on a 720
        // high view), kept 20 px above the bottom. The Max keeps the clamp range valid when the
        // panel is taller than the view.
        _mn.Position = new Vector2(Mathf.Max(40, vp.X - size.X - MnMarginRight),
            Mathf.Clamp(vp.Y * 0.16f, 30, Mathf.Max(30, vp.Y - size.Y - 20)));
    }

    /// <summary>Splits the talk text for the modern panel: a leading gold title becomes the heading with
    /// the npc's name under it; otherwise the npc's name heads a plain conversation.</summary>
    private void MnSetText(string src)
    {
        _mnSrc = src;
        // The name is empty when there is no talk npc, it has been freed, or it has no view.
        var name = _talkNpc != null && IsInstanceValid(_talkNpc) && World.ViewOf(_talkNpc) is { } view ? view.DisplayName : "";
        const string open = "[color=#ffb400]", close = "[/color]";
        var body = src;
        // A title is taken only when the text starts with this exact gold tag and has a closing
        // tag. Otherwise end stays -1.
        int end = src.StartsWith(open) ? src.IndexOf(close, StringComparison.Ordinal) : -1;
        bool quest = end > 0;
        if (quest)
        {
            // The title is a plain Label, so the BBCode escape [lb] is turned back into a bracket.
            _mnTitle.Text = src.Substring(open.Length, end - open.Length).Replace("[lb]", "[");
            _mnSub.Text = name;
            body = src.Substring(end + close.Length).TrimStart('\n');
        }
        else
        {
            _mnTitle.Text = name;
            _mnSub.Text = Loc.T("Conversation");
        }
        _mnSub.Visible = _mnSub.Text != "";
        _mnEmblem.Quest = quest;
        _mnEmblem.QueueRedraw();
        _mnText.Text = body;
        _mnText.ScrollToLine(0);
        // Scrolled again after a frame, once the new text has been laid out.
        _mnText.CallDeferred(RichTextLabel.MethodName.ScrollToLine, 0);
    }

    /// <summary>The options the modern panel shows: Continue while the text has more pages, then either
    /// the select box's choices or the visible question buttons.</summary>
    private List<(string, MnOption.Glyph, Godot.Texture2D, Action)> MnCurrentOptions()
    {
        var o = new List<(string, MnOption.Glyph, Godot.Texture2D, Action)>();
        if (_npcBox.Get<Control>("pagedown_button") is { Visible: true })
            o.Add((Loc.T("Continue"), MnOption.Glyph.Next, null, () => ShowNpcPage(_npcPage + 1)));
        // When the select box is visible, its choices replace the question buttons entirely.
        if (_npcSelect.Visible && _npcSelect.Get<UiList>("npc_selectbox") is { } list)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Copied because the loop variable is shared by every lambda made in the loop.
                int idx = i;
                var text = list.Items[i];
                var glyph = text == Loc.T(QuestAccept) ? MnOption.Glyph.Accept
                    : text == Loc.T(QuestDecline) ? MnOption.Glyph.Decline : MnOption.Glyph.Plain;
                // The glyph is matched on the full text, while the label drops its trailing dots.
                o.Add((text.TrimEnd('.'), glyph, null, () => PickNpcChoice(idx)));
            }
            return o;
        }
        // Buttons question_01 to question_11 map to zero-based indexes 0 to 10.
        for (int i = 1; i <= 11; i++)
        {
            var b = _npcBox.Get<BaseButton>($"question_{i:00}");
            if (b is not { Visible: true }) continue;
            int idx = i - 1;
            var label = b.GetNodeOrNull<Label>("caption")?.Text ?? b.TooltipText;
            var icon = b.GetChildren().Count > 0 && b.GetChild(0) is TextureRect tr ? tr.Texture : null;
            // When several TextureRect children exist, the last one found supplies the icon.
            foreach (Node n in b.GetChildren()) if (n is TextureRect t) icon = t.Texture;
            o.Add((label, MnOption.Glyph.Icon, icon, () => PickNpcButton(idx)));
        }
        return o;
    }
}
