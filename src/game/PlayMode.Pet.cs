/*
 * Handles the party, pet, screenshot, photo-mode and PvP parts of the play screen. Party features
 * target mates, open a per-member menu whose chosen character id is kept until a button acts on
 * it, send invites and answers, and edit loot and XP rules through radio buttons read by index.
 * The pet window is built in code on first use and then refilled from the pet entity and the own
 * pet row each time it opens. Screenshots wait for a finished frame before saving, and photo mode
 * hides UI layers and restores exactly those it hid. PvP name tints are refreshed on a 0.25 s
 * countdown that a zone change resets.
 */
using System;
using System.IO;
using System.Linq;
using RO2.UI;
using Godot;
using RO2.Net;

namespace RO2;

public partial class PlayMode : Node
{
	/// <summary>
	/// Targets the party member in `slot` on the bottom bar: target them if they are
	/// in this shard, and say plainly where they are when they are elsewhere.
	/// </summary>
	private void TargetPartyMember(int slot)
	{
		// A slot past the end of the list does nothing.
		PartyMemberInfo[] mates = PartyMates;
		if (slot >= mates.Length)
		{
			return;
		}

		// An entity id of 0 means the mate has no known entity, so only the location toast is
		// shown.
		if (mates[slot].Entity != 0L)
		{
			EntityView v = World.ViewById(mates[slot].Entity);
			if (v != null)
			{
				SetTarget(v.Character.Node);
				return;
			}
		}

		// Reached when the entity id is 0 or no view exists for it, for example when the mate is
		// on another map.
		Toast(mates[slot].Name + " is in " + MapTitle(mates[slot].Map) + ".");
	}

	private void OpenPartyMenu(int slot)
	{
		PartyMemberInfo[] mates = PartyMates;
		if (slot >= mates.Length)
		{
			return;
		}

		// Kept so PartyMenuAction, run later by a menu button, knows which character to act on.
		_partyMenuChar = mates[slot].Char;
		// The player counts as leader when a party row flagged Leader carries the own name; kick
		// and change stay disabled otherwise.
		bool leader = World.Party.Any(m => m.Leader && m.Name == World.OwnName);
		_partyMenu.SetText("window_title", mates[slot].Name);
		Godot.BaseButton kick = _partyMenu.Get<Godot.BaseButton>("menu_button_1");
		if (kick != null) kick.Disabled = !leader;
		Godot.BaseButton change = _partyMenu.Get<Godot.BaseButton>("menu_button_2");
		if (change != null) change.Disabled = !leader;
		// Opens 12 px to the right of the mouse.
		_partyMenu.GlobalPosition = GetViewport().GetMousePosition() + new Vector2(12f, 0f);
		_partyMenu.Visible = true;
		_partyMenu.MoveToFront();
	}

	/// <summary>
	/// Shared handler for the party menu buttons: it closes the menu and passes the stored
	/// character id to `send`, which is skipped when the id is 0.
	/// </summary>
	private void PartyMenuAction(Action<long> send)
	{
		_partyMenu.Visible = false;
		if (_partyMenuChar != 0L)
		{
			send(_partyMenuChar);
		}
	}

	/// <summary>
	/// Invites the player you are pointing at, or else the one whose menu was opened.
	/// </summary>
	private void InviteTarget()
	{
		_playerMenu.Visible = false;
		// The menu player is the fallback; a current target that is a player overrides it. When
		// both are 0, a hint is shown instead.
		int who = _menuPlayer;
		if (_target != null)
		{
			EntityView v = World.ViewOf(_target);
			if (v != null && v.Kind == EntityKind.Player)
			{
				who = v.Id;
			}
		}

		if (who != 0)
		{
			// An invite by id carries an empty name, while InviteByName sends id 0 with a name.
			_server.Send(new PartyInviteIntent(who, ""));
		}
		else
		{
			Toast(Loc.T("Target a player, or type /invite Name."));
		}
	}

	// Chat's "/invite Name" goes through here.
	private void InviteByName(string name)
	{
		// Names that are empty after trimming are dropped, and the trimmed form is what gets sent.
		if (name.Trim() != "")
		{
			_server.Send(new PartyInviteIntent(0, name.Trim()));
		}
	}

