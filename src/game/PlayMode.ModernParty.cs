/*
 * Builds and refreshes two left-side HUD panels for the modern layout: a party roster and a quest
 * tracker. BuildModernParty creates the party frame and its rows once. RefreshModernParty then
 * copies PartyMates into those fixed rows, hides unused ones and calls LayoutModernParty to place
 * the frame. MovePartyFaces lends the portraits of the classic party frame to the rows' round
 * clips and later returns them to their recorded parents. The quest panel keeps only its frame
 * between refreshes: RefreshModernQuests discards and rebuilds all of its content from
 * World.Quests, with QuestCard producing one card per tracked open quest.
 */
using Godot;
using RO2.Net;
using RO2.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RO2;

public partial class PlayMode : Node
{
        /// <summary>
        /// Creates the party frame, its title bar and one row per slot, all hidden until
        /// RefreshModernParty decides visibility. It first collects the classic frame's portraits
        /// into _partyFaces so MovePartyFaces can reparent them later. Slot 0 looks up
        /// "party_member_01", slot 1 "party_member_02", and so on. FindChild with owned false also
        /// matches nodes that have no owner set. A missing member node, or a child that is not a
        /// UiPortrait, leaves that slot null, and MovePartyFaces skips it.
        /// </summary>
        private void BuildModernParty(UiLayer layer)
        {
            // ---- faces: find the roster heads of the classic party frame ----
            for (int i = 0; i < PartySlots; i++)
                _partyFaces[i] = _partyInfo
                    .Get<Control>($"party_member_{i + 1:00}")?
                    .FindChild("chr_face", recursive: true, owned: false) as UiPortrait;

            // MouseFilter Stop makes the panel consume clicks on its area, so they do not reach
            // the controls beneath it.
            _mp = new PanelContainer { Name = "ModernParty", Visible = false, MouseFilter = Control.MouseFilterEnum.Stop };
            _mp.AddThemeStyleboxOverride("panel", HudBox.Gold(0.75f, 7, 2, 6, 1f, 0f));
            layer.Root.AddChild(_mp);
            layer.Root.MoveChild(_mp, 1);  // under the hud beacons, over the world
            var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            col.AddThemeConstantOverride("separation", 4);
            _mp.AddChild(col);

            // Title bar: community beacon, the Party count, rules, fold. No Leave here.
            var title = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            title.AddThemeConstantOverride("separation", 6);
            var community = new TextureButton
            {
                TextureNormal = GD.Load<Texture2D>("res://assets/ui/modern/community.png"),
                IgnoreTextureSize = true,
                StretchMode = TextureButton.StretchModeEnum.KeepAspectCentered,
                CustomMinimumSize = new Vector2(22, 22),
                TooltipText = MhTooltip("mainmenu_07", "community"),
                FocusMode = Control.FocusModeEnum.None
            };
            community.Pressed += ToggleCommunity;
            title.AddChild(community);
            _mpTitle = MqLabel("", 14, Colors.White);
            _mpTitle.SizeFlagsHorizontal = Control.SizeFlags.ExpandFill;
            title.AddChild(_mpTitle);
            var system = new HudButton
            {
                Kind = HudButton.Shape.Round,
                Icon = GD.Load<Texture2D>("res://assets/ui/modern/system.png"),
                CustomMinimumSize = new Vector2(22, 22),
                TooltipText = Loc.T("Party rules")
            };
            system.Pressed += OpenPartyRules;
            title.AddChild(system);
            _mpFold = new HudButton { Kind = HudButton.Shape.Square, Glyph = HudButton.Mark.ChevronUp, CustomMinimumSize = new Vector2(22, 22) };
            // The fold flag only changes what RefreshModernParty shows, so the toggle re-runs it
            // to swap the chevron, the tooltip and the row list's visibility.
            _mpFold.Pressed += () => { _mpOpen = !_mpOpen; RefreshModernParty(); };
            title.AddChild(_mpFold);
            col.AddChild(title);

            _mpRows = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            _mpRows.AddThemeConstantOverride("separation", 4);
            col.AddChild(_mpRows);
            // Every slot gets a row up front, even an empty one; RefreshModernParty hides rows
            // past the current member count instead of creating or freeing nodes.
            for (int i = 0; i < PartySlots; i++) _mpRowViews[i] = MpBuildRow(i);
        }

