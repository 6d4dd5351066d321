/*
 * Drives the world clock, sky, weather and rain effects from the last synced clock state, and runs
 * the chat options window and the routing of incoming chat messages. GameMinutes extrapolates from
 * the last ClockChanged and the tick at which it arrived. GameHour, GameDay and Weather derive
 * from it, and TickClock pushes them to the parent scene each frame while easing the rain and
 * indoor amounts. The options window edits the copy `_chatOptEdit`: the Build methods wire the
 * widgets, FillChatOptions shows the copy and ReadChatOptions writes it back. ApplyChatOptions
 * then applies the saved `_chatOpt` to the live windows. RouteMessage filters and colors messages
 * by `_chatOpt` and feeds the hold boxes, which TickHold hides once their time runs out.
 */
using System;
using System.Linq;
using Godot;
using RO2.Fx;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
    /// <summary>
    /// Reads as noon (720 minutes) until a clock has arrived. After that it is the synced minute
    /// count plus the real seconds since sync divided by the seconds per game minute. The divisor
    /// is floored at 0.01 so a zero rate cannot divide by zero.
    /// </summary>
    private double GameMinutes {
        get {
            ClockChanged c = World.Clock;
            if (c == null) return 12 * 60;
            // The calendar is computed here, not the client asking for ticks.
            double elapsed = (Time.GetTicksMsec() - World.ClockAt) / 1000.0;
            // Example: synced at 600 minutes, with MinuteSeconds 2 and 30 real seconds elapsed,
            // gives 600 + 30/2 = 615.
            return c.GameMinutes + elapsed / Mathf.Max(c.MinuteSeconds, 0.01f);
        }
    }

    /// <summary>
    /// A NaN override means none is set. Otherwise this is the minute of the day over 60. For
    /// example, 1530 minutes gives 1530 % 1440 = 90, which is hour 1.5.
    /// </summary>
    private float GameHour => !float.IsNaN(ClockHourOverride) ? ClockHourOverride : (float)(GameMinutes % (24 * 60) / 60.0);

    /// The day of week, derived from the same synced minute count that drives the clock.
    private int GameDay => (int)(GameMinutes / (24 * 60) % 7);

    /// <summary>
    /// A ForcedWeather inside Weathers' range wins. Otherwise the clock's weather is used when
    /// ClearWeather is off and the value is in range. Anything else, including no clock or a
    /// negative or too large value, falls back to index 0.
    /// </summary>
    private int Weather {
        get {
            if (ForcedWeather >= 0 && ForcedWeather < Weathers.Length) return ForcedWeather;
            return (!ClearWeather && World.Clock is { Weather: >= 0 and var x } && x < Weathers.Length) ? x : 0;
        }
    }

    /// True when an upward ray from above the character hits something within 30 units.
    private bool UnderRoof() {
        // Godot's IntersectRay returns an empty dictionary when nothing is hit, so any entry
        // counts as a roof. Only GroundLayer is tested.
        Vector3 foot = _me.Node.GlobalPosition + Vector3.Up * 1.6f;
        return _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(foot, foot + Vector3.Up * RoofProbe, GroundLayer)).Count > 0;
    }

    /// <summary>
    /// The hour goes to set_sky_hour every frame, but set_game_hour is called only after the hour
    /// moves by at least one game minute. That distance is measured as an angle on the 24-hour
    /// circle, so a wrap from 23.99 to 0.005 counts as about 0.9 minutes and does not trigger a
    /// call.
    /// </summary>
    private void TickClock() {
        float hour = GameHour;
        GetParent().Call("set_sky_hour", hour);
        GodotObject sky = GetParent().Get("sky").AsGodotObject();
        // The sky's animation speed follows the clock's rate.
        if (sky != null) sky.Set("time_scale", World.Clock is { } c ? OriginalMinuteSeconds / Mathf.Max(c.MinuteSeconds, 0.01f) : 1f);
        if (float.IsNaN(_hourApplied)
            || Mathf.Abs(Mathf.AngleDifference(_hourApplied / 24f * Mathf.Tau, hour / 24f * Mathf.Tau)) >= Mathf.Tau / (24 * 60)) {
            _hourApplied = hour;
            GetParent().Call("set_game_hour", hour);
        }
        // A change of weather rebuilds the effect through ApplyWeather, which also records the new
        // value so this check does not fire again.
        if (Weather != _weatherApplied) ApplyWeather(Weather);
        // The rain effect can be freed outside this code. Dropping the stale reference keeps
        // TickRainShelter and UpdateRainOpacity from touching a freed object.
        if (_rain != null && !GodotObject.IsInstanceValid(_rain)) _rain = null;
        TickRainShelter();
    }

    /// The roof is probed every half second; the indoor amount and the rain's opacity ease toward it.
    private void TickRainShelter() {
        // Without a sky the probe result is false, so indoor eases to 0 and rain toward full.
        float delta = (float)GetProcessDeltaTime();
        bool hasSky;
        GodotObject sky = GetParent().Get("sky").AsGodotObject();
        hasSky = sky != null && sky.Get("has_sky").AsBool();
        _roofTimer -= delta;
        if (_roofTimer <= 0f) {
            // The raycast runs at most twice a second; the easing below uses the cached result
            // every frame.
            _roofTimer = 0.5f;
            _underRoof = hasSky && UnderRoof();
        }
        // Indoor amount eases toward the last roof probe.
        float indoorTo = _underRoof ? 1f : 0f;
        if (!Mathf.IsEqualApprox(_indoorShown, indoorTo)) {
            _indoorShown = Mathf.MoveToward(_indoorShown, indoorTo, IndoorFade * delta);
            // The value sent to set_indoor is snapped to steps of 0.1 and sent only when that step
            // changes. A full fade from 0 to 1 therefore makes about ten calls, not one per frame.
            float q = Mathf.Snapped(_indoorShown, 0.1f);
            if (!Mathf.IsEqualApprox(q, _indoorSent)) { _indoorSent = q; GetParent().Call("set_indoor", q); }
        }
        // The rain's own envelope.
        if (_rain == null) return;
        // Under a roof the rain fades toward 0. In the open it fades toward full, at RainFade per
        // second.
        float to = _underRoof ? 0f : 1f;
        if (Mathf.IsEqualApprox(_rainShown, to)) return;
        _rainShown = Mathf.MoveToward(_rainShown, to, RainFade * delta);
        UpdateRainOpacity();
    }

    /// <summary>
    /// Each weather has a Kind and Gen for the sky, a Lighting value for map audio and an optional
    /// Spl effect name. The old rain is killed before a new one may be spawned, so only one exists
    /// at a time.
    /// </summary>
    private void ApplyWeather(int weather) {
        _weatherApplied = weather;
        var w = Weathers[weather];
        GetParent().Call("set_weather", w.Kind, w.Gen);
        GodotObject map = GetParent().Get("map_audio").AsGodotObject();
        if (map != null) map.Set("weather", w.Lighting);
        _rain?.Kill();
        _rain = null;
        bool hasSky;
        GodotObject sky = GetParent().Get("sky").AsGodotObject();
        hasSky = sky != null && sky.Get("has_sky").AsBool();
        // Rain spawns only when the weather names an effect, a sky exists and the player's own
        // body is found. It is not attached to the body.
        if (w.Spl != "" && hasSky) {
            FxBody self = World.Body(World.OwnId);
            if (self != null) _rain = FxEffect.Spawn(w.Spl, MapRoot, self, attach: false);
        }
        // The new emitters take the current `_rainShown`, which is not reset. Weather changing
        // while under a roof therefore starts the rain hidden.
        UpdateRainOpacity();
    }

    private void UpdateRainOpacity() {
        // Emitter indices are walked until Emitter(i) returns null. With no rain the
        // null-conditional gives null at once and the loop ends.
        for (int i = 0; ; i++) {
            FxEmitter emitter = _rain?.Emitter(i);
            if (emitter == null) break;
            // Opacity is the user's weather setting times the fade. For example, a setting of 0.8
            // at a fade of 0.5 gives 0.4.
            emitter.OpacityOverride = GameSettings.Current.Weather * _rainShown;
        }
    }

    /// The Normal and System tabs: one row per chat kind, in ChatKinds' order.
    private void BuildKindTab(string page, bool system) {
        // A page that cannot be found leaves the tab unbuilt.
        Control tab = _chatOptWin.Get<Control>(page);
        if (tab == null) return;
        ChatKind[] kinds = ChatKinds.Where(k => k.System == system).ToArray();
        // Each row shows the kind's name and color swatch; its sound controls are hidden.
        Control[] rows = Rows(tab.FindChild("msg_list_set", true, false), "msg_color_set").ToArray();
        for (int i = 0; i < rows.Length; i++) {
            // Rows beyond the number of kinds are hidden. Kinds beyond the number of rows get no
            // row.
            rows[i].Visible = i < kinds.Length;
            if (i >= kinds.Length) continue;
            SetLabel(rows[i].FindChild("text_desc", false, false), Loc.T(kinds[i].Name));
            if (rows[i].FindChild("text_color", false, false) is UiColor color) color.Palette = ChatPalette;
            foreach (string nodeName in new[] { "sound_icon", "text_sound_select" })
                if (rows[i].FindChild(nodeName, false, false) is Control c) c.Visible = false;
        }
        if (tab.FindChild("list_set_scroll", true, false) is Control scroll) scroll.Visible = false;
        // msg_maxline: pagedown/pageup step the line count by 10 within 10..McMaxLines.
        Node maxLine = tab.FindChild("msg_maxline", true, false);
        if (maxLine is Control ml) {
            // The handlers capture `ml`, and each call to this method adds another handler to the
            // buttons.
            if (ml.FindChild("pagedown_button", false, false) is BaseButton down) down.Pressed += () => StepLines(ml, -10);
            if (ml.FindChild("pageup_button", false, false) is BaseButton up) up.Pressed += () => StepLines(ml, 10);
        }
    }

    /// <summary>
    /// Text that does not parse is treated as 100. For example, "95" + 10 clamps to McMaxLines if
    /// that is lower, "abc" - 10 gives 90, and "12" - 10 clamps up to 10.
    /// </summary>
    private static void StepLines(Control ml, int step) {
        if (ml.FindChild("text_line", true, false) is LineEdit t)
            t.Text = Mathf.Clamp((int.TryParse(t.Text, out int n) ? n : 100) + step, 10, McMaxLines).ToString();
    }

    /// The Highlight tab: word, color and box position, with a scrolling list of registered highlights.
    private void BuildHighlightTab() {
        Control tab = _chatOptWin.Get<Control>("cbox_tab_Highlight");
        if (tab == null) return;
        // The edit box is looked for inside Msg_Highlight_Edit_Control, or in the whole tab when
        // that control is absent.
        _hlEdit = FindEdit(tab.FindChild("Msg_Highlight_Edit_Control", true, false) as Control ?? tab);
        _hlColor = tab.FindChild("Highlight_color", true, false) as UiColor;
        if (_hlColor != null) _hlColor.Palette = ChatPalette;
        foreach (var name in new[] { "sound_icon", "Highlight_sound_select" })
            if (tab.FindChild(name, true, false) is Control c && c.GetParent()?.Name.ToString() != "Msg_highlight_list_value")
                c.Visible = false; // the rows' own are hidden below
        // A new highlight takes the selected palette color, or index 10 when there is no color
        // widget. Its Box is 1 when position 02 is pressed and 0 otherwise. It is added at the end
        // of the list, and then the editor is cleared and the list redrawn.
        if (tab.FindChild("Highlight_Regist", true, false) is BaseButton reg) reg.Pressed += () => {
            string word = _hlEdit?.Text.Trim() ?? "";
            // Skip an empty word or one already registered.
            if (word == "" || _chatOptEdit.Highlights.Any(h => h.Word.Equals(word, StringComparison.OrdinalIgnoreCase))) return;
            _chatOptEdit.Highlights.Add(new ChatOptions.Highlight {
                Word = word, Color = Hex(ChatPalette[_hlColor?.Selected ?? 10]),
                Box = tab.FindChild("Msg_highlight_position_02", true, false) is BaseButton b2 && b2.ButtonPressed ? 1 : 0,
            });
            _hlEdit.Text = "";
            FillHighlights();
        };
        if (tab.FindChild("New_Regist", true, false) is BaseButton @new) @new.Pressed += () => { if (_hlEdit != null) _hlEdit.Text = ""; };
        if (tab.FindChild("Select_del", true, false) is BaseButton del) del.Pressed += () => {
            // `_hlSelected` holds indices into the highlight list, not row indices, so entries are
            // removed by their list position.
            _chatOptEdit.Highlights = _chatOptEdit.Highlights.Where((_, i) => !_hlSelected.Contains(i)).ToList();
            _hlSelected.Clear();
            FillHighlights();
        };
        // Clears every highlight and the selection together so no stale index remains.
        if (tab.FindChild("All_Del", true, false) is BaseButton all) all.Pressed += () => { _chatOptEdit.Highlights.Clear(); _hlSelected.Clear(); FillHighlights(); };
        // The tab's scrollbar is found by type first, then by name.
        _hlScroll = tab.GetChildren(false).OfType<UiScrollbar>().FirstOrDefault()
            ?? tab.FindChild("list_set_scroll", true, false) as UiScrollbar;
        if (_hlScroll != null) {
            // A step of 1 keeps the scroll value a whole number of rows, since FillHighlights uses
            // it as the index of the first shown highlight.
            _hlScroll.Step = 1f;
            _hlScroll.Changed += _ => FillHighlights();
        }
        // The list rows' sound controls are hidden too.
        foreach (Control row in Rows(tab.FindChild("Msg_highlight_list", true, false), "Msg_highlight_list_value")) {
            if (row.FindChild("sound_icon", false, false) is Control s1) s1.Visible = false;
            if (row.FindChild("Highlight_sound", false, false) is Control s2) s2.Visible = false;
        }
    }

    /// The visible rows of the Highlight list.
    private Control[] HighlightRows()
        => Rows(_chatOptWin.Get<Control>("cbox_tab_Highlight")?.FindChild("Msg_highlight_list", true, false), "Msg_highlight_list_value").ToArray();

    /// The Highlight tab's scrolling list - one Msg_highlight_list_value row per visible highlight. Rows are reused across refreshes; each widget is wired once per row slot, the first time the slot carries a highlight.
    private void FillHighlights() {
        Control[] rows = HighlightRows();
        var hl = _chatOptEdit.Highlights;
        // The scrollbar is given the total count, the visible row count and the current value. For
        // example, with 7 highlights, 5 rows and a top of 3, rows 0 to 3 show highlights 3 to 6
        // and row 4 is hidden.
        _hlScroll?.Set(hl.Count, rows.Length, _hlScroll.Value);
        int top = (int)(_hlScroll?.Value ?? 0);
        for (int i = 0; i < rows.Length; i++) {
            int slot = top + i;
            Control row = rows[i];
            row.Visible = slot < hl.Count;
            if (slot >= hl.Count) continue;
            var def = hl[slot];
            SetLabel(row.FindChild("Highlight_Text", false, false), def.Word);
            if (row.FindChild("Highlight_Text", false, false)?.FindChild("text", false, false) is Label wordLabel)
                wordLabel.AddThemeColorOverride("font_color", Color.FromHtml("#" + def.Color)); // the word is drawn in the highlight's color
            if (row.FindChild("Msg_highlight_position01", false, false) is Control pos1) pos1.Visible = def.Box == 0;
            if (row.FindChild("Msg_highlight_position02", false, false) is Control pos2) pos2.Visible = def.Box == 1;
            if (row.FindChild("text_view", false, false) is BaseButton view) {
                // The check state is set without a signal so redrawing does not fire Toggled and
                // change the selection.
                view.SetPressedNoSignal(_hlSelected.Contains(slot));
                // FillHighlights runs on every scroll and edit, and the meta flag stops a handler
                // from being added again. The handler keeps only the row index and adds the
                // current scroll value at click time, so it follows scrolling.
                if (!view.HasMeta("wired")) {
                    view.SetMeta("wired", true);
                    int r = i;
                    view.Toggled += on => { int s = (int)(_hlScroll?.Value ?? 0) + r; if (on) _hlSelected.Add(s); else _hlSelected.Remove(s); };
                }
            }
            if (row.FindChild("Highlight_modify", false, false) is BaseButton mod && !mod.HasMeta("wired")) {
                mod.SetMeta("wired", true);
                int r = i;
                // Modify copies the entry's word and color back into the editor and removes the
                // entry. Registering again adds it at the end of the list.
                mod.Pressed += () => {
                    int s = (int)(_hlScroll?.Value ?? 0) + r;
                    if (s >= _chatOptEdit.Highlights.Count) return;
                    var d = _chatOptEdit.Highlights[s];
                    if (_hlEdit != null) _hlEdit.Text = d.Word;
                    _hlColor?.Select(PaletteIndex(Color.FromHtml("#" + d.Color)), notify: true);
                    _chatOptEdit.Highlights.RemoveAt(s);
                    FillHighlights();
                };
            }
        }
    }

    /// The Hold tab's 6 hold_msg_select_NN combos - none plus each chat kind for slots 1..3, each system kind for slots 4..6.
    private void BuildHoldTab() {
        Control tab = _chatOptWin.Get<Control>("cbox_tab_Hold");
        if (tab == null) return;
        // Combos 1 to 3 list the non-system kinds and combos 4 to 6 the system kinds.
        for (int i = 0; i < 6; i++) {
            ChatKind[] kinds = ChatKinds.Where(k => k.System == i >= 3).ToArray();
            if (tab.FindChild($"hold_msg_select_{i + 1:00}", true, false) is UiCombo combo) {
                combo.SetItems(new[] { "(None)" }.Concat(kinds.Select(k => k.Name)).ToArray(), 0);
                // The loop variable is copied because every lambda would otherwise share `i`. Item
                // 0 maps to "" and item n maps to the key of kinds[n - 1].
                int slot = i;
                combo.Changed += sel => _holdKeys[slot] = sel == 0 ? "" : kinds[sel - 1].Key;
            }
        }
    }

    /// Shows `_chatOptEdit` (a copy of `_chatOpt`) in the options window's widgets.
    private void FillChatOptions() {
        // Each row's check and color come from the copy. Missing tabs or widgets are skipped
        // through null-conditionals.
        var opt = _chatOptEdit;
        foreach (var (page, system) in new[] { ("cbox_tab_normal", false), ("cbox_tab_system", true) }) {
            Control tab = _chatOptWin.Get<Control>(page);
            ChatKind[] kinds = ChatKinds.Where(k => k.System == system).ToArray();
            Control[] rows = Rows(tab?.FindChild("msg_list_set", true, false), "msg_color_set").ToArray();
            for (int i = 0; i < kinds.Length && i < rows.Length; i++) {
                if (rows[i].FindChild("text_view", false, false) is BaseButton v) v.SetPressedNoSignal(opt.Shows(kinds[i].Key));
                (rows[i].FindChild("text_color", false, false) as UiColor)?.Select(PaletteIndex(opt.ColorOf(kinds[i].Key)), notify: true);
            }
            if (tab?.FindChild("text_line", true, false) is LineEdit line) line.Text = (system ? opt.SystemLines : opt.ChatLines).ToString();
        }
        var hlTab = _chatOptWin.Get<Control>("cbox_tab_Highlight");
        if (hlTab?.FindChild("msg_highlight_view", true, false) is BaseButton hv) hv.SetPressedNoSignal(opt.HighlightOn);
        if (hlTab?.FindChild("Msg_highlight_position_01", true, false) is BaseButton hp) hp.ButtonPressed = true;
        // The highlight editor is reset to palette index 10 and the first box position, and any
        // list selection is dropped.
        _hlColor?.Select(10, notify: true);
        _hlSelected.Clear();
        FillHighlights();
        Control holdTab = _chatOptWin.Get<Control>("cbox_tab_Hold");
        if (holdTab?.FindChild("msg_hold_view", true, false) is BaseButton hz) hz.SetPressedNoSignal(opt.HoldOn);
        for (int t = 0; t < HoldTimes.Length; t++)
            if (holdTab?.FindChild($"hold_time{t + 1:00}", true, false) is BaseButton b) b.SetPressedNoSignal(opt.HoldTime == HoldTimes[t]);
        for (int i = 0; i < 6; i++) {
            // A Hold array shorter than 6 leaves the remaining slots "".
            _holdKeys[i] = opt.Hold.ElementAtOrDefault(i) ?? "";
            var kinds = ChatKinds.Where(k => k.System == i >= 3).ToList();
            (holdTab?.FindChild($"hold_msg_select_{i + 1:00}", true, false) as UiCombo)?.Select(kinds.FindIndex(k => k.Key == _holdKeys[i]) + 1, notify: true);
        }
        foreach (var (name, value) in new[] { ("system_msg_view", opt.SystemWindow), ("check_blending", opt.Fade), ("check_chat_window", opt.AlwaysInput) })
            _chatOptWin.Get<BaseButton>(name)?.SetPressedNoSignal(value);
    }

    /// Reads the options window's widgets back into `_chatOptEdit`.
    private void ReadChatOptions() {
        // Colors are stored as the hex of the chosen palette entry. Line counts are clamped to
        // 10..McMaxLines, and text that does not parse keeps the previous value.
        var opt = _chatOptEdit;
        foreach (var (page, system) in new[] { ("cbox_tab_normal", false), ("cbox_tab_system", true) }) {
            Control tab = _chatOptWin.Get<Control>(page);
            ChatKind[] kinds = ChatKinds.Where(k => k.System == system).ToArray();
            Control[] rows = Rows(tab?.FindChild("msg_list_set", true, false), "msg_color_set").ToArray();
            for (int i = 0; i < kinds.Length && i < rows.Length; i++) {
                if (rows[i].FindChild("text_view", false, false) is BaseButton v) opt.Show[kinds[i].Key] = v.ButtonPressed;
                if (rows[i].FindChild("text_color", false, false) is UiColor col) opt.Colors[kinds[i].Key] = Hex(ChatPalette[col.Selected]);
            }
            if (tab?.FindChild("text_line", true, false) is LineEdit line && int.TryParse(line.Text, out int lines)) {
                lines = Mathf.Clamp(lines, 10, McMaxLines);
                if (system) opt.SystemLines = lines; else opt.ChatLines = lines;
            }
        }
        var hlTab = _chatOptWin.Get<Control>("cbox_tab_Highlight");
        opt.HighlightOn = hlTab?.FindChild("msg_highlight_view", true, false) is BaseButton hv && hv.ButtonPressed;
        Control holdTab = _chatOptWin.Get<Control>("cbox_tab_Hold");
        opt.HoldOn = holdTab?.FindChild("msg_hold_view", true, false) is BaseButton hz && hz.ButtonPressed;
        // When several hold time buttons are pressed the last one wins; when none is, the old
        // HoldTime stays.
        for (int t = 0; t < HoldTimes.Length; t++)
            if (holdTab?.FindChild($"hold_time{t + 1:00}", true, false) is BaseButton b && b.ButtonPressed) opt.HoldTime = HoldTimes[t];
        // A clone, so later combo changes to `_holdKeys` do not alter the stored options.
        opt.Hold = (string[])_holdKeys.Clone();
        // A missing checkbox reads as on.
        opt.SystemWindow = _chatOptWin.Get<BaseButton>("system_msg_view")?.ButtonPressed ?? true;
        opt.Fade = _chatOptWin.Get<BaseButton>("check_blending")?.ButtonPressed ?? true;
        opt.AlwaysInput = _chatOptWin.Get<BaseButton>("check_chat_window")?.ButtonPressed ?? true;
    }

    /// Applies the saved chat options to the live chat and system windows.
    private void ApplyChatOptions() {
        // These read the saved `_chatOpt`, not the copy being edited in the window.
        if (_chatList != null) _chatList.MaxLines = _chatOpt.ChatLines;
        if (_sysList != null) _sysList.MaxLines = _chatOpt.SystemLines;
        _sysWin.Visible = _chatOpt.SystemWindow && !PlayMode.Modern; // system_msg_view: the separate system message window
        // Even with AlwaysInput off, the input stays visible while it has focus.
        ShowChatInput(_chatOpt.AlwaysInput || _chatInput.HasFocus()); // check_chat_window: always display the chat input
    }

    // Shows or hides the chat input box.
    private void ShowChatInput(bool on) {
        Control box = _chatWin.Get<Control>("textbox_chat");
        if (box != null) box.Visible = on;
    }

    /// <summary>
    /// A hold box keeps at most 3 lines and starts hidden.
    /// </summary>
    private static void InitHold(HoldBox h, UiFrame f) {
        h.Box = f.Get<Control>("textbox_msg_hold");
        h.List = h.Box?.FindChild("msg_hold_area", true, false) as UiMessageList;
        if (h.List != null) h.List.MaxLines = 3;
        if (h.Box != null) h.Box.Visible = false;
    }

    /// Adds a message to a hold box and shows it for the configured hold time.
    private void Hold(HoldBox h, string bbcode, Color color) {
        if (h.Box == null || h.List == null) return;
        h.List.AddRich(bbcode, color);
        h.Box.Visible = true;
        // Each new message restarts the countdown at the full hold time.
        h.Left = _chatOpt.HoldTime;
    }

    /// <summary>
    /// Visible hold boxes count down by the frame time. At zero or below they are hidden and
    /// emptied, so at 60 frames per second a 5-second hold lasts about 300 frames.
    /// </summary>
    private void TickHold(float dt) {
        foreach (HoldBox h in new[] { _chatHold, _sysHold }) {
            if (h.Box == null || !h.Box.Visible) continue;
            if ((h.Left -= dt) > 0) continue;
            h.Box.Visible = false;
            h.List?.Clear();
        }
    }

    /// Decides whether a message of this kind is shown and in which color, and copies it into a hold box when its kind is held or it matches a highlight. A matching highlight overrides the kind's color.
    private Color? RouteMessage(string key, string plain, string bbcode) {
        // A kind that is switched off returns null, and the message is then neither held nor
        // highlighted.
        if (!_chatOpt.Shows(key)) return null;
        Color color = _chatOpt.ColorOf(key);
        // The key must be one of ChatKinds' keys, since First throws when none matches.
        var kind = ChatKinds.First(k => k.Key == key);
        if (_chatOpt.HoldOn) {
            // Slots 1..3 hold chat kinds, slots 4..6 system kinds.
            int slot = Array.IndexOf(_chatOpt.Hold, key);
            // A key counts only in the half of Hold that matches its kind, so a system key stored
            // in slot 1 is ignored. IndexOf uses the first occurrence.
            if (slot >= 0 && (slot >= 3) == kind.System) Hold(kind.System ? _sysHold : _chatHold, bbcode, color);
        }
        if (_chatOpt.HighlightOn) {
            foreach (var hl in _chatOpt.Highlights) {
                // A case-insensitive substring match; the first match sets the color and box.
                if (hl.Word == "" || !plain.Contains(hl.Word, StringComparison.OrdinalIgnoreCase)) continue;
                color = Color.FromHtml("#" + hl.Color);
                // Box 1 sends the message to the system hold box and 0 to the chat hold box. A
                // message can be held twice, once by kind in its kind's color and once by
                // highlight in the highlight's color.
                Hold(hl.Box == 1 ? _sysHold : _chatHold, bbcode, color);
                break;
            }
        }
        return color;
    }

    private void UpdateClockBar() {
        float hour = GameHour;
        // For example, hour 13.75 gives h 13 and m 45. Hour 0 is shown as 12 AM and hour 13 as 01
        // PM.
        int h = (int)hour, m = (int)(hour % 1 * 60);
        _menuBar.SetText("day", Loc.T(WeekDays[GameDay]));
        _menuBar.SetText("time", $"{(h % 12 == 0 ? 12 : h % 12):00}:{m:00} {(h < 12 ? "AM" : "PM")}");
        var (_, _, _, skyIcon, _) = Weathers[Weather];
        // The night icon variant cycles 1 to 6 with the day; day 6 gives variant 1.
        int variant = GameDay % 6 + 1;
        // Hours from 6 up to 18 use the day icon; all others use the night icon.
        string texture = hour is >= 6 and < 18 ? $"weather_0{skyIcon}" : $"weather_night_{variant}{skyIcon}";
        if (_menuBar.Get<Control>("sky_icon") is { } iconPane) {
            // The sky_icon pane may itself be the TextureRect, or hold one somewhere beneath it.
            if (iconPane is not TextureRect tex) tex = iconPane.FindChild("*", true, false) as TextureRect;
            // The texture is replaced only when a TextureRect was found and the image loads.
            if (tex != null && RoUi.Tex($"{texture}.png") is { } t) tex.Texture = t;
        }
    }
}