	private void OnPartyInvited(PartyInvited pi)
	{
		Toast(pi.Name + " invited you to a party.");
		// With auto-party on, the invite is accepted at once; otherwise the yes/no dialog's choice
		// is sent, keyed by the inviter's id.
		if (_autoParty)
		{
			_server.Send(new PartyAnswerIntent(pi.From, true));
		}
		else
		{
			AskYesNo(pi.Name + " invited you to a party. Join?", yes => _server.Send(new PartyAnswerIntent(pi.From, yes)));
		}
	}


	#region visibility

	/// <summary>
	/// Applies the panel's tooltip hiding now and again whenever the panel is shown
	/// or hidden.
	/// </summary>
	private static void GhostWhenHidden(UiFrame f)
	{
		// One local function serves both as the event handler and as the immediate first call, so
		// the current visibility is applied too.
		void Apply() => TooltipLift.HideKept(f);
		f.VisibilityChanged += Apply;
		Apply();
	}

	#endregion

	// The party's loot and XP rules window.
	private void BuildPartyRules(UiLayer layer)
	{
		// The window starts hidden and is shown only through OpenPartyRules.
		_partyRules = layer.Open("w_party_option");
		_partyRules.Visible = false;
		Godot.Control lp = _partyRules.Get<Godot.Control>("loot_person_box");
		if (lp != null) lp.Visible = false;
		Godot.BaseButton ok = _partyRules.Get<Godot.BaseButton>("button_confirm");
		if (ok != null)
			ok.Pressed += () =>
			{
				_partyRules.Visible = false;
				// The window closes first, then the indices of the checked loot and XP radios are
				// sent.
				_server.Send(new PartyRulesIntent(Checked(LootRadios), Checked(ExpRadios)));
			};
		Godot.BaseButton cancel = _partyRules.Get<Godot.BaseButton>("button_cancel");
		if (cancel != null) cancel.Pressed += () => _partyRules.Visible = false;
	}

	/// <summary>
	/// Returns the index of the first pressed radio in the given order, or 0 when none is pressed
	/// or found, so the first option acts as the default.
	/// </summary>
	private int Checked(string[] radios)
	{
		for (int i = 0; i < radios.Length; i++)
		{
			Godot.BaseButton b = _partyRules.Get<Godot.BaseButton>(radios[i]);
			if (b != null && b.ButtonPressed)
			{
				return i;
			}
		}

		return 0;
	}

	private void OpenPartyRules()
	{
		for (int i = 0; i < LootRadios.Length; i++)
		{
			// Presses only the radio whose index equals the stored rule, without firing toggle
			// signals; for example, PartyLoot 2 presses the third radio. Missing buttons are
			// skipped.
			_partyRules.Get<Godot.BaseButton>(LootRadios[i])?.SetPressedNoSignal(i == World.PartyLoot);
		}

		for (int i = 0; i < ExpRadios.Length; i++)
		{
			_partyRules.Get<Godot.BaseButton>(ExpRadios[i])?.SetPressedNoSignal(i == World.PartyExp);
		}

		_partyRules.Visible = true;
		_partyRules.MoveToFront();
	}

	private static Texture2D PetTex(string name) => GD.Load<Texture2D>("res://assets/ui/pet/" + name + ".png");

	// The pet window: name + level on top, the HP and XP bars, the level rules, the
	// share-XP toggle and the release button.
	private void TogglePetWindow()
	{
		// A visible window is closed; otherwise it opens only when a pet is found.
		if (_petWindow != null && _petWindow.Visible)
		{
			_petWindow.Visible = false;
			return;
		}

		EntityView pet = MyPet();
		if (pet == null)
		{
			Toast(Loc.T("You don't have a pet."));
			return;
		}

		OpenPetWindow(pet);
	}

	private EntityView MyPet()
	{
		// Scans the "pickable" group for a pet view owned by this player and returns the first
		// match, or null.
		foreach (Node n in GetTree().GetNodesInGroup("pickable"))
		{
			EntityView v = World.ViewOf(n);
			if (v != null && v.Kind == EntityKind.Pet && v.OwnerId == World.OwnId)
			{
				return v;
			}
		}

		return null;
	}

