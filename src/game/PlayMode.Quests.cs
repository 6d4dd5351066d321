/*
 * Builds and updates the quest UI: a quest log made from the community window, a compact tracker
 * panel and a short-lived completion banner. BuildQuestWindow must run first; RefreshQuests does
 * nothing until it has created the list container. Quest data is read from World.Quests. The UI
 * state lives in _questSelected (the selected id), _questFolded (collapsed kinds), _untracked (ids
 * the player opted out of) and _trackerOpen. OnQuestUpdated rebuilds the list, which then calls
 * ShowQuest for the detail pane, and it also refreshes the tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
    // Quest UI.
    //   NPC Quest List -> the community layout, reskinned into a 960x620 quest log.
    //   Track          -> quest overview beside the minimap, with tracked entries.


    // Quest Log ------------------------------------------------------------------------------

    // Strip the community window down to the window box itself, then resize that box.

    void BuildQuestWindow(UiLayer layer)
    {
        // The window is a reused layout, so its existing children are kept and then trimmed below
        // instead of building a new frame.
        _questWin = layer.Open("w_community");
        _questWin.Name = "QuestLog";
        _questWin.Visible = false;

        // The buttons are searched for at any depth because they sit inside containers that get
        // hidden below.
        BaseButton buttonInvite = null, buttonQuit = null;
        if (_questWin.FindChild("button_invite", true, false) is BaseButton inv)
        {
            buttonInvite = inv;
        }
        if (_questWin.FindChild("button_quit", true, false) is BaseButton qt)
        {
            buttonQuit = qt;
        }

        // Moving the buttons onto the window keeps them visible once their old parents are hidden,
        // and the null check tolerates a layout that lacks either one. Passing false discards
        // their global placement, so their positions are set again further down.
        foreach (var b in new BaseButton[] { buttonInvite, buttonQuit })
        {
            b?.Reparent(_questWin, false);
        }

        // Only direct children are hidden, not freed. The frame pieces and the two moved buttons
        // are excluded by name or by reference.
        foreach (Node child in _questWin.GetChildren())
        {
            if (child is Control c && c.Name.ToString() is not ("titlebar" or "windowbg" or "bottombar" or "window_title" or "close") && c != buttonInvite && c != buttonQuit)
            {
                c.Visible = false;
            }
        }

        _questWin.Size = new Vector2(LogWidth, LogHeight);
        foreach (string n in new[] { "titlebar", "window_title" })
        {
            if (_questWin.FindChild(n, false, false) is Control c)
            {
                c.Size = new Vector2(LogWidth, c.Size.Y);
            }
        }
        // The background runs from its own top down to 26 px above the window's bottom edge. For
        // example, in a window 620 high with a background starting at y 40, its height becomes
        // 554.
        if (_questWin.FindChild("windowbg", false, false) is Control bg)
        {
            bg.Size = new Vector2(LogWidth, LogHeight - bg.Position.Y - 26f);
        }
        if (_questWin.FindChild("bottombar", false, false) is Control bottom)
        {
            bottom.Size = new Vector2(LogWidth, bottom.Size.Y);
            // This pins the bottom bar to the bottom edge of the resized window, whatever its
            // height was in the layout.
            bottom.Position = new Vector2(0, LogHeight - bottom.Size.Y);
        }
        if (_questWin.FindChild("close", true, false) is Control close)
        {
            // The close button gets a fixed x that is not derived from LogWidth, so changing the
            // width means moving this button as well.
            close.Position = new Vector2(934, close.Position.Y);
        }

        _questWin.SetText("window_title", Loc.T("Quest Log"));
        // The title text is a child Label named "text" inside window_title.
        if (_questWin.FindChild("window_title", false, false)?.FindChild("text", false, false) is Label title)
        {
            title.HorizontalAlignment = HorizontalAlignment.Left;
        }
        _questCount = LogLabel(_questWin, new Vector2(730, 10), 13, new Color(0.6f, 0.6f, 0.6f));
        _questCount.Size = new Vector2(180f, 18f);
        _questCount.HorizontalAlignment = HorizontalAlignment.Right;
        // This is the left half of the log. Horizontal scrolling is disabled so long quest names
        // cannot push the list sideways, and the scroll area is inset 8 px inside the panel.
        Panel list = LogBox(new Vector2(16, 48), new Vector2(420, 500));
        var scroll = new ScrollContainer { HorizontalScrollMode = ScrollContainer.ScrollMode.Disabled };
        scroll.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect, Control.LayoutPresetMode.Minsize, 8);
        list.AddChild(scroll);
        // RefreshQuests refills this container, and its null check uses it as the marker that the
        // window exists.
        _questList = new VBoxContainer { SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
        _questList.AddThemeConstantOverride("separation", 4);
        scroll.AddChild(_questList);

        // The right half of the log holds the detail pane for the selected quest.
        Panel detail = LogBox(new Vector2(446, 48), new Vector2(498, 500));
        _questIcon = new TextureRect
        {
            Position = new Vector2(16, 16),
            Size = new Vector2(38, 38),
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
            MouseFilter = Control.MouseFilterEnum.Ignore
        };
        detail.AddChild(_questIcon);
        _questName = LogLabel(detail, new Vector2(64, 14), 15, Colors.White);
        _questKind = LogLabel(detail, new Vector2(64, 36), 12, QuestGold);
        // Scrollable: a quest with several reward choices can run past the box.
        _questBody = new RichTextLabel
        {
            BbcodeEnabled = true,
            ScrollActive = true,
            Position = new Vector2(16, 70),
            Size = new Vector2(466, 418),
            MouseFilter = Control.MouseFilterEnum.Pass
        };
        _questBody.AddThemeFontSizeOverride("normal_font_size", 13);
        _questBody.AddThemeColorOverride("default_color", new Color(0.85f, 0.85f, 0.85f));
        _questBody.AddThemeConstantOverride("line_separation", 3);
        detail.AddChild(_questBody);
        _questTrack = new CheckBox { Text = Loc.T("Track"), Position = new Vector2(22, 560), FocusMode = Control.FocusModeEnum.None };
        _questTrack.AddThemeFontSizeOverride("font_size", 13);
        // Quests are tracked by default, so only opt-outs are stored. ShowQuest sets this box
        // without emitting the signal, so this handler runs only on a player click.
        _questTrack.Toggled += (on) =>
        {
            var q = CurrentQuest();
            if (q == null)
            {
                return;
            }
            if (on)
            {
                _untracked.Remove(q.Id);
            }
            else
            {
                _untracked.Add(q.Id);
            }
            RefreshTracker();
        };
        _questWin.AddChild(_questTrack);

        // The invite button is reused to show the world map. It only opens the map and never
        // closes it.
        if (buttonInvite != null)
        {
            buttonInvite.Position = new Vector2(420, 556);
            buttonInvite.Size = new Vector2(150, 32);
            SetButtonText(buttonInvite, Loc.T("Show on map"));
            buttonInvite.Pressed += () =>
            {
                if (!_worldMap.Visible)
                {
                    ToggleWorldMap();
                }
            };
        }
        if (buttonQuit != null)
        {
            buttonQuit.Position = new Vector2(770, 556);
            buttonQuit.Size = new Vector2(150, 32);
            SetButtonText(buttonQuit, Loc.T("Close"));
            // Closing only hides the window; it is never freed, so the next open shows the same
            // state.
            buttonQuit.Pressed += () => _questWin.Visible = false;
        }

        // This fills the list once at build time. Later fills come from quest updates, clicks and
        // folding.
        RefreshQuests();
    }

    /// <summary>
    /// Every box is added straight to _questWin, so this must only be called after the window has
    /// been opened.
    /// </summary>
    Panel LogBox(Vector2 at, Vector2 size)
    {
        var p = new Panel { Position = at, Size = size, MouseFilter = Control.MouseFilterEnum.Pass };
        p.AddThemeStyleboxOverride("panel", LogStyle(LogPanel, LogBorder));
        _questWin.AddChild(p);
        return p;
    }

    static Label LogLabel(Control parent, Vector2 at, int size, Color color)
    {
        var l = new Label { Position = at, MouseFilter = Control.MouseFilterEnum.Ignore };
        l.AddThemeFontSizeOverride("font_size", size);
        l.AddThemeColorOverride("font_color", color);
        parent.AddChild(l);
        return l;
    }

    /// <summary>
    /// Every box gets 4 px rounded corners, and its border width defaults to 1 px.
    /// </summary>
    static StyleBoxFlat LogStyle(Color bg, Color border, int width = 1) => new()
    {
        BgColor = bg,
        BorderColor = border,
        BorderWidthLeft = width,
        BorderWidthRight = width,
        BorderWidthTop = width,
        BorderWidthBottom = width,
        CornerRadiusTopLeft = 4,
        CornerRadiusTopRight = 4,
        CornerRadiusBottomLeft = 4,
        CornerRadiusBottomRight = 4
    };

    /// <summary>
    /// Both views are rebuilt in full instead of patching in the one changed quest.
    /// </summary>
    void OnQuestUpdated(QuestInfo q)
    {
        RefreshQuests();
        RefreshTracker();
    }

    /// <summary>
    /// Returns null when nothing is selected or when the selected id is no longer in World.Quests.
    /// </summary>
    QuestInfo CurrentQuest() => World.Quests.TryGetValue(_questSelected, out var q) ? q : null;

    void RefreshQuests()
    {
        if (_questList == null)
        {
            return;
        }
        // QueueFree removes the old rows at the end of the frame. The new rows are appended after
        // them in the meantime.
        foreach (Node child in _questList.GetChildren())
        {
            child.QueueFree();
        }

        var all = World.Quests.Values.ToList();
        // The header count includes both Active and Ready quests; only Done quests are left out.
        _questCount.Text = Loc.F("{0} quests", all.Count(q => q.State != QuestState.Done));
        if (!World.Quests.ContainsKey(_questSelected))
        {
            // When the selection has gone, the first not-done quest in dictionary order is chosen,
            // because false sorts before true and OrderBy is stable. If only done quests remain,
            // the first done one is chosen. With no quests at all the default id is used, and
            // CurrentQuest then returns null.
            _questSelected = all.OrderBy(q => q.State == QuestState.Done).Select(q => q.Id).FirstOrDefault();
        }

        // Groups appear in QuestKinds order. A quest whose kind has no entry there is never
        // listed.
        foreach (var (kind, label) in QuestKinds)
        {
            // Ready (ready-to-turn-in) quests sit with the other active ones; Done drops to the
            // bottom of its group with a checkmark, so the player sees what is still pending
            // first without the list reordering every time one finishes.
            var group = all.Where(q => q.Kind == kind)
                .OrderBy(q => q.State == QuestState.Done)
                .ThenBy(q => q.Id).ToList();
            if (group.Count == 0)
            {
                continue;
            }
            bool folded = _questFolded.Contains(kind);
            var head = new Button
            {
                Flat = true,
                Alignment = HorizontalAlignment.Left,
                FocusMode = Control.FocusModeEnum.None,
                Text = (folded ? "▶" : "▼") + "  " + Loc.T(label),
                CustomMinimumSize = new Vector2(0, 28)
            };
            head.AddThemeFontSizeOverride("font_size", 13);
            head.AddThemeColorOverride("font_color", QuestGold);
            head.AddThemeStyleboxOverride("normal", LogStyle(new Color(0.2f, 0.2f, 0.2f), new Color(0.2f, 0.2f, 0.2f)));
            // This label is laid over the right side of the header button and shows pending over
            // total. For example, a group of 5 with 3 done reads "2 / 5".
            var count = LogLabel(head, new Vector2(0, 6), 12, new Color(0.7f, 0.7f, 0.7f));
            count.Text = $"{group.Count(q => q.State != QuestState.Done)} / {group.Count}";
            count.Size = new Vector2(380, 16);
            count.HorizontalAlignment = HorizontalAlignment.Right;
            // If Remove finds nothing, the kind was open, so it is added and the group folds. The
            // whole list is then rebuilt to redraw it.
            head.Pressed += () =>
            {
                if (!_questFolded.Remove(kind))
                {
                    _questFolded.Add(kind);
                }
                RefreshQuests();
            };
            _questList.AddChild(head);
            // A folded group still shows its header, so it can be reopened.
            if (folded)
            {
                continue;
            }

            foreach (var q in group)
            {
                _questList.AddChild(QuestEntry(q));
            }
        }
        // The detail pane is redrawn after every rebuild so it always matches the selection, which
        // may have changed above.
        ShowQuest();
    }

    /// <summary>
    /// Builds one clickable row. The selected row gets a 2 px orange border, and every other row
    /// gets a fully transparent style.
    /// </summary>
    Control QuestEntry(QuestInfo q)
    {
        bool selected = q.Id == _questSelected;
        var row = new Panel { CustomMinimumSize = new Vector2(0, 48), MouseFilter = Control.MouseFilterEnum.Stop };
        row.AddThemeStyleboxOverride("panel", selected
            ? LogStyle(LogSelected, LogOrange, 2)
            : LogStyle(new Color(0, 0, 0, 0), new Color(0, 0, 0, 0)));

        var icon = new TextureRect
        {
            Texture = QuestIcon(q.Kind),
            Position = new Vector2(8, 7),
            Size = new Vector2(34, 34),
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
            MouseFilter = Control.MouseFilterEnum.Ignore
        };
        row.AddChild(icon);
        var title = LogLabel(row, new Vector2(50, 5), 13, q.State == QuestState.Done ? new Color(0.6f, 0.6f, 0.6f) : Colors.White);
        title.Text = q.Name;
        var level = LogLabel(row, new Vector2(50, 25), 11, QuestGold);
        // Levels below 1 are shown as 1.
        level.Text = Loc.F("Lv {0}", Math.Max(q.Level, 1));
        // Ready quests get the checkmark as well as Done ones.
        if (q.State != QuestState.Active)
        {
            var mark = LogLabel(row, new Vector2(350, 18), 16, LogOrange);
            mark.Text = "✓";
        }
        // A left click changes the selection and rebuilds the whole list so the highlight moves.
        row.GuiInput += (e) =>
        {
            if (e is InputEventMouseButton mb && mb.Pressed && mb.ButtonIndex == MouseButton.Left)
            {
                _questSelected = q.Id;
                RefreshQuests();
            }
        };
        return row;
    }

    void ShowQuest()
    {
        var q = CurrentQuest();
        _questIcon.Texture = q == null ? null : QuestIcon(q.Kind);
        _questName.Text = q?.Name ?? "";
        // If the matched kind entry has a null label, the text falls back to "Official Quest".
        _questKind.Text = q == null ? "" : Loc.T(
            QuestKinds.FirstOrDefault(k => k.Kind == q.Kind).Label ?? "Official Quest");
        // Done quests hide the Track box.
        _questTrack.Visible = q != null && q.State != QuestState.Done;
        // Setting the box without its signal avoids running the Toggled handler, which would add
        // or remove the quest in _untracked just because it was selected.
        _questTrack.SetPressedNoSignal(q != null && !_untracked.Contains(q.Id));
        if (q == null)
        {
            _questBody.Text = Loc.T("No quests.");
            return;
        }

        var lines = new StringBuilder();
        lines.Append(QuestHeading(Loc.T("Objectives"))).Append('\n');
        // Steps are shown up to the current one, with Step clamped to the last index. For example,
        // Step 1 of 3 shows steps 0 and 1, and Step 5 of 3 shows all three. With zero steps the
        // bound is -1, so no step lines are written.
        for (int i = 0; i <= Math.Min(q.Step, q.Steps.Length - 1); i++)
        {
            lines.Append("- ").Append(StepLine(q.Steps[i], q.State)).Append('\n');
        }
        // Ready quests add a line naming the finisher, and Done quests add a completed line.
        if (q.State == QuestState.Ready)
        {
            lines.Append($"- Report to {Esc(q.Finisher)}\n");
        }
        else if (q.State == QuestState.Done)
        {
            lines.Append("- Completed\n");
        }

        // An empty Story falls back to the Description.
        lines.Append('\n').Append(QuestHeading("Story")).Append('\n').Append(EscGold(q.Story != "" ? q.Story : q.Description)).Append("\n\n");
        lines.Append(QuestHeading(Loc.T("Reward"))).Append('\n').Append(Loc.F("{0} Base EXP, {1} Job EXP, {2} Zeny", q.Cxp, q.Jxp, q.Zeny));
        foreach (var it in q.Items)
        {
            // The " xN" suffix appears only for counts above 1.
            lines.Append($"\n{Esc(it.Name)}{(it.Count > 1 ? $" x{it.Count}" : "")}");
        }
        if (q.Choices.Length > 0)
        {
            // Teaches that Choices exist at all, and that picking one leaves the others behind.
            lines.Append("\n\n").Append(QuestHeading(Loc.T("Reward Choice"))).Append(" ").Append(Loc.T("(choose one)"));
            foreach (var it in q.Choices)
            {
                lines.Append($"\n- {Esc(it.Name)}{(it.Count > 1 ? $" x{it.Count}" : "")}");
            }
        }
        _questBody.Text = lines.ToString();
    }

    // Quest Tracker ---------------------------------------------------------------------------

    void BuildQuestTracker(Control root)
    {
        // The tracker ignores the mouse, and so do its column and body, so only the title button
        // reacts to clicks.
        _tracker = new PanelContainer
        {
            Name = "QuestTracker",
            // Clicks fall through to the world; only the title row is interactive.
            MouseFilter = Control.MouseFilterEnum.Ignore
        };
        _tracker.AddThemeStyleboxOverride("panel", new StyleBoxFlat
        {
            BgColor = new Color(0.08f, 0.08f, 0.1f, 0.60f),
            CornerRadiusTopLeft = 4,
            CornerRadiusTopRight = 4,
            CornerRadiusBottomLeft = 4,
            CornerRadiusBottomRight = 4,
            ContentMarginLeft = 10,
            ContentMarginRight = 10,
            ContentMarginTop = 4,
            ContentMarginBottom = 8
        });
        var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        col.AddThemeConstantOverride("separation", 2);
        _trackerTitle = new Button { Flat = true, Alignment = HorizontalAlignment.Left, FocusMode = Control.FocusModeEnum.None };
        _trackerTitle.AddThemeFontSizeOverride("font_size", 14);
        _trackerTitle.AddThemeColorOverride("font_color", QuestText);
        // Clicking the title flips _trackerOpen and redraws the tracker.
        _trackerTitle.Pressed += () =>
        {
            _trackerOpen = !_trackerOpen;
            RefreshTracker();
        };
        // FitContent makes the body grow with its text instead of scrolling. The minimum width
        // keeps the panel at least 320 px wide.
        _trackerBody = new RichTextLabel
        {
            BbcodeEnabled = true,
            FitContent = true,
            ScrollActive = false,
            MouseFilter = Control.MouseFilterEnum.Ignore,
            CustomMinimumSize = new Vector2(320, 0)
        };
        _trackerBody.AddThemeFontSizeOverride("normal_font_size", 13);
        _trackerBody.AddThemeColorOverride("default_color", QuestText);
        col.AddChild(_trackerTitle);
        col.AddChild(_trackerBody);
        _tracker.AddChild(col);
        root.AddChild(_tracker);
        // Moving the tracker to index 0 makes it the first child of root, so later siblings draw
        // over it.
        root.MoveChild(_tracker, 0);
        RefreshTracker();
    }

    /// <summary>
    /// In Godot BBCode, "[lb]" prints a literal "[", so quest text cannot open tags in the rich
    /// text labels.
    /// </summary>
    static string Esc(string s) => s.Replace("[", "[lb]");

    /// <summary>
    /// A step reads Finished when it is done or when the quest is no longer Active. A step with no
    /// positive Need is plain text. Otherwise it shows progress, such as "Kill wolves ( 3 / 10 )".
    /// </summary>
    static string StepLine(QuestStepInfo s, QuestState state)
    {
        if (s.Done || state != QuestState.Active)
        {
            return Esc(s.Text) + " ( " + Loc.T("Finished") + " )";
        }
        if (s.Need <= 0)
        {
            return Esc(s.Text);
        }
        return $"{Esc(s.Text)} ( {s.Count} / {s.Need} )";
    }

    /// <summary>
    /// Shows a centred banner on its own canvas layer 3, fades it in, holds it, fades it out, then
    /// frees it. Every call creates an independent banner.
    /// </summary>
    void ShowQuestComplete(QuestInfo q)
    {
        var col = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        col.Alignment = BoxContainer.AlignmentMode.Center;

        Label Line(string text, int size, Color color)
        {
            var l = new Label
            {
                Text = text,
                HorizontalAlignment = HorizontalAlignment.Center,
                MouseFilter = Control.MouseFilterEnum.Ignore
            };
            l.AddThemeFontSizeOverride("font_size", size);
            l.AddThemeColorOverride("font_color", color);
            l.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, 0.8f));
            l.AddThemeConstantOverride("outline_size", 4);
            col.AddChild(l);
            return l;
        }
        col.AddThemeConstantOverride("separation", 4);
        Line(Loc.T("QUEST COMPLETE"), 30, QuestGold);
        Line("◆━━━━━━━━━━━━━━  " + q.Name + "  ━━━━━━━━━━━━━━◆", 13, new Color(0.9f, 0.85f, 0.6f));
        // The closing line uses the final step's text, or Objective when the quest has no steps.
        // An empty result skips both the spacer and the line.
        string last = q.Steps.Length == 0 ? q.Objective : q.Steps[^1].Text;
        if (last != "")
        {
            col.AddChild(new Control { CustomMinimumSize = new Vector2(0, 40), MouseFilter = Control.MouseFilterEnum.Ignore });
            Line(last + " ( " + Loc.T("Finished") + " )", 14, new Color(0.9f, 0.75f, 0.35f));
        }

        var layer = new CanvasLayer { Layer = 3 };
        layer.AddChild(col);
        AddChild(layer);
        var size = GetViewport().GetVisibleRect().Size;
        // ResetSize shrinks the column to its content so the centring uses its real width. For
        // example, a 400 px column in a 1280 px viewport goes to x 440, at 18% of the viewport
        // height.
        col.ResetSize();
        col.Position = new Vector2((size.X - col.Size.X) / 2f, size.Y * 0.18f);
        col.Modulate = new Color(1, 1, 1, 0);
        // The tween runs these steps in sequence: a 0.4 s fade-in, a 3 s hold, then a fade-out
        // lasting ToastFade.
        var tw = col.CreateTween();
        tw.TweenProperty(col, "modulate:a", 1.0, 0.4);
        tw.TweenInterval(3.0);
        tw.TweenProperty(col, "modulate:a", 0.0, ToastFade);
        // Freeing the layer also frees the column inside it.
        tw.TweenCallback(Callable.From(layer.QueueFree));
    }
}