        /// <summary>
        /// One roster row, built once.
        /// </summary>
        private MpRowView MpBuildRow(int slot)
        {
            // The row is added to _mpRows in call order, so row index equals slot index. The
            // returned view holds the parts RefreshModernParty writes into.
            var v = new MpRowView();
            v.Box = new PanelContainer { CustomMinimumSize = new Vector2(0, MpRow), MouseFilter = Control.MouseFilterEnum.Stop };
            var tone = HudBox.Gold(0.55f, 5, 1, 4, 0.35f, 0.04f);
            v.Box.AddThemeStyleboxOverride("panel", tone);
            // The whole row is the click target. slot is captured per row, so a left press targets
            // whoever currently fills that slot. Most inner controls ignore the mouse so the press
            // reaches this panel.
            v.Box.GuiInput += ev =>
            {
                if (ev is InputEventMouseButton mb && mb.Pressed && mb.ButtonIndex == MouseButton.Left)
                    TargetPartyMember(slot);
            };

            var row = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            row.AddThemeConstantOverride("separation", 8);
            v.Box.AddChild(row);

            var face = new Control
            {
                CustomMinimumSize = new Vector2(MpFace, MpFace),
                SizeFlagsVertical = Control.SizeFlags.ShrinkCenter,
                MouseFilter = Control.MouseFilterEnum.Ignore
            };
            // This rounded panel is the mask: with ClipChildren AndDraw it draws its dark fill and
            // cuts any child to its rounded shape, including the portrait that MovePartyFaces
            // reparents into it. It sits 3 px inside the face control, matching the ring width
            // drawn over it.
            v.FaceClip = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore, ClipChildren = CanvasItem.ClipChildrenMode.AndDraw };
            v.FaceClip.AddThemeStyleboxOverride("panel", new StyleBoxFlat
            {
                BgColor = new Color(0.08f, 0.12f, 0.20f, 1f),
                AntiAliasing = true,
                CornerRadiusTopLeft = 32, CornerRadiusTopRight = 32,
                CornerRadiusBottomLeft = 32, CornerRadiusBottomRight = 32
            });
            v.FaceClip.Position = new Vector2(3, 3);
            v.FaceClip.Size = new Vector2(38, 38);
            face.AddChild(v.FaceClip);
            // The ring is added after the clip so it draws over the portrait's edge; its fill is
            // fully transparent, so only the ring shows.
            face.AddChild(new HudCircle
            {
                Fill = new Color(0, 0, 0, 0),
                RingWidth = 3,
                Size = new Vector2(MpFace, MpFace),
                MouseFilter = Control.MouseFilterEnum.Ignore
            });
            // the online indicator, hanging off the ellipse. A child of the
            // Control (not of the clip) so the clip never cuts it.
            v.Online = new MpOnlineDot
            {
                Size = new Vector2(11, 11),
                Position = new Vector2(32, 32),
                MouseFilter = Control.MouseFilterEnum.Ignore
            };
            face.AddChild(v.Online);
            row.AddChild(face);