	private void OpenPetWindow(EntityView pet)
	{
		// BuildPetWindow returns early after its first run, so repeated opens reuse the same
		// controls.
		BuildPetWindow();
		_petWindow.Visible = true;
		_petWindow.MoveToFront();
		_petPortrait.ShowSubject(PortraitOf(pet.Character, pet.Radius, false));
		// The field shows the saved pet name; the placeholder shows the node's display_name meta,
		// falling back to the model.
		_petNameEdit.Text = World.OwnPet?.Name ?? "";
		_petNameEdit.PlaceholderText = pet.Character.Node.GetMeta("display_name", pet.Model).AsString();
		// Share XP defaults to on when there is no own pet row.
		_petSplitXpCheck.ButtonPressed = World.OwnPet?.SplitXp ?? true;
		// Keeps the note under the checkbox matching the state just set.
		UpdateSplitXpDesc();
		RefreshPetWindow(pet);
	}

	private void BuildPetWindow()
	{
		if (_petWindow != null)
		{
			return;
		}

		// MouseFilter Stop keeps clicks on the panel from reaching what lies beneath it.
		_petWindow = new MnPanel { Position = new Vector2(20f, 280f), Size = new Vector2(PetWindowWidth, PetWindowHeight), Visible = false, MouseFilter = Control.MouseFilterEnum.Stop };
		TextureRect icon = new TextureRect { Texture = PetTex("paw_icon"), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale, Position = new Vector2(22f, 16f), Size = new Vector2(30f, 30f), MouseFilter = Control.MouseFilterEnum.Ignore };
		icon.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		_petWindow.AddChild(icon);
		Label title = new Label { Text = Loc.T(Loc.N("Pet")), Position = new Vector2(62f, 12f), Size = new Vector2(300f, 36f), VerticalAlignment = VerticalAlignment.Center };
		title.AddThemeFontSizeOverride("font_size", 20);
		title.AddThemeColorOverride("font_color", Colors.White);
		_petWindow.AddChild(title);
		MnOption x = new MnOption { Kind = MnOption.Glyph.Close, Position = new Vector2(588f, 14f), Size = new Vector2(32f, 32f) };
		x.Pressed += () => _petWindow.Visible = false;
		_petWindow.AddChild(x);
		_petWindow.AddChild(new MnRule { Position = new Vector2(22f, PetHeaderBottom), Size = new Vector2(596f, 2f), MouseFilter = Control.MouseFilterEnum.Ignore });
		// The portrait renders on its own layer bit from the definition built by PetPortraitDef.
		_petPortrait = new UiPortrait(PetPortraitDef()) { Position = new Vector2(22f, 68f), Size = new Vector2(PetPortraitWidth, PetPortraitHeight), LayerBit = PetPortraitLayer };
		_petPortrait.ClearBackground();
		_petWindow.AddChild(_petPortrait);
		VBoxContainer body = new VBoxContainer { Position = new Vector2(PetContentLeft, 70f), Size = new Vector2(PetContentWidth, 250f) };
		body.AddThemeConstantOverride("separation", 7);
		_petWindow.AddChild(body);
		HBoxContainer nameRow = new HBoxContainer();
		body.AddChild(nameRow);
		// Names are capped at 16 characters as typed.
		_petNameEdit = new LineEdit { CustomMinimumSize = new Vector2(190f, 0f), ClearButtonEnabled = true, MaxLength = 16 };
		_petNameEdit.AddThemeStyleboxOverride("normal", BoxStyle());
		nameRow.AddChild(_petNameEdit);
		TextureRect penIcon = new TextureRect { Texture = PetTex("edit_icon"), CustomMinimumSize = new Vector2(22f, 22f), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale };
		penIcon.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		nameRow.AddChild(penIcon);
		Button changeName = new Button { Text = Loc.T(Loc.N("Change pet name")), Flat = true };
		changeName.AddThemeFontSizeOverride("font_size", 12);
		changeName.AddThemeColorOverride("font_color", new Color(1f, 0.85f, 0.4f));
		// This button only focuses the field; the name is sent only by Save.
		changeName.Pressed += () => _petNameEdit.GrabFocus();
		nameRow.AddChild(changeName);
		HBoxContainer levelRow = new HBoxContainer();
		levelRow.AddThemeConstantOverride("separation", 6);
		body.AddChild(levelRow);
		TextureRect pawIcon = new TextureRect { Texture = PetTex("paw_icon"), CustomMinimumSize = new Vector2(26f, 26f), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale };
		pawIcon.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		levelRow.AddChild(pawIcon);
		Label levelTitle = new Label { Text = Loc.T(Loc.N("Level")), CustomMinimumSize = new Vector2(76f, 0f), VerticalAlignment = VerticalAlignment.Center };
		levelTitle.AddThemeFontSizeOverride("font_size", 13);
		levelTitle.AddThemeColorOverride("font_color", Colors.White);
		levelRow.AddChild(levelTitle);
		_petLevelLabel = new Label { VerticalAlignment = VerticalAlignment.Center };
		_petLevelLabel.AddThemeFontSizeOverride("font_size", 15);
		_petLevelLabel.AddThemeColorOverride("font_color", new Color(1f, 0.85f, 0.4f));
		levelRow.AddChild(_petLevelLabel);
		// The bars and their readout labels are stored in fields so that RefreshPetWindow can
		// update them.
		_petHpBar = AddPetBar(body, Loc.N("HP"), "bar_hp_bg", "bar_hp_fill", "hp_icon", out _petHpText);
		_petXpBar = AddPetBar(body, Loc.N("XP"), "bar_xp_bg", "bar_xp_fill", "xp_icon", out _petXpText);
		body.AddChild(new HSeparator());
		_petCombatHint = new Label { AutowrapMode = TextServer.AutowrapMode.WordSmart, CustomMinimumSize = new Vector2(PetContentWidth, 0f) };
		_petCombatHint.AddThemeFontSizeOverride("font_size", 11);
		_petCombatHint.AddThemeColorOverride("font_color", new Color(0.75f, 0.75f, 0.75f));
		body.AddChild(_petCombatHint);
		_petSplitXpCheck = MakeToggle(body, Loc.N("Share XP"), "", out _petSplitXpDesc);
		// Rewrites the note live each time the checkbox flips.
		_petSplitXpCheck.Toggled += _ => UpdateSplitXpDesc();
		HBoxContainer buttonRow = new HBoxContainer { Alignment = BoxContainer.AlignmentMode.End };
		body.AddChild(buttonRow);
		buttonRow.AddThemeConstantOverride("separation", 10);
		HudButton release = new HudButton { Text = Loc.T(Loc.N("Release pet")), CustomMinimumSize = new Vector2(130f, 32f), FontSize = 14 };
		release.Pressed += ReleasePet;
		buttonRow.AddChild(release);
		HudButton save = new HudButton { Text = Loc.T(Loc.N("Save pet")), CustomMinimumSize = new Vector2(130f, 32f), FontSize = 14, Selected = true };
		save.Pressed += SavePetWindow;
		buttonRow.AddChild(save);
		// Attached once, under the UI layer.
		_uiLayer.AddChild(_petWindow);
	}

