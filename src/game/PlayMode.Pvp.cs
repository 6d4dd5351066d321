/*
 * Drives the arena side of the play screen and the quest bulletin board. Server replies arrive
 * through OnPvpKill, OnPvpRanking and OnBoardOpened. The ranking window is built on the first
 * ranking reply and refilled on each one after that. The board frames must first be opened by
 * BuildQuestBoard; RefreshBoard then redraws them from the shared fields _boardQuests, _boardPage
 * and _boardSelected, which the paging buttons, row clicks and the accept button read or change.
 * The public async test hooks run fights, feed made-up kills or aim the camera, and print what
 * they see to the console.
 */
using System;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
	/// <summary>A kill on the arena radar: one line for everyone who sees it, plus the words
	/// a three-victory streak earns.</summary>
	private void OnPvpKill(PvpKillFeed k)
	{
		// The plain kill line is skipped when the local player is the killer or the victim; the
		// streak lines below have no such check.
		if (k.Killer != World.OwnName && k.Victim != World.OwnName)
			SystemMessage(Loc.F("{0} defeated {1}.", k.Killer, k.Victim), PvpFeedColor);
		// Ended fills the victim's lost streak in the message, so only streaks of three or more
		// earn the gold line.
		if (k.Ended >= 3)
			SystemMessage(Loc.F("{0} ended the {1}-victory streak of {2}!", k.Killer, k.Ended, k.Victim),
				new Color(1f, 0.85f, 0.35f, 1f));
		// Announces at a streak of 3 and then at every multiple of five (5, 10, 15 …); streaks of
		// 4, 6 or 7 get nothing.
		if (k.Streak == 3 || (k.Streak >= 5 && k.Streak % 5 == 0))
			ShowAnnouncement(Loc.F("{0} is unstoppable: {1} victories in a row!", k.Killer, k.Streak),
				Loc.T("PvP arena"), PvpEnemyName, 4);
	}

	private void AskPvpRanking() => _server.Send(new PvpRankingIntent());

	private void OnPvpRanking(PvpRankingInfo r)
	{
		// Makes sure the window and its containers exist before they are cleared; after the first
		// call it returns at once.
		BuildPvpRanking();
		foreach (var c in _pvpRows.GetChildren())
		{
			// Each child is detached before QueueFree so that the new rows lay out alone and
			// GetChildCount counts only them, even though the old nodes are freed later.
			_pvpRows.RemoveChild(c);
			c.QueueFree();
		}
		// The header is itself a child row, so a list of N entries leaves N + 1 rows.
		AddRankRow("#", Loc.T("Name"), Loc.T("Wins"), Loc.T("Losses"), "K/D", HudGold.Light, 15);
		// With an empty list this placeholder is the only body row, because the loop below adds
		// nothing.
		if (r.Top.Length == 0)
			AddRankRow("", Loc.T("Nobody has fought in the arena yet."), "", "", "",
				new Color(0.75f, 0.75f, 0.8f), 15);
		for (var i = 0; i < r.Top.Length; i++)
		{
			var e = r.Top[i];
			// Gold, silver and bronze go by list position to the first three rows; every later row
			// is white.
			Color c = i switch
			{
				0 => new Color(1f, 0.84f, 0.3f),
				1 => new Color(0.82f, 0.86f, 0.92f),
				2 => new Color(0.86f, 0.6f, 0.36f),
				_ => Colors.White,
			};
			// The player's own row turns cyan over any medal colour, but only when the reply gives
			// them a rank.
			if (e.Name == r.Mine.Name && r.Rank > 0) c = new Color(0.55f, 0.95f, 1f);
			AddRankRow($"{i + 1}", e.Name, e.Kills.ToString(), e.Deaths.ToString(), Kd(e), c, 15);
		}
		FillPvpHall(r);
		_pvpMine.Text = r.Rank > 0
			? Loc.F("Your position: {0}  ({1} wins, {2} losses, K/D {3})",
				r.Rank, r.Mine.Kills, r.Mine.Deaths, Kd(r.Mine))
			: Loc.T("You have not fought in the arena yet.");
		// Falls back to the fixed arena name when there is no zone or its name is empty.
		_pvpZoneName.Text = World.PvpZone?.Name is { Length: > 0 } zoneName ? zoneName : Loc.T("Prontera Colosseum");
		_pvpRank.Visible = true;
		// MoveToFront draws the window above the other children of the UI layer.
		_pvpRank.MoveToFront();
	}

	/// <summary>The three best fighters with at least one win, each with the title its place earns.</summary>
	private void FillPvpHall(PvpRankingInfo r)
	{
		foreach (var c in _pvpHall.GetChildren())
		{
			_pvpHall.RemoveChild(c);
			c.QueueFree();
		}
		// Local helper that adds a centred label to the hall with its own size and colour and
		// hands it back.
		Label Line(string text, Color color, int size)
		{
			var l = new Label { Text = text, HorizontalAlignment = HorizontalAlignment.Center, MouseFilter = Control.MouseFilterEnum.Ignore };
			l.AddThemeFontSizeOverride("font_size", size);
			l.AddThemeColorOverride("font_color", color);
			_pvpHall.AddChild(l);
			return l;
		}
		Line(Loc.T("Hall of Fame"), HudGold.Light, 16);
		var placed = 0;
		// Entries without wins are skipped, so placed, not i, picks the title and colour; with
		// kills [0, 4, 2, 0, 1] the entries at indexes 1, 2 and 4 take places 1º, 2º and 3º.
		for (var i = 0; i < r.Top.Length && placed < 3; i++)
		{
			var e = r.Top[i];
			if (e.Kills <= 0) continue;
			Line($"{placed + 1}º  {e.Name}  -  {Loc.T(EntityView.PvpRankTitles[placed])}",
				EntityView.PvpRankColors[placed], 16);
			placed++;
		}
		// Nobody in the list has a win, so a hint replaces the podium.
		if (placed == 0)
			Line(Loc.T("Win in the arena to enter the Hall of Fame."), new Color(0.75f, 0.75f, 0.8f), 14);
	}

	/// <summary>Two decimals, as the rankings count the ratio itself.</summary>
	private static string Kd(PvpRankRow e) => e.Deaths == 0
		? e.Kills.ToString("0.00")
		: ((float)e.Kills / e.Deaths).ToString("0.00");

	private void AddRankRow(string pos, string name, string kills, string deaths, string kd,
		Color color, int size)
	{
		var row = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		// A separation of zero lets the RankCols widths alone line up the columns with the header.
		row.AddThemeConstantOverride("separation", 0);
		// The five texts index RankCols in the same order, so RankCols needs at least five widths;
		// the name column is the only one aligned left, and ClipText stops a long name from
		// widening its cell.
		string[] cols = [pos, name, kills, deaths, kd];
		for (var c = 0; c < cols.Length; c++)
		{
			var l = new Label
			{
				Text = cols[c],
				CustomMinimumSize = new Vector2(RankCols[c], 26),
				ClipText = true,
				HorizontalAlignment = c == 1 ? HorizontalAlignment.Left : HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				MouseFilter = Control.MouseFilterEnum.Ignore,
			};
			l.AddThemeFontSizeOverride("font_size", size);
			l.AddThemeColorOverride("font_color", color);
			row.AddChild(l);
		}
		_pvpRows.AddChild(row);
	}

	/// <summary>Builds the ranking window once: title, arena name, close button, hall of fame,
	/// the ranking rows and the player's own line, centred on the screen.</summary>
	private void BuildPvpRanking()
	{
		// Builds only once; later calls reuse the same nodes, which OnPvpRanking clears and
		// refills.
		if (_pvpRank != null) return;
		// The window is centred on the viewport size at build time and is not re-centred if that
		// size changes later.
		var vp = _uiLayer.Root.Size;
		_pvpRank = new MnPanel
		{
			Size = new Vector2(RankW, RankH),
			Position = (vp - new Vector2(RankW, RankH)) / 2,
			Visible = false,
			MouseFilter = Control.MouseFilterEnum.Stop,
		};
		var title = new Label
		{
			Text = Loc.T("PvP ranking"),
			Position = new Vector2(24, 10),
			Size = new Vector2(360f, 30),
			VerticalAlignment = VerticalAlignment.Center,
		};
		title.AddThemeFontSizeOverride("font_size", 20);
		title.AddThemeColorOverride("font_color", Colors.White);
		_pvpRank.AddChild(title);
		_pvpZoneName = new Label { Position = new Vector2(24, 38), Size = new Vector2(360f, 20) };
		_pvpZoneName.AddThemeFontSizeOverride("font_size", 13);
		_pvpZoneName.AddThemeColorOverride("font_color", HudGold.Mid);
		_pvpRank.AddChild(_pvpZoneName);
		var close = new MnOption { Kind = MnOption.Glyph.Close, Position = new Vector2(428, 14), Size = new Vector2(32, 32) };
		// Closing only hides the window; its nodes stay in place for the next ranking reply.
		close.Pressed += () => _pvpRank.Visible = false;
		_pvpRank.AddChild(close);
		_pvpRank.AddChild(new MnRule { Position = new Vector2(22, 64), Size = new Vector2(436, 2), MouseFilter = Control.MouseFilterEnum.Ignore });
		// The hall sits in a fixed band between the rules at y 64 and y 184, and the ranking rows
		// fill the band below it.
		_pvpHall = new VBoxContainer { Position = new Vector2(24, 72), Size = new Vector2(432, HallH), MouseFilter = Control.MouseFilterEnum.Ignore };
		_pvpHall.AddThemeConstantOverride("separation", 2);
		_pvpRank.AddChild(_pvpHall);
		_pvpRank.AddChild(new MnRule { Position = new Vector2(22, 184), Size = new Vector2(436, 2), MouseFilter = Control.MouseFilterEnum.Ignore });
		_pvpRows = new VBoxContainer { Position = new Vector2(24, 192), Size = new Vector2(432, 450), MouseFilter = Control.MouseFilterEnum.Ignore };
		_pvpRows.AddThemeConstantOverride("separation", 0);
		_pvpRank.AddChild(_pvpRows);
		_pvpRank.AddChild(new MnRule { Position = new Vector2(22, 654), Size = new Vector2(436, 2), MouseFilter = Control.MouseFilterEnum.Ignore });
		_pvpMine = new Label { Position = new Vector2(24, 662), Size = new Vector2(432, 40), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, AutowrapMode = TextServer.AutowrapMode.WordSmart };
		_pvpMine.AddThemeFontSizeOverride("font_size", 15);
		_pvpMine.AddThemeColorOverride("font_color", new Color(0.55f, 0.95f, 1f));
		_pvpRank.AddChild(_pvpMine);
		_uiLayer.AddChild(_pvpRank);
	}

	/// <summary>Test hook: walks up to a player in the arena and attacks until it falls, then
	/// checks its respawn and opens the ranking.</summary>
	/// <param name="targetName">The player to fight.</param>
	/// <param name="shot">Save a shot to this path.</param>
	public async void TestPvp(string targetName, string shot)
	{
		await TWait(5);
		// The target is looked up again on each pass of the loop, so a target that drops out of
		// World.Views ends the fight.
		EntityView Target()
		{
			foreach (var e in World.Views)
				if (e.Kind == EntityKind.Player
					&& e.Character.Node.GetMeta("display_name", "").AsString() == targetName)
					return e;
			return null;
		}
		var t = Target();
		GD.Print($"[teste] pvp: na arena={World.PvpZone != null} ({World.PvpZone?.Name}), alvo {targetName} visto={t != null}, inimigo={Hostile(t)}, nome vermelho={t != null && Hostile(t)}");
		if (t == null) return;
		var died = false;
		var swings = 0;
		// The fight gives up after 40 seconds if the target has not fallen by then.
		var end = TNow() + 40;
		while (TNow() < end && !died)
		{
			t = Target();
			if (t == null) break;
			if (!t.Alive) { died = true; break; }
			// Height is dropped so that distance and facing are measured along the ground.
			var to = t.Character.FeetPos - _me.FeetPos;
			to.Z = 0;
			// Closes in only when farther than 120 units, each step capped by RunSpeed / 30 and by
			// the distance left to 100 units; at 300 units away the step is min(RunSpeed / 30,
			// 200).
			if (to.Length() > 120)
				Step(to.Normalized(), Mathf.Min(RunSpeed / 30, to.Length() - 100));
			// The offset is turned into the map's basis, and the yaw is set so that the camera
			// looks along it towards the target.
			var toCam = MapRoot.GlobalTransform.Basis * to;
			_orbitYaw = Mathf.Atan2(-toCam.X, -toCam.Z);
			ActionAttack();
			swings++;
			// A 0.2 s pause between clicks allows about 200 swings within the 40 s limit.
			await TWait(0.2);
		}
		GD.Print($"[teste] pvp: alvo caiu={died} depois de ~{swings} cliques");
		await TWait(7); // long enough for the victim to respawn
		t = Target();
		GD.Print($"[teste] pvp: alvo renasceu vivo={t?.Alive}, dentro da arena={t != null && InArena(t.Character.FeetPos)}, ainda inimigo={Hostile(t)}");
		AskPvpRanking();
		await TWait(2);
		GD.Print($"[teste] pvp: ranking aberto={_pvpRank?.Visible}, linhas={_pvpRows?.GetChildCount()}, minha linha: {_pvpMine?.Text}");
		// An empty path skips the screenshot.
		if (shot != "") await SaveShot(shot);
	}

	/// <summary>The feed on its own: synthetic kills without a fight, one of them a
	/// five-victory streak, and a third that ends that streak.</summary>
	public async void TestPvpFeed(string shot)
	{
		await TWait(3);
		// Read as killer, victim, streak and ended streak: a first kill that prints only the plain
		// line.
		OnPvpKill(new PvpKillFeed("Aria", "Bram", 1, 0));
		// A streak of 5 triggers the "unstoppable" announcement.
		OnPvpKill(new PvpKillFeed("Aria", "Cid", 5, 0));
		// An ended streak of 5 prints the gold line that marks the end of the streak.
		OnPvpKill(new PvpKillFeed("Bram", "Aria", 1, 5));
		await TWait(1);
		GD.Print("[teste] pvpfeed: placar enviado (Aria derrotou Bram; sequencia de 5; Bram acabou com a sequencia)");
		if (shot != "") await SaveShot(shot);
	}

	/// <summary>Test hook: turns the camera towards the named player and prints its ranking place.</summary>
	public async void TestPvpWatch(string targetName, string shot)
	{
		// An empty name skips the long wait and normally matches no player.
		await TWait(targetName == "" ? 0f : 25f);
		foreach (var e in World.Views)
			if (e.Kind == EntityKind.Player && e.Character.Node.GetMeta("display_name", "").AsString() == targetName)
			{
				// If several players share the name, each match turns the camera in turn, and the
				// last one decides where it ends up.
				var toCam = MapRoot.GlobalTransform.Basis * (e.Character.FeetPos - _me.FeetPos);
				_orbitYaw = Mathf.Atan2(-toCam.X, -toCam.Z);
				GD.Print($"[teste] pvpwatch: {targetName} no top {e.PvpRank}");
			}
		await TWait(1);
		if (shot != "") await SaveShot(shot);
	}

	/// <summary>The bulletin board: a list of quests beside the picked quest's details, with
	/// paging and a button to accept the quest.</summary>
	private void BuildQuestBoard(UiLayer layer)
	{
		_reqList = layer.Open("w_request_list");
		_reqDetail = layer.Open("w_request_detail");
		// Both frames stay hidden until a board reply opens them.
		_reqList.Visible = _reqDetail.Visible = false;
		foreach (var f in new[] { _reqList, _reqDetail })
		{
			// The close button on either frame hides both frames.
			var x = f.Get<BaseButton>("close");
			if (x != null) x.Pressed += CloseBoard;
		}
		// the detail frame's own pager goes unused
		foreach (var id in new[] { "pageup_button", "page_number", "pagedown_button" })
		{
			var c = _reqDetail.Get<Control>(id);
			if (c != null) c.Visible = false;
		}
		var accept = _reqDetail.Get<BaseButton>("button_quest_detail");
		// Accepts the selected quest for the NPC of the current board; a selection past the list,
		// such as one left by a click on an empty row, sends nothing.
		if (accept != null) accept.Pressed += () =>
		{
			if (_boardSelected < _boardQuests.Length)
				_server.Send(new AcceptQuestIntent(_boardNpc, _boardQuests[_boardSelected].Id));
		};
		// the request text wraps at word boundaries
		if (_reqDetail.Get<Control>("quest_contents_text") is { } box
			&& box.FindChild("text", false, false) is Label body)
			body.AutowrapMode = TextServer.AutowrapMode.WordSmart;
		// Moves the requester label sideways by RequestorShift.
		if (_reqDetail.Get<Control>("quest_client_name") is { } client) client.Position += new Vector2(RequestorShift, 0);
		if (_reqList.Get<BaseButton>("pageup_button") is { } up) up.Pressed += () => BoardPage(-1);
		if (_reqList.Get<BaseButton>("pagedown_button") is { } down) down.Pressed += () => BoardPage(1);
		// Rows are named from 1 to BoardLines; a row missing from the layout is skipped.
		for (var i = 1; i <= BoardLines; i++)
		{
			if (_reqList.Get<Control>($"request_list_line_{i}") is not { } row) continue;
			var slot = i - 1; // the row's slot within the page, captured per row
			row.MouseFilter = Control.MouseFilterEnum.Stop;
			row.GuiInput += e =>
			{
				if (e is InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left })
				{
					// Turns the row into an index across the whole list: with BoardLines 5, page
					// index 1 and slot 2, this gives 7.
					_boardSelected = _boardPage * BoardLines + slot;
					RefreshBoard();
				}
			};
		}
	}

	private void OnBoardOpened(BoardOpened b)
	{
		// A board is fresh when hidden or opened by another NPC; a new list from the same NPC
		// keeps the player's page and selection.
		var fresh = !_reqList.Visible || _boardNpc != b.Npc;
		_boardNpc = b.Npc;
		_boardQuests = b.Quests;
		if (fresh) _boardSelected = _boardPage = 0;
		// For an empty list the message shows only on a fresh open, and the board closes either
		// way.
		if (_boardQuests.Length == 0)
		{
			if (fresh) Toast(Loc.T("There are no quests you can take here right now."));
			CloseBoard();
			return;
		}
		// Keeps the selection inside a list that may have shrunk: a selection of 4 with 3 quests
		// becomes 2.
		_boardSelected = Math.Clamp(_boardSelected, 0, _boardQuests.Length - 1);
		_reqList.Visible = _reqDetail.Visible = true;
		_reqList.MoveToFront();
		_reqDetail.MoveToFront();
		RefreshBoard();
	}

	private void CloseBoard()
	{
		_reqList.Visible = _reqDetail.Visible = false;
	}

	private void BoardPage(int delta)
	{
		// Rounds the page count up, with at least one page: 11 quests on 5 lines give 3 pages, and
		// 0 quests give 1.
		var pages = Math.Max(1, (_boardQuests.Length + BoardLines - 1) / BoardLines);
		_boardPage = Math.Clamp(_boardPage + delta, 0, pages - 1);
		RefreshBoard();
	}

	/// <summary>
	/// Scenario and personal quests get their own icons; any other kind gets the third one.
	/// </summary>
	private static Texture2D QuestIcon(string kind) => RoUi.Tex(kind switch
	{
		"scenario" => "icon_npcchat_qs.bmp",
		"personal" => "icon_npcchat_qr.bmp",
		_ => "icon_npcchat_qn.bmp",
	});

	private void RefreshBoard()
	{
		var pages = Math.Max(1, (_boardQuests.Length + BoardLines - 1) / BoardLines);
		// Clamped again because the list may have shrunk since the page was set.
		_boardPage = Math.Clamp(_boardPage, 0, pages - 1);
		_reqList.SetText("page_number", $"{_boardPage + 1}/{pages}");
		// The pager shows only when there is more than one page.
		if (_reqList.Get<Control>("pagecontrol") is { } nav) nav.Visible = pages > 1;
		for (var i = 1; i <= BoardLines; i++)
		{
			if (_reqList.Get<Control>($"request_list_line_{i}") is not { } row) continue;
			var n = _boardPage * BoardLines + i - 1;
			// A null quest blanks a row past the end of the list; only the row at the selected
			// index is highlighted.
			BoardLine(row, n < _boardQuests.Length ? _boardQuests[n] : null, n == _boardSelected);
		}
		// When the selection lies past the list, the detail frame keeps whatever it showed before.
		if (_boardSelected >= _boardQuests.Length) return;
		var q = _boardQuests[_boardSelected];
		_reqDetail.SetText("quest_detail_title", q.Name);
		_reqDetail.SetText("quest_client_name", q.Finisher);
		if (_reqDetail.Get<Control>("icon_slot_quest_detail") is { } kind) SlotIcon(kind, QuestIcon(q.Kind));
		// The client name appears both in its own label and at the head of the request text.
		var text = $"[Client] " + q.Finisher + "\n[Request] " + q.Description;
		if (q.HowTo != "") text += "\n[How to Apply] " + q.HowTo;
		_reqDetail.SetText("quest_contents_text", text);
		_reqDetail.SetText("zeny_parameter", q.Zeny.ToString());
		RewardSlots(_reqDetail, q.Items);
		// a fixed reward quest pays everything above, a graded one offers one pack by choice
		if (_reqDetail.Get<Control>("quest_c_pay") is { } choice) choice.Visible = q.Choices.Length > 0;
		// Of the six choice slots, only the first and the fourth show packs, choices 0 and 1; the
		// other slots are cleared.
		for (var i = 0; i < 6; i++)
			if (_reqDetail.Get<UiSlot>($"quest_c_pay_slot_{i + 1}") is { } slot)
			{
				var pick = i switch { 0 => 0, 3 => 1, _ => -1 };
				var r = pick >= 0 && pick < q.Choices.Length ? q.Choices[pick] : null;
				slot.Set(r == null ? null : ItemIcons.Load(r.Icon), r?.Count ?? 0);
				slot.TooltipText = r == null ? "" : r.Count > 1 ? $"{r.Name} x{r.Count}" : r.Name;
			}
	}

	private static void BoardLine(Control line, QuestInfo q, bool selected)
	{
		line.Visible = true;
		// The icon is made the first time a row is drawn and is reused after that.
		var icon = line.GetNodeOrNull<TextureRect>("quest_icon") ?? AddTo(line, new TextureRect
		{
			Name = "quest_icon",
			Position = new Vector2(10, 8),
			Size = new Vector2(32, 32),
			ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
			StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
			MouseFilter = Control.MouseFilterEnum.Ignore,
		});
		icon.Texture = q == null ? null : QuestIcon(q.Kind);
		LineText(line, "quest_name", new Vector2(50, 6), 14, Colors.White).Text = q?.Name ?? "";
		LineText(line, "quest_giver", new Vector2(56, 26), 12, new Color(0.85f, 0.85f, 0.85f)).Text = q?.Finisher ?? "";
		// the level sits right-aligned at the end of the line
		var level = LineText(line, "quest_level", new Vector2(50, 26), 12, new Color(0.85f, 0.85f, 0.85f));
		level.HorizontalAlignment = HorizontalAlignment.Right;
		level.Size = new Vector2(186, 16);
		level.Text = q == null ? "" : Loc.F("Lv {0}", Math.Max(q.Level, 1));
		// Modulate values above 1 brighten the selected row; blank rows are never tinted.
		line.Modulate = selected && q != null ? new Color(1.35f, 1.1f, 0.85f) : Colors.White;
	}

	private static T AddTo<T>(Control parent, T child) where T : Node
	{
		parent.AddChild(child);
		return child;
	}

	private static Label LineText(Control line, string name, Vector2 at, int size, Color color)
	{
		// An existing label is returned as it is, so the position, size and colour matter only
		// when the label is first made.
		if (line.GetNodeOrNull<Label>(name) is { } found) return found;
		var l = new Label { Name = name, Position = at, MouseFilter = Control.MouseFilterEnum.Ignore };
		l.AddThemeFontSizeOverride("font_size", size);
		l.AddThemeColorOverride("font_color", color);
		line.AddChild(l);
		return l;
	}

	/// <summary>Puts an icon over a slot frame, filling it whatever its padding.</summary>
	private static void SlotIcon(Control slot, Texture2D tex)
	{
		var icon = slot.GetNodeOrNull<TextureRect>("kind_icon") ?? AddTo(slot, new TextureRect
		{
			Name = "kind_icon",
			ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
			StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
			MouseFilter = Control.MouseFilterEnum.Ignore,
		});
		// The full-rect preset stretches the icon over the whole slot frame, whatever padding the
		// frame has.
		icon.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
		icon.Texture = tex;
	}

	/// <summary>A reward detail's six pay slots, its own count each and blank past the request's.</summary>
	private static void RewardSlots(UiFrame f, QuestReward[] items)
	{
		// Only the first six rewards show; slots past the reward count are cleared with no
		// tooltip.
		for (var i = 0; i < 6; i++)
			if (f.Get<UiSlot>($"quest_pay_slot_{i + 1}") is { } slot)
			{
				if (i < items.Length)
				{
					var r = items[i];
					slot.Set(ItemIcons.Load(r.Icon), r.Count);
					slot.TooltipText = r.Count > 1 ? $"{r.Name} x{r.Count}" : r.Name;
				}
				else
				{
					slot.Set(null, 0);
					slot.TooltipText = "";
				}
			}
	}
}
