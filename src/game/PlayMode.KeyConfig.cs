using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    // ---- air ------------------------------------------------------------------

    /// <summary>Ground this character just touched down on: clear the air animation,
    /// settle the height, and either keep moving or play the landing pose.</summary>
    private void Land()
    {
        _airborne = false; _vz = 0;
        // Only an Air act is cleared, so a non-air act still running on landing is left alone.
        if (_act.Act == AnimAct.Air) _act.Clear();              // land over whatever air anim is showing (fall OR jump)
        SettleVertical(0);
        // Swimming skips the landing sound and pose, but the height is still settled and the state
        // marked dirty.
        if (!_swimming)                                          // already submerged: nothing lands
        {
            RoUi.PlaySoundPath3D(_me.Node, LandSounds[GD.RandRange(0, LandSounds.Length - 1)], 0.9f);
            if (_moveInput) _nextBlend = AnimLock.LandRunBlend;               // run on: the blend to run-frame 0 does the smoothing
            else PlayAir(AnimLand, LandHold, AnimAct.Land);              // hold the landing pose before idle
        }
        _dirty = true;
    }

    /// <summary>Descending pose, held for as long as the character is airborne.</summary>
    private void PlayFall()
    {
        if (!_me.HasAnim(AnimFall)) return;
        _me.Player.Play(AnimFall, 0.5, 1f, false);
        // The near-unbounded duration lasts until Land or CancelJump clears the Air act.
        _act.Begin(AnimAct.Air, 1e6f, 0f);                      // no hold: for as long as it's airborne
    }

    private void PlayAir(string anim, float hold, AnimAct act = AnimAct.Air)
    {
        // The hold never outlasts the animation itself.
        if (_me.HasAnim(anim)) PlayAct(act, anim, 0.1f, Mathf.Min(_me.AnimLength(anim), hold));
    }

    /// <summary>Abort mid-air (Esc): stop wherever the arc is and let gravity settle it
    /// onto the floor. Cancels the buffered jump too - Esc isn't "jump on land".</summary>
    private void CancelJump()
    {
        // _jumpBuffer is zeroed so a buffered jump doesn't fire on the next landing.
        _airborne = false; _vz = 0; _jumpBuffer = 0;
        if (_act.Act == AnimAct.Air) _act.Clear();
    }


    // ---- storage (ro1 class_instance/storage_manager.cpp; warehouse_button.ui) ----

    private void BuildKafra(UiLayer layer)
    {
        _bank = layer.Open("w_bank");
        _bank.Visible = false;
        _bank.SetText("window_title", Loc.T("Storage"));
        Control? inv = _bank.Get<Control>("by_active"), eq = _bank.Get<Control>("by_equip");
        if (inv != null) inv.Visible = false;
        if (eq != null) eq.Visible = false;
        for (int row = 1; row <= 5; row++)
            for (int column = 1; column <= 5; column++)
                if (_bank.Get<Control>("bank_slot")?.FindChild($"slot_{column}x{row}", true, false)
                        is UiSlot UiSlot)
                {
                    _bankSlots.Add(UiSlot);
                    UiSlot.Clicked += (button, twice) =>
                    { if (UiSlot.Id != 0 && (button == MouseButton.Right || twice)) AskStore(UiSlot.Id, false); };
                    // Drops are accepted only from the inventory, and only while a Kafra is
                    // active.
                    UiSlot.CanDrop = data => _kafra != null && IsInventoryDrag(data);
                    UiSlot.Dropped = data => AskStore(data.AsGodotDictionary()["id"].AsInt32(), true);
                }
        if (_bank.Get<BaseButton>("pageup_button") is { } up) up.Pressed += () => { _bankPage--; RefreshBank(); };
        if (_bank.Get<BaseButton>("pagedown_button") is { } down) down.Pressed += () => { _bankPage++; RefreshBank(); };
        if (_bank.Get<BaseButton>("close") is { } close) close.Pressed += CloseKafra;
    }

    private void OnKafraOpened(KafraOpened k)
    {
        _kafra = k;
        // The talking NPC is captured here, so TickKafra can close storage once that NPC is gone
        // or out of range.
        _kafraNpc = _talkNpc;            // dialog and window walk away together
        ShowKafraServices();
    }

    /// <summary>The Kafra's menu - save and open storage, plus teleport when this map
    /// has destinations. Choices arrive in the same order.</summary>
    private void ShowKafraServices()
    {
        // The order here must match the index dispatch below. Teleport (index 2) is only offered
        // when there are destinations.
        string[] choices = _kafra?.Destinations is { Length: > 0 } ?
            ["Save", "Open storage", "Teleport"] : ["Save", "Open storage"];
        ShowNpcList(Loc.T(KafraServicesText), [.. choices.Select(Loc.T)],
            i =>
            {
                if (i == 0) SaveHere();
                else if (i == 1) OpenBank();
                else ShowDestinations();
            });
    }

    private void OnStorageUpdated(TradeSlotInfo[] items)
    {
        // The items are sorted by name so that a given page shows the same items from one refresh
        // to the next.
        _storage = [.. items.OrderBy(i => i.Name)];     // ro1 keeps no fixed order - the store reorders it
        RefreshBank();
    }

    /// <summary>Open storage: the Kafra window + inventory together, like ro1.</summary>
    private void OpenBank()
    {
        _bankPage = 0;
        _bank.Visible = true;
        OpenInventory();
        PlaceTalkWindows(_bank);
        RefreshBank();
    }

    private void RefreshBank()
    {
        if (!_bank.Visible || _kafra == null) return;
        // Ceiling division with a floor of one page. With a page size of 25 and 60 storage slots,
        // (60 + 24) / 25 = 3 pages; with 0 slots, Max still gives one page, so the clamp below
        // always has a valid range.
        int pages = Math.Max(1, (_kafra.StorageSlots + BankPageSize - 1) / BankPageSize);
        // The page buttons only step _bankPage up or down without bounds, so this clamp keeps it
        // in range, including after the slot count shrinks.
        _bankPage = Math.Clamp(_bankPage, 0, pages - 1);
        _bank.SetText("page_number", $"{_bankPage + 1}/{pages}");
        for (int i = 0; i < _bankSlots.Count; i++)
        {
            // Slots past the end of _storage come out empty. Slots past StorageSlots are dimmed to
            // 30% alpha, so paging can show capacity the character doesn't have.
            int index = _bankPage * BankPageSize + i;
            TradeSlotInfo? item = index < _storage.Length ? _storage[index] : null;
            UiSlot UiSlot = _bankSlots[i];
            UiSlot.Id = item?.ItemId ?? 0;
            UiSlot.Set(item is not null ? ItemIcons.Load(item.Icon) : null, item?.Count ?? 0);
            UiSlot.TooltipText = item is not null ? $"{item.Name}\n{Loc.T("Right-click: withdraw")}" : "";
            UiSlot.Modulate = index < _kafra.StorageSlots ? Colors.White : new Color(1, 1, 1, .3f);
        }
        RebuildInventory();      // the side inventory withdraw/deposit trades with
    }

    private string? BankTip() => _bank.Visible && _kafra != null ? "Right-click: store" : null;

    /// <summary>Withdraw or deposit - how many of them first (ro1
    /// storage_manager::request_wait_inventory_count counts down from the stack).</summary>
    private void AskStore(int item, bool deposit)
    {
        if (_kafra == null) return;
        // A deposit counts the inventory stack (the tuple's third field). A withdrawal counts the
        // first storage entry with that id. An unknown id gives 0.
        int count = deposit ? (World.Inventory.TryGetValue(item, out (string, int, int) h) ? h.Item3 : 0)
                             : _storage.FirstOrDefault(i => i.ItemId == item)?.Count ?? 0;
        // With nothing to move, no count prompt is shown.
        if (count == 0) return;
        AskCount(deposit ? Loc.F("How many will you store? (1-{0})", (object)(count)) : Loc.F("How many will you take? (1-{0})", (object)(count)),
                 count, n =>
        { if (_kafra != null) _server.Send(new KafraStoreIntent(_kafra.Npc, item, n, deposit)); });
    }

    /// <summary>Save the return point here; the Kafra then offers its services again.</summary>
    private void SaveHere()
    {
        if (_kafra == null) return;
        _server.Send(new KafraSaveIntent(_kafra.Npc));
        ShowNpcList(Loc.T("Your return point has been saved here.\nIs there anything else I can do for you?"), ["Back"], _ => ShowKafraServices());
    }

    private void ShowDestinations()
    {
        if (_kafra == null) return;
        string[] names = [.. _kafra.Destinations.Select(d => $"{d.Name}  ({d.Price:N0} Zeny)"), Loc.T("Return")];
        ShowNpcList(Loc.T("Where would you like to go?"), names, i =>
        {
            // The last entry is "Return", at index Destinations.Length, so it and any out-of-range
            // index go back to the services menu.
            if (_kafra == null || i >= _kafra.Destinations.Length) { ShowKafraServices(); return; }
            KafraDestInfo destination = _kafra.Destinations[i];
            // The npc and index are captured now, so the yes/no answer sends them even if _kafra
            // changes before it comes back.
            int npc = _kafra.Npc;
            AskYesNo(Loc.F("Travel to {0} for {1:N0} Zeny?", (object)(destination.Name), (object)(destination.Price)),
                yes => { if (yes) _server.Send(new KafraTeleportIntent(npc, i)); });
        });
    }

    /// <summary>Close storage; the Kafra is kept only while its dialog is still open.</summary>
    private void CloseKafra()
    {
        _bank.Visible = false;
        // While the NPC dialog is still open, _kafra is kept so its services menu keeps working.
        if (!_npcBox.Visible) { _kafra = null; _kafraNpc = null; }
        RebuildInventory();
    }

    private bool KafraOpen => _bank.Visible;

    private void TickKafra()
    {
        // The validity check has to come before FlatDistance, because the NPC node may already be
        // freed.
        if (KafraOpen && (!_npcBox.Visible || _kafraNpc == null || !GodotObject.IsInstanceValid(_kafraNpc)
                          || FlatDistance(_kafraNpc) > TalkCloseRange))
            CloseKafra();
    }

    // ---- key configuration (option/w_option_keyconfig.ui) ------------------
    // ro1 key_option_window: remap every hotkey, two per action, OK saves, Default
    // resets (input_context::set_default).

    private static Control[] KeyRows(Control? page) =>
        [.. Rows(page?.FindChild("keyconfig_button_list", true, false), "keyconfig_set")];

    private static KeyBindings.Action[] KeyActions(int tab) => [.. KeyBindings.All.Where(a => a.Tab == tab)];

    private void BuildKeyConfig(UiLayer layer)
    {
        KeyBindings.Load();
        _keyWin = layer.Open("w_option_keyconfig");
        _keyWin.Visible = false;
        if (_keyWin.Get<BaseButton>("close") is { } close) close.Pressed += CloseKeyConfig;
        OnClick(_keyWin, "button_keyconfig_defult", () =>
        {
            // Defaults go only into the edit copy. Nothing is stored until OK calls
            // KeyBindings.Set, and Cancel/close just discards _keyEdit.
            _keyEdit = KeyBindings.Defaults();
            KeyStatus(Loc.T("Default keys restored. Press OK to keep them."));
            FillKeyConfig();
        });
        OnClick(_keyWin, "button_keyconfig_setting", () => { KeyBindings.Set(_keyEdit!); CloseKeyConfig(); });
        OnClick(_keyWin, "button_keyconfig_cancel", CloseKeyConfig);

        for (int tab = 0; tab < KeyPages.Length; tab++)
        {
            Control? page = _keyWin.Get<Control>(KeyPages[tab]);
            // A C# for-loop variable is one shared variable, so the lambdas need these
            // per-iteration copies. Without them every button would see the final values.
            int tabCapture = tab;
            Control[] rows = KeyRows(page);
            for (int row = 0; row < rows.Length; row++)
                for (int column = 0; column < 2; column++)      // *keyconfig_1st* / *keyconfig_2nd*
                    if (rows[row].FindChild(column == 0 ? "keyconfig_1st" : "keyconfig_2nd", false, false)
                            is BaseButton b)
                    {
                        int r = row, c = column;
                        b.Pressed += () => WaitKey(tabCapture, r, c);
                    }
            if (page?.FindChild("key_tab_scroll", true, false) is UiScrollbar scroll)
            {
                scroll.Step = 1;                                // one action = one row (ro1 set_row_scroll_step)
                // The scroll value is the index of the first action shown on this tab.
                scroll.Changed += v => { _keyFirst[tabCapture] = (int)v; FillKeyConfig(); };
            }
        }
    }

    private void OpenKeyConfig()
    {
        _keyEdit = KeyBindings.Current();
        _keyWait = null;
        _systemMenu.Visible = false;
        KeyStatus(Loc.T("Click a key to change it."));
        FillKeyConfig();
        _keyWin.Visible = true;
        _keyWin.MoveToFront();
    }

    private void CloseKeyConfig()
    {
        _keyWait = null;
        _keyWin.Visible = false;
    }

    private void KeyStatus(string text) => _keyWin.SetText("keyconfig_info_status", text);

    private void FillKeyConfig()
    {
        for (int tab = 0; tab < KeyPages.Length; tab++)
        {
            Control? page = _keyWin.Get<Control>(KeyPages[tab]);
            KeyBindings.Action[] actions = KeyActions(tab);
            Control[] rows = KeyRows(page);
            if (page?.FindChild("key_tab_scroll", true, false) is UiScrollbar scroll)
            {
                // The scrollbar's value is read back after Set, so _keyFirst stays within what the
                // scrollbar allows. The bar is hidden when every action fits.
                scroll.Set(actions.Length, rows.Length, _keyFirst[tab]);
                scroll.Visible = actions.Length > rows.Length;
                _keyFirst[tab] = (int)scroll.Value;
            }
            for (int row = 0; row < rows.Length; row++)
            {
                int action = _keyFirst[tab] + row;
                // Rows past the last action are hidden rather than left showing stale labels.
                rows[row].Visible = action < actions.Length;
                if (action >= actions.Length) continue;
                KeyBindings.Action a = actions[action];
                SetLabel(rows[row].FindChild("keycofig_info", false, false), Loc.T(a.Name));
                for (int column = 0; column < 2; column++)
                {
                    // The slot waiting for a key shows "...".
                    bool waiting = _keyWait is (string id, int slot) && id == a.Id && slot == column;
                    if (rows[row].FindChild(column == 0 ? "keyconfig_1st" : "keyconfig_2nd", false, false)
                            is Control b)
                        ButtonText(b, waiting ? "..." : KeyBindings.Label(_keyEdit![a.Id][column]));
                }
            }
        }
    }

    /// <summary>A labelled button (LabelButton) - relabels its own child label in place
    /// (the .ui keeps the button's look; the original child is stage decoration).</summary>
    private static void ButtonText(Control b, string text)
    {
        // The label is created once and reused on later calls. It ignores the mouse so clicks
        // still reach the button.
        if (b.FindChild("text", false, false) is not Label l)
        {
            l = new Label
            {
                Name = "text", HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center, MouseFilter = Control.MouseFilterEnum.Ignore,
            };
            l.AddThemeFontSizeOverride("font_size", 12);
            l.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
            b.AddChild(l);
        }
        l.Text = text;
    }

    private void WaitKey(int tab, int row, int column)
    {
        KeyBindings.Action[] actions = KeyActions(tab);
        // The row maps to an action through the tab's scroll offset. A row with no action does
        // nothing.
        int action = _keyFirst[tab] + row;
        if (action >= actions.Length) return;
        _keyWait = (actions[action].Id, column);
        KeyStatus(Loc.F("Press a key for \"{0}\" (Esc cancels, Delete clears).",
                               (object)(Loc.T(actions[action].Name))));
        FillKeyConfig();
    }

    /// <summary>On KeyDown against the open window: this is the new key.</summary>
    private bool CaptureKey(InputEventKey e)
    {
        // Only fresh presses count, and only while a slot is waiting and the window is shown.
        // Returning false lets the key go on to the normal handlers.
        if (_keyWait is not (string action, int column) || !_keyWin.Visible || !e.Pressed || e.Echo) return false;
        // The key as typed; its physical place only when it has no keycode of its own.
        Key key = e.Keycode != Key.None ? e.Keycode : e.PhysicalKeycode;
        KeyBindings.Action binding = KeyBindings.All.First(a => a.Id == action);
        // Esc leaves the binding unchanged. _keyWait is still cleared below.
        if (key == Key.Escape) { KeyStatus(Loc.T("Click a key to change it.")); }          // cancel
        else if (key == Key.Delete) { _keyEdit![action][column] = Key.None; KeyStatus(Loc.F("\"{0}\" cleared.", (object)(Loc.T(binding.Name)))); }
        else if (KeyBindings.Reserved.Contains(key)) { KeyStatus($"{KeyBindings.Label(key)} can't be changed."); return true; }
        else
        {
            // One key, one action: free it wherever it was.
            string moved = "";
            // Any other slot holding this key is cleared, including the action's other column.
            // Only the last action it was freed from is reported.
            foreach ((string id, Key[] slots) in _keyEdit!)
                for (int i = 0; i < 2; i++)
                    if (slots![i] == key && (id != action || i != column))
                    { slots[i] = Key.None; moved = " " + Loc.F("(removed from \"{0}\")", (object)(Loc.T(KeyBindings.All.First(a => a.Id == id).Name))); }
            _keyEdit[action][column] = key;
            KeyStatus($"{KeyBindings.Label(key)}: {Loc.T(binding.Name)}{moved}.");
        }
        _keyWait = null;
        FillKeyConfig();
        return true;
    }

    // ---- mail (post/w_post.ui; ro1 mailbox_manager) -------------------------
    // The parcel-post window: an inbox and a "send parcel" tab, one mail opened
    // on top to read, take or delete.

    private void BuildMail(UiLayer layer)
    {
        _post = layer.Open("w_post");
        _post.Visible = false;
        _postTabs = _post.Get<UiTab>("post_list")!;
        _postInTab = _post.Get<Control>("post_receive_tab")!;
        _postOutTab = _post.Get<Control>("post_send_tab")!;
        _postWriteTab = _post.Get<Control>("post_write_tab")!;
        // Each list has six lines.
        for (int line = 0; line < 6; line++)                  // one page of each list at a time, as ro1
        {
            // This copy gives each click handler its own line index.
            int index = line;
            if (_post.Get<UiSlot>($"receive_list_line_{line + 1}") is { } q)
                q.Clicked += (_, _) => OpenInboxMail(index);
            if (_post.Get<UiSlot>($"send_list_line_{line + 1}") is { } s)
                s.Clicked += (_, _) => OpenSentMail(index);
        }
        Pager(_postInTab, d => { _mailPageIn += d; RefreshMailLists(); });
        Pager(_postOutTab, d => { _mailPageOut += d; RefreshMailLists(); });
        _mailTo = FindEdit(_post.Get<Control>("edit_chrname"));
        _mailSubject = FindEdit(_post.Get<Control>("edit_post_title"));
        if (_mailSubject is not null) _mailSubject.MaxLength = 40;     // ro1 NM_POST_TITLE_LENGTH
        // The .ui lays text_post_title's caption 25 px too far left, so its edit underlaps
        // it - move both back under the row, like the post window's other labelled edits.
        if (_postWriteTab is not null)
            foreach (Control edit in _postWriteTab.FindChildren("*", "Control", true, false).OfType<Control>())
            {
                // Only the edit in this narrow position window (y 33 to 36, x 59 to 67) is moved.
                // It shifts right 25 px and shrinks 25 px, so its right edge stays put.
                float y = edit.Position.Y;
                if (y < 33f || y > 36f) continue;
                float x = edit.Position.X;
                if (x is < 59f or > 67f) continue;
                edit.Position += new Vector2(25, 0);
                edit.Size -= new Vector2(25, 0);
            }
        _mailText = _post.Get<TextEdit>("edit_post");
        _mailZeny = FindEdit(_post.Get<Control>("divide_zeni_parameter"));
        // The .ui drew two memo frames over the message box (one each side) - leftovers of
        // the letter the editor placed the widgets on top of; ro1 draws a single flat box.
        if (_postWriteTab is not null)
            foreach (Control frame in _postWriteTab.FindChildren("bg_editcontrol*", "", true, false).OfType<Control>())
                if (frame.Position.X > 170 && frame.Position.Y > 240) frame.Visible = false;
        foreach (LineEdit money in new[] { _mailZeny })
            money?.TextChanged += t =>
            {
                // Non-digits are stripped. Setting Text fires TextChanged again, but the text is
                // then all digits, so it stops there.
                string digits = new(t.Where(char.IsDigit).ToArray());
                if (digits != t) money.Text = digits;
            };
        if (_mailText is not null)
            _mailText.TextChanged += () =>
            { if (_mailText.Text.Length > MailTextMax) _mailText.Text = _mailText.Text[..MailTextMax]; };
        _mailAttach = _post.Get<UiSlot>("post_attach_slot");
        if (_mailAttach != null)
        {
            _mailAttach.CanDrop = data => _post.Visible && IsInventoryDrag(data);
            _mailAttach.Dropped = data => AskMailItem(data.AsGodotDictionary()["id"].AsInt32());
            // Right-click empties the attachment slot.
            _mailAttach.Clicked += (button, _) => { if (button == MouseButton.Right) SetMailItem(0, 0); };
        }
        if (_postWriteTab?.FindChild("button_confirm", true, false) is BaseButton send) send.Pressed += SendMail;
        if (_postWriteTab?.FindChild("button_reset", true, false) is BaseButton reset) reset.Pressed += ClearMailForm;
        if (_post.Get<BaseButton>("close") is { } close) close.Pressed += CloseMail;

        // The mail on top: where ro1 draws the parcel after you click it, and its own
        // window for one in your outbox. Hidden while the mailman is closed.
        _postRead = layer.Open("w_post_receive");
        _postRead.Visible = false;
        if (_postRead.Get<BaseButton>("button_get_money") is { } take)
        {
            take.Pressed += TakeMail;
            take.TooltipText = Loc.T("Click to receive the attachment.");   // ttip_detail_mail_money_credit
        }
        if (_postRead.Get<UiSlot>("post_attach_item") is { } mailSlot)   // the parcel, as in RestItem::regist_mail_Icon
            mailSlot.Clicked += (_, _) => TakeMail();
        if (_postRead.Get<BaseButton>("button_confirm") is { } readOk) readOk.Pressed += () => _postRead.Visible = false;
        if (_postRead.Get<BaseButton>("button_delete") is { } readDelete) readDelete.Pressed += () => AskDeleteMail(_postRead);
        _postSent = layer.Open("w_post_send");
        _postSent.Visible = false;
        if (_postSent.Get<Control>("button_cancel") is { } recall) recall.Visible = false;   // cannot_take_back mails only
        if (_postSent.Get<BaseButton>("button_confirm") is { } sentOk) sentOk.Pressed += () => _postSent.Visible = false;
        if (_postSent.Get<BaseButton>("button_delete") is { } sentDelete) sentDelete.Pressed += () => AskDeleteMail(_postSent);
        // The .ui's per-window positions put the title off the date's column (a leftover of the
        // parent window it was copied out of) - line the title up with the date.
        foreach (UiFrame mailWindow in new[] { _postRead, _postSent })
        {
            Control? title = mailWindow.Get<Control>("post_title");
            // The title takes the date's X and keeps its own Y.
            if (title != null && mailWindow.Get<Control>("send_date") is { } date) title.Position = new Vector2(date.Position.X, title.Position.Y);
        }
        // This is deferred so the unread tint is applied once the HUD exists.
        Callable.From(() => OnUnreadMail(World.UnreadMail)).CallDeferred();   // buttons tint once the HUD exists
    }

    private static void Pager(Control tab, Action<int> step)
    {
        if (tab?.FindChild("pageup_button", true, false) is BaseButton up) up.Pressed += () => step(-1);
        if (tab?.FindChild("pagedown_button", true, false) is BaseButton down) down.Pressed += () => step(1);
    }

    private void OnMailBox(MailBoxOpened box)
    {
        // A mail went out if the outbox grew past the size it had when the send was made;
        // only then is the form cleared.
        bool sent = _mailSentBefore >= 0 && box.Sent.Length > _mailSentBefore;
        _mailBox = box;
        _mailSentBefore = -1;
        // Only the first update after closing resets pages, opens on the inbox and clears the
        // form. Later updates keep what the user is doing.
        if (!_post.Visible)
        {
            _mailNpc = _talkNpc;
            _mailPageIn = _mailPageOut = 0;
            _post.Visible = true;
            _postTabs?.Select(0);         // the inbox first, as ro1's initial_info_page
            ClearMailForm();
            OpenInventory();
            PlaceTalkWindows(_post);
        }
        if (sent) ClearMailForm();
        _post.SetText("zeny_parameter", box.FeeZeny.ToString());
        RefreshMailLists();
        // The open mail is redrawn from the new box. It may no longer be there, and then
        // FirstOrDefault passes null.
        if (_postRead.Visible) ShowInboxMail(box.Inbox.FirstOrDefault(m => m.Id == _mailOpen));
        if (_postSent.Visible) ShowSentMail(box.Sent.FirstOrDefault(m => m.Id == _mailOpen));
    }

    /// <summary>Both lists, a page of up to six lines each (ro1 MAX_POST_LINE_COUNT).</summary>
    private void RefreshMailLists()
    {
        if (_mailBox == null) return;
        // FillMailPage's result is taken back as the current page.
        _mailPageIn = FillMailPage("receive_list_line_", _postInTab, _mailBox.Inbox, _mailPageIn, inbox: true);
        _mailPageOut = FillMailPage("send_list_line_", _postOutTab, _mailBox.Sent, _mailPageOut, inbox: false);
    }
}