	// One of the pet window's bars: a fill over a stretched background strip, with a
	// centred "value/max" readout on top.
	private Godot.TextureProgressBar AddPetBar(Control parent, string labelKey, string bgTex, string fillTex, string iconTex, out Label text)
	{
		// Each row holds an icon, a 76 px title and a bar that takes the remaining width.
		HBoxContainer row = new HBoxContainer();
		parent.AddChild(row);
		row.AddThemeConstantOverride("separation", 6);
		TextureRect icon = new TextureRect { Texture = PetTex(iconTex), CustomMinimumSize = new Vector2(26f, 26f), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale };
		icon.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		row.AddChild(icon);
		Label title = new Label { Text = Loc.T(labelKey), CustomMinimumSize = new Vector2(76f, 0f) };
		title.AddThemeFontSizeOverride("font_size", 13);
		title.AddThemeColorOverride("font_color", Colors.White);
		row.AddChild(title);
		// The bar starts full on a 0..1 range until SetPetBar gives it real numbers. The 20 px
		// side margins keep the bar's ends from stretching.
		Godot.TextureProgressBar bar = new Godot.TextureProgressBar
		{
			TextureUnder = PetTex(bgTex),
			TextureProgress = PetTex(fillTex),
			FillMode = (int)Godot.TextureProgressBar.FillModeEnum.LeftToRight,
			MinValue = 0.0,
			MaxValue = 1.0,
			Value = 1.0,
			CustomMinimumSize = new Vector2(150f, 23f),
			SizeFlagsHorizontal = Control.SizeFlags.ExpandFill,
			NinePatchStretch = true,
			StretchMarginLeft = 20,
			StretchMarginRight = 20,
			StretchMarginTop = 2,
			StretchMarginBottom = 2,
		};
		bar.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		row.AddChild(bar);
		// Anchored to the full bar, so the text sits centred over it.
		text = new Label { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, AnchorRight = 1f, AnchorBottom = 1f, MouseFilter = Control.MouseFilterEnum.Ignore };
		text.AddThemeFontSizeOverride("font_size", 12);
		text.AddThemeColorOverride("font_color", Colors.White);
		text.AddThemeColorOverride("font_outline_color", new Color(0f, 0f, 0f, 0.85f));
		text.AddThemeConstantOverride("outline_size", 3);
		bar.AddChild(text);
		return bar;
	}

