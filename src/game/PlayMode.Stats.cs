/*
 * Drives the player's stat-facing UI and local sprint model. It builds weapon slot lines and their
 * hover tooltips, and simulates stamina each frame while the server's stamina reports can only
 * pull the value down. It also runs the status window, where stat points pile up in _pendingStats
 * until Confirm sends one AllocateStatsIntent, and a fresh StatsChanged clears that plan.
 * Experience numbers show only as a shared hover label fed by strings cached in OnOwnStats. Supply
 * exchanges go OnSupplyOpened, then ShowSupplyList, then ShowSupplyTrade, with _supplyOpen marking
 * a live session.
 */
using Godot;
using RO2.Net;
using RO2.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace RO2;

public partial class PlayMode : Node
{
	/// <summary>
	/// A null weapon clears the icon, texts and tooltip. The tip is stored as a lambda, so the
	/// tooltip panel is only built when the slot asks for it.
	/// </summary>
	void FillWeaponLine(UiSlot line, WeaponInfo w)
	{
		line.Set(w != null ? WeaponIconSquare(w) : null, "");
		if (line.Texts.GetValueOrDefault("Name") is { } name) name.Text = w?.Name ?? "";
		if (line.Texts.GetValueOrDefault("Level") is { } level)
		{
			level.Text = w != null ? $"WLV:{w.Level}" : "";
			level.HorizontalAlignment = HorizontalAlignment.Right;
			level.Size = new Vector2(70, 16);
			// The 70 px label ends 6 px inside the slot's right edge and leaves 1 px below it; in
			// a 200x40 slot it sits at (124, 23).
			level.Position = new Vector2(line.Size.X - 76, line.Size.Y - 17);
		}
		line.TooltipText = w?.Name ?? "";
		line.Tip = w != null ? () => WeaponTip(w) : null;
	}

	/// <summary>
	/// Builds a header with the icon (or a 48x48 spacer), name, a level bar and kind, then
	/// speed/range and attack rows. Durability and upgrade notices are added only when they apply.
	/// The weapon must not be null because its fields are read directly.
	/// </summary>
	Control WeaponTip(WeaponInfo w)
	{
		var (panel, box) = TipPanel();
		var head = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		head.AddThemeConstantOverride("separation", 8);
		var icon = WeaponIconSquare(w);
		head.AddChild(icon == null ? new Control { CustomMinimumSize = new Vector2(48, 48) } : TipIconTex(icon));
		var info = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore, SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
		info.AddThemeConstantOverride("separation", 2);
		info.AddChild(TipText(w.Name, Colors.White, 13));
		var level = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		level.AddThemeConstantOverride("separation", 6);
		level.AddChild(TipText($"Lv {w.Level}", Colors.White, 12));
		// XpNext of zero or less means the top level: the text reads MAX and the bar is drawn full
		// as 1/1. Xp 150 with XpNext 600 gives "150/600 (25.00%)".
		string xp = w.XpNext <= 0 ? "MAX" : $"{w.Xp}/{w.XpNext} ({(100.0 * w.Xp / w.XpNext).ToString("0.00", Inv)}%)";
		level.AddChild(TipBar(w.XpNext > 0 ? w.Xp : 1, w.XpNext > 0 ? w.XpNext : 1, xp, new Color(0.55f, 0.75f, 0.95f)));
		info.AddChild(level);
		info.AddChild(TipText(w.KindName, Colors.White, 12));
		head.AddChild(info);
		box.AddChild(head);
		box.AddChild(TipLine());
		var speed = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		var interval = TipText(Loc.F("Attack Speed : {0}", w.Interval.ToString("0.0", Inv)), Colors.White, 12);
		interval.SizeFlagsHorizontal = Control.SizeFlags.ExpandFill;
		speed.AddChild(interval);
		// Range is divided by 100 and shown with at most one decimal, so 250 gives "2.5" and 300
		// gives "3".
		speed.AddChild(TipText(Loc.F("Attack Range : {0}", (w.Range / 100f).ToString("0.#", Inv)), Colors.White, 12));
		box.AddChild(speed);
		box.AddChild(TipText(w.Type == WeaponType.DampFlinte ? $"P. Ranged Attack {w.MinAtk} - {w.MaxAtk}" : $"P. Attack {w.MinAtk} - {w.MaxAtk}", Colors.White, 12));
		if (w.MaxDur > 0)
		{
			box.AddChild(TipLine());
			box.AddChild(TipDurability(w.Dur, w.MaxDur));
			if (w.Dur == 0) box.AddChild(TipText(Loc.T("Broken: no attack until repaired at a Blacksmith."), CantTrade, 12));
		}
		if (w.Ready)
		{
			box.AddChild(TipLine());
			box.AddChild(TipText(Loc.T("Ready to grow: visit a Blacksmith to upgrade it."), EquipGreen, 12));
		}
		return panel;
	}

