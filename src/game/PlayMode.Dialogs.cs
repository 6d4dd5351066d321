/*
 * Runs several pieces of the play-mode HUD: holding Ctrl or Alt to show a neighbouring hotbar
 * page, key turning, cycling NPC targets, the death choice box, a dialog box shared by count, name
 * and yes/no questions, a Zeny amount box, the durability alarm, the emote window and the
 * equipment window. Each Build method opens its window from a UiLayer and wires its buttons, so it
 * must run before the Ask, Tick and Refresh methods that use those fields. The shared box keeps
 * one pending callback at a time: each Ask call clears the other kinds, and Confirm or Cancel
 * takes the callback and clears it before calling it. A _savedPage of -1 means no page is being
 * held.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;
using RO2.Net;
using RO2.UI;

namespace RO2;

/// <summary>HUD + world driver for the selected player.</summary>
public partial class PlayMode
{
    private void HandleKeyUp(InputEventKey key)
    {
        // The screenshot check is separate from the page check, so one key-up can do both.
        if (KeyBindings.Is("screenshot", key))
        {
            Screenshot();
        }
        // Only when the released key is Ctrl or Alt and neither is still down does the held page
        // end. Releasing one while the other is held keeps the temporary page.
        if (key.Keycode is Key.Ctrl or Key.Alt && _savedPage >= 0
            && !Input.IsKeyPressed(Key.Ctrl) && !Input.IsKeyPressed(Key.Alt))
        {
            // Puts back the page that was showing before the hold and clears the marker.
            _quickPage = _savedPage;
            _savedPage = -1;
            RefreshHotbar();
        }
    }

    /// <summary>
    /// Shows a temporary hotbar page while Ctrl or Alt is held. The page shown before the hold is
    /// kept in _savedPage until HandleKeyUp or TickControls restores it.
    /// </summary>
    private void HoldPage()
    {
        bool down = Input.IsKeyPressed(Key.Ctrl);
        bool up = Input.IsKeyPressed(Key.Alt);
        // The first call of a hold records the current page; later calls reuse it, so every step
        // is measured from the original page and not from the one already shifted.
        if (_savedPage < 0)
        {
            _savedPage = _quickPage;
        }
        // Both modifiers together cancel the shift and show the saved page.
        if (down && up)
        {
            _quickPage = _savedPage;
        }
        else
        {
            // Alt steps forward one page and Ctrl steps back one, wrapping over ten pages. Adding
            // 9 instead of subtracting 1 keeps the result positive: from page 0 Ctrl gives
            // (0+9)%10 = 9, and from page 9 Alt gives (9+1)%10 = 0.
            _quickPage = (_savedPage + (up ? 1 : 9)) % 10;
        }
        RefreshHotbar();
    }
    private void TickControls(float dt, bool typing)
    {
        if (!typing && !Talking)
        {
            // Left gives +1 and right gives -1, so holding both cancels out to 0 and nothing
            // turns.
            int axis = (KeyBindings.Held("turn_left") ? 1 : 0) - (KeyBindings.Held("turn_right") ? 1 : 0);
            if (axis != 0)
            {
                // The turn scales with frame time at 2.5 units per second, so the speed does not
                // depend on the frame rate.
                RotateCharacter(axis * 2.5f * dt);
            }
        }

        if (_combatMode)
        {
            // While combat mode is on, _combat is kept at 0.5 or above, and a larger value is left
            // alone.
            _combat = Mathf.Max(_combat, 0.5f);
        }

        // Runs every frame, so other living players follow the hide toggle again even after
        // something else changes their visibility.
        foreach (EntityView other in World.Views)
        {
            if (other.Kind == EntityKind.Player && other.Alive)
            {
                other.Character.Node.Visible = !_othersHidden;
            }
        }
        // Restores the held page when neither modifier is down any more. This also covers releases
        // that never produced a key-up event here, such as focus moving away during the hold.
        if (_savedPage >= 0 && !Input.IsKeyPressed(Key.Ctrl) && !Input.IsKeyPressed(Key.Alt))
        {
            _quickPage = _savedPage;
            _savedPage = -1;
            RefreshHotbar();
        }
    }

    private IEnumerable<Node3D> Nearby(params EntityKind[] kinds)
    {
        // Returns only living, visible entities of the given kinds, nearest first by flat
        // distance. Hidden players and dead entities are never offered as targets.
        return World.Views.Where(v => v.Alive && kinds.Contains(v.Kind) && v.Character.Node.Visible).OrderBy(v => FlatDistance(v.Character.Node)).Select(v => v.Character.Node);
    }

    /// <summary>
    /// Steps the target through nearby NPCs in distance order; dir is +1 or -1.
    /// </summary>
    private void CycleNpc(int dir)
    {
        List<Node3D> nearby = Nearby(EntityKind.Npc).ToList();
        if (nearby.Count == 0)
        {
            return;
        }
        // -1 means there is no current target or it is not in the list, for example because it
        // moved out of sight.
        int i = _target != null ? nearby.IndexOf(_target) : -1;
        // Without a usable current target, forward starts at the nearest NPC and backward at the
        // farthest. Otherwise the step wraps: with 4 NPCs and the target at index 3, forward gives
        // (3+1+4)%4 = 0, and backward from 0 gives (0-1+4)%4 = 3.
        i = i < 0 ? (dir > 0 ? 0 : nearby.Count - 1) : (i + dir + nearby.Count) % nearby.Count;
        SetTarget(nearby[i]);
    }

    private void ToggleStance()
    {
        // The first skill of type 10 counts as the stance skill.
        SkillInfo stance = World.Skills.FirstOrDefault(s => s.Type == 10);
        if (stance == null)
        {
            Toast(Loc.T("You have no stance skill."));
            return;
        }
        UseSkill(stance.Skill);
    }
    /// <summary>Toggles the character window for the weapons tab.</summary>
    public void ShowWeaponsTab() => ShowEquipTab(1);

    /// <summary>Toggles the character window.</summary>
    private void ShowEquipTab(int tab)
    {
        _equip.Visible = !_equip.Visible;
    }
    // --- death choice (w_dbox_07 interface) -------------------------------

    private void BuildDeath(UiLayer layer)
    {
        // Opens the death dialog hidden. OnDeathChoice shows it once the server sends the revive
        // options.
        _deathBox = layer.Open("w_dbox_07");
        _deathBox.Visible = false;
        // The button index goes to ChooseRevive as the choice: 0 for the home point, 1 for the
        // camp.
        _deathBox.Get<BaseButton>("button_home")?.Pressed += () => ChooseRevive(0);
        _deathBox.Get<BaseButton>("button_camp")?.Pressed += () => ChooseRevive(1);
        LayoutDeathBox();
    }

    /// <summary>Lays the dialog's parts out in a 240x252 frame: title bar, window and bottom bar,
    /// then the texts, the wait counter and the buttons.</summary>
    private void LayoutDeathBox()
    {
        // Fixed pixel layout. The title bar, window and bottom bar stack to 12 + 228 + 12 = 252,
        // which matches the frame height.
        _deathBox.Size = new Vector2(240, 252);
        PlaceDeathPart("titlebar", 0, 0, 240, 12f);
        PlaceDeathPart("windowbg", 0, 12f, 240, 228);
        PlaceDeathPart("bottombar", 0, 240, 240, 12f);
        PlaceDeathPart("pictogram_alret", 104, 16f, 0, 0);
        PlaceDeathPart("diallog_text_01", 10, 50, 220f, 40);
        // Centres the title label, if the part has a direct child Label named text.
        if (_deathBox.Get<Control>("diallog_text_01")?.FindChild("text", false, false) is Label title)
        {
            title.HorizontalAlignment = HorizontalAlignment.Center;
        }
        PlaceDeathPart("diallog_text_02", 14, 96f, 150, 66);
        if (_deathBox.Get<Control>("diallog_text_02")?.FindChild("text", false, false) is Label text)
        {
            // Joins the body text into one line by collapsing its line breaks and runs of spaces,
            // so the label wraps it to its own width.
            text.Text = string.Join(" ", text.Text.Split(new[] { '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
        PlaceDeathPart("wait_counter_group", 164, 96f, 0, 0);
        PlaceDeathPart("button_home", 14, 168, 0, 0);
        PlaceDeathPart("button_camp", 14, 206, 0, 0);
    }

    private void OnDeathChoice(DeathChoice c)
    {
        // Clears the death screen and starts the death choice box. The wait deadline is stored in
        // seconds of engine uptime, and TickDeath counts down to it.
        _deathText.Text = "";
        _deathScreen.Visible = false;
        _deathUntil = Time.GetTicksMsec() / 1000.0 + c.WaitSeconds;
        // With no home map from the server, the home button names the map the connection is
        // currently on.
        string home = MapTitle(c.HomeMap != "" ? c.HomeMap : ((NetConnection)Server).CurrentMap);
        if (_deathBox.Get<BaseButton>("button_home") is { } h)
        {
            h.TooltipText = RoUi.Text("812") + "\n" + home;
        }
        if (_deathBox.Get<BaseButton>("button_camp") is { } camp)
        {
            // Without a camp map the camp button is disabled and its tooltip explains why.
            camp.Disabled = c.CampMap == "";
            camp.TooltipText = c.CampMap == "" ? Loc.T("There is no first-aid station on this map.") : RoUi.Text("814") + "\n" + MapTitle(c.CampMap);
        }
        _deathBox.SetText("homepoint_name", home);
        _deathBox.SetText("camp_name", c.CampMap == "" ? "" : MapTitle(c.CampMap));
        Vector2 screen = _deathBox.GetParentAreaSize();
        // Centred across the parent area and set 28% of the way down from its top.
        _deathBox.Position = new Vector2((screen.X - _deathBox.Size.X) / 2, screen.Y * 0.28f);
        _deathBox.Visible = true;
        _deathBox.MoveToFront();
        // Runs the layout again once deferred calls are processed, so the fixed sizes are applied
        // once more after the box is shown and brought to the front.
        Callable.From(LayoutDeathBox).CallDeferred();
        // Fills the wait counter at once instead of leaving it empty until the next tick.
        TickDeath();
    }

    private void ChooseRevive(int choice)
    {
        // Sends the choice and hides the box at once, without waiting for the server's reply.
        _server.Send(new ReviveIntent(choice));
        _deathBox.Visible = false;
    }

    private void TickDeath()
    {
        if (!_deathBox.Visible)
        {
            return;
        }
        // Remaining wait in seconds, held at 0 once the deadline has passed.
        double wait = System.Math.Max(0, _deathUntil - Time.GetTicksMsec() / 1000.0);
        // At a minute or more it shows whole minutes rounded up, so 90 s reads "2 Min". Below that
        // it shows seconds rounded up, so 59.2 s reads "60 Sec".
        _deathBox.SetText("wait_time_text", wait >= 60
            ? $"{System.Math.Ceiling(wait / 60)} Min"
            : $"{System.Math.Ceiling(wait)} Sec");
    }
    // --- count box (w_dividebox_01) ---------------------------------------

    private void BuildDialogs(UiLayer layer)
    {
        // Builds the shared count box and the Zeny box. Both start hidden and submit on Enter as
        // well as on their confirm buttons.
        _countBox = layer.Open("w_dividebox_01");
        _countBox.Visible = false;
        _countField = _countBox.Get<Control>("divide_parameter");
        _countEdit = FindEdit(_countField);
        // Moves the edit field and its background down together by CountFieldDrop. NameLayout
        // records its original layout after this shift, so it restores the shifted positions.
        foreach (string n in new[] { "bg_editcontrol", "divide_parameter" })
        {
            if (_countBox.Get<Control>(n) is { } part)
            {
                part.Position += new Vector2(0, CountFieldDrop);
            }
        }
        if (_countEdit != null)
        {
            // Enter in the field does the same as the confirm button.
            _countEdit.TextSubmitted += _ => ConfirmCount();
        }
        if (_countBox.Get<BaseButton>("button_confirm") is { } confirm)
        {
            confirm.Pressed += ConfirmCount;
        }
        if (_countBox.Get<BaseButton>("button_cancel") is { } cancel)
        {
            cancel.Pressed += CancelCount;
        }
        _zenyBox = layer.Open("w_dividebox_02");
        _zenyBox.Visible = false;
        _zenyEdit = FindEdit(_zenyBox.Get<Control>("divide_zeni_parameter"));
        if (_zenyEdit != null)
        {
            _zenyEdit.TextSubmitted += _ => ConfirmZeny();
        }
        if (_zenyBox.Get<BaseButton>("button_confirm") is { } zConfirm)
        {
            zConfirm.Pressed += ConfirmZeny;
        }
        if (_zenyBox.Get<BaseButton>("button_cancel") is { } zCancel)
        {
            // Cancelling the Zeny box only hides it. The stored callback is not called or cleared
            // until a later AskZeny replaces it.
            zCancel.Pressed += () => _zenyBox.Visible = false;
        }
    }

    /// <summary>
    /// Uses the control itself if it is a LineEdit, otherwise the first LineEdit found among its
    /// descendants. It is null when there is neither.
    /// </summary>
    private static LineEdit FindEdit(Control c) => c as LineEdit ?? c?.FindChildren("*", "LineEdit").OfType<LineEdit>().FirstOrDefault();

    /// <summary>
    /// Asks for a whole number from 1 to max; done receives the clamped value when the box is
    /// confirmed.
    /// </summary>
    private void AskCount(string text, int max, Action<int> done)
    {
        // Drops any pending yes/no or name question, so the shared box answers only this one, and
        // puts back the count layout and length limit a name question may have changed.
        _yesNoDone = null;
        _nameDone = null;
        ResetNameBox();
        _countDone = done;
        _countMax = max;
        _countBox.SetText("diallog_text", text);
        if (_countField != null)
        {
            _countField.Visible = true;
        }
        _countBox.Visible = true;
        // With no edit field nothing can be typed, so the box confirms at once. The parse of a
        // null text fails and done gets 1.
        if (_countEdit == null)
        {
            ConfirmCount();
            return;
        }
        // Starts at 1 with the text selected, so typing replaces it.
        _countEdit.Text = "1";
        _countEdit.GrabFocus();
        _countEdit.SelectAll();
    }
    /// <summary>Asks for a name in the count box, with an optional choice list underneath;
    /// Cancel declines.</summary>
    private void AskName(string text, Action<string, int> done, string[] choices = null)
    {
        _yesNoDone = null;
        _countDone = null;
        _nameDone = done;
        _countBox.SetText("diallog_text", text);
        if (_countField != null)
        {
            _countField.Visible = true;
        }
        if (_countEdit != null)
        {
            // Records the field's own MaxLength once, marked by a negative value, so ResetNameBox
            // can restore it after names.
            if (_countMaxLength < 0)
            {
                _countMaxLength = _countEdit.MaxLength;
            }                                                     // a name is short whatever the dialog asked
            _countEdit.MaxLength = 16;
            _countEdit.Text = "";
            _countEdit.GrabFocus();
        }
        if (_nameChoices == null && _countField != null)
        {
            // The choice list is made the first time it is needed, as wide as the edit field, and
            // kept for later name questions.
            _nameChoices = new OptionButton { Name = "name_choices", Size = new Vector2(_countField.Size.X, 22f) };
            _nameChoices.AddThemeFontSizeOverride("font_size", 12);
            _countBox.AddChild(_nameChoices);
        }
        if (_nameChoices != null && _countField != null)
        {
            _nameChoices.Clear();
            // A null choices array gives an empty list, and the list is shown only when it has at
            // least one entry.
            foreach (string c in choices ?? [])
            {
                _nameChoices.AddItem(c);
            }
            _nameChoices.Visible = choices is { Length: > 0 };
            // The list already belongs to the box, so this re-adds it as the box's last child,
            // after the parts it sits among.
            _nameChoices.Reparent(_countBox, false);
        }
        // Grows the box for the name field, and further when the choice list is visible.
        NameLayout(true, choices is { Length: > 0 });
        _countBox.Visible = true;
        _countBox.MoveToFront();
    }
    /// <summary>Back to the count box's own art and limits, whatever dialog the name was asked in.</summary>
    private void ResetNameBox()
    {
        // Restores the length limit only if AskName has recorded one.
        if (_countEdit != null && _countMaxLength >= 0)
        {
            _countEdit.MaxLength = _countMaxLength;
        }
        if (_nameChoices != null)
        {
            _nameChoices.Visible = false;
        }
        NameLayout(false, false);
    }

    /// <summary>Restores the count box's original layout; for a name it then grows the frame and
    /// moves the body below the title bar down, further when a choice list is shown.
    /// </summary>
    private void NameLayout(bool on, bool choices)
    {
        // The parts of the count box whose place changes between the count and name layouts. Names
        // that are not found are dropped.
        Control[] body = new[] { "windowbg", "bottombar", "button_confirm", "button_cancel", "bg_editcontrol", "divide_parameter" }
            .Select(CountPart).OfType<Control>().ToArray();
        // The first call records the box size and each part's position and size. Every later call
        // restores these before any change, so repeated name questions never add up their growth.
        if (_countLayout.Count == 0)
        {
            _countBoxSize = _countBox.Size;
            foreach (Control part in body)
            {
                _countLayout[part] = new Rect2(part.Position, part.Size);
            }
        }
        foreach ((Control part, Rect2 o) in _countLayout)
        {
            part.Position = o.Position;
            part.Size = o.Size;
        }
        _countBox.Size = _countBoxSize;
        if (!on)
        {
            return;
        }
        // A name question grows the box by 26 px, or by 52 px with a choice list. The window
        // background grows by that amount and the bottom bar and buttons move down by it.
        float grow = choices ? 52 : 26f;
        _countBox.Size = _countBoxSize + new Vector2(0, grow);
        if (CountPart("windowbg") is { } w)
        {
            w.Size += new Vector2(0, grow);
        }
        foreach (string n in new[] { "bottombar", "button_confirm", "button_cancel" })
        {
            if (CountPart(n) is { } b)
            {
                b.Position += new Vector2(0, grow);
            }
        }
        if (CountPart("bg_editcontrol") is { } bg)
        {
            // The field background and the field go to fixed spots, with the field inset 6 px from
            // the left and 1 px from the top of its background.
            bg.Position = new Vector2(40, 100);
            bg.Size = new Vector2(150, 20);
        }
        if (CountPart("divide_parameter") is { } tf)
        {
            tf.Position = new Vector2(46, 101);
            tf.Size = new Vector2(138, 18);
        }
        if (_nameChoices != null)
        {
            // The choice list goes below the field, at the same left edge and width as the field
            // background.
            _nameChoices.Position = new Vector2(40, 126);
            _nameChoices.Size = new Vector2(150, 22f);
        }
    }

    private void AskYesNo(string text, Action<bool> done)
    {
        _countDone = null;
        _nameDone = null;
        // Restores the count box's own layout, then hides the field, because a yes/no question has
        // nothing to type.
        ResetNameBox();
        _yesNoDone = done;
        _countBox.SetText("diallog_text", text);
        if (_countField != null)
        {
            _countField.Visible = false;
        }
        _countBox.Visible = true;
    }

    private void ConfirmCount()
    {
        // Handles confirm for whichever question is pending. A name question takes priority, then
        // yes/no, then count.
        _countBox.Visible = false;
        if (_nameDone != null)
        {
            Action<string, int> n = _nameDone;
            _nameDone = null;
            string text = _countEdit?.Text.Trim() ?? "";
            // Selected is -1 when nothing is picked, so it is raised to 0. Without a visible list
            // the index is 0.
            int e = _nameChoices?.Visible == true ? System.Math.Max(_nameChoices.Selected, 0) : 0;
            ResetNameBox();
            // An empty or all-space name ends the question without calling the callback.
            if (text != "")
            {
                n(text, e);
            }
            return;
        }
        // Both callbacks are cleared before either is called, so a callback that opens a new
        // question is not wiped out afterwards.
        Action<bool> yn = _yesNoDone;
        Action<int> done = _countDone;
        _yesNoDone = null;
        _countDone = null;
        if (yn != null)
        {
            yn(true);                                                         // yes/no boxes have no count field
        }
        else if (done != null)
        {
            // Text that is not a number gives 1; numbers are clamped to the range, so with max 5
            // an entry of 12 gives 5 and 0 gives 1.
            done(int.TryParse(_countEdit?.Text, out int n) ? System.Math.Clamp(n, 1, _countMax) : 1);
        }
    }

    /// <summary>
    /// Only a yes/no question gets an answer on cancel, as false. Count and name callbacks are
    /// dropped without being called.
    /// </summary>
    private void CancelCount()
    {
        _countBox.Visible = false;
        _nameDone = null;
        ResetNameBox();
        Action<bool> yn = _yesNoDone;
        _yesNoDone = null;
        _countDone = null;
        yn?.Invoke(false);
    }

    // --- Zeny dialog (w_dividebox_02) -------

    /// <summary>Asks for an amount of Zeny up to <paramref name="max"/>.</summary>
    private void AskZeny(string text, long max, long current, Action<long> done)
    {
        _zenyDone = done;
        _zenyMax = max;
        _zenyBox.SetText("diallog_text", text);
        _zenyBox.Visible = true;
        if (_zenyEdit == null)
        {
            return;
        }
        // Starts with the current amount, all selected.
        _zenyEdit.Text = current.ToString();
        _zenyEdit.GrabFocus();
        _zenyEdit.SelectAll();
    }

    private void ConfirmZeny()
    {
        _zenyBox.Visible = false;
        Action<long> done = _zenyDone;
        _zenyDone = null;
        // Text that is not a number gives 0; numbers are clamped to 0 through max. The callback is
        // cleared before it is called.
        done?.Invoke(long.TryParse(_zenyEdit?.Text, out long n) ? System.Math.Clamp(n, 0, _zenyMax) : 0);
    }
    // --- durability alarm -----------------------------------------------------

    private void BuildDurabilityAlarm(UiLayer layer)
    {
        // Opens the alarm and anchors it just above the top-right corner of _infoMe.
        _durAlarm = layer.Open("w_alarm_duration");
        // Stop makes the box catch mouse events, which its tooltip needs.
        _durAlarm.MouseFilter = Control.MouseFilterEnum.Stop;
        // Scale does not change the layout rectangle, so the offsets use the 57x55 size already
        // multiplied by WarnScale to make room for the scaled drawing.
        Vector2 size = new Vector2(57f, 55) * WarnScale;
        _durAlarm.Scale = new Vector2(WarnScale, WarnScale);
        _durAlarm.AnchorLeft = _durAlarm.AnchorRight = _infoMe.AnchorRight;
        _durAlarm.AnchorTop = _durAlarm.AnchorBottom = _infoMe.AnchorTop;
        // The right edge sits 8 px in from _infoMe's right offset and the bottom 6 px above its
        // top, and the left and top edges are worked out from the scaled size.
        _durAlarm.OffsetRight = _infoMe.OffsetRight - 8;
        _durAlarm.OffsetLeft = _durAlarm.OffsetRight - size.X;
        _durAlarm.OffsetBottom = _infoMe.OffsetTop - 6;
        _durAlarm.OffsetTop = _durAlarm.OffsetBottom - size.Y;
        RefreshDurabilityAlarm();
    }

    /// <summary>Fills the box's parts: one per equipment slot (worst worn piece) plus the weapon,
    /// each at level 0 ok / 1 under half / 2 broken.</summary>
    private void RefreshDurabilityAlarm()
    {
        if (_durAlarm == null)
        {
            return;
        }
        List<string> worn = [];
        bool any = false;
        void Show(string part, int level)
        {
            // Parts the window does not have are skipped, and they do not count towards showing
            // the alarm.
            if (_durAlarm.Get<Control>("icon_warning_" + part) is not { } icon)
            {
                return;
            }
            icon.Visible = level > 0;
            if (icon is TextureRect rect && level > 0)
            {
                // The icon file is picked by level, so level 1 loads the _01 image and level 2
                // loads _02.
                rect.Texture = GD.Load<Texture2D>($"res://assets/ui/image/icon_warn_{part}_0{Mathf.Max(level, 1)}.png");
            }
            any |= level > 0;
        }
        foreach ((string part, EquipSlot[] slots) in WarnParts)
        {
            int level = 0;
            foreach (EquipSlot slot in slots)
            {
                // Pieces without item details are skipped. A piece with no wear record counts as
                // undamaged, at its maximum durability.
                if (World.Equipment.TryGetValue(slot, out (int Id, string Name, int ViewId) piece)
                    && World.ItemInfo.TryGetValue(piece.Id, out (string Name, int Icon, ItemDetails Details) info))
                {
                    int max = info.Details.MaxDur;
                    int dur = World.Wear.GetValueOrDefault(piece.Id, max);
                    int l = WarnLevel(dur, max);
                    if (l > 0)
                    {
                        worn.Add($"{piece.Name}  {dur}/{max}{(l == 2 ? " (broken)" : "")}");
                    }
                    // The part shows the worst level among its slots, while every worn piece gets
                    // its own tooltip line.
                    level = Mathf.Max(level, l);
                }
            }
            Show(part, level);
        }
        int active = 0;
        if (World.ActiveWeapon is { } weapon)
        {
            active = WarnLevel(weapon.Dur, weapon.MaxDur);
            if (active > 0)
            {
                worn.Add($"{weapon.Name}  {weapon.Dur}/{weapon.MaxDur}{(active == 2 ? " (broken)" : "")}");
            }
        }
        Show("weapon", active);
        // The whole box is hidden unless some part is at level 1 or 2.
        _durAlarm.Visible = any;
        _durAlarm.TooltipText = any ? Loc.T("Low durability. Repair at a Blacksmith.") + "\n" + string.Join("\n", worn) : "";
    }

    /// <summary>
    /// 0 when the item has no durability maximum, 2 when durability is 0 or less, 1 at or below the
    /// WarnLow share of the maximum, otherwise 0. For example, 0 out of 100 gives 2.
    /// </summary>
    private static int WarnLevel(int dur, int max) => max <= 0 ? 0 : dur <= 0 ? 2 : dur <= max * WarnLow ? 1 : 0;
    // --- emote window ---------------------------------------------------------

    private void BuildEmoteWindow(UiLayer layer)
    {
        // Opens the emote window hidden and without its change list. Each UiSlot child of the tile
        // area becomes one emote cell, filled page by page.
        _emoteWin = layer.Open("w_emotion_tile");
        _emoteWin.Visible = false;
        if (_emoteWin.Get<Control>("change_list") is { } cl)
        {
            cl.Visible = false;
        }
        foreach (Node cell in _emoteWin.Get<Control>("emotion_tile").GetChildren())
        {
            if (cell is not UiSlot slot)
            {
                continue;
            }
            _emoteSlots.Add(slot);
            slot.Clicked += (button, twice) =>
            {
                // Empty cells, which have Id 0, do nothing; a filled cell plays its emote skill on
                // right-click or double-click.
                if (slot.Id != 0 && (button == MouseButton.Right || twice))
                {
                    UseSkill(slot.Id);
                }
            };
            // Filled cells can be dragged as a skill, such as onto the hotbar; empty ones give no
            // drag data.
            slot.DragData = () => slot.Id == 0 ? default : DragInfo("skill", slot.Id);
        }
        if (_emoteWin.Get<BaseButton>("pageup_button") is { } up)
        {
            up.Pressed += () =>
            {
                // The page number may go out of range here; RefreshEmotes clamps it back.
                _emotePage--;
                RefreshEmotes();
            };
        }
        if (_emoteWin.Get<BaseButton>("pagedown_button") is { } down)
        {
            down.Pressed += () =>
            {
                _emotePage++;
                RefreshEmotes();
            };
        }
        RefreshEmotes();
    }

    private void RefreshEmotes()
    {
        // Skills of type 9 are the emotes.
        SkillInfo[] emotes = Array.FindAll(World.Skills, s => s.Type == 9);
        // Number of pages, rounded up and never below 1, so with no emotes the label reads 1/1.
        int pages = System.Math.Max(1, (emotes.Length + EmotePageSize - 1) / EmotePageSize);
        _emotePage = System.Math.Clamp(_emotePage, 0, pages - 1);
        _emoteWin.SetText("page_number", $"{_emotePage + 1}/{pages}");
        for (int i = 0; i < _emoteSlots.Count; i++)
        {
            UiSlot slot = _emoteSlots[i];
            int at = _emotePage * EmotePageSize + i;
            // Cells past the last emote are cleared, so they cannot be clicked or dragged.
            if (at >= emotes.Length)
            {
                slot.Set(null, "");
                slot.Id = 0;
                slot.TooltipText = "";
            }
            else
            {
                SkillInfo e = emotes[at];
                slot.Set(e.Icon != 0 ? GD.Load<Texture2D>($"res://assets/ui/skill_icon/{e.Icon}.dds") : null, "");
                slot.Id = e.Skill;
                slot.TooltipText = e.Name + "\nRight-click: play";
            }
        }
    }

    /// <summary>The animation clip our character has under a name, or null when it has none.</summary>
    private string AnimByName(string name)
    {
        // Both an empty and a null clip name mean the character has no such clip.
        string clip = _me.AnimNamed(name);
        return clip is { Length: > 0 } ? clip : null;
    }

    /// <summary>Plays an emote animation on our own character.</summary>
    private void OnOwnEmoted(string anim)
    {
        string clip = AnimByName(anim);
        if (clip != null)
        {
            PlayAct(AnimAct.Gesture, clip);
        }
    }

    private void TickPortraitSpin(float dt)
    {
        if (_portraitSpin != 0 && _equip.Get<UiPortrait>("my_face") is { } face)
        {
            // Turns the portrait at the held button's speed, scaled by frame time.
            face.ExtraYaw += _portraitSpin * dt;
        }
    }
    // --- equipment window -----------------------------------------------------

    private void BuildEquipmentWindow(UiLayer layer)
    {
        _equip = layer.Open("w_equipment");
        _equip.Visible = false;
        // the portrait turns only while its button is held, and stops wherever the mouse lets go
        foreach ((string name, float speed) in new (string, float)[] { ("lotate_chr_left", -180f), ("lotate_chr_right", 180f) })
        {
            if (_equip.Get<BaseButton>(name) is { } spin)
            {
                // Left sets -180 and right +180 per second of turn. Each speed is copied into its
                // own tuple variable, so every handler keeps the right value.
                spin.ButtonDown += () => _portraitSpin = speed;
            }
        }
        foreach (string n in new[] { "lotate_chr_left", "lotate_chr_right" })
        {
            if (_equip.Get<BaseButton>(n) is { } spin)
            {
                spin.ButtonUp += () => _portraitSpin = 0;
            }
        }
        foreach ((EquipSlot slot, string cell) in EquipSlotNames)
        {
            if (_equip.Get<UiSlot>(cell) is { } c)
            {
                // Copied into a local so each click handler sends the slot of its own cell.
                EquipSlot s = slot;
                c.Clicked += (button, twice) =>
                {
                    // Only a cell with something worn sends an unequip, on right-click or
                    // double-click.
                    if (World.Equipment.ContainsKey(s) && (button == MouseButton.Right || twice))
                    {
                        _server.Send(new UnequipIntent(s));              // back to the bag
                    }
                };
            }
        }
        RefreshEquipment();
        // Stats are filled only if the server has already sent them.
        if (World.OwnStats is { } st)
        {
            FillEquipmentStats(st);
        }
    }

    /// <summary>Fills the equipment cells from what the server is wearing.</summary>
    private void RefreshEquipment()
    {
        foreach ((EquipSlot slot, string cell) in EquipSlotNames)
        {
            if (_equip.Get<UiSlot>(cell) is { } c)
            {
                // Each cell with a worn piece gets its icon by view id, the item id and an item
                // tip. Empty cells are cleared, so the tip from an item removed earlier goes away.
                if (World.Equipment.TryGetValue(slot, out (int Id, string Name, int ViewId) eq))
                {
                    c.Set(ItemIcons.Load(eq.ViewId), 1);
                    c.Id = eq.Id;
                    c.TooltipText = eq.Name + "\nRight-click: unequip";
                    // Copied into a local so the tip closure keeps this cell's item id.
                    int tipId = eq.Id;                              // full item tip for the worn piece
                    c.Tip = () => ItemTip(tipId, "Right-click: unequip");
                }
                else
                {
                    c.Set(null, 0);
                    c.Id = 0;
                    c.TooltipText = "";
                    c.Tip = null;
                }
            }
        }
        // Also refreshes the durability alarm, since a change in worn pieces can change the
        // warnings.
        RefreshEquipCells();
        RefreshDurabilityAlarm();
    }

    /// <summary>Writes our own base stats, bonuses and combat values into the character and
    /// status windows.</summary>
    private void FillEquipmentStats(StatsChanged st)
    {
        // Gives "+" and the number only for positive bonuses; zero or below shows nothing.
        static string Plus(int v) => v > 0 ? "+" + v : "";

        // Writes combat values to the same part names in both the status window and the character
        // window.
        void CombatText(string name, string text)
        {
            _status.SetText(name, text);
            _equip.SetText(name, text);
        }
        Control basic = _equip.Get<Control>("basic_status");
        // The first five StatKeys are filled from the matching Base and Bonus entries.
        for (int i = 0; i < 5; i++)
        {
            if (basic.FindChild(StatKeys[i] + "_parameter", true, false) is Control param)
            {
                ShowStatWithBonus(param, st.Base[i], st.Bonus[i]);
            }
            _equip.SetText(StatKeys[i] + "_tooltip_basic", st.Base[i].ToString());
            _equip.SetText("add_" + StatKeys[i] + "_parameter", st.Bonus[i].ToString());
        }
        CombatStats cb = st.Combat;
        CombatText("psc_s_base_dmg_parameter", cb.Melee.ToString());
        CombatText("psc_s_add_dmg_parameter", Plus(cb.MeleeBonus));
        CombatText("psc_l_base_dmg_parameter", cb.Ranged.ToString());
        CombatText("psc_l_add_dmg_parameter", Plus(cb.RangedBonus));
        CombatText("mgc_base_dmg_parameter", cb.Magic.ToString());
        CombatText("mgc_add_dmg_parameter", Plus(cb.MagicBonus));
        CombatText("psc_def_parameter", $"{cb.Defense}%");
        CombatText("mgc_avo_parameter", "—");                      // no magic-evade value is sent
        CombatText("psc_short_avo_parameter", cb.MeleeEvasion.ToString());
        CombatText("psc_long_avo_parameter", cb.RangedEvasion.ToString());
        string[] attributes =
            ["holy", "dark", "flame", "freeze", "light", "soul", "spirit", "ghost"];
        for (int i = 0; i < attributes.Length; i++)
        {
            // Resistances arrive in tenths of a percent, and a missing array or short array shows
            // 0%. For example, 120 shows as 12% and 125 as 12.5%.
            int v = cb.Resist is { } r && i < r.Length ? r[i] : 0;
            CombatText($"res_{attributes[i]}_parameter", v % 10 == 0 ? $"{v / 10}%" : (v / 10f).ToString("0.0", Inv) + "%");
        }
    }

    // --- helpers ------------------------

    /// <summary>Shows a stat's base value in its field and hands the bonus to SetStatBonus.</summary>
    private void ShowStatWithBonus(Control param, int baseValue, int bonus)
    {
        if (param.FindChild("text", false, false) is Label t)
        {
            t.Text = baseValue.ToString();
        }
        SetStatBonus(param, bonus);
    }
}