            var col = new VBoxContainer { SizeFlagsHorizontal = Control.SizeFlags.ExpandFill, MouseFilter = Control.MouseFilterEnum.Ignore };
            col.AddThemeConstantOverride("separation", 2);
            var nameRow = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            nameRow.AddThemeConstantOverride("separation", 4);
            v.Name = MqLabel("", 13, Colors.White);
            v.Name.SizeFlagsHorizontal = Control.SizeFlags.ShrinkBegin;
            nameRow.AddChild(v.Name);
            // crown for the leader, with a generic "Party leader" tip
            v.Crown = new HudGlyph
            {
                Kind = HudGlyph.Mark.Crown,
                CustomMinimumSize = new Vector2(16, 14),
                SizeFlagsVertical = Control.SizeFlags.ShrinkCenter,
                TooltipText = Loc.T("Party leader"),
                MouseFilter = Control.MouseFilterEnum.Pass
            };
            nameRow.AddChild(v.Crown);
            col.AddChild(nameRow);
            v.Level = MqLabel("", 10, Colors.White);
            // the level sits on its own red chip
            v.Level.AddThemeStyleboxOverride("normal", new StyleBoxFlat
            {
                BgColor = new Color(0.6f, 0.07f, 0.09f, 0.9f),
                ContentMarginLeft = 4, ContentMarginRight = 4,
                CornerRadiusTopLeft = 2, CornerRadiusTopRight = 2,
                CornerRadiusBottomLeft = 2, CornerRadiusBottomRight = 2,
            });
            v.Level.SizeFlagsHorizontal = Control.SizeFlags.ShrinkBegin;
            col.AddChild(v.Level);
            // Both bars start out ignoring the mouse; RefreshModernParty switches them to Pass
            // once it has tooltips to show.
            v.Hp = new HudBar { Plain = true, CustomMinimumSize = new Vector2(0, 7), MouseFilter = Control.MouseFilterEnum.Ignore,
                Top = new Color(1.00f, 0.33f, 0.30f, 1f), Bottom = new Color(0.60f, 0.03f, 0.06f, 1f) };
            v.Sp = new HudBar { Plain = true, CustomMinimumSize = new Vector2(0, 7), MouseFilter = Control.MouseFilterEnum.Ignore,
                Top = new Color(0.36f, 0.90f, 1.00f, 1f), Bottom = new Color(0.03f, 0.30f, 0.80f, 1f) };
            col.AddChild(v.Hp);
            col.AddChild(v.Sp);
            row.AddChild(col);