	/// <summary>
	/// The max is floored at 1 so a zero max still gives the bar a range, and the value is capped
	/// at the max. The text is a centered label stretched over the whole bar.
	/// </summary>
	static Control TipBar(long cur, long max, string text, Color fill)
	{
		var bar = new ProgressBar
		{
			MinValue = 0, MaxValue = Math.Max(1L, max), Value = Math.Min(cur, max), ShowPercentage = false,
			MouseFilter = Control.MouseFilterEnum.Ignore, CustomMinimumSize = new Vector2(150, 14), SizeFlagsVertical = Control.SizeFlags.ShrinkCenter
		};
		bar.AddThemeStyleboxOverride("background", new StyleBoxFlat { BgColor = new Color(0.2f, 0.2f, 0.2f) });
		bar.AddThemeStyleboxOverride("fill", new StyleBoxFlat { BgColor = fill });
		var label = TipText(text, new Color(0.08f, 0.08f, 0.1f), 11);
		label.HorizontalAlignment = HorizontalAlignment.Center;
		label.SetAnchorsPreset(Control.LayoutPreset.FullRect);
		bar.AddChild(label);
		return bar;
	}

	static Control TipIconTex(Texture2D tex) => new TextureRect
	{
		Texture = tex, CustomMinimumSize = new Vector2(48, 48), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
		StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered, MouseFilter = Control.MouseFilterEnum.Ignore
	};

	/// <summary>
	/// A server report can lower the local stamina but never raise it, since regeneration is done
	/// locally in TickStamina. The max is floored at 1 so the gauge's division can never be by
	/// zero.
	/// </summary>
	void OnOwnStamina(float value, float max) {
		_staminaMax = Math.Max(1f, max);
		_stamina = Math.Min(_stamina, value);
		if (_stamina <= 0f) _exhausted = true;
	}

	/// <summary>
	/// Runs each frame. Sprinting drains stamina and resets the idle timer. Any other frame adds to
	/// the idle timer, and regeneration starts only once that timer reaches StaminaRegenDelay. Once
	/// exhausted, sprint stays blocked until stamina climbs back to StaminaRecover, not merely
	/// above zero.
	/// </summary>
	void TickStamina(float dt, bool moving, bool typing) {
		// Server: running drains 20/s and only while the walk command repeats; newly measured,
		// 25/s back after 0.8 s off or 0, and a spent bar comes back to life at 25.
		bool want = ActionMode && moving && !typing && !_swimming && !_dead && (KeyBindings.Held("run") || _testSprint);
		// While airborne the previous sprint state is kept, so a jump can neither start nor stop a
		// sprint.
		if (_airborne) want = _sprinting;
		_sprinting = want && !_exhausted && _stamina > 0f;
		if (_sprinting) {
			_stamina = Math.Max(0f, _stamina - SprintDrain * dt);
			_staminaIdle = 0f;
			if (_stamina <= 0f) _exhausted = true;
		} else if ((_staminaIdle += dt) >= StaminaRegenDelay)
			_stamina = Math.Min(_staminaMax, _stamina + StaminaRegen * dt);
		if (_exhausted && _stamina >= StaminaRecover) _exhausted = false;
		// The ramp climbs across a fifth of a second.  The eased factor drops
		// through the hit stop so the slowdown is felt, not just the timer.
		_sprintRamp = _sprinting ? Math.Min(1f, _sprintRamp + dt / SprintRampTime) : 0f;
		// Hit stop overrides everything. During an active action or in the air the scale is held
		// at 1. Otherwise it moves toward SprintFactor at 4 units per second, so going from 1 to
		// 1.5 takes 0.125 s.
		float factor = HitStopping(dt) ? HitStopScale
			: _act.Active || _airborne ? 1f : Mathf.MoveToward(_me.Player.SpeedScale, SprintFactor, dt * 4f);
		// The assignment happens only when the value changes.
		if (_me.Player.SpeedScale != factor) _me.Player.SpeedScale = factor;
		UpdateStaminaBar();
	}

