/*
 * Builds the community window (party, friends and blocked players) and turns mouse and keyboard
 * input into camera, movement, targeting and UI actions. BuildCommunity lifts the three pages out
 * of their tab control into one window, wires their buttons to server intents and hooks
 * RefreshCommunity to World.CommunityUpdated. LayoutCommunity and CompactBlocked size and arrange
 * the window, and RefreshCommunity and RefreshCommunityParty redraw rows from the World lists. Row
 * clicks store character ids in _partySelected, _friendSelected and _blockSelected, which the
 * remove, entrust and banish buttons and the row highlights then read. HandleMouse treats a press
 * and release within DragPixels as a click that selects or acts through Pick, and larger moves as
 * a drag that orbits the view; HandleKey maps key bindings to actions.
 */
namespace RO2;

using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

    public partial class PlayMode
    {
        /// <summary>
        /// Has to run before LayoutCommunity and RefreshCommunity, because they read the page
        /// fields and the title, toggle and row controls that are set up here.
        /// </summary>
        private void BuildCommunity(UiLayer layer)
        {
            _community = layer.Open("w_community");
            _community.Visible = false;
            var tab = _community.Get<UiTab>("community_tab");
            if (tab != null)
            {
                // Only direct children of the tab are searched, because recursive is false.
                _partyPage = tab.FindChild("party_list_tabpage", false, false) as Control;
                _friendPage = tab.FindChild("friend_list_tabpage", false, false) as Control;
                _ignorePage = tab.FindChild("ignore_list_tabpage", false, false) as Control;
                foreach (var page in new[] { _partyPage, _friendPage, _ignorePage })
                    if (page != null)
                    {
                        // The pages are taken out of the tab so all three can show at once; their
                        // positions are set later by LayoutCommunity.
                        page.Reparent(_community, false);
                        page.Visible = true;
                        // Each page's own tab buttons are hidden, since the tab control that
                        // switched between them is hidden below.
                        foreach (var child in page.GetChildren(false))
                            if (child is Control button && button.Name.ToString() is "tab_btn" or "tab_btn_text")
                                button.Visible = false;
                    }
                tab.Visible = false;
            }
            // Moves the party list and its background 30 px to the right inside the party page.
            foreach (var name in new[] { "party_list", "party_list_bg" })
            {
                var node = _partyPage?.FindChild(name, true, false) as Control;
                if (node != null) node.Position += new Vector2(30f, 0f);
            }
            _partyTitle = CommunityTitle(_community, new Vector2(38, 45));
            _friendTitle = CommunityTitle(_community, new Vector2(378, 45));
            _blockedToggle = new Button { Flat = true, Alignment = HorizontalAlignment.Left, FocusMode = Control.FocusModeEnum.None };
            _blockedToggle.AddThemeFontSizeOverride("font_size", 13);
            // Flipping _showBlocked needs a full relayout, because the window height depends on
            // whether the ignore page is shown.
            _blockedToggle.Pressed += () => { _showBlocked = !_showBlocked; LayoutCommunity(); };
            _community.AddChild(_blockedToggle);

            Press(_partyPage, "button_invite", () => AskName(Loc.T("Please fill in the username which you want to invite."),
                (name, _) => _server.Send(new PartyInviteIntent(0, name))));
            Press(_partyPage, "button_quit", () => _server.Send(new PartyLeaveIntent()));
            // PartyAct sends the intent only if a party member other than yourself is marked;
            // otherwise it shows a toast.
            Press(_partyPage, "button_entrust", () => PartyAct(c => _server.Send(new PartyLeaderIntent(c))));
            Press(_partyPage, "button_banish", () => PartyAct(c => _server.Send(new PartyKickIntent(c))));
            Press(_partyPage, "button_setting", OpenPartyRules);
            BuildPartyRules(layer);
            // Row names count from 1, but the selector gets the 0-based index. A click on an empty
            // row stores 0, so with 2 members, clicking row 4 clears the selection.
            for (var i = 1; i <= PartyMax; i++)
            {
                var row = i;
                SelectableLine(_partyPage, $"party_list_line_{i}", row - 1,
                    n => _partySelected = n < World.Party.Length ? World.Party[n].Char : 0);
            }

            Press(_friendPage, "new_friend_button", () => AskName(Loc.T("Please fill in the username which you want to add."),
                (name, _) => _server.Send(new FriendAddIntent(name))));
            // Without a marked friend (id 0), nothing is sent.
            Press(_friendPage, "delete_friend_button", () =>
            {
                if (_friendSelected != 0) _server.Send(new FriendRemoveIntent(_friendSelected));
            });
            Press(_friendPage, "refresh_button", () => _server.Send(new FriendsRefreshIntent()));
            // Eight friend rows, the same count RefreshCommunity fills.
            for (var i = 1; i <= 8; i++)
            {
                var row = i;
                SelectableLine(_friendPage, $"friend_list_line_{i}", row - 1,
                    n => _friendSelected = n < World.Friends.Length ? World.Friends[n].Char : 0);
            }
            if (_ignorePage?.FindChild("add_ignore_button", true, false) is BaseButton addButton) SetButtonText(addButton, Loc.T("Add"));
            // The dialog offers the localized BlockReasons as choices, and the chosen reason goes
            // to BlockAddIntent together with the name.
            Press(_ignorePage, "add_ignore_button", () => AskName(
                Loc.T("Who would you like to blacklist?"),
                (name, reason) => _server.Send(new BlockAddIntent(name, reason)),
                Array.ConvertAll(BlockReasons, Loc.T)));
            Press(_ignorePage, "delete_ignore_button", () =>
            {
                if (_blockSelected != 0) _server.Send(new BlockRemoveIntent(_blockSelected));
            });
            // Ten ignore rows, the same count that CompactBlocked and RefreshCommunity walk.
            for (var i = 1; i <= 10; i++)
            {
                var row = i;
                SelectableLine(_ignorePage, $"ignore_list_line_{i}", row - 1,
                    n => _blockSelected = n < World.Blocked.Length ? World.Blocked[n].Char : 0);
            }

            // From here on, every update of the World lists redraws the rows. The first layout and
            // refresh fill the window before any update arrives.
            World.CommunityUpdated += RefreshCommunity;
            LayoutCommunity();
            RefreshCommunity();
        }

        /// <summary>
        /// Only opening the window brings it to the front and asks the server for a fresh friend
        /// list; closing it sends nothing.
        /// </summary>
        private void ToggleCommunity()
        {
            _community.Visible = !_community.Visible;
            if (!_community.Visible) return;
            _community.MoveToFront();
            _server.Send(new FriendsRefreshIntent());
        }

        // Sizes the community window to its content; the blocked players fold
        // up under a toggle below the friends list.
        private void LayoutCommunity()
        {
            // The width is fixed at 720. The pages start 63 px down, and bottom tracks the lowest
            // content so far.
            var width = 720f;
            var top = 63f;
            var bottom = top + CommunityPageHeight;
            if (_partyPage != null) _partyPage.Position = new(PartyPageLeft, top);
            if (_friendPage != null) _friendPage.Position = new(CommunityPageWidth, top);
            if (_blockedToggle != null)
            {
                // The blocked-players toggle sits just under the friend page, in the friends
                // column.
                _blockedToggle.Position = new(375f, bottom - 6f);
                _blockedToggle.Size = new(250f, 24f);
            }
            if (_ignorePage != null)
            {
                _ignorePage.Visible = _showBlocked;
                // The ignore page is placed 14 px below the pages even while hidden. It has to be
                // positioned before CompactBlocked runs, because CompactBlocked works in global
                // coordinates.
                _ignorePage.Position = new(CommunityPageWidth, bottom + 14f);
                // The window grows only while the blocked list is shown, by the 14 px gap plus the
                // compacted page height.
                if (_showBlocked) bottom += 14f + CompactBlocked(_ignorePage);
            }
            // Window height is bottom plus a 30 px margin; with the blocked list folded this is 63
            // + CommunityPageHeight + 30.
            _community.Size = new(width, bottom + 30f);
            foreach (var name in new[] { "titlebar", "window_title" })
                if (_community.FindChild(name, false, false) is Control titlebar)
                    titlebar.Size = new(width, titlebar.Size.Y);
            if (_community.FindChild("windowbg", false, false) is Control backdrop)
                backdrop.Size = new(width, bottom + 30f - backdrop.Position.Y - TitleGap);
            if (_community.FindChild("bottombar", false, false) is Control bottombar)
            {
                bottombar.Size = new(width, bottombar.Size.Y);
                // The bottom bar stays flush with the window's new lower edge.
                bottombar.Position = new(0, bottom + 30f - bottombar.Size.Y);
            }
            if (_community.FindChild("close", true, false) is Control close)
                close.Position = new(width - TitleGap, close.Position.Y);
            // Redraws the rows so the toggle's arrow and count match the new fold state.
            RefreshCommunity();
        }

        /// <summary>Hides the ignore list's scroll bar and everything below its
        /// fourth row except the add/remove buttons, which move up under that
        /// row. Returns the height of what remains.</summary>
        private static float CompactBlocked(Control page)
        {
            // Rows that are missing come back as null entries, so index 3 is always the fourth row
            // name whether or not it exists.
            var lines = Enumerable.Range(1, 10)
                .Select(i => page.FindChild($"ignore_list_line_{i}", true, false) as Control).ToArray();
            if (page.FindChild("list_set_scroll", true, false) is Control scroll) scroll.Visible = false;
            // Without a fourth row, the fixed height 420 is returned and nothing is moved; the
            // scroll bar is already hidden at this point.
            var first = lines[3];
            if (first == null) return 420f;
            // Global coordinates are used because the buttons and the rows may sit under different
            // parents. The buttons go 8 px below the fourth row.
            var top = first.GlobalPosition.Y + first.Size.Y + 8f;
            var bottom = top;
            foreach (var name in new[] { "add_ignore_button", "delete_ignore_button" })
                if (page.FindChild(name, true, false) is Control button)
                {
                    button.GlobalPosition = new(button.GlobalPosition.X, top);
                    // Both buttons share one y, so bottom ends at the lower edge of the last
                    // button found in this order.
                    bottom = top + button.Size.Y;
                }
            var keep = new[] { "add_ignore_button", "delete_ignore_button" }
                .Select(n => page.FindChild(n, true, false)).OfType<Control>().ToArray();
            // Hides every control that starts at or below the button line (with 1 px of slack) and
            // is shorter than 60 px, except the two buttons and their contents. Rows five to ten
            // fall under this, while taller controls stay visible.
            foreach (var node in page.FindChildren("*", nameof(Control), true, false).OfType<Control>())
                if (!keep.Any(k => ReferenceEquals(k, node) || k.IsAncestorOf(node))
                    && node.GlobalPosition.Y >= top - 1f && node.Size.Y < 60f)
                    node.Visible = false;
            // The height is measured from the page top plus 6 px. Example: page at y 300, fourth
            // row ending at 400, so top is 408; a 24 px button gives bottom 432 and a result of
            // 138.
            return bottom - page.GlobalPosition.Y + 6f;
        }

        /// <summary>
        /// Rows are rewritten in full on each call; LineLabel reuses labels it already made, so
        /// repeated refreshes add no nodes.
        /// </summary>
        private void RefreshCommunity()
        {
            if (_friendTitle != null) _friendTitle.Text = Loc.F("Friends ({0})", World.Friends.Length);
            if (_blockedToggle != null)
                _blockedToggle.Text = $"{(_showBlocked ? "▲" : "▼")}  Blocked players ({World.Blocked.Length})";
            for (var i = 1; i <= 8; i++)
            {
                if (_friendPage?.FindChild($"friend_list_line_{i}", true, false) is not Control line) continue;
                // Rows past the end of the list get null, which blanks their labels and clears
                // their highlight.
                var friend = i - 1 < World.Friends.Length ? World.Friends[i - 1] : null;
                var nameLabel = LineLabel(line, "friend_name", new(10f, 3f), HorizontalAlignment.Left);
                LineLabel(line, "friend_level", new(10f, 3f), HorizontalAlignment.Right);
                LineLabel(line, "friend_job", new(18f, 20f), HorizontalAlignment.Left);
                LineLabel(line, "friend_map", new(10f, 20f), HorizontalAlignment.Right);
                nameLabel.Text = friend?.Name ?? "";
                nameLabel.AddThemeColorOverride("font_color",
                    friend != null && friend.Online ? new Color(0.95f, 0.85f, 0.55f)
                                                    : new Color(0.6f, 0.6f, 0.6f));
                LineLabel(line, "friend_level", new(10f, 3f), HorizontalAlignment.Right).Text =
                    friend != null && friend.Online ? $"CLV {friend.Clv}     JLV {friend.Jlv}" : "";
                LineLabel(line, "friend_job", new(18f, 20f), HorizontalAlignment.Left).Text =
                    friend != null && friend.Online ? friend.Job : friend != null ? Loc.T("Offline") : "";
                LineLabel(line, "friend_map", new(10f, 20f), HorizontalAlignment.Right).Text =
                    friend != null && friend.Online ? MapTitle(friend.Map) : "";
                // The highlight matches by character id rather than row, so it follows the friend
                // when the list order changes.
                Highlight(line, friend != null && friend.Char == _friendSelected);
            }
            for (var i = 1; i <= 10; i++)
            {
                if (_ignorePage?.FindChild($"ignore_list_line_{i}", true, false) is not Control line) continue;
                var blocked = i - 1 < World.Blocked.Length ? World.Blocked[i - 1] : null;
                LineLabel(line, "block_name", new(10f, 6f), HorizontalAlignment.Left).Text = blocked?.Name ?? "";
                LineLabel(line, "block_reason", new(10f, 6f), HorizontalAlignment.Right).Text
                    = blocked == null ? "" : Loc.T(BlockReasons[Math.Clamp(blocked.Reason, 0, BlockReasons.Length - 1)]);
                Highlight(line, blocked != null && blocked.Char == _blockSelected);
            }
        }

        private void RefreshCommunityParty(bool leader)
        {
            if (_partyTitle != null) _partyTitle.Text = Loc.F("Party ({0} / 5)", World.Party.Length);
            // A selection whose member has left is dropped. For an empty party All is true, so the
            // selection also resets to 0.
            if (World.Party.All(m => m.Char != _partySelected)) _partySelected = 0;
            void Enable(string name, bool on)
            {
                if (_partyPage?.FindChild(name, true, false) is BaseButton b) b.Disabled = !on;
            }
            // Only five rows are highlighted, matching the "/ 5" in the title.
            for (var i = 1; i <= 5; i++)
            {
                if (_partyPage?.FindChild($"party_list_line_{i}", true, false) is not Control line) continue;
                Highlight(line, i - 1 < World.Party.Length && World.Party[i - 1].Char == _partySelected);
            }
            // Inviting is allowed when you are in no party or when you lead it, and leaving only
            // when you are in one. The leader-only actions follow the leader flag.
            Enable("button_invite", World.Party.Length == 0 || leader);
            Enable("button_quit", World.Party.Length != 0);
            Enable("button_entrust", leader);
            Enable("button_banish", leader);
            Enable("button_setting", leader);
        }

        /// <summary>Hands the marked party member to an entrust or banish; the
        /// mark must be a member other than yourself.</summary>
        private void PartyAct(Action<long> send)
        {
            // Yourself is excluded by comparing names with World.OwnName, not ids.
            if (_partySelected != 0 && World.Party.Any(m => m.Char == _partySelected && m.Name != World.OwnName)) { send(_partySelected); return; }
            Toast(Loc.T("Select a party member first."));
        }

        private static Label CommunityTitle(Control parent, Vector2 at)
        {
            // Ignoring the mouse lets clicks pass through the title to the controls under it.
            var label = new Label { MouseFilter = Control.MouseFilterEnum.Ignore, Position = at };
            label.AddThemeFontSizeOverride("font_size", 13);
            label.AddThemeColorOverride("font_color", new Color(0.9f, 0.9f, 0.9f));
            parent.AddChild(label);
            return label;
        }

        private static void Press(Control page, string name, Action a)
        {
            // A missing page or button is skipped without error. Each call adds one more handler,
            // so wiring the same button twice sends twice.
            if (page?.FindChild(name, true, false) is BaseButton b) b.Pressed += a;
        }

        /// <summary>Holds a key down or lets it go, as the keyboard would.</summary>
        private static void Press(Key key, bool down) => Input.ParseInputEvent(new InputEventKey { Keycode = key, Pressed = down });

        /// <summary>Replaces the caption of a button's text label.</summary>
        private static void SetButtonText(Control b, string text)
        {
            // Only a direct child named "text" is changed; a button without one keeps its caption.
            if (b.FindChild("text", false, false) is Label label) label.Text = text;
        }

        /// <summary>A left click on the row marks its entry and refreshes the
        /// lists.</summary>
        private void SelectableLine(Control page, string name, int k, Action<int> select)
        {
            // k is fixed for this row when it is wired. A missing row is skipped.
            if (page?.FindChild(name, true, false) is not Control line) return;
            // the row catches clicks, also those passing through its labels
            line.MouseFilter = Control.MouseFilterEnum.Stop;
            line.GuiInput += e =>
            {
                if (e is not InputEventMouseButton b || !b.Pressed || b.ButtonIndex != MouseButton.Left) return;
                select(k);
                // Both lists and the party view are redrawn so the new highlight shows at once.
                RefreshCommunity();
                RefreshParty();
            };
        }

        private static Label LineLabel(Control line, string name, Vector2 margin, HorizontalAlignment align)
        {
            // Gets or creates the label: an existing child with this name is returned as it is,
            // without changing its margin or alignment.
            if (line.GetNodeOrNull<Label>(name) is { } found) return found;
            var label = new Label { Name = name, MouseFilter = Control.MouseFilterEnum.Ignore,
                HorizontalAlignment = align, Position = margin, Size = new(line.Size.X - margin.X * 2, 16f) };
            label.AddThemeFontSizeOverride("font_size", 12);
            label.AddThemeColorOverride("font_color", new Color(0.85f, 0.85f, 0.85f));
            line.AddChild(label);
            return label;
        }

        private static void Highlight(Control line, bool on)
            => line.Modulate = on ? new Color(1.35f, 1.3f, 1.1f, 1f) : Colors.White;

        private bool HandleMouse(InputEvent e)
        {
            // Returns true when the event is used up. ActionMouse gets the first chance, and while
            // Talking the three main buttons are swallowed.
            if (ActionMouse(e)) return true;
            if (e is InputEventMouseButton b)
            {
                if (Talking && b.ButtonIndex is MouseButton.Left or MouseButton.Right or MouseButton.Middle) return true;
                switch (b.ButtonIndex)
                {
                    case MouseButton.Left:
                    case MouseButton.Right:
                        if (b.Pressed)
                        {
                            // The flags are OR-ed so both buttons can be held together. Every
                            // press resets the drag state and records the press point for the drag
                            // threshold and EndDrag.
                            _leftDown |= b.ButtonIndex == MouseButton.Left;
                            _rightDown |= b.ButtonIndex == MouseButton.Right;
                            _pressAt = b.Position;
                            _dragged = false;
                            return true;
                        }
                        var left = b.ButtonIndex == MouseButton.Left;
                        if (left) _leftDown = false; else _rightDown = false;
                        // A release after a drag ends the drag only once both buttons are up. A
                        // release without a drag counts as a click: left selects, right acts.
                        if (_dragged) { if (!_leftDown && !_rightDown) EndDrag(); }
                        else if (left) ClickSelect(b.Position);
                        else ClickAct(b.Position);
                        return true;
                    case MouseButton.Middle:
                        // Middle, wheel-up and wheel-down releases are not used up, so other
                        // handlers can still see them.
                        if (!b.Pressed) return false;
                        ToggleAutoForward();
                        return true;
                    case MouseButton.WheelUp:
                        if (!b.Pressed) return false;
                        // Wheel up divides the distance goal and wheel down multiplies it, both
                        // inside ClampDistance. With a step of 1.25, 10 becomes 8 or 12.5.
                        _distanceGoal = ClampDistance(_distanceGoal / ZoomStep());
                        return true;
                    case MouseButton.WheelDown:
                        if (!b.Pressed) return false;
                        _distanceGoal = ClampDistance(_distanceGoal * ZoomStep());
                        return true;
                }
                return false;
            }
            // Hover is tracked only while no button is held, and motion is left unused for other
            // handlers.
            if (e is InputEventMouseMotion h && !_leftDown && !_rightDown)
            {
                UpdateHover(h.Position);
                return false;
            }
            if (e is InputEventMouseMotion rm && (_leftDown || _rightDown))
            {
                // Movement inside DragPixels of the press point is swallowed without turning, so a
                // small wobble still counts as a click.
                if (!_dragged && rm.Position.DistanceTo(_pressAt) < DragPixels) return true;
                if (!_dragged)
                {
                    _dragged = true;
                    // The pointer is hidden while dragging; EndDrag puts it back
                    // at the press point.
                    Input.MouseMode = Input.MouseModeEnum.Captured;
                }
                // A sensitivity of 0 gives 0.0015 radians per pixel and 1 gives 0.0075. At 0.5
                // (0.0045), a 100 px move turns 0.45 rad.
                var s = Mathf.Lerp(0.0015f, 0.0075f, GameSettings.Current.MouseSensitivity);
                // The right button turns the character through RotateCharacter and the left only
                // orbits the camera; both change the clamped pitch.
                if (_rightDown)
                    RotateCharacter(-rm.ScreenRelative.X * s);
                else
                    _orbitYaw -= rm.ScreenRelative.X * s;
                _orbitPitch = ClampPitch(_orbitPitch - rm.ScreenRelative.Y * s);
                return true;
            }
            return false;
        }

        private void EndDrag()
        {
            // Restores the visible pointer at the press point so it does not jump to wherever the
            // hidden pointer drifted.
            Input.MouseMode = Input.MouseModeEnum.Visible;
            GetViewport().WarpMouse(_pressAt);
            _dragged = false;
        }

        // Left click: an NPC with a mesh model (other than a board) is selected
        // and acted on at once; anything else hit is selected, and a miss clears
        // the target or targets yourself again.
        private void ClickSelect(Vector2 at)
        {
            var hitC = Pick(at);
            // Only NPCs whose model starts with "Mesh:" and does not contain "board" are acted on
            // immediately.
            if (hitC is { } hit && World.ViewOf(hit) is { Kind: EntityKind.Npc } view && view.Model.StartsWith("Mesh:") && !view.Model.Contains("board"))
            {
                SetTarget(hit);
                Act(hit);
                return;
            }
            var hit2C = Pick(at);
            if (hit2C is { } hit2)
            {
                SetTarget(hit2);
                return;
            }
            // On a miss, a target other than yourself is cleared and self-targeting re-targets
            // you; with neither set, nothing happens.
            if (!_selfTarget && _target != null)
            {
                SetTarget(null);
            }
            else if (_selfTarget)
            {
                TargetSelf();
            }
        }

        // Right click: act on what is hit, or walk to the clicked ground.
        private void ClickAct(Vector2 at)
        {
            var hitC = Pick(at);
            // Hitting something takes priority over walking; in ActionMode, or when a chair was
            // clicked, no walk goal is set.
            if (hitC is { } hit)
            {
                Act(hit);
                return;
            }
            if (ActionMode) return;
            if (ClickChair(at)) return;
            var from = Camera.ProjectRayOrigin(at);
            // Casts a 400-unit ray from the camera through the click point; a click that hits no
            // ground does nothing.
            var to = from + Camera.ProjectRayNormal(at) * 400f;
            var space = _body.GetWorld3D().DirectSpaceState;
            var q = Ray(from, to, 1u);
            var g = space.IntersectRay(q);
            if (g.Count == 0)
                return;
            // Walking to a point cancels pursuit, auto-forward and any chair goal.
            StopPursuit();
            _autoForward = false;
            // The hit point is turned into MapRoot's local space, the space in which TickMoveTo
            // compares it with the feet position.
            _moveTo = MapRoot.GlobalTransform.AffineInverse() * (Vector3)g["position"];
            _chairGoal = null;
            ShowDestRing(_moveTo);
        }

        /// <summary>A drop becomes the target, a pet is left alone, and anything
        /// else is talked to.</summary>
        private void Act(Node3D? target)
        {
            if (target is null) return;
            // Any act cancels a pending click-to-walk, even for pets, which are otherwise left
            // alone.
            _moveTo = null;
            if (target is DropView)
            {
                SetTarget(target);
                return;
            }
            if (World.ViewOf(target)?.Kind is EntityKind.Pet) return;
            TalkTo(target);
        }

        // Right button on empty ground: walk there and stop.
        private void TickMoveTo(float dt)
        {
            // Needs _moveTo to hold a value. Distance is measured on X and Y only, with Z set to
            // 0.
            var end = _moveTo.Value;
            var to = new Vector3(end.X - _me.FeetPos.X, end.Y - _me.FeetPos.Y, 0);
            // Within 30 units the goal counts as reached and is cleared.
            if (to.Length() < 30f)
            {
                _moveTo = null;
                return;
            }
            // The step is capped at the remaining distance so it never overshoots: 100 away at 20
            // per tick moves 20, and 10 away moves 10.
            Step(to.Normalized(), Mathf.Min(RunSpeed * dt, to.Length()));
            Play(_combat > 0 ? AnimCombatRun : AnimRun);
        }

        public void ToggleCombatMode()
        {
            _combatMode = !_combatMode;
            // The local flag is flipped first, and the server is told the new state.
            _server.Send(new CombatModeIntent(_combatMode));
            Toast(Loc.T(_combatMode ? Loc.N("Combat mode") : Loc.N("Normal mode")));
        }

        private void ToggleAutoForward()
        {
            _autoForward = !_autoForward;
            // Auto-forward and click-to-walk exclude each other, so toggling clears any walk goal.
            _moveTo = null;
        }

        /// <summary>Targets the nearest drop and marks looting as ongoing.</summary>
        private void LootAll()
        {
            var d = NearestDrop(ZPickRadius);
            if (d != null)
            {
                // Only the nearest drop within ZPickRadius is targeted here; _lootingAll marks the
                // ongoing pass.
                _lootingAll = true;
                SetTarget(d);
            }
            else
                Toast(Loc.T("No items nearby."));
        }

        private void ToggleAutoBattle()
        {
            _autoBattle = !_autoBattle;
            Toast(_autoBattle ? Loc.T("Auto-battle on.") : Loc.T("Auto-battle off."));
        }

        private void ToggleTargetLock()
        {
            // Without a target the lock does not change.
            if (_target is null) { Toast(Loc.T("Select a target first.")); return; }
            _targetLocked = !_targetLocked;
            if (_targetLockIcon != null) _targetLockIcon.Visible = _targetLocked;
            Toast(_targetLocked ? Loc.T("Target locked.") : Loc.T("Target unlocked."));
        }

        /// <summary>Turns the view, and the character with it.</summary>
        private void RotateCharacter(float rad)
        {
            // Adding to the orbit yaw and then facing the forward input direction turns the
            // character together with the view; _dirty is set afterwards.
            _orbitYaw += rad;
            TurnTo(InputDirUe(new(0, 1)));
            _dirty = true;
        }

        // Switches the hotbar to quick page n (1 to 10).
        private void GoQuickPage(int n)
        {
            // Pages outside 1 to 10 are ignored. The page is stored 0-based, and _savedPage is
            // reset to -1.
            if (n < 1 || n > 10) return;
            _savedPage = -1;
            _quickPage = n - 1;
            RefreshHotbar();
        }

        // Puts the view back behind the character at the default pitch and
        // distance.
        private void ResetCamera()
        {
            // Yaw follows the character's heading; pitch -0.5 and distance 10 are the defaults.
            _orbitYaw = GodotHeading();
            _orbitPitch = -0.5f;
            _distanceGoal = 10f;
        }

        private bool HandleKey(InputEventKey key)
        {
            // Ctrl+Alt+digit picks a quick page, 0 being the tenth.
            if (key.CtrlPressed && key.AltPressed && key.Keycode is >= Key.Key0 and <= Key.Key9)
            {
                // Key0 maps to page 10 and Key1 to Key9 map to 1 to 9 by their offset from Key0,
                // so Key3 gives 3.
                GoQuickPage(key.Keycode == Key.Key0 ? 10 : (int)key.Keycode - (int)Key.Key0);
                return true;
            }
            // Alt+Delete shows or hides the whole UI layer.
            if (key.AltPressed && key.Keycode == Key.Delete) { _uiLayer.Visible = !_uiLayer.Visible; return true; }
            // A bare Ctrl or Alt press calls HoldPage and is used up.
            if (key.Keycode is Key.Ctrl or Key.Alt)
            {
                HoldPage();
                return true;
            }
            // Turn keys are used up here without any action.
            if (KeyBindings.Is("turn_left", key) || KeyBindings.Is("turn_right", key))
                return true;
            // The first matching binding wins, so a key bound to two actions runs only the earlier
            // one. Shift makes target_next_npc cycle backwards, and a quick-page binding at index
            // i opens page i + 1.
            if (KeyBindings.Is("sit", key)) ToggleSit();
            else if (KeyBindings.Is("autorun", key)) ToggleAutoForward();
            else if (KeyBindings.Is("stance", key)) ToggleStance();
            else if (KeyBindings.Is("combat", key)) ToggleCombatMode();
            else if (KeyBindings.Is("loot_all", key)) LootAll();
            else if (KeyBindings.Is("auto_battle", key)) ToggleAutoBattle();
            else if (KeyBindings.Is("lock_target", key)) ToggleTargetLock();
            else if (KeyBindings.Is("pet_panel", key)) TogglePetWindow();
            else if (KeyBindings.Is("act", key)) Act(_target);
            else if (KeyBindings.Is("whisper", key)) StartWhisper();
            else if (KeyBindings.Is("community", key)) ToggleCommunity();
            else if (KeyBindings.Is("target_party_1", key)) TargetPartyMember(0);
            else if (KeyBindings.Is("target_party_2", key)) TargetPartyMember(1);
            else if (KeyBindings.Is("target_party_3", key)) TargetPartyMember(2);
            else if (KeyBindings.Is("target_party_4", key)) TargetPartyMember(3);
            else if (KeyBindings.Is("target_player", key)) SetTarget(Nearby(EntityKind.Player).FirstOrDefault());
            else if (KeyBindings.Is("target_npc", key)) SetTarget(Nearby(EntityKind.Npc).FirstOrDefault());
            else if (KeyBindings.Is("target_next_npc", key)) CycleNpc(key.ShiftPressed ? -1 : 1);
            else if (KeyBindings.Is("target_prev_npc", key)) CycleNpc(-1);
            else if (KeyBindings.Is("target_self", key)) TargetSelf();
            else if (KeyBindings.Is("stop_attack", key)) StopPursuit();
            else if (KeyBindings.Is("reset_camera", key)) ResetCamera();
            else if (Array.FindIndex(QuickPageIds, id => KeyBindings.Is(id, key)) is var page && page >= 0) GoQuickPage(page + 1);
            else if (KeyBindings.Is("target_nearest", key)) SetTarget(Nearby(EntityKind.Npc, EntityKind.Player).FirstOrDefault());
            else if (KeyBindings.Is("target_farthest", key)) SetTarget(Nearby(EntityKind.Npc, EntityKind.Player).LastOrDefault());
            else if (KeyBindings.Is("menu_bar", key)) ToggleMenuBar();
            else if (KeyBindings.Is("weapons", key)) ShowEquipTab(1);
            else if (KeyBindings.Is("equipment", key)) ShowEquipTab(0);
            else if (KeyBindings.Is("history", key)) _logWin.Visible = !_logWin.Visible;
            else if (KeyBindings.Is("hide_players", key)) SetOthersHidden(!_othersHidden);
            else if (KeyBindings.Is("screenshot", key)) Screenshot();
            else if (KeyBindings.Is("photo_mode", key)) TogglePhotoMode();
            else return false;
            // Any matched binding counts as handled; a key with no binding returns false.
            return true;
        }
    }