            var menu = new HudButton
            {
                Kind = HudButton.Shape.Square,
                Glyph = HudButton.Mark.Dots,
                CustomMinimumSize = new Vector2(30, 30),
                SizeFlagsVertical = Control.SizeFlags.ShrinkCenter,
                TooltipText = Loc.T("Member options")
            };
            // The button passes itself so the popup can open beside it.
            menu.Pressed += () => OpenModernPartyMenu(slot, menu);
            row.AddChild(menu);
            _mpRows.AddChild(v.Box);
            return v;
        }

        /// <summary>
        /// Move the roster heads between the classic party frame and the rows of the
        /// modern panel, and back to their original parents when leaving modern mode.
        /// </summary>
        private void MovePartyFaces(bool modern)
        {
            // Each slot is handled on its own, and a slot without a portrait is left alone.
            for (int i = 0; i < PartySlots; i++)
            {
                var face = _partyFaces[i];
                if (face == null) continue;
                // The home is recorded only on the first switch to modern. Calling this again
                // while already modern therefore never overwrites the classic parent with the
                // clip. A portrait that has no parent at that moment is not moved.
                if (modern && !_partyFaceHome[i].HasValue)
                {
                    var parent = face.GetParent();
                    if (parent == null) continue;
                    _partyFaceHome[i] = (parent, face.GetIndex());
                    // The portrait is reparented without keeping its global transform and then
                    // stretched to FullRect, so it fills the 38 by 38 clip wherever it sat in the
                    // classic frame.
                    face.Reparent(_mpRowViews[i].FaceClip, false);
                    face.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
                    face.FaceFrom = MhFaceFrom;
                    face.FaceLift = -1f;         // nudge the cut up one pixel
                }
                else if (!modern && _partyFaceHome[i] is { } saved && GodotObject.IsInstanceValid(saved.Item1))
                {
                    // Restoring needs a saved home whose node still exists; otherwise the portrait
                    // stays where it is. Putting it back at its recorded child index keeps the
                    // classic frame's order. Clearing the record lets a later switch to modern
                    // record the home afresh.
                    var (home, index) = saved;
                    face.Reparent(home, false);
                    home.MoveChild(face, index);
                    face.FaceFrom = null;
                    face.FaceLift = 0f;
                    _partyFaceHome[i] = null;
                }
            }
        }

        /// <summary>
        /// Pull the live party into the modern panel, one MpRowView per slot. Shown only
        /// when Modern, while not talking, and when there is anyone to show.
        /// </summary>
        private void RefreshModernParty()
        {
            // Nothing is refreshed before the party panel has been built.
            if (_mp is null) return;
            var mates = PartyMates;
            // The panel hides while Modern is off, while Talking, or when PartyMates is empty; the
            // rows then keep their old contents until the next visible refresh.
            _mp.Visible = Modern && mates.Length > 0 && !Talking;
            if (!_mp.Visible) return;
            _mpTitle.Text = $"{Loc.T("Party")} ({World.Party.Length}/{5})";
            _mpFold.Glyph = _mpOpen ? HudButton.Mark.ChevronDown : HudButton.Mark.ChevronUp;
            _mpFold.TooltipText = Loc.T(_mpOpen ? "Hide party" : "Show party");
            _mpFold.QueueRedraw();
            // Folding hides only the row list, so the title bar with its count and buttons stays
            // on screen.
            _mpRows.Visible = _mpOpen;
            for (int i = 0; i < PartySlots; i++)
            {
                var row = _mpRowViews[i];
                // Rows past the member count are hidden and skipped; with 3 mates, rows 0 to 2 are
                // filled and the others hidden.
                row.Box.Visible = i < mates.Length;
                if (i >= mates.Length) continue;
                var m = mates[i];
                // A non-zero Entity counts as present on this map. An absent member gets the map
                // title appended to the name, a map tooltip, Online.Here set false and 70 percent
                // opacity on the whole row.
                bool here = m.Entity != 0;
                string nm = here ? m.Name : $"{m.Name} ({MapTitle(m.Map)})";
                // A name longer than MpNameMax characters is cut to one character fewer plus an
                // ellipsis, so the result is exactly MpNameMax long. With a limit of 12, a
                // 15-character name keeps its first 11 characters.
                row.Name.Text = nm.Length > MpNameMax ? nm[..(MpNameMax - 1)] + "…" : nm;
                row.Name.TooltipText = here ? "" : MapTitle(m.Map);
                row.Crown.Visible = m.Leader;
                row.Level.Text = $"Lv. {m.Clv}";
                // The bars take a 0 to 1 fraction, so 450 of 600 HP gives 0.75. A zero maximum
                // yields 0 instead of dividing by zero.
                row.Hp.Value = m.MaxHp > 0 ? m.Hp / (float)m.MaxHp : 0f;
                row.Sp.Value = m.MaxSp > 0 ? m.Sp / (float)m.MaxSp : 0f;
                row.Hp.TooltipText = $"{m.Hp} / {m.MaxHp}";
                row.Sp.TooltipText = $"{m.Sp} / {m.MaxSp}";
                // the bars show their tooltips and still pass the click on to the row
                row.Hp.MouseFilter = row.Sp.MouseFilter = Control.MouseFilterEnum.Pass;
                // The bars and the dot are redrawn explicitly after their values change.
                row.Hp.QueueRedraw(); row.Sp.QueueRedraw();
                row.Online.Here = here;
                row.Online.QueueRedraw();
                row.Online.TooltipText = here ? Loc.T("On this map") : MapTitle(m.Map);
                row.Box.Modulate = here ? Colors.White : new Color(1f, 1f, 1f, 0.7f);
            }
            // Layout runs last, once the rows' visibility and text have settled.
            LayoutModernParty();
        }

        /// <summary>
        /// Place the panel on the left, under the buff strip when it shows. The width is
        /// fixed, so the column never widens with a long name.
        /// </summary>
        private void LayoutModernParty()
        {
            // A hidden or unbuilt panel is not positioned.
            if (_mp is null || !_mp.Visible) return;
            // The panel sits at x 14, y 118. It moves down 38 px to y 156 when the buff bar exists
            // and is visible; a null buff bar counts as hidden.
            _mp.Position = new Vector2(14, 118 + (_buffBar is { Visible: true } ? 38 : 0));
            // A height of 0 is below any content height, so the control's minimum size sets the
            // real height while the width stays at MpWidth.
            _mp.Size = new Vector2(MpWidth, 0);
            HudSelf("party", _mp);
        }

        /// <summary>
        /// The member menu: make leader, kick, leave. The first two are for the leader only.
        /// </summary>
        private void OpenModernPartyMenu(int slot, Control button)
        {
            // The slot can lie past the current roster if the party has shrunk since the row was
            // shown; in that case no menu opens.
            var mates = PartyMates;
            if (slot >= mates.Length) return;
            // The popup's handler is wired only once and reads this field when an item is chosen,
            // so each opening records the member the menu will act on.
            _partyMenuChar = mates[slot].Char;
            // The player counts as leader when a party entry with the Leader flag carries the
            // player's own name.
            bool leader = World.Party.Any(m => m.Leader && m.Name == World.OwnName);
            // The popup is created and styled on first use only, then reused for every later
            // opening.
            if (_mpMenu is null)
            {
                _mpMenu = new PopupMenu();
                var panel = new StyleBoxFlat { BgColor = new Color(0.07f, 0.06f, 0.05f, 0.94f), BorderColor = new Color(0.86f, 0.66f, 0.27f, 1f) };
                panel.ContentMarginLeft = panel.ContentMarginRight = panel.ContentMarginTop = panel.ContentMarginBottom = 6;
                panel.SetBorderWidthAll(2);
                panel.SetCornerRadiusAll(6);
                _mpMenu.AddThemeStyleboxOverride("panel", panel);
                _mpMenu.AddThemeStyleboxOverride("hover", new StyleBoxFlat { BgColor = new Color(0.86f, 0.66f, 0.27f, 0.30f) });
                _mpMenu.AddThemeColorOverride("font_color", new Color(0.95f, 0.92f, 0.85f, 1f));
                _mpMenu.AddThemeColorOverride("font_disabled_color", new Color(0.5f, 0.48f, 0.45f, 1f));
                _mpMenu.AddThemeFontSizeOverride("font_size", 15);
                _mpMenu.IdPressed += id =>
                {
                    long target = _partyMenuChar;
                    // Item ids route to intents. Id 0 asks to make the target leader, 1 asks to
                    // kick the target, and 2 asks to leave, which needs no target.
                    switch (id)
                    {
                        case 0: _server.Send(new PartyLeaderIntent(target)); break;
                        case 1: _server.Send(new PartyKickIntent(target)); break;
                        case 2: _server.Send(new PartyLeaveIntent()); break;
                    }
                };
                _uiLayer.Root.AddChild(_mpMenu);
            }
            // The items are rebuilt on every opening so their enabled state follows the current
            // leader check.
            _mpMenu.Clear();
            _mpMenu.AddItem(RoUi.Text("7513"), 0);
            _mpMenu.AddItem(RoUi.Text("7514"), 1);
            _mpMenu.AddSeparator();
            _mpMenu.AddItem(RoUi.Text("7515"), 2);
            // SetItemDisabled takes item indexes. The separator comes after the first two items,
            // so indexes 0 and 1 are the two leader-only entries.
            _mpMenu.SetItemDisabled(0, !leader);
            _mpMenu.SetItemDisabled(1, !leader);
            var r = button.GetGlobalRect();
            // The popup opens level with the button's top edge, 6 px past its right side. A zero
            // size lets the popup size itself to its items.
            _mpMenu.Popup(new Rect2I((Vector2I)(r.Position + new Vector2(r.Size.X + 6, 0)), Vector2I.Zero));
        }

        /// <summary>
        /// The modern quests panel, built once under the HUD; its cards fill in on refresh.
        /// </summary>
        private void BuildModernQuests(UiLayer layer)
        {
            // Only the empty frame is made here; RefreshModernQuests fills and replaces its
            // content.
            _mq = new PanelContainer { Name = "ModernQuests", Visible = false, MouseFilter = Control.MouseFilterEnum.Stop };
            _mq.AddThemeStyleboxOverride("panel", HudBox.Gold(0.72f, 7, 2, 6, 1f, 0f));
            layer.Root.AddChild(_mq);
            layer.Root.MoveChild(_mq, 1);  // under the hud beacons, over the world
        }

        /// <summary>
        /// A label in the panels' own style: sized, coloured, with a dark shadow.
        /// One constructor, so the panels never drift.
        /// </summary>
        private static Label MqLabel(string text, int size, Color color)
        {
            // Every label ignores the mouse so clicks fall through to the panel or row beneath it.
            var l = new Label { Text = text, MouseFilter = Control.MouseFilterEnum.Ignore, VerticalAlignment = VerticalAlignment.Center };
            l.AddThemeFontSizeOverride("font_size", size);
            l.AddThemeColorOverride("font_color", color);
            l.AddThemeColorOverride("font_shadow_color", new Color(0, 0, 0, 0.8f));
            l.AddThemeConstantOverride("shadow_offset_x", 1);
            l.AddThemeConstantOverride("shadow_offset_y", 1);
            return l;
        }

        /// <summary>
        /// An empty control that expands to take the spare width, pushing whatever follows it to
        /// the right end of an HBox.
        /// </summary>
        private static Control MqSpacer() => new()
        {
            SizeFlagsHorizontal = Control.SizeFlags.ExpandFill,
            MouseFilter = Control.MouseFilterEnum.Ignore
        };

        /// <summary>
        /// Rebuild the card list from World.Quests, then lay it out now and once more
        /// deferred, after the new labels have their sizes.
        /// </summary>
        private void RefreshModernQuests()
        {
            if (_mq is null) return;
            // QueueFree alone would keep the old content in the tree until the end of the frame,
            // so each child is detached first. The layout below then measures only the new
            // content.
            foreach (var child in _mq.GetChildren())
            {
                _mq.RemoveChild(child);   // the panel drives the frame's size, so drop it now
                child.QueueFree();
            }

            // all holds every quest that is not Done, and show drops those whose ids are in
            // _untracked. The count label reads show over all, so 3 tracked of 5 open quests shows
            // "3 / 5".
            var all = World.Quests.Values.Where(q => q.State != QuestState.Done).ToList();
            var show = all.Where(q => !_untracked.Contains(q.Id)).ToList();

            var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            col.AddThemeConstantOverride("separation", 4);
            _mq.AddChild(col);

            // title bar: beacon + Quests on the left, count and fold on the right.
            var title = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            title.AddThemeConstantOverride("separation", 8);
            col.AddChild(title);
            var questsIcon = new TextureButton
            {
                TextureNormal = GD.Load<Texture2D>("res://assets/ui/modern/quests.png"),
                IgnoreTextureSize = true,
                StretchMode = TextureButton.StretchModeEnum.KeepAspectCentered,
                CustomMinimumSize = new Vector2(22, 22),
                TooltipText = MhTooltip("mainmenu_06", "quests"),
                FocusMode = Control.FocusModeEnum.None
            };
            // The icon toggles the quest window's visibility.
            questsIcon.Pressed += () => _questWin.Visible = !_questWin.Visible;
            title.AddChild(questsIcon);
            title.AddChild(MqLabel(Loc.T("Quests"), 14, Colors.White));   // the panel's title, not the row's
            title.AddChild(MqSpacer());
            title.AddChild(MqLabel($"{show.Count} / {all.Count}", 13, Colors.White));
            var fold = new HudButton
            {
                Kind = HudButton.Shape.Square,
                Glyph = _mhQuestsOpen ? HudButton.Mark.ChevronDown : HudButton.Mark.ChevronUp,
                CustomMinimumSize = new Vector2(22, 22),
                TooltipText = Loc.T(_mhQuestsOpen ? "Hide quests" : "Show quests")
            };
            // The press flips the fold flag and calls RefreshTracker. While the flag is off, this
            // rebuild adds no cards, leaving only the title bar.
            fold.Pressed += () => { _mhQuestsOpen = !_mhQuestsOpen; RefreshTracker(); };
            title.AddChild(fold);

            if (_mhQuestsOpen)
                foreach (var q in show)
                    col.AddChild(QuestCard(q));

            LayoutModernQuests();
            Callable.From(LayoutModernQuests).CallDeferred();
        }

        /// <summary>
        /// Builds one quest card: a header with the name, the current step's count and a per-quest
        /// fold button, then, unless folded, a progress bar and one line for each step reached. The
        /// fold state lives in _mqCollapsed by quest id, so it survives the full rebuilds done by
        /// RefreshModernQuests.
        /// </summary>
        private PanelContainer QuestCard(QuestInfo q)
        {
            var card = new PanelContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            var tone = HudBox.Gold(0.55f, 5, 1, 6, 0.35f, 0.04f);
            tone.ContentMarginTop = tone.ContentMarginBottom = 4f;
            card.AddThemeStyleboxOverride("panel", tone);
            var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            col.AddThemeConstantOverride("separation", 3);
            card.AddChild(col);

            bool folded = _mqCollapsed.Contains(q.Id);
            // The current step is q.Step clamped to the last step, so a Step of 5 with 3 steps
            // picks index 2. A quest with no steps has no current step.
            var cur = q.Steps.Length > 0 ? q.Steps[Math.Min(q.Step, q.Steps.Length - 1)] : null;
            // A count is shown only for an active quest whose current step needs a positive count
            // and is not yet done.
            bool showCount = q.State == QuestState.Active && cur is { Need: > 0 } && !cur.Done;

            // header: name, the step's count, and the fold button
            var head = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
            head.AddThemeConstantOverride("separation", 6);
            // A quest in the Ready state gets an alert glyph whose tooltip names the finisher.
            if (q.State == QuestState.Ready)
                head.AddChild(new HudGlyph { Kind = HudGlyph.Mark.Alert, CustomMinimumSize = new Vector2(15, 15), SizeFlagsVertical = Control.SizeFlags.ShrinkCenter, TooltipText = Loc.F("Report to {0}", q.Finisher), MouseFilter = Control.MouseFilterEnum.Pass });
            var name = MqLabel(q.Name, 13, QuestGold);
            name.ClipText = true;
            name.SizeFlagsHorizontal = Control.SizeFlags.ExpandFill;
            head.AddChild(name);
            if (showCount) head.AddChild(MqLabel($"{cur!.Count} / {cur.Need}", 12, Colors.White));
            var fold_btn = new HudButton
            {
                Kind = HudButton.Shape.Tab,
                Glyph = folded ? HudButton.Mark.ChevronUp : HudButton.Mark.ChevronDown,
                CustomMinimumSize = new Vector2(20, 18),
                Selected = false
            };
            // Remove returns false when the id was absent, so that press adds the id instead.
            // Either way the whole panel is rebuilt to show the new fold state.
            fold_btn.Pressed += () => { if (!_mqCollapsed.Remove(q.Id)) _mqCollapsed.Add(q.Id); RefreshModernQuests(); };
            head.AddChild(fold_btn);
            col.AddChild(head);
            // A folded card stops after its header.
            if (folded) return card;

            // The bar fills to Count over Need, so 3 of 10 gives 0.3. Need is positive here
            // because showCount requires it.
            if (showCount)
                col.AddChild(new MqProgress { Value = (float)cur!.Count / cur.Need, CustomMinimumSize = new Vector2(0, 6), MouseFilter = Control.MouseFilterEnum.Ignore });
            // Steps from the first up to the current one are listed. With no steps the bound is
            // Math.Min(q.Step, -1), which is negative, so the loop adds nothing.
            for (int i = 0; i <= Math.Min(q.Step, q.Steps.Length - 1); i++)
            {
                var s = q.Steps[i];
                // The flag passed to QuestStepRow is true for completed steps and for every step
                // of a quest that is not Active.
                bool showLine = s.Done || q.State != QuestState.Active;
                col.AddChild(QuestStepRow(StepLine(s, q.State), showLine, false, q));
            }
            // a ready quest ends on the line that sends the player back
            if (q.State == QuestState.Ready)
                col.AddChild(QuestStepRow(Loc.F("Report to {0}", Esc(q.Finisher)), false, true, q));
            return card;
        }
}