	/// <summary>
	/// The ramp interpolates linearly between 1 and SprintMul: a ramp of 0.5 with a multiplier of
	/// 1.6 gives 1.3.
	/// </summary>
	float SprintFactor => 1f + (SprintMul - 1f) * _sprintRamp;

	void BuildStaminaGauge(UiLayer layer) =>
		_staminaGauge = MakeGauge(layer, "StaminaGauge", HudGauge.Glyph.Bolt, new Color(1f, 0.78f, 0.16f), new Color(1f, 0.93f, 0.45f));

	/// <summary>
	/// The gauge shows only while stamina is more than 0.1 below max and the player is alive, and
	/// it is passed the exhausted flag.
	/// </summary>
	void UpdateStaminaBar() =>
		ShowGauge(_staminaGauge, _stamina / _staminaMax, _exhausted, _stamina < _staminaMax - 0.1f && !_dead);

	/// <summary>Test launchers' sprint check: after 3 s, walk 2 s, sprint 2 s, keep sprinting 4 s more,
	/// then stand 2 s; speed and stamina print after each step.  shot saves a frame after the
	/// first sprint.</summary>
	public async void TestSprint(string shot) {
		// Counts server corrections and stamina messages through World events for the summary
		// line. The handlers are removed at the end so they do not outlive the test.
		int corrections = 0, fromServer = 0;
		float lastServer = -1f;
		System.Action<Vector3, float> onCorrect = (_, _) => ++corrections;
		System.Action<float, float> onStamina = (_, _) => ++fromServer;
		World.Corrected += onCorrect;
		World.OwnStamina += onStamina;
		// Each timer passes true for processing always, so the steps keep advancing even while the
		// tree is paused.
		await ToSignal(GetTree().CreateTimer(3.0, true), SceneTreeTimer.SignalName.Timeout);
		// Starts a stride and polls every 0.1 s, storing the local _stamina in lastServer on each
		// poll. When the stride completes it returns the value Player_StrideTest yields.
		async Task<float> Ramp(double seconds, bool wantSprint) {
			var run = Player_StrideTest(seconds, wantSprint);
			while (!run.IsCompleted) {
				lastServer = _stamina;
				await ToSignal(GetTree().CreateTimer(0.1, true), SceneTreeTimer.SignalName.Timeout);
			}
			return await run;
		}
		float normal = await Ramp(2.0, false);
		Godot.GD.Print($"[teste] corrida: normal {normal / 2f:0}/s (esperado ~{RunSpeed:0}), stamina {_stamina:0}");
		float running = await Ramp(2.0, true);
		Godot.GD.Print($"[teste] corrida: correndo {running / 2f:0}/s (esperado ~{RunSpeed * SprintMul:0}), stamina {_stamina:0} (esperado ~{60f:0}), " +
			$"perna x{_me.Player.SpeedScale:0.0}, barra visivel={_staminaGauge?.IsVisibleInTree()} \"{_staminaGauge?.Label}\"");
		// An empty shot name skips the screenshot.
		if (shot != "") { await SaveShot(shot); }
		float burst = await Ramp(4.0, true);
		Godot.GD.Print($"[teste] corrida: +4 s segurando -> esgotada={_exhausted}, stamina {_stamina:0}, ultimos {burst / 4f:0}/s (parte correndo, parte normal)");
		// Standing still the bar creeps back: 25/s after 0.8 s of stopping.
		_testSprint = false; AutoInput = Vector2.Zero;
		await ToSignal(GetTree().CreateTimer(2.0, true), SceneTreeTimer.SignalName.Timeout);
		Godot.GD.Print($"[teste] corrida: parado 2 s -> stamina {_stamina:0} (recupera {25f:0}/s desde que esgotou), esgotada={_exhausted}, " +
			$"perna x{_me.Player.SpeedScale:0.0}; servidor mandou {fromServer} vezes (ultimo {lastServer:0}); correcoes {corrections}");
		World.Corrected -= onCorrect;
		World.OwnStamina -= onStamina;
	}
	/// <summary>
	/// Pushes forward input (negative y) and the sprint wish, waits the given time, and returns the
	/// real elapsed seconds measured from microsecond ticks.
	/// </summary>
	async Task<float> Player_StrideTest(double seconds, bool wantSprint) {
		ulong t0 = Time.GetTicksUsec();
		AutoInput = new Vector2(0f, -1f); _testSprint = wantSprint;
		await ToSignal(GetTree().CreateTimer(seconds, true), SceneTreeTimer.SignalName.Timeout);
		return (float)((Time.GetTicksUsec() - t0) / 1e6);
	}