	// A title over a note with a checkbox at the right: a toggle Button whose
	// normal/pressed looks are checkbox_off/on, shared by hover and pressed hover.
	private Godot.BaseButton MakeToggle(Control parent, string titleKey, string descKey, out Label desc)
	{
		HBoxContainer row = new HBoxContainer();
		parent.AddChild(row);
		row.AddThemeConstantOverride("separation", 8);
		// The text column expands and pushes the checkbox to the right edge.
		VBoxContainer text = new VBoxContainer { CustomMinimumSize = new Vector2(332f, 0f), SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
		row.AddChild(text);
		Label title = new Label { Text = Loc.T(titleKey) };
		title.AddThemeFontSizeOverride("font_size", 13);
		title.AddThemeColorOverride("font_color", Colors.White);
		text.AddChild(title);
		// An empty key leaves the note blank; the pet window passes "" and fills the note through
		// UpdateSplitXpDesc.
		desc = new Label { Text = descKey != "" ? Loc.T(descKey) : "", AutowrapMode = TextServer.AutowrapMode.WordSmart };
		desc.AddThemeFontSizeOverride("font_size", 11);
		desc.AddThemeColorOverride("font_color", new Color(0.75f, 0.75f, 0.75f));
		text.AddChild(desc);
		Button box = new Button { ToggleMode = true, CustomMinimumSize = new Vector2(30f, 30f), FocusMode = Control.FocusModeEnum.None };
		box.TextureFilter = CanvasItem.TextureFilterEnum.LinearWithMipmaps;
		// The off texture is used for normal and hover, and the on texture for pressed and
		// hover_pressed.
		box.AddThemeStyleboxOverride("normal", new StyleBoxTexture { Texture = PetTex("checkbox_off") });
		box.AddThemeStyleboxOverride("hover", new StyleBoxTexture { Texture = PetTex("checkbox_off") });
		box.AddThemeStyleboxOverride("pressed", new StyleBoxTexture { Texture = PetTex("checkbox_on") });
		box.AddThemeStyleboxOverride("hover_pressed", new StyleBoxTexture { Texture = PetTex("checkbox_on") });
		row.AddChild(box);
		return box;
	}

	// The name box: a dark fill inside a hairline gold frame with rounded corners.
	private static StyleBoxFlat BoxStyle() =>
		new StyleBoxFlat
		{
			BgColor = new Color(0.04f, 0.07f, 0.1f, 0.85f),
			BorderColor = new Color(1.0f, 0.82f, 0.3f, 0.7f),
			BorderWidthLeft = 1, BorderWidthRight = 1, BorderWidthTop = 1, BorderWidthBottom = 1,
			CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4,
			ContentMarginLeft = 8f,
			ContentMarginRight = 8f,
			ContentMarginTop = 4f,
			ContentMarginBottom = 4f,
		};

	private void UpdateSplitXpDesc()
	{
		_petSplitXpDesc.Text = Loc.T(_petSplitXpCheck.ButtonPressed ? Loc.N("Splits XP earned fighting together.") : Loc.N("Off: each one only earns XP from their own kills."));
	}

	// The bars show value/max: HP from the pet's entity, XP from the own pet row.
	private void RefreshPetWindow(EntityView pet)
	{
		// Uses the own pet row's level, else the entity's level clamped to at least 1.
		int level = World.OwnPet?.Level ?? Mathf.Max(pet.Level, 1);
		_petLevelLabel.Text = level.ToString();
		// The helping text shows only when the level is strictly above PetAssistLevel.
		_petCombatHint.Text = Loc.T(level > PetAssistLevel ? Loc.N("Helps attack the monster you are fighting.") : Loc.N("Up to level 10 it only follows you. From level 11 it helps attack the monster you are fighting."));
		// The max is clamped to 1 so the range is never zero; for example, Hp 0 with MaxHp 0 reads
		// "0/1".
		SetPetBar(_petHpBar, _petHpText, pet.Hp, Mathf.Max(pet.MaxHp, 1));
		PetInfo p = World.OwnPet;
		if (p != null)
		{
			// Without an own pet row, the XP bar keeps whatever it last showed.
			SetPetBar(_petXpBar, _petXpText, (int)p.Cxp, Mathf.Max((int)p.CxpNext, 1));
		}
	}

	private static void SetPetBar(Godot.TextureProgressBar bar, Label text, int value, int max)
	{
		// MaxValue is set before Value because a Range clamps Value to its current max; setting
		// 350 against an old max of 1 would store 1.
		bar.MaxValue = max;
		bar.Value = value;
		text.Text = value + "/" + max;
	}

	private void SavePetWindow()
	{
		// Sends the trimmed name and the toggle state; the toast appears right after sending,
		// without waiting for a reply.
		_server.Send(new UpdatePetIntent(_petNameEdit.Text.Trim(), _petSplitXpCheck.ButtonPressed));
		Toast(Loc.T("Pet updated."));
	}

	private void ReleasePet()
	{
		// The window is hidden right after the request is sent.
		_server.Send(new ReleasePetIntent());
		// The pet is gone, so its window closes.
		if (_petWindow != null)
		{
			_petWindow.Visible = false;
		}
	}

	// The portrait's definition: a Window holding a transparent 200x250 render target
	// on the head bone at a fixed distance of 600.
	private static Def PetPortraitDef()
	{
		XNode window = new XNode { Tag = "Window" };
		XNode target = new XNode { Tag = "RenderTarget" };
		target.A["rendersize"] = "200 250";
		target.A["bonename"] = "N_Head";
		target.A["mindis"] = "600";
		target.A["maxdis"] = "600";
		target.A["bgcolor"] = "0 0 0 0";
		window.C.Add(target);
		return new Def(window, null);
	}

	// Where screenshots are saved: prints/ next to the exe in a release build,
	// project/prints in the editor.
	private static string PrintsDir()
	{
		if (!OS.HasFeature("editor"))
		{
			// Outside the editor, the folder sits beside the executable.
			return OS.GetExecutablePath().GetBaseDir().PathJoin("prints");
		}

		return ProjectSettings.GlobalizePath("res://").PathJoin("../prints").SimplifyPath();
	}

	// The framebuffer right now: wait for the frame being drawn to finish.
	private async System.Threading.Tasks.Task<Godot.Image> CaptureScreen()
	{
		// Waiting for FramePostDraw means the viewport texture holds a fully drawn frame.
		await ToSignal(RenderingServer.Singleton, RenderingServer.SignalName.FramePostDraw);
		return GetViewport().GetTexture().GetImage();
	}

	// Captures the screen and saves it as a PNG at `path`.
	private async System.Threading.Tasks.Task SaveShot(string path)
	{
		Godot.Image image = await CaptureScreen();
		// Unlike Screenshot, this saves on the calling thread.
		image.SavePng(path);
	}

	// Grabs the window and saves a timestamped PNG into prints/.
	private async void Screenshot()
	{
		// Uptime in seconds. A press within 0.5 s of the last accepted one is ignored; for
		// example, a press at 10.3 s after one at 10.0 s is dropped.
		double nowShot = Godot.Time.GetTicksMsec() / 1000.0;
		if (nowShot - _shotAt < 0.5)
		{
			return; // holding the keys
		}

		// The time is stored before the awaits, so repeats during the capture are rejected too.
		_shotAt = nowShot;
		Godot.Image image = await CaptureScreen();
		Godot.Image img = image;
		string dir = PrintsDir();
		DirAccess.MakeDirRecursiveAbsolute(dir);
		// Millisecond precision keeps shots taken in the same second apart.
		string path = dir.PathJoin("RO2_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
		// The PNG encode and write run on a pool thread, and the returned error decides which
		// message is shown.
		Godot.Error err = await System.Threading.Tasks.Task.Run(() => img.SavePng(path));
		if (err == Godot.Error.Ok)
		{
			SystemMessage(Loc.T("Photo saved successfully"), new Color(0.6f, 0.95f, 0.6f));
		}
		else
		{
			SystemMessage(Loc.F("Could not save the photo ({0})", err.ToString()), new Color(1f, 0.45f, 0.4f));
		}

		// Set only once the save has finished.
		LastShotPath = err == Godot.Error.Ok ? path : "";
	}

	/// <summary>
	/// Path of the last screenshot written (empty when that save failed).
	/// </summary>
	public string LastShotPath { get; private set; }

	// Photo mode: hides the visible CanvasLayer UI on layers 1-19 and camera render
	// layer 20 for a clean shot, and restores them on the second press.
	private void TogglePhotoMode()
	{
		_photoMode = !_photoMode;
		if (_photoMode)
		{
			foreach (Node child in GetChildren())
			{
				// Only visible layers numbered 1 to 19 are hidden and recorded, so the restore
				// shows just the layers this mode hid.
				if (child is CanvasLayer layer && layer.Visible)
				{
					int order = layer.Layer;
					if (order >= 1 && order < 20)
					{
						layer.Visible = false;
						_photoHidden.Add(layer);
					}
				}
			}

			// Bit 19 of the cull mask is render layer 20.
			Camera.CullMask &= ~(1u << 19);
		}
		else
		{
			foreach (CanvasLayer layer in _photoHidden)
			{
				// Layers freed while photo mode was on are skipped.
				if (GodotObject.IsInstanceValid(layer))
				{
					layer.Visible = true;
				}
			}

			_photoHidden.Clear();
			// Render layer 20 stays off while Talking is true.
			if (!Talking)
			{
				Camera.CullMask |= 1u << 19;
			}
		}
	}

	// Photo mode ends on its own when something else takes the screen back.
	private void TickPhotoMode()
	{
		// Any of these states ends photo mode through the toggle, which restores the layers.
		if (_photoMode && (Talking || SceneActive || _dead || ActionUiOpen()))
		{
			TogglePhotoMode();
		}
	}

	private bool InArena(Vector3 pos)
	{
		PvpZoneChanged z = World.PvpZone;
		// Inside means within Radius on X/Y and within Height on Z; for example, a centre of
		// (0,0,0), radius 10 and height 5 accept (6,8,3), since the distance is exactly 10 and |3|
		// ≤ 5.
		return z != null
			&& new Vector2(pos.X - z.Center.X, pos.Y - z.Center.Y).Length() <= z.Radius
			&& Mathf.Abs(pos.Z - z.Center.Z) <= z.Height;
	}

	/// <summary>
	/// Living mobs are always hostile; another living player is hostile only when both they and
	/// this player stand in the arena.
	/// </summary>
	private bool Hostile(EntityView v) => v != null && v.Alive &&
		(v.Kind == EntityKind.Mob
			|| (v.Kind == EntityKind.Player && v.Id != World.OwnId && InArena(_me.FeetPos) && InArena(v.Character.FeetPos)));

	private void OnOwnPvpZone(PvpZoneChanged z)
	{
		// Zero makes the next TickPvp refresh at once.
		_pvpNamesIn = 0f; // retint the names on the next tick
		if (!z.Inside)
		{
			EntityView tv = World.ViewOf(_target);
			// Leaving the zone stops pursuit of a player target.
			if (tv?.Kind == EntityKind.Player)
			{
				StopPursuit();
			}
		}
	}

	private void TickPvp(float dt)
	{
		// Counts down by dt and refreshes once it reaches zero, then waits 0.25 s.
		if ((_pvpNamesIn -= dt) > 0f)
		{
			return;
		}

		_pvpNamesIn = 0.25f;
		foreach (EntityView v in World.Views)
		{
			if (v.Kind == EntityKind.Player && v.Id != World.OwnId)
			{
				// Null clears the tint on players who are not hostile.
				v.SetNameTint(Hostile(v) ? PvpEnemyName : (System.Nullable<Color>)null);
			}
		}
	}
}
