using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2
{
    public partial class PlayMode : Node
    {
        /// <summary>
        /// Follows the player on the minimap: either a window into the map's
        /// own artwork, or an overhead camera over the island repainted ten
        /// times a second. The own arrow sits in the middle and turns with
        /// the player.
        /// </summary>
        private void UpdateMinimap(float dt)
        {
            var me = _me.FeetPos;
            if (_minimapImage)
            {
                // Square in world units on the non-square image: the extra
                // columns / rows are shown, not squashed.
                var size = _minimapWorld.Size;
                // UV rectangle of the visible square, as fractions of the image. For example, a
                // world 2000 wide starting at 0, the player at X 1000 and a half width of 100 give
                // u = 0.45 and width 0.1.
                _minimapShader.SetShaderParameter("region", new Vector4(
                    (me.X - _minimapSize - _minimapWorld.Position.X) / size.X,
                    (me.Y - _minimapSize - _minimapWorld.Position.Y) / size.Y,
                    2 * _minimapSize / size.X, 2 * _minimapSize / size.Y));
            }
            else if (_minimapCam != null && _minimapView != null)
            {
                // The whole island from above, the camera turned by the
                // map's rotation and repainted ten times a second.
                var basis = MapRoot.GlobalTransform;
                var view = basis * me;                 // the camera looks at the own dot
                // The camera size is the minimap's full width divided by 50; a half width of 500
                // gives 20.
                _minimapCam.Size = 2 * _minimapSize / 50f;
                _minimapCam.GlobalPosition = view + Vector3.Up * MinimapEye;
                // The up vector is the map's -Y turned by the map's basis, so the minimap's top
                // follows the map's rotation.
                _minimapCam.LookAt(view, (basis.Basis * new Vector3(0, -1, 0)).Normalized());
                _minimapTimer -= dt;
                // The timer is reset rather than added to, so a long frame triggers one render,
                // not several.
                if (_minimapTimer <= 0)
                {
                    _minimapTimer = MinimapRefresh;
                    // Once renders a single frame and then stops, so the island is only repainted
                    // on this tick.
                    _minimapView.RenderTargetUpdateMode = SubViewport.UpdateMode.Once;
                }
            }
            // Re-centred every frame, so the arrow stays in the middle after the map control
            // resizes.
            _minimapMe.Position = _minimapMap.Size / 2 - _minimapMe.Size / 2;
            UpdateMinimapQuestNpcs(me);
            // A quarter turn is added to the yaw; yaw 0 gives an arrow rotation of π/2.
            _minimapMe.Rotation = _yaw + Mathf.Pi / 2;          // the own arrow points where the player turns
        }

        /// <summary>
        /// The quest npc pins: one per giver position on the current map
        /// (quests sharing a position share a pin, the first one's giver
        /// name as its tooltip), shown only within the minimap's reach.
        /// </summary>
        private void UpdateMinimapQuestNpcs(Vector3 me)
        {
            // Server must be a NetConnection here; the cast throws otherwise.
            var map = ((NetConnection)Server).CurrentMap;
            // Finished quests and givers without a position or on another map get no pin. GroupBy
            // keeps the order in which positions first appear.
            var givers = World.Quests.Values
                .Where(q => q.State != QuestState.Done && q.GiverPos.HasValue && q.GiverMap == map)
                .GroupBy(q => q.GiverPos.Value)
                .Select(g => (at: g.Key, names: g.First().Giver))
                .ToArray();
            var parentControl = _minimapMap.GetParent<Control>();
            // The map's centre, as an offset from the minimap_points control's top-left corner.
            var center = parentControl.GetGlobalRect().GetCenter() - _minimap.Get<Control>("minimap_points").GetGlobalRect().Position;

            // Pin i belongs to giver i. Givers beyond the icon count get no pin, and spare icons
            // are hidden.
            for (int i = 0; i < _minimapQuestIcons.Count; i++)
            {
                var icon = _minimapQuestIcons[i];
                bool inRange = i < givers.Length &&
                               new Vector2(givers[i].at.X - me.X, givers[i].at.Y - me.Y).Length() <= _minimapSize;
                icon.Visible = inRange;
                if (!inRange) continue;

                // Pixels per world unit, per axis. A 200 px parent with half width 500 gives 0.2,
                // so a giver 250 units east lands 50 px right of centre.
                var scale = parentControl.Size / (2 * _minimapSize);
                icon.Position = center + new Vector2(givers[i].at.X - me.X, givers[i].at.Y - me.Y) * scale - icon.Size / 2;
                icon.TooltipText = givers[i].names;
            }
        }

        /// <summary>Zoom tester: presses the zoom buttons in turn and prints
        /// the minimap's half width after each step.</summary>
        public async void TestMinimap()
        { var steps = new List<float> { _minimapSize };
            // Five steps in and one out, so the printed list holds seven widths. A missing button
            // is skipped, and its width repeats.
            foreach (var b in new[] { "zoomin", "zoomin", "zoomin", "zoomin", "zoomin", "zoomout" })
            { _minimap.Get<BaseButton>(b)?.EmitSignal(BaseButton.SignalName.Pressed);
                // Waits one frame so each press has taken effect before the width is read.
                await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
                steps.Add(_minimapSize); }
            GD.Print($"[teste] minimapa: imagem original = {_minimapImage}, meia largura = {string.Join(" ", steps)} " +
                     $"(de {_minimapMax} a {_minimapMin} em {5} passos), mapa = {((NetConnection)Server).CurrentMap}");
        }

        // =========================================== modern chat window

        /// <summary>
        /// The modern chat: a translucent log above a row of mode button,
        /// talk box, send button and options button, with the system
        /// message box above it. Kept hidden until the settings pick it.
        /// </summary>
        private void BuildModernChat(UiLayer layer)
        {
            // Stop keeps clicks on the panel from reaching what lies below it.
            _mc = new PanelContainer { Name = "ModernChat", Visible = false, MouseFilter = Control.MouseFilterEnum.Stop };
            _mc.AddThemeStyleboxOverride("panel", HudBox.Gold(0.8f, 7, 2, 6, 1f, 0f));
            layer.Root.AddChild(_mc);
            // Index 1 puts the chat just above the Modern HUD at index 0 and below the classic
            // windows added later.
            layer.Root.MoveChild(_mc, 1);
            var col = new VBoxContainer();
            col.AddThemeConstantOverride("separation", 4);
            _mc.AddChild(col);
            // A plain Control holds the log, so the log's content cannot grow the column. Clipping
            // keeps the overflow inside.
            var logArea = new Control { SizeFlagsVertical = Control.SizeFlags.ExpandFill, MouseFilter = Control.MouseFilterEnum.Ignore, ClipContents = true };
            // FocusMode None keeps a click on the log from taking focus away from the talk input.
            _mcLog = new RichTextLabel {
                BbcodeEnabled = true, ScrollFollowing = true,     // always sticks to the newest line
                SelectionEnabled = false, MouseFilter = Control.MouseFilterEnum.Pass, FocusMode = Control.FocusModeEnum.None
            };
            _mcLog.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
            _mcLog.AddThemeFontSizeOverride("normal_font_size", 12);
            _mcLog.AddThemeColorOverride("default_color", new Color(0.92f, 0.92f, 0.94f));
            _mcLog.AddThemeColorOverride("font_shadow_color", new Color(0, 0, 0, 0.8f));
            _mcLog.AddThemeConstantOverride("shadow_offset_x", 1);
            _mcLog.AddThemeConstantOverride("shadow_offset_y", 1);
            _mcLog.AddThemeConstantOverride("line_separation", 2);
            { Control bar = _mcLog.GetVScrollBar(); // RichTextLabel's own thin bar, kept but themed: a thin stroke with a gold grabber
                bar.AddThemeStyleboxOverride("scroll", new StyleBoxFlat { BgColor = new Color(0, 0, 0, 0.35f), ContentMarginLeft = 3, ContentMarginRight = 3 });
                var grab = new StyleBoxFlat { BgColor = new Color(HudGold.Mid, 0.75f), CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3 };
                bar.AddThemeStyleboxOverride("grabber", grab);
                bar.AddThemeStyleboxOverride("grabber_highlight", grab);
                // One style for all three grabber states, so hovering or pressing does not change
                // its look.
                bar.AddThemeStyleboxOverride("grabber_pressed", grab);
                bar.CustomMinimumSize = new Vector2(6, 0); }
            logArea.AddChild(_mcLog);
            col.AddChild(logArea);
            col.AddChild(new HudLine { CustomMinimumSize = new Vector2(0, 4), MouseFilter = Control.MouseFilterEnum.Ignore }); // the small line above the controls row
            var row = new HBoxContainer();
            row.AddThemeConstantOverride("separation", 6);
            _mcMode = new HudButton { Kind = HudButton.Shape.Square, CustomMinimumSize = new Vector2(58, 30), FontSize = 12, TooltipText = Loc.T("Chat mode") };
            // Left click steps forward and right click steps back; SetChatMode wraps both ends.
            _mcMode.Pressed += () => SetChatMode(_chatMode + 1);
            _mcMode.RightPressed += () => SetChatMode(_chatMode - 1);
            row.AddChild(_mcMode);
            _mcInputBox = new PanelContainer { SizeFlagsHorizontal = Control.SizeFlags.ExpandFill, CustomMinimumSize = new Vector2(0, 30) };
            var boxStyle = HudBox.Gold(0.9f, 8, 1, 0, 0.7f, 0f); // the talk box: frame only, no fill
            boxStyle.ContentMarginLeft = 10;
            boxStyle.ContentMarginRight = 4;
            _mcInputBox.AddThemeStyleboxOverride("panel", boxStyle);
            // MoveChatInput relies on this row being the box's first child.
            var boxRow = new HBoxContainer();         // the input goes in here once the settings pick this
            _mcInputBox.AddChild(boxRow);
            row.AddChild(_mcInputBox);
            var send = new HudButton { Kind = HudButton.Shape.Square, Glyph = HudButton.Mark.Send, CustomMinimumSize = new Vector2(38, 30), TooltipText = Loc.T("Send") };
            // Whitespace-only input is ignored. Otherwise the untrimmed text goes down the same
            // path as pressing Enter.
            send.Pressed += () => { if (_chatInput.Text.Trim() != "") _chatInput.EmitSignal(Godot.LineEdit.SignalName.TextSubmitted, _chatInput.Text); };
            row.AddChild(send);
            var opt = new HudButton { Kind = HudButton.Shape.Round, Icon = GD.Load<Texture2D>("res://assets/ui/modern/system.png"),
                CustomMinimumSize = new Vector2(30, 30), TooltipText = Loc.T("Chat options") };
            opt.Pressed += OpenChatOptions;          // the chat settings panel
            row.AddChild(opt);
            col.AddChild(row);
            // Runs only after _mcMode exists, so the button gets its label.
            SetChatMode(_chatMode);                  // label and colour of the mode button

            // =========================================== system message box

            // The chat's system lines in a box of their own above the chat
            // log, showing only the latest lines; it resizes by its own grip.
            _mcSys = new PanelContainer { Name = "ModernSystem", Visible = false, MouseFilter = Control.MouseFilterEnum.Ignore };
            _mcSys.AddThemeStyleboxOverride("panel", HudBox.Gold(0.45f, 6, 1, 5, 0.35f, 0f));
            layer.Root.AddChild(_mcSys);
            // Also moved to index 1, which pushes the chat to 2, so the system box draws below the
            // chat.
            layer.Root.MoveChild(_mcSys, 1);
            // ScrollActive false: nothing scrolls here, and RenderSystemBox picks which lines
            // show.
            _mcSysLog = new RichTextLabel {
                BbcodeEnabled = true, ScrollFollowing = true, ScrollActive = false,
                SelectionEnabled = false, MouseFilter = Control.MouseFilterEnum.Ignore, FocusMode = Control.FocusModeEnum.None
            };
            _mcSysLog.AddThemeFontSizeOverride("normal_font_size", 12);
            _mcSysLog.AddThemeColorOverride("default_color", new Color(0.92f, 0.92f, 0.94f));
            _mcSysLog.AddThemeColorOverride("font_shadow_color", new Color(0, 0, 0, 0.9f));
            _mcSysLog.AddThemeConstantOverride("shadow_offset_x", 1);
            _mcSysLog.AddThemeConstantOverride("shadow_offset_y", 1);
            _mcSysLog.AddThemeConstantOverride("line_separation", 2);
            _mcSys.AddChild(_mcSysLog);                // fills the frame
            _mcSysGrip = new HudGrip { Visible = false, TooltipText = Loc.T("Drag to resize") };
            _mcSysGrip.Dragged += dy => { // dragging up grows the box
                // Dragging up gives a negative dy, so the height grows: 120 with dy -10 becomes
                // 130, within the clamp.
                GameSettings.Current.SystemBoxHeight = Mathf.Clamp(GameSettings.Current.SystemBoxHeight - dy, McSysMin, McSysMax);
                // Layout comes first because RenderSystemBox reads the box's new size.
                LayoutModernHud();
                RenderSystemBox(); };
            // Saved once on release, not on every drag step.
            _mcSysGrip.Released += () => GameSettings.Current.Save();
            layer.Root.AddChild(_mcSysGrip);
            // Placed right after the box so the grip draws over it.
            layer.Root.MoveChild(_mcSysGrip, _mcSys.GetIndex() + 1);
        }

        private void SetChatMode(int mode)
        {
            // C# % keeps the dividend's sign, so the mode is wrapped twice. With 5 modes, -1
            // becomes 4 and 5 becomes 0.
            _chatMode = ((mode % ChatModes.Length) + ChatModes.Length) % ChatModes.Length;
            // Null when called before the modern chat is built.
            if (_mcMode != null)
            { _mcMode.Text = Loc.T(ChatModeNames[_chatMode]);
                _mcMode.TextColor = ChatModes[_chatMode].color;
                _mcMode.QueueRedraw(); }
            var sqMode = _chatWin?.Get<UiCombo>("icon_chatmode");    // keeps the chat window's own mode combo in step
            // Selected only when it differs, so the combo is not reselected to the value it
            // already has.
            if (sqMode != null && sqMode.Selected != _chatMode) sqMode.Select(_chatMode, false);
        }

        /// <summary>
        /// The talk input changes home with the style: modern carries it in
        /// the talk box, square puts it back where it was.
        /// </summary>
        private void MoveChatInput(bool modern)
        {
            // Does nothing if the input is already in the talk box, so a repeat call keeps the
            // first recorded home.
            if (modern && _chatInput.GetParent() != _mcInputBox.GetChild(0))
            {
                var node = _chatInput.GetParent();
                // Parent, index, anchors and offsets, all needed to put it back where it was.
                _chatInputHome = (node, _chatInput.GetIndex(),
                    new Vector4(_chatInput.AnchorLeft, _chatInput.AnchorTop, _chatInput.AnchorRight, _chatInput.AnchorBottom),
                    new Vector4(_chatInput.OffsetLeft, _chatInput.OffsetTop, _chatInput.OffsetRight, _chatInput.OffsetBottom));
                var box = (HBoxContainer)_mcInputBox.GetChild(0);
                _chatInput.Reparent(box);
                box.MoveChild(_chatInput, 0);
                _chatInput.SizeFlagsHorizontal = Control.SizeFlags.ExpandFill;
                _chatInput.SizeFlagsVertical = Control.SizeFlags.ShrinkCenter;      // one line, the field's own height
                _chatInput.PlaceholderText = Loc.T("Type your message...");
                var clear = new StyleBoxEmpty();                     // the box draws the frame
                foreach (var s in new[] { "normal", "focus", "read_only" }) _chatInput.AddThemeStyleboxOverride(s, clear);
                _chatInput.AddThemeFontSizeOverride("font_size", 12);
                _chatInput.AddThemeColorOverride("font_placeholder_color", new Color(0.6f, 0.62f, 0.68f));
                // Clears any tint or hidden state it carried from its old place.
                _chatInput.Modulate = Colors.White;
                _chatInput.Visible = true;
                return;
            }
            // If the old parent has been freed, the input stays in the talk box and the home is
            // kept.
            if (!modern && _chatInputHome is { } h && GodotObject.IsInstanceValid(h.parent))
            {
                _chatInput.Reparent(h.parent);
                h.parent.MoveChild(_chatInput, h.index);
                _chatInput.SizeFlagsHorizontal = Control.SizeFlags.Fill;
                _chatInput.SizeFlagsVertical = Control.SizeFlags.Fill;
                _chatInput.PlaceholderText = "";
                foreach (var s in new[] { "normal", "focus", "read_only" })
                    _chatInput.RemoveThemeStyleboxOverride(s);
                _chatInput.RemoveThemeFontSizeOverride("font_size");
                _chatInput.RemoveThemeColorOverride("font_placeholder_color");
                (_chatInput.AnchorLeft, _chatInput.AnchorTop, _chatInput.AnchorRight, _chatInput.AnchorBottom) = (h.anchors.X, h.anchors.Y, h.anchors.Z, h.anchors.W);
                (_chatInput.OffsetLeft, _chatInput.OffsetTop, _chatInput.OffsetRight, _chatInput.OffsetBottom) = (h.offsets.X, h.offsets.Y, h.offsets.Z, h.offsets.W);
                // Cleared so the next switch to modern records a fresh home.
                _chatInputHome = null;
            }
        }

        /// <summary>
        /// Places the modern chat at the bottom left, at most 400 wide and
        /// clear of the hotbar, with the system box and its grip above it.
        /// </summary>
        private void LayoutModernChat(float H, float hotbarLeft)
        {
            // Width is the smaller of McWidth and the room left of the hotbar after a 36 px
            // allowance. With hotbarLeft 300 that room is 264.
            float w = Mathf.Min(McWidth, hotbarLeft - 28 - 8);
            float h = McHeight;
            // 14 px in from the left and bottom edges.
            _mc.Position = new Vector2(14, H - h - 14);
            _mc.Size = new Vector2(w, h);
            // Clamped again, because the saved value may be outside the range.
            float sysH = Mathf.Clamp(GameSettings.Current.SystemBoxHeight, McSysMin, McSysMax);
            _mcSys.Position = new Vector2(14, _mc.Position.Y - sysH - 6);
            _mcSys.Size = new Vector2(w, sysH);
            _mcSysGrip.Size = new Vector2(40, 16f);     // the grip sits over the box's top centre
            // Centred on the box; with w 400, x is +180, and half of the 16 px height rises above
            // the top edge.
            _mcSysGrip.Position = _mcSys.Position + new Vector2((w - 40) / 2, -8);
        }

        /// <summary>
        /// Refills the system box with as many of the latest lines as its
        /// height holds.
        /// </summary>
        private void RenderSystemBox()
        {
            // 10 px is taken off and one line held back, with at least one line. Height 100 and
            // McSysLine 18 give 4 lines.
            int lines = Mathf.Max(1, (int)((_mcSys.Size.Y - 10) / McSysLine) - 1);
            int first = Mathf.Max(0, _mcSysRecent.Count - lines);
            _mcSysLog.Clear();
            for (int i = first; i < _mcSysRecent.Count; i++)
            {
                // Newline goes only between lines, so no empty line trails the last one.
                if (i > first) _mcSysLog.Newline();
                _mcSysLog.AppendText(_mcSysRecent[i]);
            }
        }

        // =========================================== modern-style fade

        /// <summary>
        /// Fades the chat box, its controls row and the system box out
        /// while idle; typing or hovering over the box keeps them solid.
        /// </summary>
        private void McFade(float dt)
        {
            // While the chat is hidden, the fade keeps its last value.
            if (!_mc.Visible) return;
            bool focused = _chatInput.HasFocus() || _mc.GetGlobalRect().HasPoint(_mc.GetGlobalMousePosition());
            // Moves at 6 per second, so a full fade takes about 0.17 s.
            _mcFade = Mathf.MoveToward(_mcFade, focused ? 1f : 0f, dt * 6f);
            // SelfModulate fades only the panel's own drawing; the log text stays solid.
            _mc.SelfModulate = new Color(1, 1, 1, Mathf.Lerp(McIdleAlpha, 1f, _mcFade));
            if (_mcInputBox.GetParent() is Control row)
                row.Modulate = new Color(1, 1, 1, Mathf.Lerp(McIdleControls, 1f, _mcFade));
            _mcSys.SelfModulate = new Color(1, 1, 1, Mathf.Lerp(McIdleAlpha, 1f, _mcFade));
        }

        private static float MhHotbarTop => 108.5f;

        /// <summary>
        /// Read from the settings on every use, so a change shows at once.
        /// </summary>
        private static bool Modern => GameSettings.Current.ModernHud;
    }
}