	/// <summary>
	/// Opens the status window hidden, adds the LUK row, and wires plus/minus for five stats.
	/// Confirm sends the pending points only when at least one is pending, then clears them. Cancel
	/// just clears them.
	/// </summary>
	void BuildStatusWindow(UiLayer layer)
	{
		_status = layer.Open("w_status");
		_status.Visible = false;
		// LUK shows only while allocating: the edit tab gets a sixth row for it.
		foreach (var key in new[] { "guild_name", "guild_position", "homepoint_name", "stp_parameter_add" }) _status.SetText(key, "");
		var edit = _status.Get<Control>("stp_edit_tab");
		AddLukRow(edit);
		for (int i = 0; i < 5; i++)
		{
			// The loop index is copied so each button's lambda captures its own stat; capturing i
			// directly would leave every handler seeing 5.
			int stat = i;
			if (edit.FindChild(StatKeys[i] + "_plus", true, false) is BaseButton plus) plus.Pressed += () => ChangePending(stat, +1);
			if (edit.FindChild(StatKeys[i] + "_minus", true, false) is BaseButton minus) minus.Pressed += () => ChangePending(stat, -1);
		}
		if (edit.FindChild("button_confirm", true, false) is BaseButton confirm)
			confirm.Pressed += () =>
			{
				// The five pending counts are sent in StatKeys order.
				if (_pendingStats.Sum() > 0) _server.Send(new AllocateStatsIntent(_pendingStats[0], _pendingStats[1], _pendingStats[2], _pendingStats[3], _pendingStats[4]));
				Array.Clear(_pendingStats);
				RefreshPending();
			};
		if (edit.FindChild("button_cancel", true, false) is BaseButton cancel)
			cancel.Pressed += () =>
			{
				Array.Clear(_pendingStats);
				RefreshPending();
			};
	}

	/// <summary>Duplicates the INT row into a LUK row ("luc_") and lays the five stat rows out 22 px
	/// apart from y 30, the +/- buttons 3 px higher.</summary>
	static void AddLukRow(Control page)
	{
		// Each int_ field is duplicated as a luc_ sibling under the same parent; fields that are
		// not found are skipped.
		var fields = new[] { "title", "parameter_add", "minus", "plus" };
		foreach (var f in fields)
		{
			if (page.FindChild("int_" + f, true, false) is not Control src) continue;
			if (src.Duplicate() is Control dup) { dup.Name = "luc_" + f; src.GetParent().AddChild(dup); }
		}
		if (page.FindChild("luc_title", true, false) is Control luc)
		{
			if (luc.FindChild("text", false, false) is Label lbl) lbl.Text = "LUK";
			// The copied title keeps no tooltip of its own.
			luc.FindChild("tooltip", false, false)?.QueueFree();
		}
		for (int i = 0; i < 5; i++)
			foreach (var f in fields)
				if (page.FindChild(StatKeys[i] + "_" + f, true, false) is Control c)
					c.Position = new Vector2(c.Position.X, 30 + 22 * i - (f is "minus" or "plus" ? 3 : 0));
	}

