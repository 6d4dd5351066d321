namespace RO2;

using Godot;
using RO2.Net;
using RO2.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public partial class PlayMode {
	// Destination indicator: an unshaded ring on the ground.
	void ShowDestRing(Vector3? ue) {
		// A null destination hides the ring. The ring is built once, on first use, and reused
		// afterwards.
		if (ue is not { } u) {
			if (_destRing != null) _destRing.Visible = false;
			return;
		}
		if (_destRing == null) {
			var img = Image.CreateEmpty(128, 128, false, Image.Format.Rgba8);
			for (int y = 0; y < 128; y++) for (int x = 0; x < 128; x++) {
				// r is the distance from the texture centre in half-widths, measured at pixel
				// centres. Opacity peaks at r = 0.85 and falls linearly to zero 0.07 away, so the
				// ring spans r 0.78 to 0.92; for example, r = 0.885 gives 0.5.
				float r = new Vector2(x + 0.5f - 64, y + 0.5f - 64).Length() / 64;
				float edge = 1 - Mathf.Clamp(Mathf.Abs(r - 0.85f) / 0.07f, 0, 1);
				if (edge > 0) img.SetPixel(x, y, new Color(1, 0.85f, 0.45f, edge));
			}
			img.GenerateMipmaps();
			// TopLevel keeps the ring out of the parent's transform, since its world position is
			// set directly.
			_destRing = new MeshInstance3D {
				Mesh = new PlaneMesh { Size = new Vector2(1.1f, 1.1f) },
				TopLevel = true, CastShadow = GeometryInstance3D.ShadowCastingSetting.Off, Layers = 1u << 19,
			};
			_destRing.MaterialOverride = new StandardMaterial3D {
				AlbedoTexture = ImageTexture.CreateFromImage(img),
				ShadingMode = BaseMaterial3D.ShadingModeEnum.Unshaded,
				Transparency = BaseMaterial3D.TransparencyEnum.Alpha, CullMode = BaseMaterial3D.CullModeEnum.Disabled,
			};
			AddChild(_destRing);
		}
		// The destination is map-local, so it goes through the map root's transform. The small
		// lift keeps the ring from sharing depth with the ground.
		_destRing.GlobalPosition = MapRoot.GlobalTransform * u + Vector3.Up * 0.04f;
		_destRing.Visible = true;
	}
	/// <summary>Hide the destination indicator once the walk to it is over.</summary>
	void TickDestRing() {
		if (_destRing is { Visible: true } && _moveTo == null) _destRing.Visible = false;
	}

	void OnOwnSat(int kind) {
		// Only kind 4, and a stand while at kind 4, are handled; any other kind is ignored.
		if (kind == 4) {
			StopPursuit(); _moveTo = null; _autoForward = false;
			// Transition reads the old _sitting, so it must run before the field is updated.
			PlayOwnOnce(SitPose.Transition(_sitting, kind));
			_sitting = kind;
			// The gesture timer restarts with every sit.
			_gestureIn = SitPose.NextGesture();
		} else if (kind == 0 && _sitting == 4) {
			// Player-initiated stand.
			PlayOwnOnce(SitPose.Transition(_sitting, 0));
			_standingUp = true; _sitting = 0;   // play the stand before walking
		}
	}

	DropView NearestDrop(float maxDist) {
		DropView hit = null;
		float best = maxDist;
		foreach (var view in World.Drops) {
			var d = view.FeetPos - _me.FeetPos;
			float dist = new Vector2(d.X, d.Y).Length();
			// The drop just picked up is skipped until _pickedUntil passes. Distance is measured
			// in X/Y only, since Z is height, and must be strictly under maxDist.
			if (view.DropId == _pickedDrop && Time.GetTicksMsec() / 1000.0 < _pickedUntil) continue;
			if (dist < best) { hit = view; best = dist; }
		}
		return hit;
	}

	/// <summary>Use an inventory item - or, for a capturing capsule, arm it against the target.</summary>
	public void UseItem(int itemId) {
		if (_dead) return;
		// Capture items are checked before Augeo ones and never send a use. They only arm
		// _pendingCapture against a live mob target.
		if (World.ItemInfo.TryGetValue(itemId, out var info) && info.Details.Capture) {
			var t = World.ViewOf(_target);
			if (t == null || t.Kind != EntityKind.Mob || !t.Alive) {
				Toast(Loc.T("Select a target first.")); return;
			}
			_pendingCapture = itemId;
			return;
		}
		// Augeo items start the augment flow instead of being used directly.
		if (World.ItemInfo.TryGetValue(itemId, out var augeoItem) && augeoItem.Details.Auge != 0) {
			BeginAuge(itemId, augeoItem.Details.Auge);
			return;
		}
		_server.Send(new UseItemIntent(itemId));
	}

	/// <summary>Emergency heal hotkey: the first healing potion in the bag, no questions asked.</summary>
	public void QuickHeal() {
		foreach (int id in QuickHealItems)
			if (World.Inventory.ContainsKey(id)) { UseItem(id); return; }
		Toast(Loc.T("You have no healing potion."));
	}

	void OnOwnUsedItem(int itemId) {
		// The use animation plays only when the action state is free and the body is grounded and
		// not moving.
		if (!_act.Free || _moving || _airborne) return;
		PlayAct(AnimAct.Item, "NM_G_CMN_UseStart01", 0.1f);
	}

	void OnObtained(string name, int count, int icon) =>
		Toast(count > 1 ? Loc.F("Obtained: {0} x{1}", name, count) : Loc.F("Obtained: {0}", name));

	void ToggleInventory() { _inven.Visible = !_inven.Visible; RebuildInventory(); }

	void RebuildInventory() {
		if (!_inven.Visible) return;
		var all = new List<KeyValuePair<int, (string name, int icon, int count)>>(World.Inventory);
		// The page count rounds up, with a minimum of one, so an empty bag shows 1/1. _invPage is
		// then clamped in case items vanished since the last rebuild.
		int pages = Math.Max(1, (all.Count + InvPageSize - 1) / InvPageSize);
		_invPage = Math.Clamp(_invPage, 0, pages - 1);
		_inven.SetText("page_number", $"{_invPage + 1}/{pages}");
		int s = -1;
		foreach (var slot in InvenSlots(_inven)) {
			s++;
			int i = _invPage * InvPageSize + s;
			var nameL = slot.Texts.GetValueOrDefault("Name");
			// Slots past the end are fully reset, tooltip callback included, so no stale item
			// lingers from an earlier page.
			if (i >= all.Count) {
				slot.Set(null);
				slot.Id = 0;
				slot.TooltipText = "";
				slot.Tip = null;
				if (nameL != null) nameL.Text = "";
				continue;
			}
			var (id, (name, icon, count)) = all[i];
			slot.Set(ItemIcons.Load(icon), count);
			slot.Id = id;
			if (nameL != null) {
				nameL.Text = name;
				bool wearable = World.ItemInfo.TryGetValue(id, out var info) && info.Details.Part > 0;
				nameL.AddThemeColorOverride("font_color", wearable ? EquipGreen : Colors.White);
			}
			// The precedence is trade, bank, mail, then shop sell. The hint is captured at rebuild
			// time, so the tooltip shows the mode in force at the last rebuild.
			slot.TooltipText = (TradeTip() ?? BankTip() ?? MailTip() ?? ShopSellTip(id)) is { } tipMsg ? name + "\n" + tipMsg
				: name + "\nRight-click: use";
			// The rich tooltip.
			int tipId = id; string hint = TradeTip() ?? BankTip() ?? MailTip() ?? ShopSellTip(id);
			slot.Tip = () => ItemTip(tipId, hint);
		}
	}

	/// <summary>Open straight to the inventory tab, rebuilt - used by trades, the bank and mail.</summary>
	public void OpenInventory() { _inven.Visible = true; RebuildInventory(); }

	/// <summary>The R2 item info panel: icon + name + job levels + weight/type + the
	/// stat lines and the star of the original tooltip: Durability with its bar.</summary>
	Control ItemTip(int itemId, string hint = null) {
		// Unknown item ids yield null, so callers get no rich tooltip.
		if (!World.ItemInfo.TryGetValue(itemId, out var info)) return null;
		var d = info.Details;
		bool equip = d.Part > 0;
		var (panel, box) = TipPanel();

		var header = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		header.AddThemeConstantOverride("separation", 8);
		header.AddChild(TipIcon($"res://assets/ui/item_icon/{info.Icon}.dds"));
		var nameL = TipText(info.Name, equip ? EquipGreen : Colors.White, 13);
		nameL.SizeFlagsVertical = Control.SizeFlags.ShrinkBegin;
		header.AddChild(nameL);
		box.AddChild(header);

		if (equip || d.Type == 1) {
			var row = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
			var clv = TipText(d.ReqClv > 0 ? Loc.F("CLV {0} Required", d.ReqClv) : "", Colors.White);
			clv.SizeFlagsHorizontal = Control.SizeFlags.ExpandFill;
			row.AddChild(clv);
			row.AddChild(TipText(Loc.T(equip ? PartNames.GetValueOrDefault(d.Part, Loc.N("Equipment")) : Loc.N("Consumable")), Colors.White));
			box.AddChild(row);
		}

		// Job restrictions, red when they exclude your job.
		if (d.Jobs.Length > 0)
			box.AddChild(TipText(Loc.F("Job: {0}", string.Join(", ", d.Jobs)),
				World.OwnStats != null && Array.IndexOf(d.Jobs, World.OwnStats.Job) < 0 ? CantTrade : Colors.White));
		if (d.NoTrade && d.Type != 3)
			box.AddChild(TipText(Loc.T("This item can't be traded."), CantTrade));
		// Consumables: the row-form cooldown sits under the trade line, before the stats.
		if (d.Type == 1 && d.Cooldown > 0) {
			box.AddChild(TipLine());
			// Under one second shows tenths; otherwise it shows the rounded seconds, split into
			// minutes at 60. For example, 0.5 gives 0.5Sec, 45.4 gives 45Sec, 90 gives 1Min30Sec,
			// and 59.6 rounds to 60, giving 1Min0Sec.
			int s = Mathf.RoundToInt(d.Cooldown);
			box.AddChild(TipText(d.Cooldown < 1 ? Loc.F("Cooldown time : {0}Sec", d.Cooldown.ToString("0.0", Inv))
				: s >= 60 ? Loc.F("Cooldown time : {0}Min{1}Sec", s / 60, s % 60)
				: Loc.F("Cooldown time : {0}Sec", s), Colors.White));
		}

		if (equip) {
			// Stats and durability are one block - only separated when there's something to show.
			if (d.Stats != "" || d.MaxDur > 0) {
				box.AddChild(TipLine());
				if (d.Stats != "") box.AddChild(TipRich(d.Stats));
				// An item without a wear entry counts as being at full durability.
				if (d.MaxDur > 0) box.AddChild(TipDurability(World.Wear.GetValueOrDefault(itemId, d.MaxDur), d.MaxDur));
				if (d.MaxDur > 0 && World.Wear.GetValueOrDefault(itemId, d.MaxDur) == 0)
					box.AddChild(TipText(Loc.T("Broken: no effect until repaired at a Blacksmith."), CantTrade));
			}
		}
		// The flavor text gets its own line.
		if (d.Desc != "") { box.AddChild(TipLine()); box.AddChild(TipRich(d.Desc)); }
		// The row under the flavor: what the right-click does.
		if (hint != null) { box.AddChild(TipLine()); box.AddChild(TipText(hint, new Color(1, 0.85f, 0.4f))); }
		return panel;
	}

	/// <summary>The active skill info panel: icon + name + level + type + cast/cooldown
	/// and the working weapon list.</summary>
	static Control SkillTip(SkillInfo s) {
		var (panel, box) = TipPanel();
		var header = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		header.AddThemeConstantOverride("separation", 8);
		header.AddChild(TipIcon($"res://assets/ui/skill_icon/{s.Icon}.dds"));
		var text = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore, SizeFlagsVertical = Control.SizeFlags.ExpandFill };
		text.AddChild(TipText($"{s.Name} LV {s.Level}", EquipGreen, 13));
		var typeL = TipText(Loc.T(s.Type == 1 ? Loc.N("Basic Attack")
			: s.Type == 2 ? Loc.N("Passive Skill") : Loc.N("Active Skill")), Colors.White);
		typeL.SizeFlagsVertical = Control.SizeFlags.Expand | Control.SizeFlags.ShrinkEnd;
		text.AddChild(typeL);
		header.AddChild(text);
		box.AddChild(header);
		if (s.Type != 2) {
			box.AddChild(TipText(s.Cast > 0 ? Loc.F("Cast time : {0}Sec", s.Cast.ToString("0.00", Inv)) : Loc.T("Cast time : Instant"), Colors.White));
			box.AddChild(TipText(Loc.F("Cooldown time : {0}Sec", s.Cooldown.ToString("0.00", Inv)), Colors.White));
			// Range is divided by 100 for display; for example, 350 reads as 0.01 ~ 3.50m.
			if (s.Range > 0) box.AddChild(TipText(Loc.F("Range : 0.01 ~ {0}m", (s.Range / 100f).ToString("0.00", Inv)), Colors.White));
		}
		if (s.Weapons is { Length: > 0 } w) {
			box.AddChild(TipLine());
			var names = new List<int>(w);
			// This sorts ascending with 0 forced last; for example, [0, 5, 2] becomes [2, 5, 0].
			names.Sort((a, b) => a == 0 ? 1 : b == 0 ? -1 : a.CompareTo(b));   // "No weapon" goes last
			// The entry count, not the distinct ids, is compared to WeaponNames.Length. Ids
			// outside the table show as "?".
			box.AddChild(TipText(names.Count >= WeaponNames.Length ? Loc.T("All weapons")
				: string.Join("/", names.ConvertAll(i => i >= 0 && i < WeaponNames.Length ? Loc.T(WeaponNames[i]) : "?")), Colors.White));
		}
		if (s.Sp > 0) { box.AddChild(TipLine()); box.AddChild(TipText(Loc.F("SP {0} Consumed", s.Sp), Colors.White)); }
		if (s.Desc != "") { box.AddChild(TipLine()); box.AddChild(TipRich(s.Desc)); }
		return panel;
	}

	/// <summary>The plain panel every tooltip shares: charcoal fill, grey 1px border, white text.</summary>
	static (PanelContainer panel, VBoxContainer box) TipPanel() {
		var panel = new PanelContainer { MouseFilter = Control.MouseFilterEnum.Ignore, CustomMinimumSize = new Vector2(250f, 0) };
		panel.AddThemeStyleboxOverride("panel", new StyleBoxFlat {
			BgColor = new Color(0.05f, 0.05f, 0.05f, 0.9f),
			BorderColor = TipGrey, BorderWidthLeft = 1, BorderWidthTop = 1,
			BorderWidthRight = 1, BorderWidthBottom = 1,
			CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
			ContentMarginLeft = 8, ContentMarginRight = 8, ContentMarginTop = 6, ContentMarginBottom = 8,
		});
		var box = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		box.AddThemeConstantOverride("separation", 4);
		panel.AddChild(box);
		return (panel, box);
	}

	static Label TipText(string text, Color color, int size = 12) {
		var l = new Label { Text = text, MouseFilter = Control.MouseFilterEnum.Ignore };
		l.AddThemeFontSizeOverride("font_size", size);
		l.AddThemeColorOverride("font_color", color);
		return l;
	}

	/// <summary>A thin 1px rule between the tooltip's sections.</summary>
	static Control TipLine() => new ColorRect {
		Color = new Color(0.4f, 0.4f, 0.4f, 0.8f),
		CustomMinimumSize = new Vector2(0, 1),
		MouseFilter = Control.MouseFilterEnum.Ignore,
	};

	/// <summary>The small boxed item icon the tooltips lead with: pale fill, thin grey
	/// border, so pale frames keep their shape against the charcoal panel.</summary>
	static Control TipIcon(string path) {
		var panel = new PanelContainer { MouseFilter = Control.MouseFilterEnum.Ignore, CustomMinimumSize = new Vector2(64, 64) };
		panel.AddThemeStyleboxOverride("panel", new StyleBoxFlat {
			BgColor = new Color(0.85f, 0.85f, 0.85f, 1),
			BorderColor = new Color(0.55f, 0.55f, 0.55f, 1), BorderWidthLeft = 2, BorderWidthTop = 2,
			BorderWidthRight = 2, BorderWidthBottom = 2,
			CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4,
			ContentMarginLeft = 4, ContentMarginRight = 4, ContentMarginTop = 4, ContentMarginBottom = 4,
		});
		panel.AddChild(new TextureRect {
			Texture = ResourceLoader.Exists(path) ? GD.Load<Texture2D>(path) : null,
			MouseFilter = Control.MouseFilterEnum.Ignore,
			ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
			StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
		});
		return panel;
	}

	/// <summary>Stat text in its own colours instead of the tooltip's flat white.
	/// The game's own color tags map to BBCode colours, and untagged text gets
	/// escaped brackets and its HP/SP ranges coloured in.</summary>
	static RichTextLabel TipRich(string text) {
		// Order matters here. HP/SP ranges are wrapped in FREE tags first, then literal '[' is
		// escaped, then the tags become BBCode, so the only live BBCode brackets are the ones this
		// method writes. Text that already has FREE tags gets no extra colouring.
		if (!text.Contains("<FREE")) {   // tagged text keeps its own colours
			text = System.Text.RegularExpressions.Regex.Replace(text, @"\d+\s*~\s*\d+\s*HP", "<FREE color=FF80FF00>$0</FREE>");
			text = System.Text.RegularExpressions.Regex.Replace(text, @"\d+\s*~\s*\d+\s*SP", "<FREE color=FF21C1FE>$0</FREE>");
		}
		text = text.Replace("[", "[lb]");
		// The eight hex digits are ARGB, and the first pair is dropped, so color=FF80FF00 becomes
		// [color=#80FF00]. An optional 0x prefix is accepted.
		text = System.Text.RegularExpressions.Regex.Replace(text, @"<FREE color=(?:0x)?[0-9a-fA-F]{2}([0-9a-fA-F]{6})>", "[color=#$1]");
		text = System.Text.RegularExpressions.Regex.Replace(text, @"</FREE>", "[/color]");
		var l = new RichTextLabel {
			BbcodeEnabled = true, FitContent = true, ScrollActive = false,
			MouseFilter = Control.MouseFilterEnum.Ignore, Text = text,
			CustomMinimumSize = new Vector2(250f, 0), AutowrapMode = TextServer.AutowrapMode.WordSmart,
		};
		l.AddThemeFontSizeOverride("normal_font_size", 12);
		l.AddThemeColorOverride("default_color", Colors.White);
		return l;
	}

	/// <summary>The tooltip's Durability block: label, then a bar with
	/// the current/max count laid over it in dark text.</summary>
	static Control TipDurability(int cur, int max) {
		var row = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		row.AddThemeConstantOverride("separation", 6);
		row.AddChild(TipText(Loc.T("Durability"), Colors.White));
		var bar = new ProgressBar {
			MinValue = 0, MaxValue = max, Value = cur, ShowPercentage = false,
			MouseFilter = Control.MouseFilterEnum.Ignore,
			CustomMinimumSize = new Vector2(140f, 14), SizeFlagsVertical = Control.SizeFlags.ShrinkCenter,
		};
		bar.AddThemeStyleboxOverride("background", new StyleBoxFlat { BgColor = new Color(0.2f, 0.2f, 0.2f, 1) });
		bar.AddThemeStyleboxOverride("fill", new StyleBoxFlat {
			BgColor = cur * 4 < max ? new Color(0.9f, 0.35f, 0.3f, 1) : new Color(0.93f, 0.85f, 0.68f, 1) });
		var l = TipText($"{cur} / {max}", new Color(0.15f, 0.12f, 0.08f, 1), 11);
		l.HorizontalAlignment = HorizontalAlignment.Center;
		// The count label fills the bar, so its centred text lies over the bar.
		l.SetAnchorsPreset(Control.LayoutPreset.FullRect);
		bar.AddChild(l);
		row.AddChild(bar);
		return row;
	}

	/// <summary>The selectable jobs: Novice and those of the player's own race, minus the current one.</summary>
	(string name, int job)[] JobChoices() =>
		(World.OwnLook?.Race == RaceEllr ? EllrJobs : NormanJobs).Prepend(NoviceJob)
			.Where(j => Loc.T(j.name) != World.OwnStats?.Job).ToArray();

	/// <summary>The R2 job changer: pick a job (Novices of job level 5+ only), then
	/// unequip the carried items whose job restrictions don't match the new one.</summary>
	void ShowJobs(int npc) {
		var jobs = JobChoices();
		var opts = jobs.Select(j => Loc.T(j.name)).Append(Loc.T("Return")).ToArray();
		ShowNpcList(Loc.T("Which job do you want?\nNovices of job level 5 or higher can change jobs."), opts, i => {
			// The extra Return entry sits at index jobs.Length, so only real jobs send a request.
			// The box closes either way.
			if (i < jobs.Length) _server.Send(new ChangeJobIntent(npc, jobs[i].job));
			CloseNpcBox();
		});
	}

	// In combat the air animations swap for their combat counterpart where one exists.
	string AnimJump => AirAnim("Jump01");
	string AnimFall => AirAnim("FallDown01");
	string AnimLand => AirAnim("Land01");
	string AirAnim(string what) =>
		_combat <= 0 ? "NM_G_CMN_" + what :
		AnimOr(CombatAnim(what), "NM_G_CMN_" + what);

	void Jump() {
		if (_sitting != 0) { StandUp(true); return; }   // sitting up is the first press
		// No second jump mid-air, none while swimming, none from the mid-jump window,
		// and none without ground to take off from: the body must not bob forever.
		if (_airborne || _dead || _swimming || _jumpReady > 0 || GroundRay(MapRoot.GlobalTransform * _me.FeetPos).Count == 0) return;
		// Mid-action: the hop is held and fires when the action cuts itself short.
		if (!_act.ActionCuts) { _jumpBuffer = JumpBufferTime; return; }
		_jumpBuffer = 0;
		SendPosition();   // the server must be standing where we take off from
		_server.Send(new JumpIntent());
		_airborne = true;
		_vz = JumpSpeed;
		_airVel = _moveVel;   // keep the heading run at takeoff: momentum jump
		_jumpReady = JumpCooldown;
		PlayAir(AnimJump, 1.032258f, AnimAct.Air);   // AniClip.Jump's 31-frame ramp
	}

	/// <summary>The buffered hop fires the moment its action window opens (R2ue's
	/// cancel windows, reduced to 'the action is done').</summary>
	void TickJumpBuffer(float dt) {
		// Jump clears the buffer only when it actually takes off. If it refuses, the buffer simply
		// counts down to zero.
		if (_jumpBuffer <= 0) return;
		_jumpBuffer -= dt;
		if (_act.ActionCuts) Jump();
	}

	// Vertical motion: gravity integrates the client-side Z between WalkVelocity ticks,
	// and landing re-seeds from the server's next ground height - the same thing the
	// ground snaps do between heartbeats, so flat-ground hops still land exactly flush.
	void UpdateVertical(float dt) {
		// _jumpReady keeps counting below zero; Jump only tests it against zero.
		_jumpReady -= dt;
		if (!_airborne && !_swimming) {
			float? gap = GapBelow();
			// Only a measured gap over StepDown starts a fall here. A null gap, meaning no ground
			// hit at all, doesn't.
			if (gap != null && gap > StepDown) {   // a ledge or a box edge: step off it
				_airborne = true;
				_vz = 0;
				_airVel = _moveVel;   // stepping off a ledge keeps the heading
				PlayFall();
			}
		}
		if (!_airborne) { SettleVertical(dt); return; }
		_vz -= Gravity * dt;
		var t = Character.Position; t.Z += _vz * dt; Character.Position = t;
		_dirty = true;
		if (_vz > 0) return;   // still rising: nothing to land on yet
		float? cur = SwimLevel(_me.FeetPos);   // the water column catches the drop first
		// Inside a water column the fall ends at the swim level, and the ground check is skipped.
		if (cur is { } deep) { if (_me.FeetPos.Z <= deep) Land(); return; }
		float? g = GapBelow();
		// A null gap, meaning no ground under the feet, keeps the body falling.
		if (g is { } d && d <= 0) Land();
	}

	/// <summary>Jump steering: directional control in the air, air_accel-limited.</summary>
	void AirMove(Vector3 wish, float dt) {
		_airVel += wish * AirAccel * dt;
		// Air speed is capped at the sprint speed, RunSpeed * SprintFactor.
		if (_airVel.Length() > RunSpeed * SprintFactor)
			_airVel = _airVel.Normalized() * RunSpeed * SprintFactor;
		var step = _airVel * dt;
		if (step.LengthSquared() < 1e-6f) return;
		var f = Character.Transform;
		// Hitting an obstacle zeroes the air velocity instead of sliding along it.
		if (Blocked(f.Origin, step)) { _airVel = Vector3.Zero; return; }
		f.Origin = SlideAroundEntities(f.Origin + step);
		Character.Transform = f;
		_dirty = true;
	}

	/// <summary>How far the feet sit above the ground under them, or null where the
	/// ground doesn't reach the body at all (open air).</summary>
	float? GapBelow() {
		var ground = MapRoot.GlobalTransform;
		var g = GroundRay(ground * _me.FeetPos);
		if (g.Count == 0) return null;
		// The hit point goes back into map space before heights are compared. A positive result
		// means the feet are above the ground; zero or less means touching or below.
		return _me.FeetPos.Z - (ground.AffineInverse() * (Vector3)g["position"]).Z;
	}
}
