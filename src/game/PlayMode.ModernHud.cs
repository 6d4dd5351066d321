/*
 * Builds and toggles an alternative "Modern" HUD that sits alongside the classic UI.
 * BuildModernHud creates the Modern controls once, under a hidden full-screen root. ApplyHudStyle
 * then switches styles by showing or hiding that root and the minimap overlays. The first switch
 * to Modern parks the classic controls through HideClassicFrames, which snapshots their anchors,
 * offsets, visibility and mouse filters into _classic, _classicHidden and _classicFilter.
 * RestoreClassic replays those snapshots and clears them, so each park and restore pair starts
 * fresh.
 */
using System.Linq;
using Godot;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
    private void BuildModernHud(UiLayer layer)
    {
        // The root ignores the mouse and starts hidden, so it neither draws nor blocks clicks
        // until ApplyHudStyle turns on the Modern style.
        _mh = new Control { Name = "ModernHud", MouseFilter = Control.MouseFilterEnum.Ignore, Visible = false };
        _mh.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        layer.Root.AddChild(_mh);
        // BELOW the classic windows in the draw order (AddChild appends — last draws on top).
        layer.Root.MoveChild(_mh, 0);
        _mhHp = new HudBar { MouseFilter = Control.MouseFilterEnum.Ignore, FontSize = 13,
            Top = new Color(1f, 0.33f, 0.30f), Bottom = new Color(0.6f, 0.03f, 0.06f) };
        _mhSp = new HudBar { MouseFilter = Control.MouseFilterEnum.Ignore, FontSize = 11,
            Top = new Color(0.36f, 0.9f, 1f), Bottom = new Color(0.03f, 0.30f, 0.80f) };
        // The classic portrait is looked up only if it is not cached yet; when it is missing, no
        // Modern face is built and _mhFace stays null.
        if (_myFace == null) _myFace = _infoMe.Get<UiPortrait>("chr_face");
        // The classic avatar, clipped into a rounded disc.
        _mhFaceClip = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore, ClipChildren = Control.ClipChildrenMode.AndDraw };
        _mhFaceClip.AddThemeStyleboxOverride("panel", new StyleBoxFlat
        {
            BgColor = new Color(0.08f, 0.12f, 0.20f), AntiAliasing = true,
            CornerRadiusTopLeft = 64, CornerRadiusTopRight = 64, CornerRadiusBottomLeft = 64, CornerRadiusBottomRight = 64,
        });
        if (_myFace != null)
            _mhFace = new UiPortrait(_myFace.Source)
            {
                FaceFrom = MhFaceFrom, FaceLift = MhFaceLift, FaceZoom = MhFaceZoom, PopTop = MhFacePop,
            };
        _mhFaceRing = new HudCircle { Fill = new Color(0.08f, 0.12f, 0.20f), RingWidth = 5f, MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhLevel = new HudCircle { RingWidth = 2.5f, FontSize = 13, MouseFilter = Control.MouseFilterEnum.Ignore };
        // Optional faceset frame art: when present the bars go plain and the ring hides.
        if (Godot.ResourceLoader.Exists(MhFramePath))
        {
            _mhFrame = new TextureRect
            {
                Texture = Godot.GD.Load<Texture2D>(MhFramePath), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
                StretchMode = TextureRect.StretchModeEnum.Scale, MouseFilter = Control.MouseFilterEnum.Ignore,
            };
            // With frame art present, both bars are switched to Plain and the face ring is hidden,
            // so the frame texture supplies the border instead.
            _mhHp.Plain = _mhSp.Plain = true;
            _mhFaceRing.Visible = false;
        }
        // _mhFrame and _mhFace may be null (no frame art, no portrait), so nulls are skipped;
        // array order is the draw order, putting the frame above the bars and face clip.
        foreach (Control c in new Control[] { _mhHp, _mhSp, _mhFaceClip, _mhFrame, _mhFace, _mhFaceRing, _mhLevel })
            if (c != null) _mh.AddChild(c);
        _mhFaceRing.Fill = new Color(0, 0, 0, 0);
        // The 5 LP pips, hidden until used.
        _mhLp = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhLp.AddThemeConstantOverride("separation", 2);
        // The pip textures are numbered gage_lp_step01 through gage_lp_step05; each pip is 10 px
        // wide and MhKeyRow tall.
        for (int k = 1; k <= 5; k++)
        {
            var pip = new TextureRect
            {
                Texture = Godot.GD.Load<Texture2D>($"res://assets/ui/image/gage_lp_step0{k}.png"),
                ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale,
                CustomMinimumSize = new Vector2(10, MhKeyRow),
                MouseFilter = Control.MouseFilterEnum.Ignore, Visible = false,
            };
            _mhLp.AddChild(pip);
        }
        _mh.AddChild(_mhLp);
        _mhIcons = new Control { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhLine = new HudLine { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhIcons.AddChild(_mhLine);
        for (int i = 0; i < MhButtons.Length; i++)
        {
            var (png, menu, key) = MhButtons[i];
            var b = new TextureButton { Name = png };
            b.TextureNormal = Godot.GD.Load<Texture2D>($"res://assets/ui/modern/{png}.png");
            b.IgnoreTextureSize = true;
            b.StretchMode = TextureButton.StretchModeEnum.KeepAspectCentered;
            b.Size = new Vector2(36, 36);
            // Buttons are 36 px wide on a 46 px pitch, leaving a 10 px gap; the third button (i =
            // 2) sits at x = 92.
            b.Position = new Vector2(i * 46, 0);
            b.FocusMode = Control.FocusModeEnum.None;
            b.MouseEntered += () => b.Modulate = new Color(1.25f, 1.2f, 1.05f);   // hover: warm tint
            b.MouseExited += () => b.Modulate = Colors.White;
            b.TooltipText = MhTooltip(menu, key);
            // A press forwards to the classic menu button of the same name.
            string target = menu;
            // The classic button is looked up by name when the press happens; if it is not found,
            // the null-conditional makes the press do nothing.
            b.Pressed += () => (_menuBar.Get<BaseButton>(target))?.EmitSignal(Godot.BaseButton.SignalName.Pressed);
            // Alert dot capping the icon's top-right.
            var dot = new HudDot { Size = new Vector2(11, 11), Position = new Vector2(27, -1), Visible = false, MouseFilter = Control.MouseFilterEnum.Ignore };
            b.AddChild(dot);
            // Dots are keyed by the icon's png name, so code that raises an alert finds the dot by
            // that name.
            _mhDots[png] = dot;
            _mhIcons.AddChild(b);
        }
        _mh.AddChild(_mhIcons);
        _mhIconsTab = new HudTab { Left = true };
        // Each press flips the open state and re-runs the layout, which reads _mhIconsOpen to
        // place the icon strip.
        _mhIconsTab.Pressed += () => { _mhIconsOpen = !_mhIconsOpen; LayoutModernHud(); };
        _mh.AddChild(_mhIconsTab);
        // Minimap overlays, hidden until the Modern style shows them.
        _mhMapRing = new HudCircle { Fill = new Color(0, 0, 0, 0), RingWidth = 5f, MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhNorth = new HudCircle { Text = "N", FontSize = 11, RingWidth = 2f, MouseFilter = Control.MouseFilterEnum.Ignore };
        // Zoom buttons: right-click reverses the direction.
        _mhZoom = new HudCircle { Glyph = HudCircle.Mark.Plus, RingWidth = 2f, Fill = new Color(0.05f, 0.07f, 0.12f, 0.85f) };
        // Left-click on the plus button calls MinimapZoom(-1), taking one MinimapZoomStep off
        // _minimapSize; right-click adds one. The minus button below does the opposite.
        _mhZoom.Pressed += b => MinimapZoom(b == MouseButton.Right ? 1 : -1);
        _mhZoomOut = new HudCircle { Glyph = HudCircle.Mark.Minus, RingWidth = 2f, Fill = new Color(0.05f, 0.07f, 0.12f, 0.85f), TooltipText = Loc.T("Zoom out") };
        _mhZoomOut.Pressed += b => MinimapZoom(b == MouseButton.Right ? -1 : 1);
        // Opens the world map.
        _mhOpenMap = new HudCircle { RingWidth = 2f, Fill = new Color(0.05f, 0.07f, 0.12f, 0.85f), IconScale = .7f,
            Icon = Godot.GD.Load<Texture2D>("res://assets/ui/modern/map.png"),
            TooltipText = MhTooltip("mainmenu_map", "map") };
        _mhOpenMap.Pressed += _ => ToggleWorldMap();
        // These overlays are parented to the classic minimap rather than to _mh, so they follow
        // the minimap; their visibility is switched separately through MhOverlays.
        foreach (Control c in new Control[] { _mhMapRing, _mhNorth, _mhZoom, _mhZoomOut, _mhOpenMap }) { c.Visible = false; _minimap.AddChild(c); }
        // Clock, date, map name and character name.
        _mhClock = new HudCircle { RingWidth = 2f, IconScale = .66f, IconTrim = true, MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhTime = MhLabel(14); _mhDay = MhLabel(12);
        _mhMapName = MhLabel(13); _mhMapName.HorizontalAlignment = HorizontalAlignment.Right;
        _mhName = MhLabel(17); _mhName.HorizontalAlignment = HorizontalAlignment.Left; _mhName.VerticalAlignment = VerticalAlignment.Center;
        // Behind the white name: a black gradient ribbon fading right.
        var strip = new Gradient();
        strip.Colors = new[] { new Color(0, 0, 0, 0.85f), new Color(0, 0, 0, 0.55f), new Color(0, 0, 0, 0f) };
        strip.Offsets = new[] { 0f, 0.45f, 1f };
        _mhNameBg = new TextureRect
        {
            Texture = new GradientTexture2D { Gradient = strip, Width = 128, Height = 4 },
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale,
            MouseFilter = Control.MouseFilterEnum.Ignore,
        };
        foreach (Control c in new Control[] { _mhClock, _mhTime, _mhDay, _mhMapName, _mhNameBg, _mhName })
            _mh.AddChild(c);
        // Moving the ribbon to the frame's index places it just beneath the frame in draw order,
        // so the frame art covers the ribbon's edges.
        if (_mhFrame != null) _mh.MoveChild(_mhNameBg, _mhFrame.GetIndex());
        _mhQuestTab = new HudTab { Left = false, RoundLeftOnly = true };
        // The tracker is refreshed before the layout, so the layout works from the tracker's
        // updated contents.
        _mhQuestTab.Pressed += () => { _mhQuestsOpen = !_mhQuestsOpen; RefreshTracker(); LayoutModernHud(); };
        _mhQuestTab.Visible = false;
        _mh.AddChild(_mhQuestTab);
        // The page cycle: wheel up or the upper half turns +1; wheel down, right-click or the lower half turns -1.
        _mhPage = new HudCircle { Glyph = HudCircle.Mark.UpDown, RingWidth = 2.5f };
        // Order of checks: right-click and wheel-down give -1, wheel-up gives +1, and any other
        // button uses the click height. On a 40 px tall circle, a click at y = 10 turns +1 and a
        // click at y = 25 turns -1.
        _mhPage.PressedAt += (b, at) => { TurnQuickPage(b == MouseButton.Right ? -1 : b == MouseButton.WheelDown ? -1 : b == MouseButton.WheelUp ? 1 : at.Y < _mhPage.Size.Y / 2f ? 1 : -1); };
        // Quick-slot bar (keys 1–0), hand slots and the XP bar.
        _mhSlots = new HudSlotPanel { MouseFilter = Control.MouseFilterEnum.Ignore, Keys = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" } };
        _mhHands = new HudSlotPanel { MouseFilter = Control.MouseFilterEnum.Ignore };
        _mhXp = new HudXpBar { MouseFilter = Control.MouseFilterEnum.Stop,
            Frame = Godot.ResourceLoader.Exists("res://assets/ui/modern/xp_frame.png")
                ? Godot.GD.Load<Texture2D>("res://assets/ui/modern/xp_frame.png") : null };
        foreach (Control c in new Control[] { _mhSlots, _mhHands, _mhXp, _mhPage })
            _mh.AddChild(c);
        foreach (string n in new[] { "qslot_1", "qslot_2" })
        {
            var s = _quick.Get<UiSlot>(n);
            // The handler checks Modern when the click arrives, so the same classic hand slots
            // keep their normal behaviour under the classic style.
            if (s != null) s.Clicked += (b, d) => { if (Modern) SwapWeaponSet(); };   // in Modern, a hand slot click swaps the weapon set
        }
        _mhHomeRing = new HudCircle { Fill = new Color(0, 0, 0, 0), RingWidth = 3f, MouseFilter = Control.MouseFilterEnum.Ignore };
        _mh.AddChild(_mhHomeRing);
        BuildModernChat(layer);
        BuildModernQuests(layer);
        BuildModernParty(layer);
        // The layout is deferred until the current frame's processing ends, so it reads the root's
        // settled size; each resize queues one call.
        layer.Root.Resized += () => Callable.From(LayoutModernHud).CallDeferred();
    }

    /// <summary>
    /// Shared style for the Modern text labels: white, centred, with a 4 px near-black outline so
    /// the text stays readable over the game world.
    /// </summary>
    private static Label MhLabel(int size)
    {
        var l = new Label { MouseFilter = Control.MouseFilterEnum.Ignore, HorizontalAlignment = HorizontalAlignment.Center };
        l.AddThemeFontSizeOverride("font_size", size);
        l.AddThemeColorOverride("font_color", Colors.White);
        l.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, .9f));
        l.AddThemeConstantOverride("outline_size", 4);
        return l;
    }

    // "Menu (K)" tooltip: the menu button's label plus the keys currently bound to the action
    // (KeyBindings.Current), joined with ", ". An empty key means Esc; an unbound action shows
    // the label alone.
    private string MhTooltip(string menuButton, string key)
    {
        string name = (_menuBar.Get<Control>(menuButton)?.FindChild("text", false, false) as Label)?.Text ?? menuButton;
        // Worked example: a binding of [K, None] drops the None entry and gives "K", so the
        // tooltip reads "Label (K)". If every entry is None, the join is empty and the label shows
        // alone. If no menu button is found, the raw menuButton id is used as the label.
        string keys = key == "" ? "Esc"
            : KeyBindings.Current().TryGetValue(key, out var binding) ? string.Join(", ", System.Array.FindAll(binding, k => (Godot.Key)k != Godot.Key.None).Select(KeyBindings.Label)) : "";
        return keys == "" ? name : $"{name} ({keys})";
    }

    // Switches between the classic and the Modern HUD.
    private void ApplyHudStyle()
    {
        // This can be called before BuildModernHud has run; the null root turns the call into a
        // no-op.
        if (_mh == null) return;                          // before first hud build
        ApplyModernWindows();
        if (Modern)
        {
            // _mhApplied guards the park, so repeated Modern calls only re-show and re-lay out.
            // Parking twice is avoided because it would add the already-hidden controls to
            // _classicHidden a second time.
            if (!_mhApplied) HideClassicFrames();         // one-time: park the classic layout
            _mhApplied = true;
            RefreshStillFace();
            _mh.Visible = true;
            _mc.Visible = _mcSys.Visible = _mcSysGrip.Visible = true;
            foreach (Control c in MhOverlays()) c.Visible = true;
            LayoutModernHud();
        }
        else
        {
            _mh.Visible = false;
            _mc.Visible = _mcSys.Visible = _mcSysGrip.Visible = _mq.Visible = _mp.Visible = false;
            foreach (Control c in MhOverlays()) c.Visible = false;
            // Restore runs only if a park happened, so starting in classic style never touches the
            // classic layout.
            if (_mhApplied) RestoreClassic();             // switching back: reinstate the original layout
            _mhApplied = false;
        }
        // the FPS readout only shows with the classic HUD
        Control fps = GetParent().GetNodeOrNull<Control>("UI/Fps");
        if (fps != null) fps.Visible = !Modern;
        // These refreshes run in both directions, because each of them places its widgets
        // according to the current style.
        RefreshTracker();
        RefreshDurabilityAlarm();
        RefreshHotbar();
        RefreshWeaponSets();
        RefreshParty();
        PlaceWeaponAlarm();
        PlaceMailAlarm();
    }

    // The minimap overlays shown only with the Modern style.
    private System.Collections.Generic.IEnumerable<Control> MhOverlays() => new Control[] { _mhMapRing, _mhNorth, _mhZoom, _mhZoomOut, _mhOpenMap };

    // Zoom the minimap by one step, clamped to its range.
    private void MinimapZoom(int dir)
    {
        // _minimapSize stays within [_minimapMin, _minimapMax]; a step that would pass a limit
        // stops at that limit, so repeated clicks at a limit change nothing.
        _minimapSize = Mathf.Clamp(_minimapSize + dir * MinimapZoomStep,
            _minimapMin, _minimapMax);
    }

    // Modern park: the classic control stops hit-testing; its original filter is remembered once.
    private void PassClicks(Control c) { if (c == null) return; _classicFilter.TryAdd(c, c.MouseFilter); c.MouseFilter = Control.MouseFilterEnum.Ignore; }

    // Remember a control's original anchors and offsets once.
    private void Stash(Control c)
    {
        // The first snapshot wins, so later moves by PlaceAt never overwrite the pre-Modern layout
        // that RestoreClassic brings back.
        if (!_classic.ContainsKey(c))
            _classic[c] = new ClassicState(
                new Vector4(c.AnchorLeft, c.AnchorTop, c.AnchorRight, c.AnchorBottom),
                new Vector4(c.OffsetLeft, c.OffsetTop, c.OffsetRight, c.OffsetBottom));
    }
    // Park and hide a control; if it was on screen, note it so a style flip back shows it again.
    private void HideClassic(Control c)
    {
        if (c == null) return;
        Stash(c);
        // Only controls that were visible are recorded, so a control that was already hidden
        // before the park stays hidden after the restore.
        if (c.Visible) _classicHidden.Add(c);
        c.Visible = false;
    }
    // Move a parked control to a UI-layer position, optionally resizing it.
    private void PlaceAt(Control c, Vector2 at, Vector2? size = null)
    {
        if (c == null) return;
        Stash(c);
        if (size.HasValue) c.Size = size.Value;
        // `at` is a point in the UI root's local space; multiplying it by the root's global
        // transform turns it into the global position Godot expects. The control is stashed first,
        // so the move can be undone.
        c.GlobalPosition = _uiLayer.Root.GetGlobalTransform() * at;
    }

    // Park the classic HUD layout for the Modern style.
    private void HideClassicFrames()
    {
        HideClassic(_infoMe); HideClassic(_basicDisplay);
        MovePartyFaces(true);                                 // (undone by RestoreClassic)
        HideClassic(_chatWin); HideClassic(_sysWin);
        MoveChatInput(true);
        HideClassic(_menuBar); HideClassic(_startMenu);
        foreach (Node c in _minimap.GetChildren())
            if (c is Control cc && cc.Name != "layermap" && cc.Name != "minimap_points") HideClassic(cc);
        Control slots = _quick.Get<Control>("slot_container");
        Control swap = _quick.Get<Control>("quickslot_swap_set1");
        foreach (Node c in _quick.GetChildren())
            if (c is Control cc && cc != slots && cc != swap) HideClassic(cc);
        foreach (Node c in swap?.GetChildren() ?? new Godot.Collections.Array<Node>())
            if (c is Control cc && cc.Name != "qslot_1" && cc.Name != "qslot_2") HideClassic(cc);
        HideClassic(_homePoint.Get<Control>("other_user_switch"));
        foreach (string n in new[] { "icon_point_navigation", "icon_point_party_01", "icon_point_party_02", "icon_point_party_03", "icon_point_party_04" })
            HideClassic(_minimap.Get<Control>(n));
        HideClassic(_quick.Get<Control>("qslot_11"));
        HideClassic(_quick.Get<Control>("qslot_12"));
        foreach (UiSlot s in MhSlotsAndHands())
            if (s.Layers.TryGetValue("Back", out var back)) HideClassic(back);
        Control deco = _homePoint.Get<Control>("homepoint_decoimage");
        if (deco != null) HideClassic(deco);
        foreach (Control c in new Control[] { _quick, _quick.Get<Control>("slot_container"),
                     _quick.Get<Control>("quickslot_swap_set1"), _minimap.Get<Control>("minimap_points") })
            PassClicks(c);
        Stash(_infoMe);
    }

    // Reverse the park (style flipped back): restore the parked controls exactly.
    private void RestoreClassic()
    {
        // The chat input and the party faces are moved back first; these moves are handled by
        // their own helpers rather than the snapshot maps.
        MoveChatInput(false);
        MovePartyFaces(false);
        foreach (var (c, st) in _classic)
        {
            // Controls freed since the park are skipped, because touching a freed Godot object
            // would fail.
            if (!GodotObject.IsInstanceValid(c)) continue;
            c.AnchorLeft = st.Anchors.X; c.AnchorTop = st.Anchors.Y; c.AnchorRight = st.Anchors.Z; c.AnchorBottom = st.Anchors.W;
            c.OffsetLeft = st.Offsets.X; c.OffsetTop = st.Offsets.Y; c.OffsetRight = st.Offsets.Z; c.OffsetBottom = st.Offsets.W;
        }
        foreach (Control c in _classicHidden)
            if (GodotObject.IsInstanceValid(c)) c.Visible = true;
        foreach (var (c, f) in _classicFilter)
            if (GodotObject.IsInstanceValid(c)) c.MouseFilter = f;
        // All three maps are cleared, so the next park takes fresh snapshots of whatever the
        // classic layout is at that time.
        _classicFilter.Clear();
        _classic.Clear(); _classicHidden.Clear();
    }

    // The first ten quick slots plus the two hand slots.
    private System.Collections.Generic.IEnumerable<UiSlot> MhSlotsAndHands()
    {
        // Min caps the run at the quick slots that exist; with 7 slots this yields 7, then
        // whichever of the two hand slots are found.
        for (int i = 0; i < System.Math.Min(10, _quickSlots.Count); i++) yield return _quickSlots[i];
        foreach (string n in new[] { "qslot_1", "qslot_2" }) { var s = _quick.Get<UiSlot>(n); if (s != null) yield return s; }
    }
}