	/// <summary>
	/// Points left equal the server's stat points minus all points pending. A raise is refused when
	/// none are left, and a lower is refused when that stat has nothing pending. With 3 points and
	/// {2,1,0,0,0} pending, a further plus is ignored. Missing stats count as zero points.
	/// </summary>
	void ChangePending(int stat, int delta)
	{
		int left = (World.OwnStats?.StatPoints ?? 0) - _pendingStats.Sum();
		if (delta > 0 && left <= 0 || delta < 0 && _pendingStats[stat] <= 0) return;
		_pendingStats[stat] += delta;
		RefreshPending();
	}

	/// <summary>
	/// Shows base plus pending for each stat, tinted blue when raised, refreshes its bonus, and
	/// shows the points that remain. Nothing happens until the server has sent stats.
	/// </summary>
	void RefreshPending()
	{
		var st = World.OwnStats;
		if (st == null) return;
		var c = _status;
		int used = 0;
		for (int i = 0; i < 5; i++)
		{
			used += _pendingStats[i];
			if (c.FindChild(StatKeys[i] + "_parameter_add", true, false)?.FindChild("text", false, false) is Label l)
			{
				l.Text = (st.Base[i] + _pendingStats[i]).ToString();
				l.Modulate = _pendingStats[i] > 0 ? new Color(0.5f, 0.9f, 1f) : Colors.White;
				if (l.GetParent() is Control row) SetStatBonus(row, st.Bonus[i]);
			}
		}
		if (c.FindChild("stp_parameter_add", true, false)?.FindChild("text", false, false) is Label stp)
			stp.Text = (st.StatPoints - used).ToString();
	}

	/// <summary>
	/// Rewrites the status window, inventory zeny, quickbar gauges, cached hover texts and the info
	/// panel from the server's figures. It clears pending points last, because the new base values
	/// replace any local plan.
	/// </summary>
	void OnOwnStats(StatsChanged st)
	{
		_status.SetText("chr_name", World.OwnName);
		_status.SetText("job_name", st.Job);
		_status.SetText("clv_parameter", st.Clv.ToString());
		_status.SetText("jlv_parameter", st.Jlv.ToString());
		_status.SetText("sp_parameter", st.Sp.ToString());
		_status.SetText("sp_parameter_max", st.MaxSp.ToString());
		_status.SetText("cxp_parameter", st.Cxp.ToString());
		// A next value of zero or less marks the top level and shows MAX.
		_status.SetText("cxp_parameter_max", st.CxpNext > 0 ? st.CxpNext.ToString() : "MAX");
		_status.SetText("jxp_parameter", st.Jxp.ToString());
		_status.SetText("jxp_parameter_max", st.JxpNext > 0 ? st.JxpNext.ToString() : "MAX");
		SetCharBar("SP", st.Sp, st.MaxSp);
		SetCharBar("CXP", st.Cxp, st.CxpNext);
		SetCharBar("JXP", st.Jxp, st.JxpNext);
		_status.SetText("stp_parameter", st.StatPoints.ToString());
		_status.SetText("zeny_parameter", st.Zeny.ToString());
		foreach (var w in new[] { _invenTile, _invenList }) w.SetText("zeny_parameter", st.Zeny.ToString());
		var basic = _status.Get<Control>("basic_status");
		for (int i = 0; i < 5; i++)
			if (basic.FindChild(StatKeys[i] + "_parameter", true, false) is Control r)
			{
				ShowStatWithBonus(r, st.Base[i], st.Bonus[i]);
				r.TooltipText = Loc.F("Base {0} + Bonus {1}", st.Base[i], st.Bonus[i]);
			}
		FillEquipmentStats(st);
		// The quickbar's two experience gages.
		if (_quick.Get<UiGage>("cxp_gage") is { } g) g.Value = st.CxpNext > 0 ? (float)st.Cxp / st.CxpNext : 1f;
		if (_quick.Get<UiGage>("jxp_gage") is { } j) j.Value = st.JxpNext > 0 ? (float)st.Jxp / st.JxpNext : 1f;
		// Cached so TickExpHover does not rebuild the strings every frame.
		_expTexts = (ExpText("CXP", st.Cxp, st.CxpNext), ExpText("JXP", st.Jxp, st.JxpNext));
		_infoMe.SetText("clv_parameter", st.Clv.ToString());
		_infoMe.SetText("sp_parameter", $"{st.Sp} / {st.MaxSp}");
		if (_infoMe.Get<UiGage>("sp_gage") is { } sp) sp.Value = st.MaxSp > 0 ? (float)st.Sp / st.MaxSp : 0f;
		for (int i = 1; i <= 5; i++)
			if (_infoMe.FindChild($"lp_step_0{i}", true, false) is CanvasItem step) step.Visible = i <= st.Lp;
		Array.Clear(_pendingStats);
		RefreshPending();
	}

