/*
 * Builds and drives several parts of the play HUD. The first part is the Stone of Promise tooltip
 * card and warp confirmation dialog. The second is the cast bar, including the investigate channel
 * pose. The third is the paged 12-slot shortcut bar, with drag-and-drop and per-character JSON
 * persistence. The fourth is the placement of HUD panel groups by stored anchor, delta and scale.
 * The shortcut widgets map to `_hotbar` through `_quickPage * 12 + slot`, and `RefreshHotbar`
 * redraws them from that array. Every edit saves through `SaveHotbar` and then redraws, and
 * `EnsureHotbar` reloads the bar when the own character's name changes.
 */
using Godot;
using RO2.UI;
using RO2.Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>
    /// Builds the Promise tooltip card hidden and ignoring the mouse: a header with a 64 px icon
    /// and name labels, a separator, a cooldown line, another separator and a rich-text body; the
    /// card is returned unattached.
    /// </summary>
    private static Control PromiseTip()
    {
        // One-pixel-tall translucent separator; the box container stretches it across the card's
        // width.
        Control Line() => new ColorRect
        { Color = new Color(0.33f, 0.33f, 0.33f, 0.8f), CustomMinimumSize = new Vector2(0, 1), MouseFilter = Control.MouseFilterEnum.Ignore };
        var tip = new PanelContainer { Visible = false, MouseFilter = Control.MouseFilterEnum.Ignore, CustomMinimumSize = new Vector2(270, 0) };
        tip.AddThemeStyleboxOverride("panel", new StyleBoxFlat
        {
            BgColor = new Color(0.1f, 0.1f, 0.1f, 0.92f), BorderColor = new Color(0.42f, 0.42f, 0.42f, 1),
            BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
            CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
            ContentMarginLeft = 8, ContentMarginRight = 8, ContentMarginTop = 6, ContentMarginBottom = 8,
        });
        var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        col.AddThemeConstantOverride("separation", 4);
        tip.AddChild(col);
        var head = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        head.AddThemeConstantOverride("separation", 8);
        var icon = new PanelContainer { MouseFilter = Control.MouseFilterEnum.Ignore, CustomMinimumSize = new Vector2(64, 64) };
        icon.AddThemeStyleboxOverride("panel", new StyleBoxFlat
        {
            BgColor = new Color(0.85f, 0.85f, 0.85f), BorderColor = new Color(0.55f, 0.55f, 0.55f, 1),
            BorderWidthLeft = 2, BorderWidthTop = 2, BorderWidthRight = 2, BorderWidthBottom = 2,
            CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4,
            ContentMarginLeft = 4, ContentMarginRight = 4, ContentMarginTop = 4, ContentMarginBottom = 4,
        });
        // The icon is taken from the item icon folder; a missing file leaves the TextureRect empty
        // instead of failing to load.
        string p = $"res://assets/ui/item_icon/{PromiseStoneIcon}.dds";
        icon.AddChild(new TextureRect { Texture = ResourceLoader.Exists(p) ? GD.Load<Texture2D>(p) : null,
            MouseFilter = Control.MouseFilterEnum.Ignore, ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered });
        head.AddChild(icon);
        var names = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        names.AddThemeConstantOverride("separation", 2);
        names.AddChild(Lbl(Loc.T("Stone of Promise"), Colors.White, 13));
        names.AddChild(Lbl("[Creator]", new Color(0.75f, 0.75f, 0.75f, 1), 11));
        names.AddChild(Lbl("  -  Kafra", new Color(0.75f, 0.75f, 0.75f, 1), 11));
        head.AddChild(names);
        col.AddChild(head);
        col.AddChild(Line());
        // The cooldown line is always filled with 0 seconds.
        col.AddChild(Lbl(Loc.F("Cooldown time : {0}Sec", 0), Colors.White, 12));
        col.AddChild(Line());
        var body = new RichTextLabel
        {
            BbcodeEnabled = true, FitContent = true, ScrollActive = false,
            MouseFilter = Control.MouseFilterEnum.Ignore, Text = Loc.T(PromiseTipText),
            CustomMinimumSize = new Vector2(260, 0),
        };
        body.AddThemeFontSizeOverride("normal_font_size", 12);
        body.AddThemeColorOverride("default_color", Colors.White);
        col.AddChild(body);
        return tip;
    }
    /// <summary>
    /// Trigger hover → popup card near the Kafra window. The tip ignores mouse
    /// input, so leaving the trigger hides it.
    /// </summary>
    private void ShowPromiseTip(Control home, bool on)
    {
        // Does nothing until the tip has been built; hiding needs no placement work.
        if (_promiseTip == null) return;
        _promiseTip.Visible = on;
        if (!on) return;
        // Raise above siblings, then shrink to content so `Size` below reflects the current text
        // before it is used for placement.
        _promiseTip.MoveToFront();
        _promiseTip.ResetSize();
        Rect2 r = home.GetGlobalRect();
        Vector2 par = _promiseTip.GetParentAreaSize();
        // X sits 4 px right of the trigger but is pulled left so the card's right edge stays
        // inside the parent; Y aligns the card's bottom with the trigger's bottom, clamped to the
        // parent. Example: trigger ending at (500,400), card 270x200, parent 1280x720 gives
        // (504,200); with a 600-wide parent X becomes 330.
        _promiseTip.GlobalPosition = new Vector2(
            Mathf.Min(r.End.X + 4, par.X - _promiseTip.Size.X), // right of the window
            Mathf.Clamp(r.End.Y - _promiseTip.Size.Y, 0, par.Y - _promiseTip.Size.Y));
    }
    private void BuildPromiseBox(UiLayer layer)
    {
        // The dialog is opened once and kept hidden; `OnPromiseOffer` fills it and shows it.
        _promiseBox = layer.Open("w_dbox_08");
        _promiseBox.Visible = false;
        var group = _promiseBox.Get<Control>("button_group_02");
        if (group != null) group.Visible = false; // Promise keeps OK/Cancel, not Yes/No
        _promiseBox.SetText("homepoint_title", Loc.T("Place to warp:"));
        _promiseBox.SetText("cost_title", Loc.T("Cost for warp:"));
        var dest = _promiseBox.Get<Control>("destination_name");
        // Shifts the destination label 56 px right; this adds to the current position, so it must
        // run only once per dialog.
        if (dest != null) dest.Position = new Vector2(dest.Position.X + 56, dest.Position.Y);
        var ok = _promiseBox.Get<BaseButton>("button_confirm");
        // Confirm hides the dialog and sends the current position ahead of the confirming
        // `UsePromiseIntent(true)`.
        if (ok != null) ok.Pressed += () => { _promiseBox.Visible = false; SendPosition(); _server.Send(new UsePromiseIntent(true)); };
        var cancel = _promiseBox.Get<BaseButton>("button_cancel");
        if (cancel != null) cancel.Pressed += () => { _promiseBox.Visible = false; };
    }
    private void OnPromiseOffer(PromiseOffer o)
    {
        // `o.Back` chooses between the return-to-use-point text and the warp-to-save-point text;
        // the destination name and zeny cost come straight from the offer.
        _promiseBox.SetText("dialog_text", Loc.T(o.Back ? Loc.N("Return to the place where you used the Promise Stone") : Loc.N("Warp to save point using Promise Stone")));
        _promiseBox.SetText("destination_name", o.Destination);
        _promiseBox.SetText("zeny_parameter", o.Zeny.ToString());
        _promiseBox.Visible = true;
        _promiseBox.MoveToFront();
    }

    // ---- Promise cast (client: intf_gauge_promise) ------------------------

    private void UsePromise()
    {
        // Dead characters cannot start the Promise flow.
        if (_dead) return;
        // a cast is already running: ask again so the dialog picks its back offer
        if (_castEnd > 0) { _server.Send(new UsePromiseIntent(false, true)); return; }
        // A fresh request sends the position first, then the intent with both flags false.
        SendPosition();
        _server.Send(new UsePromiseIntent(false, false));
    }
    /// <summary>
    /// Passes `PromiseCastAnim` first and a common magic-wait animation second as candidates to the
    /// avatar's lookup.
    /// </summary>
    private string CastAnim => _me.FindAnim(new[] { PromiseCastAnim, "NM_C_CMN_NsMagWaitCmn01" });
    /// <summary>Server casting sync: the cast bar counts down on our own
    /// avatar while the cast lasts.</summary>
    private void OnOwnCasting(float seconds, int kind)
    {
        // `kind` 2 marks an investigate cast, which drives the channel pose and the
        // "Investigating..." label.
        _castKind = kind;
        // Runs before `_castEnd` is overwritten, so a cancel can still compare against the
        // previous cast's end time.
        if (kind == 2) InvestigateAnim(seconds); // investigate plays its own channel pose
        double now = Time.GetTicksMsec() / 1000.0;
        _castStart = now;
        // A non-positive duration zeroes `_castEnd`, which stops `TickCastBar` and marks no cast
        // as running for `UsePromise`.
        _castEnd = seconds > 0 ? now + seconds : 0;
        _castBar.Visible = seconds > 0;
        // Draws once immediately so the bar appears at 0 % instead of waiting for the next tick.
        TickCastBar();
    }

    /// <summary>Channel pose for an investigate cast: a looping start
    /// animation for the cast, ended near its end.</summary>
    private void InvestigateAnim(float seconds)
    {
        // A cancel clears the channel pose only while more than 0.15 s of the old cast remained
        // and the channel act is still current; otherwise the end animation is left to finish.
        if (seconds <= 0)
        {
            // Cancelled cast (damage / interrupt): end the channel pose unless the
            // cast had already run out.
            if (Time.GetTicksMsec() / 1000.0 < _castEnd - 0.15 && _act.Act == AnimAct.Channel) _act.Clear();
            return;
        }
        // Re-arms the one-shot end animation for this cast.
        _useEnded = false;
        // The channel act lasts half a second longer than the cast, and it starts only when the
        // skill animation started (non-negative result).
        if (_me.PlaySkill(UseStart, UseLoop, UseEnd, 3600f) >= 0) _act.Begin(AnimAct.Channel, seconds + 0.5f);
    }
    private void TickInvestigateAnim(double now)
    {
        // Starts the end animation once the time left is no more than its length, so it finishes
        // as the cast does; example: end at 10.0 s with a 0.8 s end clip triggers at 9.2 s.
        float endLen = _me.AnimLength(UseEnd);
        if (_castKind != 2 || _useEnded || now < _castEnd - endLen) return;
        _useEnded = true;
        string end = _me.AnimNamed(UseEnd);
        // An empty or missing end clip name skips the animation, but `_useEnded` stays set so it
        // is not retried.
        if (end is { Length: > 0 }) PlayAct(AnimAct.Channel, end, 0.1f, endLen);
    }
    private void TickCastBar()
    {
        if (_castEnd <= 0) return;
        double now = Time.GetTicksMsec() / 1000.0;
        TickInvestigateAnim(now);
        // Elapsed fraction clamped to [0,1], with the span floored at 0.01 s to avoid dividing by
        // zero; example: start 100 s, end 104 s, now 101 s gives 0.25 and "25 %".
        float pct = (float)Mathf.Clamp((now - _castStart) / Mathf.Max(_castEnd - _castStart, 0.01), 0, 1);
        var g = _castBar.Get<UiGage>("cast_gage");
        if (g != null) g.Value = pct;
        _castBar.SetText("cast_rate", (_castKind == 2 ? "Investigating... " : "") + $"{Mathf.FloorToInt(pct * 100)} %");
    }

    /// <summary>Drag payload for the hotbar slots.</summary>
    private static Variant DragInfo(string kind, int id, int from = -1) => new Godot.Collections.Dictionary
        { { "kind", kind }, { "id", id }, { "from", from } };

    private void BuildQuickslot(UiLayer layer)
    {
        // Exp hover wiring is set up right after the quickslot window opens.
        _quick = layer.Open("w_quickslot");
        WireExpHover();
        // Ctrl/Alt backdrops start hidden; `RefreshHotbar` shows them while a modifier is held.
        foreach (string n in new[] { "slot_alt_bg", "slot_ctrl_bg" })
        { var m = _quick.Get<Control>(n); if (m != null) m.Visible = false; }
        for (int i = 0; i < 12; i++)
        {
            var s = _quick.Get<UiSlot>($"qslot_{i + 1:00}");
            if (s == null) continue;
            // Per-iteration copy, so each lambda keeps its own slot number instead of the shared
            // loop counter.
            int idx = i;
            _quickSlots.Add(s);
            // Right-click or double-click activates; the hotbar index is computed at click time,
            // so it follows page changes.
            s.Clicked += (b, twice) => { if (b == MouseButton.Right || twice) ActivateQuick(_quickPage * 12 + idx); };
            // drag between slots
            s.DragData = () => _hotbar[_quickPage * 12 + idx].Kind != null ? DragInfo(_hotbar[_quickPage * 12 + idx].Kind, _hotbar[_quickPage * 12 + idx].Id, _quickPage * 12 + idx) : default;
            s.CanDrop = d => d.VariantType == Variant.Type.Dictionary;
            s.Dropped = d => DropOnQuick(_quickPage * 12 + idx, d.AsGodotDictionary());
            // A drag that no target accepted deletes the entry at the source index, using the page
            // current when the drag ends.
            s.DragEnded = ok => { if (!ok) { _hotbar[_quickPage * 12 + idx] = default; SaveHotbar(); RefreshHotbar(); } }; // dropped outside the UI targets = deleted
        }
        foreach (string n in new[] { "weapon_swap1", "weapon_swap2" })
        {
            var sw = _quick.Get<BaseButton>(n);
            if (sw == null) continue;
            sw.Pressed += SwapWeaponSet;
            sw.TooltipText = Loc.T("Swap weapon set (G)");
        }
        var up = _quick.Get<BaseButton>("pageup_button");
        if (up != null) up.Pressed += () => TurnQuickPage(1);
        var down = _quick.Get<BaseButton>("pagedown_button");
        if (down != null) down.Pressed += () => TurnQuickPage(-1);
        RefreshHotbar();
    }
    /// <summary>Load this character's hotbar once the world is known, and redraw.</summary>
    private void EnsureHotbar()
    {
        // Skips work until the own name is known and when this character's bar is already loaded.
        if (World.OwnName == "" || _hotbarFor == World.OwnName) return;
        // Clears first so entries from the previous character do not survive where the new file
        // has none.
        Array.Clear(_hotbar);
        _hotbarFor = World.OwnName;
        LoadHotbar();
        RefreshHotbar();
    }
    /// <summary>
    /// Resolves the source from live inventory or skill data when possible, so the icon and name
    /// are current. Otherwise it falls back to the hotbar entry being moved; unknown drops from
    /// outside the hotbar are ignored.
    /// </summary>
    private void DropOnQuick(int index, Godot.Collections.Dictionary d)
    {
        string kind = d["kind"].AsString();
        int id = d["id"].AsInt32(), from = d["from"].AsInt32();
        (string? kind, int id, int icon, string name) src;
        if (kind == "item" && World.Inventory.TryGetValue(id, out var it)) src = ("item", id, it.Icon, it.Name);
        else if (kind == "skill" && Array.Find(World.Skills, s => s.Skill == id) is { } sk) src = ("skill", id, sk.Icon, sk.Name);
        else if (from >= 0) src = _hotbar[from]; // moving an existing entry
        else return;
        // A move swaps: the origin receives the target's old entry. Example: dragging slot 3 onto
        // slot 7 gives `_hotbar[3]` the old slot 7 entry and `_hotbar[7]` the source. Drops from
        // outside simply overwrite the target.
        if (from >= 0) _hotbar[from] = _hotbar[index];
        _hotbar[index] = src;
        SaveHotbar();
        RefreshHotbar();
    }
    /// <summary>
    /// Empty entries (null `Kind`) do nothing.
    /// </summary>
    private void ActivateQuick(int index)
    {
        var e = _hotbar[index];
        if (e.Kind == "item") UseItem(e.Id);
        else if (e.Kind == "skill") UseSkill(e.Id);
    }
    /// <summary>
    /// Pages wrap within 0–9; adding 10 keeps the modulo positive, so stepping back from 0 gives 9.
    /// While a held page is active, the held page is stepped and reapplied instead.
    /// </summary>
    private void TurnQuickPage(int step)
    {
        if (_savedPage >= 0) { _savedPage = (_savedPage + step + 10) % 10; HoldPage(); }
        else { _quickPage = (_quickPage + step + 10) % 10; RefreshHotbar(); }
    }
    private void RefreshHotbar()
    {
        _quick.SetText("page_number", (_quickPage + 1).ToString());
        // A modifier counts only while a held page is active and exactly one of Ctrl or Alt is
        // pressed; the backdrops also stay hidden in `Modern`.
        bool ctrl = _savedPage >= 0 && Input.IsKeyPressed(Key.Ctrl), alt = _savedPage >= 0 && Input.IsKeyPressed(Key.Alt);
        var cb = _quick.Get<Control>("slot_ctrl_bg"); if (cb != null) cb.Visible = ctrl && !alt && !Modern;
        var ab = _quick.Get<Control>("slot_alt_bg"); if (ab != null) ab.Visible = alt && !ctrl && !Modern;
        // The `_mhSlots` highlight is blue for Ctrl, red for Alt and cleared otherwise.
        if (_mhSlots != null) { _mhSlots.Highlight = ctrl && !alt ? new Color(0.3f, 0.6f, 1f, 1f) : alt && !ctrl ? new Color(1, 0.3f, 0.25f, 1) : default; _mhSlots.QueueRedraw(); }
        for (int i = 0; i < _quickSlots.Count; i++)
        {
            var (kind, id, icon, name) = _hotbar[_quickPage * 12 + i];
            var s = _quickSlots[i];
            s.Id = id;
            // Empty entries clear the icon, count, tooltip and custom tip.
            if (kind == null) { s.Set(null, ""); s.TooltipText = ""; s.Tip = null; continue; }
            string path = kind == "item" ? $"res://assets/ui/item_icon/{icon}.dds" : $"res://assets/ui/skill_icon/{icon}.dds";
            // An icon id of 0 or a missing file gives no texture.
            var tex = icon != 0 && ResourceLoader.Exists(path) ? GD.Load<Texture2D>(path) : null;
            if (kind == "item")
            {
                // Item slots show the current inventory count, and a count of 0 dims the icon.
                int n = World.Inventory.TryGetValue(id, out var it) ? it.Count : 0;
                s.Set(tex, n.ToString());
                s.Icon.Modulate = n > 0 ? Colors.White : new Color(0.35f, 0.35f, 0.35f, 1);
            }
            else s.Set(tex, "");
            s.TooltipText = $"{name}\nRight-click or key: use. Drag out: remove";
            // Copies the id so the tip lambda does not capture a later value.
            int tipId = id;
            // Skill tips exist only while the skill is still in the known list at refresh time.
            s.Tip = kind == "item" ? () => ItemTip(tipId)
                : Array.Find(World.Skills, s => s.Skill == tipId) is { } sk ? () => SkillTip(sk) : null;
        }
    }
    /// <summary>
    /// Only skill entries on the visible page get a countdown. A skill missing from `_skillReadyAt`
    /// counts as ready. Remaining time rounds up, so 2.1 s shows "3s" and the icon stays dimmed
    /// until it expires.
    /// </summary>
    private void UpdateHotbarCooldowns()
    {
        double now = Time.GetTicksMsec() / 1000.0;
        for (int i = 0; i < _quickSlots.Count; i++)
        {
            var (kind, id, _, _) = _hotbar[_quickPage * 12 + i];
            if (kind != "skill") continue;
            double left = _skillReadyAt.GetValueOrDefault(id) - now;
            _quickSlots[i].Set(_quickSlots[i].Icon.Texture, left > 0 ? $"{Math.Ceiling(left)}s" : "");
            _quickSlots[i].Icon.Modulate = left > 0 ? new Color(0.35f, 0.35f, 0.35f, 1) : Colors.White;
        }
    }
    private void SaveHotbar()
    {
        // No character has loaded yet, so there is nothing to save.
        if (_hotbarFor == "") return; // no character yet - nothing to save for
        var arr = new Godot.Collections.Array();
        // Writes every slot in order, with empty slots as empty dictionaries, so `LoadHotbar` can
        // map positions back one to one.
        foreach (var (kind, id, icon, name) in _hotbar)
            arr.Add(kind == null ? new Godot.Collections.Dictionary()
                : new Godot.Collections.Dictionary { { "kind", kind }, { "id", id }, { "icon", icon }, { "name", name } });
        // `FileAccess.Open` yields null when the file cannot be opened, and the write is then
        // skipped.
        using var f = FileAccess.Open(HotbarFile, FileAccess.ModeFlags.Write);
        f?.StoreString(Json.Stringify(arr));
    }
    private void LoadHotbar()
    {
        // A shared `hotbar.json` is renamed into this character's file only when that file does
        // not exist yet.
        if (!FileAccess.FileExists(HotbarFile) && FileAccess.FileExists("user://hotbar.json"))
            // move the old shared hotbar file over to this character
            DirAccess.RenameAbsolute(ProjectSettings.GlobalizePath("user://hotbar.json"), ProjectSettings.GlobalizePath(HotbarFile));
        if (!FileAccess.FileExists(HotbarFile)) return;
        var arr = Json.ParseString(FileAccess.GetFileAsString(HotbarFile)).AsGodotArray();
        // Reads at most as many entries as `_hotbar` holds; entries without "kind" leave the slot
        // as `EnsureHotbar` cleared it.
        for (int i = 0; i < Math.Min(arr.Count, _hotbar.Length); i++)
        {
            var d = arr[i].AsGodotDictionary();
            if (d.ContainsKey("kind"))
                _hotbar[i] = (d["kind"].AsString(), d["id"].AsInt32(), d["icon"].AsInt32(), d["name"].AsString());
        }
    }

    /// <summary>HUD groups for offset editing: id → label + controls (only visible ones matter).</summary>
    private (string Id, string Label, Control[] Parts)[] HudGroups() => [
        ("portrait", Loc.T("Portrait and bars"), [_mhFrame, _mhFaceRing, _mhFaceClip, _mhFace, _mhHp, _mhSp, _mhLp, _mhNameBg, _mhName, _mhLevel, _infoMe]),
        ("minimap", Loc.T("Minimap"), [_minimap.Get<Control>("layermap"), _minimap.Get<Control>("minimap_points"), _mhMapRing, _mhNorth, _mhZoom, _mhZoomOut, _mhOpenMap, _mhMapName, _mhClock, _mhTime, _mhDay]),
        ("menu", Loc.T("Menu"), [_mhIconsTab, _mhIcons]),
        ("quests", Loc.T("Quest tracker"), [_mhQuestTab, _mq]),
        ("party", Loc.T("Party"), [_mp]),
        ("hotbar", Loc.T("Shortcut bar"), MhSlotsAndHands().Cast<Control>().Concat([_mhPage, _mhSlots, _mhHands]).ToArray()),
        // the home ring covers the home point control + its button sprite
        ("exp", Loc.T("Experience bar"), [_mhXp, _homePoint.Get<Control>("home"), _mhHomeRing]),
        ("chat", Loc.T("Chat"), [_mc]),
        ("system", Loc.T("System messages"), [_mcSys, _mcSysGrip]),
    ];

    /// <summary>Self-positioning windows offset independently of their group pivot.</summary>
    private bool HudSelfPlaced(Control c) => c == _mq || c == _mp;

    /// <summary>Global position → UI root offsets (per-axis scale).</summary>
    private Vector2 HudToUi(Vector2 global) => (global - _uiLayer.Root.GetGlobalRect().Position) / _uiLayer.Root.Scale;

    /// <summary>
    /// Visual top-left of a scaled control is position + pivot·(1−s), so subtracting that term puts
    /// the visual corner at `at` in UI units. Example: pivot (50,20), s 0.5, at (100,100) gives
    /// position (75,90).
    /// </summary>
    private void HudPut(Control c, Vector2 at, float s) // scale first: the position accounts for the pivot offset
    {
        c.Scale = new Vector2(s, s);
        c.GlobalPosition = _uiLayer.Root.GetGlobalRect().Position + (at - c.PivotOffset * (1 - s)) * _uiLayer.Root.Scale;
    }

    /// <summary>Self-placed windows keep their drag geometry - rescale around it, then apply that.</summary>
    private void HudSelf(string id, Control c)
    {
        // With no stored fit, only the scale is reset. Otherwise the window's current offset from
        // the fit's base is scaled and added to the fit's placed position, which is the inverse of
        // the mapping in `ApplyHudOffsets`.
        if (!_hudXf.TryGetValue(id, out var t)) { c.Scale = Vector2.One; return; }
        HudPut(c, t.At + (HudToUi(c.GlobalPosition) - t.Base) * t.Scale, t.Scale);
    }

    /// <summary>Per-panel placement: scale about the group's geometric top-left, then move by
    /// the stored anchor and delta. Only the visible parts count; a hidden group with a stored
    /// placement leaves the placement pending so it is applied later.</summary>
    private void ApplyHudOffsets()
    {
        // `_hudPending` is cleared here and set again for each hidden group that still has a
        // stored placement.
        LoadHudModern();
        _hudPending = false;
        var area = _uiLayer.Root.Size;
        foreach (var (id, _, parts) in HudGroups())
        {
            // `hasFit` reports the transform stored by the previous apply, which self-placed
            // windows need to undo.
            bool hasFit = _hudXf.TryGetValue(id, out var f);
            var live = new List<(Control C, Vector2 At)>();
            Rect2? bounds = null;
            foreach (var c in HudParts(parts))
            {
                Vector2 at;
                // Self-placed windows undo the last fit to recover their unfitted offset; other
                // parts drop any scale and use their current position.
                if (HudSelfPlaced(c) && hasFit) // keep its own offset relative to the fit
                    at = f.Base + (HudToUi(c.GlobalPosition) - f.At) / f.Scale;
                else { c.Scale = Vector2.One; at = HudToUi(c.GlobalPosition); }
                live.Add((c, at));
                // Only visible parts of at least 1x1 set the group bounds, but every part is
                // moved.
                if (c.IsVisibleInTree() && c.Size.X >= 1 && c.Size.Y >= 1)
                {
                    // Size in UI units, divided by the part's own scale (floored at 0.01) to get
                    // its unscaled extent.
                    var r = new Rect2(at, c.GetGlobalRect().Size / _uiLayer.Root.Scale / Mathf.Max(0.01f, c.Scale.X));
                    bounds = bounds is { } b ? b.Merge(r) : r;
                }
            }
            // With nothing visible, the group is skipped and marked pending if it has a stored
            // placement.
            if (bounds is null) { _hudPending |= _hudPos.ContainsKey(id); continue; } // hidden: settle once (revert) later
            // With no stored placement, the fit is forgotten and self-placed windows are reset to
            // scale 1 at their unfitted offsets.
            if (!_hudPos.TryGetValue(id, out var p))
            {
                _hudXf.Remove(id); // back at 100% - reset means factory position
                foreach (var lc in live) if (HudSelfPlaced(lc.C)) HudPut(lc.C, lc.At, 1); // clear leftover drag scales
                continue;
            }
            // Scale is limited to 0.5–2.
            float s = Mathf.Clamp(p.Scale, 0.5f, 2);
            var size = bounds.Value.Size * s;
            // The anchor picks a fraction of the free space and the delta shifts it; the result is
            // clamped on screen and rounded. Example: area 1280x720, bounds 200x100 at s 1.5 give
            // size 300x150; anchor (1,0) with delta (−10,5) yields (970,5).
            var basePos = p.Anchor * (area - size) + p.Delta;
            basePos = new Vector2(Mathf.Round(Mathf.Clamp(basePos.X, 0, Mathf.Max(0, area.X - size.X))),
                Mathf.Round(Mathf.Clamp(basePos.Y, 0, Mathf.Max(0, area.Y - size.Y))));
            // Stored so the next apply and `HudSelf` can map self-placed windows through this fit.
            _hudXf[id] = (bounds.Value.Position, basePos, s);
            // Each part keeps its offset from the group's top-left, scaled by `s`.
            foreach (var (c, at) in live) HudPut(c, basePos + (at - bounds.Value.Position) * s, s);
        }
    }
}
