/*
 * Drives the NPC talk box and builds the system menu with its option windows. Server dialog and
 * option events become pages of text, a choice list and up to eleven menu icons, and the player's
 * picks go back to the server as intents. The talk state lives in fields shared by every method
 * here: the pages and current page, the menu codes, the quest options, the pending list callback
 * and the quest-ask flags. OnNpcDialog must set the pages before OnNpcOptions can defer its quest
 * list to the last page. Each option control writes to GameSettings and usually calls
 * ApplySettings, and Escape closes one open layer per press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RO2.Net;
using RO2.UI;
using Godot;

namespace RO2;

public partial class PlayMode : Node
{
	/// <summary>
	/// Resets the per-dialog state. Clearing _npcList sends later picks to the page choices rather
	/// than to an old list callback, and the _npcDialogs counter lets OnNpcOptions tell whether a
	/// dialog arrived after a quest request.
	/// </summary>
	private void OnNpcDialog(int npc, int dialog, int[] menu, string text = "")
	{
		_npcDialogFrom = npc;
		_npcMenu = menu;
		_npcList = null;
		_npcDialogs++;
		_npcQuestList = false;
		// With dialog 0 and some text, each line becomes a page with no choices, so "a\nb" gives
		// two pages; otherwise the pages come from NpcText.Get(dialog).
		_npcPages = dialog == 0 && text != "" // a plain reply, one page per line
			? text.Split('\n').Select(t => new NpcText.Page(t, System.Array.Empty<NpcText.Choice>())).ToArray()
			: NpcText.Get(dialog);
		// An empty result becomes one "..." page, so ShowNpcPage(0) has a page to show and
		// _npcPages[_npcPage] stays in range elsewhere.
		if (_npcPages.Length == 0)
			_npcPages = [new NpcText.Page("...", System.Array.Empty<NpcText.Choice>())];
		ShowNpcPage(0);
	}

	/// <summary>
	/// A page past the end is ignored and _npcPage keeps its value. Page-down shows only before the
	/// last page, the choice box only when the page has choices, and the menu icons only on a last
	/// page without choices.
	/// </summary>
	private void ShowNpcPage(int page)
	{
		if (page >= _npcPages.Length)
			return;
		_npcPage = page;
		var p = _npcPages[page];
		ShowNpcText(p.Text.Replace("<USERNAME>", World.OwnName)); // the npc greets the own character
		bool last = page == _npcPages.Length - 1;
		if (_npcBox.Get<Control>("pagedown_button") is { } pagedown)
			pagedown.Visible = !last;
		_npcSelect.Visible = p.Choices.Length > 0;
		if (p.Choices.Length > 0)
		{
			_npcSelect.Get<UiList>("npc_selectbox")?.SetItems(p.Choices.Select(c => c.Text).ToArray());
			FitNpcSelect(p.Choices.Length);
			_npcSelect.MoveToFront();
			PlaceNpcSelect();
		}
		RefreshNpcButtons(last && p.Choices.Length == 0);
		// A quest list that OnNpcOptions deferred appears here, once the reader reaches the last
		// page.
		if (last && _npcQuestList)
			ShowQuestList();
	}

	/// <summary>
	/// The first loop sets each of question_01 to question_11 visible only if the menu has an entry
	/// at that index, so menu entries past the eleventh never show. The second loop runs only when
	/// show is true and lays out the visible icons.
	/// </summary>
	private void RefreshNpcButtons(bool show)
	{
		for (int k = 1; k <= 11; k++)
			if (_npcBox.Get<BaseButton>($"question_{k:00}") is { } b)
				b.Visible = show && k - 1 < _npcMenu.Length;
		// npc_talkbox.lua: the visible icons stack flush left, each caption sized to its text.
		float x = 0;
		for (int k = 1; k <= 11 && show; k++)
		{
			if (_npcBox.Get<BaseButton>($"question_{k:00}") is not { } b || k - 1 >= _npcMenu.Length)
				continue;
			// Menu codes missing from NpcMenuIcons fall back to the daily chat icon with the
			// caption "Talk".
			var (pic, caption) = NpcMenuIcons.GetValueOrDefault(_npcMenu[k - 1], ("icon_npcchat_daily.bmp", "Talk"));
			// The jobs icon is captioned "Change Job" unless the talk partner is the trader.
			if (_npcMenu[k - 1] == MenuJobs && !TalkingToCattleya())
				caption = Loc.N("Change Job");
			b.TooltipText = Loc.T(caption);
			if (b.GetChildren(false).OfType<TextureRect>().FirstOrDefault() is { } picture)
				picture.Texture = RoUi.Tex(pic);
			// The button keeps its own width and only moves to the running x.
			float w = b.OffsetRight - b.OffsetLeft;
			b.OffsetLeft = x;
			b.OffsetRight = x + w;
			float cw = 0;
			if (b.GetNodeOrNull<Label>("caption") is { } label)
			{
				label.Text = Loc.T(caption);
				cw = label.GetMinimumSize().X + 4; // the caption fits its own text
			}
			// The next x skips this button, its caption and a 14 pixel gap. For a 30 wide button
			// with a 40 wide caption, cw is 44 and the next x is 30 + 44 + 14 = 88.
			x += w + cw + 14;
		}
	}

	/// <summary>Whether the npc is the quest reward crate, by its model</summary>
	private bool IsKafraBox(int npc) => World.ViewById(npc) is { } v && v.Model == KafraBoxModel;

	/// <summary>What each finished quest pays, listed under the reward crate's text.</summary>
	private string KafraBoxRewards()
	{
		// Only complete options whose quest is in World.Quests add a block. Each block starts with
		// a blank line because it is appended after the lead text. Cxp 100 and Zeny 50 with no
		// items gives "100 Base EXP, 50 Zeny", and a quest with no reward shows "-".
		var lines = new System.Text.StringBuilder();
		foreach (NpcOption o in _npcOptions.Where(o => o.Complete))
			if (World.Quests.TryGetValue(o.Quest, out QuestInfo q))
			{
				var reward = new List<string>();
				if (q.Cxp > 0) reward.Add(Loc.F("{0} Base EXP", q.Cxp));
				if (q.Jxp > 0) reward.Add(Loc.F("{0} Job EXP", q.Jxp));
				if (q.Zeny > 0) reward.Add(Loc.F("{0} Zeny", q.Zeny));
				foreach (QuestReward r in q.Items)
					reward.Add(Loc.T(r.Name) + (r.Count > 1 ? $" x{r.Count}" : ""));
				if (q.Choices.Length > 0)
					reward.Add(Loc.T("one item of your choice"));
				lines.Append($"\n\n[g]{Loc.T(q.Name)}[/g]\n").Append(Loc.T("Reward")).Append(": ")
					.Append(reward.Count > 0 ? string.Join(", ", reward) : "-");
			}
		return lines.ToString();
	}

	/// <summary>Whether the npc in talk is the trader, by its model</summary>
	private bool TalkingToCattleya()
		=> _talkNpc != null && GodotObject.IsInstanceValid(_talkNpc)
		   && World.ViewOf(_talkNpc) is { } v && v.Model.Contains("_Cattleya_");

	/// <summary>
	/// The options are stored even when nothing is shown, because PickNpcOption later indexes into
	/// them by the list position.
	/// </summary>
	private void OnNpcOptions(int npc, NpcOption[] options)
	{
		_npcOptions = options;
		_npcOptionsFrom = npc;
		bool kafra = npc == _npcDialogFrom && IsKafraBox(npc); // a reward crate lists its quests in its own talk box too
		// Goes on only if the quest icon was clicked for this same npc, or the npc is the reward
		// crate and has at least one option.
		if (!(_npcQuestsAsked && npc == _npcDialogFrom) && !(kafra && options.Length > 0))
			return;
		// Clearing the flag keeps a later options message from being taken as the answer to this
		// click.
		_npcQuestsAsked = false;
		if (options.Length == 0)
		{
			// The counts match only when no dialog arrived since the quest click, so the apology
			// is shown just then.
			if (_npcDialogs == _npcDialogsAtAsk) // a click that opened a dialog gets no empty apology after
				OnNpcDialog(npc, 0, _npcMenu, Loc.T("I have nothing for you right now."));
			return;
		}
		// If the reader is not yet on the last page, the flag makes ShowNpcPage open the list when
		// that page is reached.
		_npcQuestList = true; // the same npc talk box, the quests as the choice list
		if (_npcPage == _npcPages.Length - 1)
			ShowQuestList();
	}

	/// <summary>
	/// Captures the pages, page and menu before ShowNpcList, and restores the menu right after it
	/// returns. The callback puts the pages and page back before PickNpcOption runs, so the quest
	/// details can return to the same page.
	/// </summary>
	private void ShowQuestList()
	{
		_npcQuestList = false;
		NpcText.Page[] pages = _npcPages; int page = _npcPage; int[] menu = _npcMenu;
		// Item i is option i, which PickNpcOption relies on. Complete quests get a localized
		// "(Complete)" suffix.
		string[] items = _npcOptions.Select(o => o.Complete ? o.Title + " (" + Loc.T("Complete") + ")" : o.Title).ToArray();
		string lead = pages[page].Text.Replace("<USERNAME>", World.OwnName);
		if (IsKafraBox(_npcOptionsFrom))
			lead += KafraBoxRewards(); // what finishing each quest is worth
		ShowNpcList(lead, items, pick => // pick the quest for the details page
		{
			_npcSelect.Visible = false;
			_npcList = null;
			_npcPages = pages; _npcPage = page;
			PickNpcOption(pick);
		});
		_npcMenu = menu; // the npc's own menu stays for after the list
	}

	/// <summary>
	/// Indexes past the menu are ignored. An open shop or Kafra window closes first.
	/// </summary>
	private void PickNpcButton(int k)
	{
		if (k >= _npcMenu.Length)
			return;
		if (_shop.Visible)
			CloseShop(); // a menu choice closes an open shop
		if (KafraOpen)
			CloseKafra();
		// The flag and the dialog count it stores are what OnNpcOptions checks when the server's
		// quest options arrive.
		if (_npcMenu[k] == MenuQuests) // CreateQuestCouple
		{
			_npcQuestsAsked = true;
			_npcDialogsAtAsk = _npcDialogs;
		}
		// The smith icon runs OnSmithButton and also sends the menu intent below. Only the jobs
		// icon stays local and sends nothing.
		if (_npcMenu[k] == MenuSmith)
			OnSmithButton();
		if (_npcMenu[k] == MenuJobs)
			ShowJobs(_npcDialogFrom); // the trader's icon opens the job pages
		else
			_server.Send(new NpcMenuIntent(_npcDialogFrom, _npcMenu[k])); // the server's MsgMenu: 2 ends, else the chat picks
	}

	/// <summary>
	/// Out-of-range picks are ignored. A complete quest with reward choices opens an item picker
	/// and sends the picked index. A complete quest without choices is sent with index 0. An open
	/// quest shows accept and decline, and only accept, pick 0, sends an intent.
	/// </summary>
	private void PickNpcOption(int index)
	{
		if (index < 0 || index >= _npcOptions.Length)
			return;
		NpcOption o = _npcOptions[index];
		if (o.Complete)
		{
			if (World.Quests.TryGetValue(o.Quest, out QuestInfo q) && q.Choices.Length > 0)
			{
				// Locals pin the npc, pages and page as they are now, so the callback uses them
				// even if the fields change before the pick.
				NpcText.Page[] pages = _npcPages; int page = _npcPage; int npc = _npcOptionsFrom;
				var items = q.Choices.Select(c => c.Count > 1 ? $"{c.Name} x{c.Count}" : c.Name).ToArray();
				// "[" becomes the BBCode escape "[lb]", so a title cannot open a markup tag inside
				// the colored header.
				ShowNpcList("[color=#ffb400]" + o.Title.Replace("[", "[lb]") + "[/color]\nChoose your reward.", items, pick => // the reward item picker
				{
					_npcSelect.Visible = false;
					_npcList = null;
					_server.Send(new CompleteQuestIntent(npc, o.Quest, pick));
					_npcPages = pages;
					ShowNpcPage(page);
				});
				return;
			}
			_server.Send(new CompleteQuestIntent(_npcOptionsFrom, o.Quest, 0));
		}
		else
		{
			NpcText.Page[] pages = _npcPages; int page = _npcPage; int npc = _npcOptionsFrom;
			string body = "[color=#ffb400]" + o.Title.Replace("[", "[lb]") + "[/color]\n" + EscGold(o.Description);
			ShowNpcList(body,
				[Loc.T(QuestAccept), Loc.T(QuestDecline)], pick => // the accept list
				{
					_npcSelect.Visible = false;
					_npcList = null;
					if (pick == 0)
						_server.Send(new AcceptQuestIntent(npc, o.Quest));
					// Both accept and decline restore the saved pages and show the page the list
					// was opened from again.
					_npcPages = pages;
					ShowNpcPage(page);
				});
		}
	}

	/// <summary>
	/// A pending list callback takes the pick first. Otherwise the index selects a choice on the
	/// current page.
	/// </summary>
	private void PickNpcChoice(int index)
	{
		if (_npcList != null)
		{
			_npcList.Invoke(index);
			return;
		}
		// If _npcPage is out of range there are no choices, so every index is ignored.
		NpcText.Choice[] choices = _npcPage < _npcPages.Length ? _npcPages[_npcPage].Choices : System.Array.Empty<NpcText.Choice>();
		if (index < 0 || index >= choices.Length)
			return;
		_npcSelect.Visible = false;
		// The server gets the choice's Dialog id, not the list index.
		_server.Send(new NpcChoiceIntent(_npcDialogFrom, choices[index].Dialog));
	}

	/// <summary>The zoom speed setting as the scroll's zoom factor</summary>
	private float ZoomStep() => Mathf.Lerp(1.05f, 1.3f, GameSettings.Current.CameraSpeed);
	/// <summary>The assembly's informational version, shown on the system menu.</summary>
	private static string GameVersion
	{
		// The list pattern takes the first informational version attribute and falls back to "?"
		// when there is none. The '+' before the build metadata is shown as a space.
		get
		{
			// the version plus the build stamp when there is one
			var v = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false)
				is [System.Reflection.AssemblyInformationalVersionAttribute { InformationalVersion: { } ver }, ..] ? ver : "?";
			return v.Replace('+', ' ');
		}
	}
	/// <summary>
	/// Each press closes a single layer, checked in this order: the PvP rank, help, the first
	/// visible window in the array, the target, and then the system menu toggles.
	/// </summary>
	private void OnEscape()
	{
		if (_pvpRank is { } rk && rk.Visible) { rk.Visible = false; return; }
		if (HelpOpen)
		{
			CloseHelp(); // the help tray is the stack's top layer
			return;
		}
		// The array order decides which window closes first when several are open.
		foreach (UiFrame win in new[] { _keyWin, _chatOptWin, _logWin, _optVideo, _optAudio, _optGame, _worldMap, _questWin, _emoteWin, _status, _equip, _skillWin, _inven })
			if (win.Visible)
			{
				if (win == _optVideo || win == _optAudio || win == _optGame)
					CancelOptions(win); // backs out cleanly, like the close X
				else if (win == _keyWin)
					CloseKeyConfig(); // the key map's own close path
				else
					win.Visible = false;
				return;
			}
		if (_target != null || _selfTarget)
		{
			SetTarget(null); // the LockCancel path: the windows follow the target
			_infoTarget.Visible = false;
			return;
		}
		_systemMenu.Visible = !_systemMenu.Visible; // nothing else open: the system menu
	}

	/// <summary>
	/// The four frames open hidden. Press skips any button the layout lacks, so missing controls
	/// are silently ignored.
	/// </summary>
	private void BuildOptionWindows(UiLayer layer)
	{
		_systemMenu = layer.Open("w_main_menu");
		_optVideo = layer.Open("w_option_video");
		_optAudio = layer.Open("w_option_audio");
		_optGame = layer.Open("w_option_game");
		foreach (UiFrame dialog in new[] { _systemMenu, _optVideo, _optAudio, _optGame })
			dialog.Visible = false;
		void Press(UiFrame f, string name, System.Action a)
			{ if (f.Get<BaseButton>(name) is { } b) b.Pressed += a; }
		Press(_systemMenu, "button_view_video", () => OpenOptions(_optVideo));
		Press(_systemMenu, "button_view_audio", () => OpenOptions(_optAudio));
		Press(_systemMenu, "button_view_game", () => OpenOptions(_optGame));
		Press(_systemMenu, "button_view_keyconfig", OpenKeyConfig);
		Press(_systemMenu, "button_view_help", OpenHelp);
		_systemMenu.SetText("version_info", Loc.T("Version") + " " + GameVersion);
		// The parent's back_to_select is called deferred rather than during the button's own
		// signal.
		Press(_systemMenu, "button_select_char", () => { _systemMenu.Visible = false; GetParent().CallDeferred("back_to_select"); });
		Press(_systemMenu, "button_close_client", () => { (Server as NetConnection)?.Logout(); GetTree().Quit(); });
		foreach (var (f, k) in new[] { (_optVideo, "video"), (_optAudio, "audio"), (_optGame, "game") })
		{
			UiFrame win = f;
			Press(win, $"button_{k}_setting", () => { GameSettings.Current.Save(); win.Visible = false; });
			Press(win, $"button_{k}_cancel", () => CancelOptions(win));
			// The default button resets the window's settings, applies them, then refills the
			// controls from the new values.
			Press(win, $"button_{k}_defult", () => { ResetOptions(win); ApplySettings(); FillOptions(); });
			if (win.Get<BaseButton>("close") is { } c)
				c.Pressed += () => CancelOptions(win);
		}
		// video: the spec levels
		Radio(_optVideo, "spec_pc_high", () => SetQuality(2));
		Radio(_optVideo, "spec_pc_mid", () => SetQuality(1));
		Radio(_optVideo, "spec_pc_low", () => SetQuality(0));
		Check(_optVideo, "display_window_mode", v => { GameSettings.Current.Windowed = v; ApplySettings(); });
		Check(_optVideo, "display_window_full", v => { GameSettings.Current.Borderless = v; ApplySettings(); });
		if (_optVideo.Get<UiCombo>("display_resolution_menu") is { } resMenu)
		{
			resMenu.SetItems(Array.ConvertAll(GameSettings.Resolutions, r => $"{r.X} x {r.Y}"),
				GameSettings.Current.Resolution);
			resMenu.Changed += i => { GameSettings.Current.Resolution = i; ApplySettings(); };
		}
		Slide(_optVideo, "display_bright_slider", v => { GameSettings.Current.Brightness = v; ApplySettings(); });
		Radio(_optVideo, "spec_pc_custom", () => { GameSettings.Current.Custom = true; ApplySettings(); });
		string[] detail = // the detail levels: the original's own words, and very high
			[RoUi.Text("2004"), RoUi.Text("2003"), RoUi.Text("2002"), Loc.T("Very High")];
		// each detail combo: the saved level, and a change marks the custom spec
		void DetailCombo(UiFrame f, string name, Func<int> get, Action<int> set)
		{
			if (f.Get<UiCombo>(name) is not { } c)
				return;
			c.SetItems(detail, get());
			// A detail change marks the spec custom. SetPressedNoSignal presses the custom radio
			// without running its Toggled handler.
			c.Changed += i => { set(i); GameSettings.Current.Custom = true; f.Get<BaseButton>("spec_pc_custom")?.SetPressedNoSignal(true); ApplySettings(); };
		}
		foreach (var (name, get, set) in DetailCombos())
			DetailCombo(_optVideo, name, get, set);
		if (_optVideo.Get<UiCombo>("display_frequency_menu") is { } freqMenu)
		{
			// Frame limit 0 is labelled with the screen's refresh rate in Hz, and other values as
			// FPS.
			freqMenu.SetItems(Array.ConvertAll(GameSettings.FrameLimits, f => f == 0 ? $"{Mathf.RoundToInt(DisplayServer.ScreenGetRefreshRate())} Hz" : $"{f} FPS"),
				GameSettings.Current.FrameLimit);
			freqMenu.Changed += i => { GameSettings.Current.FrameLimit = i; ApplySettings(); };
		}
		Slide(_optVideo, "graphic_weather_slider", v => { GameSettings.Current.Weather = v; ApplySettings(); });
		Check(_optVideo, "graphic_rendertarget", v => { GameSettings.Current.ModernStyle = v; ApplySettings(); });
		Check(_optVideo, "graphic_decolayer", v => { GameSettings.Current.Foliage = v; ApplySettings(); });
		Check(_optVideo, "fxaa_enable", v => { GameSettings.Current.Fxaa = v; ApplySettings(); });
		AddHdTexturesCheck();
		Check(_optVideo, "reduced_effects", v => { GameSettings.Current.ReducedEffects = v; ApplySettings(); });
		foreach (var (f, k) in new[] { (_optVideo, "video"), (_optAudio, "audio"), (_optGame, "goption") })
			CenterButtons(f, $"{k}_button_set");
		if (_optVideo.Get<UiCombo>("display_color_menu") is { } colorMenu)
		{
			colorMenu.SetItems(Array.ConvertAll(GameSettings.UiScales, v => $"{Mathf.RoundToInt(v * 100)}%"), UiScaleIndex());
			// The combo index is clamped into the UiScales range before it is used.
			colorMenu.Changed += i => { GameSettings.Current.UiScale = GameSettings.UiScales[Math.Clamp(i, 0, GameSettings.UiScales.Length - 1)]; ApplySettings(); };
		}
		// audio: a slider and a mute per bus
		for (int bi = 0; bi < AudioBuses.Length; bi++)
		{
			int idx = bi;
			// Bus names map to the control names used here: Effects to effect, Music to bgm,
			// Ambient to environment, and any other name lowercased as it is.
			string key = AudioBuses[bi].ToLowerInvariant() switch { "effects" => "effect", "music" => "bgm", "ambient" => "environment", var k => k };
			Slide(_optAudio, $"audio_{key}_slider", v => { SetVolume(idx, v); ApplySettings(); });
			Check(_optAudio, $"audio_{key}_mute", v => { SetMute(idx, v); ApplySettings(); });
		}
		Check(_optAudio, "audio_3dsound_check", v => { GameSettings.Current.Sound3D = v; ApplySettings(); });
		Check(_optAudio, "audio_combat_check", v => { GameSettings.Current.CombatMusic = v; ApplySettings(); });
		Check(_optAudio, "audio_mute_when_not_in_focus_check", v => { GameSettings.Current.MuteUnfocused = v; ApplySettings(); });
		// game
		Check(_optGame, "game_name_other", v => GameSettings.Current.ShowOtherNames = v);
		Check(_optGame, "game_name_npc", v => GameSettings.Current.ShowNpcNames = v);
		Check(_optGame, "game_damage", v => GameSettings.Current.ShowDamage = v);
		Slide(_optGame, "option_mouse_slider", v => GameSettings.Current.MouseSensitivity = v);
		Slide(_optGame, "option_view_slider", v => GameSettings.Current.CameraSpeed = v);
		if (_optGame.Get<UiCombo>("language_select") is { } langMenu)
		{
			// An unknown saved language gives IndexOf -1, which Math.Max turns into the first
			// entry.
			langMenu.SetItems(["English", "Português", "Español"], Math.Max(0, Array.IndexOf(RoUi.Languages, GameSettings.Current.Language)));
			langMenu.Changed += i => { GameSettings.Current.Language = RoUi.Languages[Math.Clamp(i, 0, RoUi.Languages.Length - 1)]; ApplySettings(); };
		}
		Check(_optGame, "game_name_user", v => GameSettings.Current.ShowMyName = v);
		// the talk box rows for players stay hidden
		foreach (var n in new[] { "game_talkbox_user", "game_talkbox_user_title", "game_talkbox_other", "game_talkbox_other_title" })
			if (_optGame.Get<Control>(n) is { } half)
				half.Visible = false;
		Check(_optGame, "game_talkbox_npc", v => GameSettings.Current.BubbleNpcs = v);
		Check(_optGame, "friend_login", v => GameSettings.Current.FriendNotify = v);
		var editHud = new HudButton { Kind = HudButton.Shape.Tab, Text = Loc.T("Edit interface"), FontSize = 13,
			Position = new Vector2(186, 223), Size = new Vector2(132, 26f), Visible = Modern,
			TooltipText = Loc.T("Move the interface pieces wherever you like.") };
		editHud.Pressed += OpenHudEditor; // a separate button, the window stays open for the drag
		(_optGame.Get<Control>("game_etc") ?? _optGame).AddChild(editHud);
		if (_optGame.Get<Control>("hud_modern") is { } hudStyle)
		{
			hudStyle.Size = new Vector2(170, hudStyle.Size.Y);
			hudStyle.TooltipText = Loc.T("Portrait and minimap in the top corners.");
		}
		// The edit button's visibility follows this check as well as the startup Modern value.
		Check(_optGame, "hud_modern", v => { GameSettings.Current.ModernHud = v; ApplyHudStyle(); editHud.Visible = v; });
		if (_optGame.Get<Control>("action_controls") is { } actionBox)
			actionBox.TooltipText = Loc.T("On: the mouse turns the camera, left click attacks forward, Shift sprints. Off: the original point and click.");
		Check(_optGame, "action_controls", v => GameSettings.Current.ActionControls = v);
		// the two auto trade flags exclude each other
		Check(_optGame, "game_autotrade", v => { GameSettings.Current.AutoAcceptTrade = v;
			// Checking one auto-trade box unpresses the other. That fires the other box's Toggled
			// with false, which only clears its own flag.
			if (v && _optGame.Get<BaseButton>("game_autotrade_refuse") is { ButtonPressed: true } rc) rc.ButtonPressed = false; });
		Check(_optGame, "game_autotrade_refuse", v => { GameSettings.Current.AutoRefuseTrade = v;
			if (v && _optGame.Get<BaseButton>("game_autotrade") is { ButtonPressed: true } ac) ac.ButtonPressed = false; });
		foreach (var n in new[] { "game_mousemove", "game_rightclick", "game_item_doubleclick" }) // greyed out
			Disable(_optGame, n);
		// One ApplySettings after all the wiring brings the settings into effect.
		ApplySettings();
	}

	/// <summary>
	/// The action runs only when the button turns on, never when it turns off.
	/// </summary>
	private static void Radio(UiFrame f, string name, System.Action a)
	{
		if (f.Get<BaseButton>(name) is { } b)
			b.Toggled += on => { if (on) a(); };
	}
	/// <summary>
	/// The handler gets the new checked state on every toggle.
	/// </summary>
	private static void Check(UiFrame f, string name, Action<bool> a)
	{
		if (f.Get<BaseButton>(name) is { } b)
			b.Toggled += a.Invoke;
	}
	private static void Slide(UiFrame f, string name, Action<float> a)
	{
		if (f.Get<UiSlider>(name) is { } s)
			s.Changed += a;
	}
	/// <summary>
	/// the button row, recentered inside its own panel
	/// </summary>
	private static void CenterButtons(UiFrame f, string set)
	{
		// The row is centered by its rightmost visible child edge. A 400 wide panel and an edge at
		// 200 place the row at x 100.
		if (f.Get<Control>(set) is not { } row || row.GetChildCount() == 0)
			return;
		float right = 0;
		foreach (Node b in row.GetChildren(false))
			if (b is Control c && c.Visible)
				right = Mathf.Max(right, c.Position.X + c.Size.X);
		row.Position = new Vector2((f.Size.X - right) / 2, row.Position.Y);
	}
	/// <summary>The window keeps the row but greys it; nothing is cut off its layout.</summary>
	private static void Disable(UiFrame f, string name)
	{
		if (f.Get<Control>(name) is not { } c)
			return;
		// The control stops taking mouse input and drawn at 35 percent alpha, and buttons are also
		// disabled.
		c.MouseFilter = Control.MouseFilterEnum.Ignore;
		c.Modulate = new Color(1, 1, 1, 0.35f);
		if (c is BaseButton b) b.Disabled = true;
	}
}