	/// <summary>
	/// Invariant culture keeps the decimal point fixed: 1234 of 5000 gives "CXP 1234 / 5000
	/// (24.7%)".
	/// </summary>
	static string ExpText(string kind, long have, long next) =>
		next <= 0 ? $"{kind} MAX" : $"{kind} {have} / {next} ({(100.0 * have / next).ToString("0.0", CultureInfo.InvariantCulture)}%)";

	// Experience numbers only show while hovering their gauge.
	void WireExpHover()
	{
		// The quickbar's own number labels are hidden, and one shared label added to the quickbar
		// replaces them on hover.
		foreach (var key in new[] { "cxp_parameter", "jxp_parameter" })
			if (_quick.Get<Control>(key) is { } c) c.Visible = false;
		_expHover = new Label { Visible = false, MouseFilter = Control.MouseFilterEnum.Ignore, HorizontalAlignment = HorizontalAlignment.Center };
		_expHover.AddThemeFontSizeOverride("font_size", 11);
		_expHover.AddThemeColorOverride("font_color", Colors.White);
		_expHover.AddThemeColorOverride("font_outline_color", Colors.Black);
		_expHover.AddThemeConstantOverride("outline_size", 3);
		_quick.AddChild(_expHover);
	}

	/// <summary>
	/// Runs each frame. In modern mode a positive Gap on the minhud bar hides the label. Otherwise
	/// hit boxes are grown by 2 px, and CXP wins where the two boxes overlap.
	/// </summary>
	void TickExpHover()
	{
		if (_expHover == null || _quick.Get<Control>("cxp_gage") is not { } a || _quick.Get<Control>("jxp_gage") is not { } b) return;
		var m = _quick.GetGlobalMousePosition();
		if (Modern && _mhXp is { Gap: > 0 })
		{
			_expHover.Visible = false; return;
		}
		// Modern: the minhud's CXP/JXP bars, hit-tested through the bar's own transform.
		if (Modern && _mhXp != null)
		{
			var xf = _mhXp.GetGlobalTransform();
			// Maps a local rect to screen space: the position goes through the full transform, but
			// the size only through its scale.
			Rect2 R(Rect2 r) => new(xf * r.Position, r.Size * xf.Scale);
			var cxp = R(_mhXp.CxpRect).Grow(2f);
			var jxp = R(_mhXp.JxpRect).Grow(2f);
			bool bcx = cxp.HasPoint(m), bjx = !bcx && jxp.HasPoint(m);
			_expHover.Visible = _mh.IsVisibleInTree() && (bcx || bjx);
			if (_expHover.Visible)
			{
				var box = bcx ? cxp : jxp;
				_expHover.Text = bcx ? _expTexts.Item1 : _expTexts.Item2;
				_expHover.Size = new Vector2(box.Size.X, 16);
				// Both paths share one label, so the font size is set again on every frame, 10
				// here and 11 in the classic path.
				_expHover.AddThemeFontSizeOverride("font_size", 10);
				_expHover.GlobalPosition = new Vector2(box.Position.X, box.GetCenter().Y - 8);
				_expHover.MoveToFront();
			}
			return;
		}
		var ra = a.GetGlobalRect().Grow(2);
		var rb = b.GetGlobalRect().Grow(2);
		bool inA = ra.HasPoint(m), inB = !inA && rb.HasPoint(m);
		_expHover.Visible = _quick.IsVisibleInTree() && (inA || inB);
		if (!_expHover.Visible) return;
		_expHover.AddThemeFontSizeOverride("font_size", 11);
		_expHover.Text = inA ? _expTexts.Item1 : _expTexts.Item2;
		var r = (inA ? a : b).GetGlobalRect();
		_expHover.Size = new Vector2(r.Size.X, 16);
		_expHover.GlobalPosition = new Vector2(r.Position.X, r.GetCenter().Y - 8);
	}

	/// <summary>
	/// Close and Cancel hide the window and, while a supply session is still open, go back to the
	/// trade list. Confirm goes to ConfirmSupply.
	/// </summary>
	void BuildSupply(UiLayer layer)
	{
		_supply = layer.Open("w_supply_01");
		_supply.Visible = false;
		foreach (var k in new[] { "close", "button_cancel" })
			if (_supply.Get<BaseButton>(k) is { } b) b.Pressed += () => { _supply.Visible = false; if (_supplyOpen != null) ShowSupplyList(); };
		if (_supply.Get<BaseButton>("button_confirm") is { } ok) ok.Pressed += ConfirmSupply;
		_supply.SetText("button_confirm", Loc.T("Exchange"));
		_supply.SetText("button_cancel", Loc.T("Cancel"));
	}

	void OnSupplyOpened(SupplyOpened s)
	{
		// The NPC being talked to is remembered alongside the session.
		_supplyOpen = s;
		_supplyNpc = _talkNpc;
		ShowSupplyList();
	}

	void ShowSupplyList()
	{
		var s = _supplyOpen;
		if (s== null) return;
		// Remember the NPC's pages and menu so Return can go back to them.
		var pages = _npcPages; var menu = _npcMenu;
		// Fees above zero are shown with group separators, such as "(1,500 Zeny)". Return is
		// always the last option, at index Trades.Length.
		string[] opts = [.. s.Trades
			.Select(t => t.Fee > 0 ? $"{t.Name}  ({t.Fee:N0} Zeny)" : t.Name),
			Loc.T("Return")];
		ShowNpcList(Loc.T("Which item would you like to exchange?"), opts, i =>
		{
			// Return ends the session and restores the NPC's saved pages and menu. It closes the
			// box when there are no pages, or else shows the last page.
			if (i >= s.Trades.Length) { _supplyOpen = null; _npcList = null; _npcPages = pages; _npcMenu = menu;
				if (pages.Length == 0) CloseNpcBox(); else ShowNpcPage(pages.Length - 1); return; }
			var t = s.Trades[i];
			// A trade with a single group opens directly. Otherwise a second list picks the group,
			// and its Return reopens the trade list.
			if (t.Groups.Length == 1) { ShowSupplyTrade(t, 0); return; }
			// Each group is labeled by its received items, with a count only above one, such as
			// "Potion x3, Herb".
			string[] optsg = [.. t.Groups.Select(g => string.Join(", ", g.Get.Select(x => x.Count > 1 ? $"{x.Name} x{x.Count}" : x.Name))), Loc.T("Return")];
			ShowNpcList(Loc.T("Which one would you like?"), optsg, gi =>
			{
				if (gi >= t.Groups.Length) { ShowSupplyList(); return; }
				ShowSupplyTrade(t, gi);
			});
		});
	}

	/// <summary>
	/// Stores the chosen trade and group for ConfirmSupply and fills the give/receive slots and the
	/// fee. It then shows the window beside the talk windows and opens the inventory. The group
	/// must be a valid index into t.Groups.
	/// </summary>
	void ShowSupplyTrade(SupplyTradeInfo t, int group)
	{
		_supplyTrade = t;
		_supplyGroup = group;
		var g = t.Groups[group];
		_supply.SetText("supply_name", t.Name);
		_supply.SetText("require_name", ""); _supply.SetText("require_clv", "");
		FillSupplySlots("give_slot_", g.Give, true);
		FillSupplySlots("receive_slot_", g.Get, false);
		SetSupplyZeny("give_money", t.Fee);
		SetSupplyZeny("receive_money", 0);
		_supply.Visible = true;
		PlaceTalkWindows(_supply);
		OpenInventory();
	}
}
