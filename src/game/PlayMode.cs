using System;
using System.Collections.Generic;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    public override void _Process(double delta)
    {
        float dt = (float)delta;
        // When the act tick returns true, the next animation blend lasts at least 0.25 s.
        if (_act.Tick(dt)) _nextBlend = Mathf.Max(_nextBlend, 0.25f);
        _combat -= dt;
        // When the talked-to NPC is gone or out of talking range, the dialog can't be answered: close it.
        if (_npcBox.Visible && (_talkNpc == null || !GodotObject.IsInstanceValid(_talkNpc)
                || FlatDistance(_talkNpc) > TalkCloseRange)) CloseNpcBox();
        TickShop();
        TickSupply();
        TickTrade(dt);
        TickKafra();
        TickMail();
        TickChairGoal();
        TickDestRing();
        _flash = Mathf.Max(_flash - dt * 3f, 0f);
        TickBreath(dt);
        UpdateWeaponBone();
        TickPortraitSpin(dt);
        TickChat(dt);
        TickClock();
        TickHeadLook(dt);
        TickExpHover();
        TickSelfTags();
        TickTargetRange();
        TickBuffs();
        TickPvp(dt);
        TickCastBar();
        TickScenes(dt);
        TickPhotoMode();
        TickZoneAlerts(dt);
        UpdateMenuBar();
        UpdateModernHud(dt);
        MnSync();
        McFade(dt);
        UpdateSkillCooldowns();
        UpdateHotbarCooldowns();
        _ownHp.Modulate = Colors.White.Lerp(new Color(1f, 0.35f, 0.35f), _flash);
        if (_dead)
        {
            _respawnIn = Mathf.Max(_respawnIn - dt, 0f);
            if (!_deathBox.Visible) _deathText.Text = $"You died\nRespawning in {Mathf.CeilToInt(_respawnIn)}...";
            TickDeath();
            UpdateCamera();
            return;
        }
        var focus = GetViewport().GuiGetFocusOwner();
        // Typing, talking and scenes all block movement and camera keys alike.
        bool chatting = focus is LineEdit or TextEdit || Talking || SceneActive;
        var input = chatting ? Vector2.Zero : new Vector2(
            (KeyBindings.Held("right") ? 1 : 0) - (KeyBindings.Held("left") ? 1 : 0),
            (KeyBindings.Held("forward") ? 1 : 0) - (KeyBindings.Held("backward") ? 1 : 0));
        if (!chatting) CameraKeys(dt);
        TickControls(dt, chatting);
        if (input != Vector2.Zero)
        {
            _moveTo = null; // the keyboard cancels the automatic walk
            // Backing up ends the auto-run.
            if (input.Y < 0) _autoForward = false;
        }
        _swimForward = input.Y > 0 || _autoForward;
        // Auto-run feeds forward input only when no key is held and the player isn't typing.
        if (input == Vector2.Zero && _autoForward && !chatting) input = new Vector2(0f, 1f);
        if (input == Vector2.Zero)
        {
            bool moveTo = AutoWalkTo.HasValue;
            input = moveTo ? AutoWalk() : AutoInput;
        }
        // A planted act zeroes input after auto-walk has run, so stamina and _moveInput also see
        // no movement.
        if (_act.Planted) input = Vector2.Zero;
        TickStamina(dt, input != Vector2.Zero, chatting);
        _moveInput = input != Vector2.Zero;
        TickJumpBuffer(dt);
        _moveVel = Vector3.Zero;
        // When TickSitting handles the frame, every other movement branch is skipped.
        if (TickSitting(input)) { }
        else if (_airborne) AirMove(input == Vector2.Zero ? Vector3.Zero : InputDirUe(input), dt);
        else if (_act.Planted) { } // a planted act holds the model in place
        else if (input != Vector2.Zero)
        {
            StopPursuit(); // manual movement cancels any auto-attack
            float turn; var fwd = SteerDir(input, dt, out turn);
            Step(fwd, RunSpeed * SprintFactor * turn * dt);
            Play(_combat > 0 ? AnimCombatRun : AnimRun);
        }
        else if (_moveTo.HasValue && !_airborne) TickMoveTo(dt);
        else if (_walkInto is not null) TickWalkInto(dt);
        else if (_target is not null) Pursue(dt);
        else Play(_combat > 0 ? AnimCombatStand : AnimStand);
        _moving = _moveVel != Vector3.Zero;
        // A freed target is cleared first, so the auto-target steps below can pick a new one.
        if (_target is not null && !GodotObject.IsInstanceValid(_target)) SetTarget(null);
        // Auto-loot looks for drops within 3000 units before looking for mobs.
        if (AutoLoot && _target is null && !_dead) SetTarget(NearestDrop(3000f));
        if (AutoLoot && _target is null && !_dead) AutoTarget(); // loot beats hunting, or it never collects
        // "Loot all": walk to the nearest drop in range, one by one, until none is left.
        if (_lootingAll && _target is null && !_dead && !_targetLocked)
        {
            var d = NearestDrop(ZPickRadius);
            if (d != null) SetTarget(d);
            else _lootingAll = false;
        }
        if (_autoBattle && _target is null && !_dead && !_targetLocked) AutoTarget();
        var tview = World.ViewOf(_target);
        if (tview != null)
        {
            SetTargetHp(tview.MaxHp > 0 ? (float)tview.Hp / tview.MaxHp : 1f);
            if (!tview.Alive) SetTarget(null);
        }
        else if (_selfTarget)
            SetTargetHp((float)World.OwnHp / Mathf.Max(World.OwnMaxHp, 1));
        // The open pet window follows the pet's state.
        if (_petWindow is { Visible: true })
        {
            var pv = MyPet();
            if (pv != null) RefreshPetWindow(pv); else _petWindow.Visible = false;
        }
        if (!OnChair()) UpdateVertical(dt);
        _sendTimer -= dt;
        _sinceSend += dt;
        // && binds tighter than ||, so a dirty position goes out once the send timer runs down,
        // and any position goes out at least every 20 s even when nothing changed.
        if (_dirty && _sendTimer <= 0f || _sinceSend >= 20f) SendPosition();
        UpdateCamera();
    }

    private void Pursue(float dt)
    {
        _pursueZ = null;
        if (_target is DropView drop)
        {
            var fd = drop.FeetPos - _me.FeetPos;
            fd.Z = 0f; // ground distance, like the server
            if (fd.Length() > PickUpRange)
            {
                // The approach stops 88 units short of the drop and never steps past that point.
                Step(fd.Normalized(), Mathf.Min(RunSpeed * dt, fd.Length() - 88f));
                Play(_combat > 0 ? AnimCombatRun : AnimRun);
                return;
            }
            // Close enough: ask the server for the pick-up.
            SetTarget(null);
            double now = Time.GetTicksMsec() / 1000.0;
            // One request per drop for 2 s. Without this the pick-up would be sent every frame
            // while standing in range.
            if (drop.DropId == _pickedDrop && now < _pickedUntil) return; // already asked: no per-frame spam
            _pickedDrop = drop.DropId;
            _pickedUntil = now + 2.0;
            // The position goes out before the intent, so the request is judged against where we
            // stand now.
            SendPosition();
            _server.Send(new PickUpIntent(drop.DropId));
            PlayPickUp(); // the pick-up animation starts with the request
            if (AutoLoot) GD.Print($"[teste] pegar: item {drop.DropId}, {_me.Player.CurrentAnimation} ({_act.Left:0.0} s)");
            return;
        }
        var view = World.ViewOf(_target);
        if (view is null) { SetTarget(null); return; }
        // Without a pending talk, skill, capture or attack the pursuit only stands by.
        if (!_talkTo && _pendingSkill == null && !_attacking && _pendingCapture == 0)
        {
            Play(_combat > 0 ? AnimCombatStand : AnimStand);
            return;
        }
        var delta3 = view.Character.FeetPos - _me.FeetPos;
        delta3.Z = 0f; // ranges run on the ground plane
        bool hostile = Hostile(view);
        // Mesh pets (not boards) are reached at their own radius plus a small margin.
        bool petCatch = view.Kind == EntityKind.Npc && view.Model.StartsWith("Mesh:") && !view.Model.Contains("board");
        // Hostiles use the attack reach, mesh pets their radius plus 45, and everyone else
        // TalkRange. A pending skill or capture overrides this below.
        float reach = hostile ? AttackReach(view) : petCatch ? view.Radius + 45f : TalkRange;
        if (hostile && _pendingSkill != null)
            reach = Mathf.Max(reach, _pendingSkill.Range);
        if (hostile && _pendingCapture != 0)
            reach = CaptureReach(view);
        // While swimming the chase climbs the water column too, so the height gap counts.
        float vGap = 0f;
        if (_swimming) { _pursueZ = view.Character.FeetPos.Z; vGap = view.Character.FeetPos.Z - _me.FeetPos.Z; }
        // When not swimming vGap is 0, so both tests are the same ground distance. While swimming
        // the height gap also counts.
        if (delta3.Length() > reach || Mathf.Sqrt(delta3.LengthSquared() + vGap * vGap) > reach)
        {
            // Close enough on the ground; only the height gap is left, so no ground step is taken
            // and the model swims in place.
            if (delta3.Length() <= reach * 0.9f) { Play(AnimSwim); return; }
            // The chase steps only when the current act allows movement cuts. Otherwise it waits
            // this frame.
            if (_act.MoveCuts)
            {
                // The approach aims for 90% of reach, so the next frame lands inside it with
                // margin. With reach 200 the step stops 180 units away.
                Step(delta3.Normalized(), Mathf.Min(RunSpeed * dt, delta3.Length() - reach * 0.9f));
                Play(hostile || _combat > 0 ? AnimCombatRun : AnimRun);
            }
            return;
        }
        TurnTo(delta3);
        if (view.Kind == EntityKind.Player && !hostile)
        {
            // A friendly player opens the local player menu; nothing is sent to talk.
            SendPosition();
            OpenPlayerMenu(view.Id, ((GodotObject)view.Character.Node).GetMeta("display_name", "").AsString());
            StopPursuit();
            _talkTo = false;
            return;
        }
        if (!hostile)
        {
            SendPosition();
            _server.Send(new TalkIntent(view.Id));
            _talkTo = false;
            _talkNpc = _target;
            StopPursuit();
        }
        else if (_pendingSkill != null)
        {
            SendPosition();
            _server.Send(new UseSkillIntent(_pendingSkill.Skill, view.Id));
            MarkCombat(view.Id);
            _pendingSkill = null;
        }
        else if (_pendingCapture != 0)
        {
            SendPosition();
            _server.Send(new UseItemIntent(_pendingCapture, view.Id));
            _pendingCapture = 0;
        }
        else if (!_attacking)
        {
            // Timing and animation of the attack belong to the server.
            SendPosition();
            _server.Send(new AttackIntent(view.Id));
            MarkCombat(view.Id);
            _attacking = true;
        }
        else Play(AnimCombatStand); // the swing itself comes from the server's attack reports
    }

    // The server reports one of our own attacks: play the next clip of the combo.
    private void OnOwnAttacked(int targetId)
    {
        _combat = 5f; // any landed swing keeps the combat stance
        // Action mode already played a swing that hit nothing locally.
        if (ActionMode && targetId == 0) return;
        var combo = new List<string>();
        for (int i = 1; i <= 4; i++)
            if (_me.HasAnim(CombatAnim($"Attack_0{i}"))) combo.Add(CombatAnim($"Attack_0{i}"));
        if (combo.Count == 0) return;
        // The counter keeps growing and the modulo cycles through the clips found. With 3 clips it
        // plays 0, 1, 2, 0.
        PlayAct(AnimAct.Attack, combo[_attackCombo++ % combo.Count]);
    }

    /// The pick-up animation, in combat stance when that clip exists; skipped while a
    /// pick-up is already playing or the current act can't be cut.
    private void PlayPickUp()
    {
        string clip = _combat > 0 && _me.HasAnim(CombatAnim("PickUp01")) ? CombatAnim("PickUp01")
            : "NM_G_CMN_PickUp01";
        // Parsed as (a pick-up clip already playing as an Item act) || (the act can't be cut).
        // Either one skips the clip.
        if (_act.Act == AnimAct.Item && _me.Player.CurrentAnimation.ToString().Contains("PickUp") || !_act.ActionCuts) return;
        PlayAct(AnimAct.Item, clip);
    }

    /// Red flash, a hurt face, and a short flinch when standing free.
    private void OnOwnDamaged(int amount, int hp, int maxHp)
    {
        _flash = 1f;
        HurtFace();
        // Suppressed while acting or moving; it would cancel the walk.
        if (!_act.Free || _moving || _airborne || _swimming) return;
        // The flinch clip is cut to 70% of its length.
        PlayAct(AnimAct.Flinch, AnimDamage, length: _me.AnimLength(AnimDamage) * 0.7f);
    }

    private void OnOwnDied(float respawnIn)
    {
        _dead = true;
        CancelJump();
        _respawnIn = respawnIn;
        _deathScreen.Visible = true;
        SetTarget(null);
        string die = _swimming && _me.HasAnim(AnimSwimDie) ? AnimSwimDie : AnimDie;
        if (_me.HasAnim(die)) _me.Player.Play(die, 0.1);
    }

    private void OnOwnHpChanged(int hp, int maxHp)
    {
        // Max(maxHp, 1) keeps a zero max from dividing by zero. frac also drives the vignette
        // below: 0.4 or more gives 0, 0.1 gives about 0.87, and 0 gives 1.
        float frac = (float)hp / Mathf.Max(maxHp, 1);
        _ownHp.Value = frac;
        _infoMe.SetText("chr_name", World.OwnName);
        EnsureHotbar();
        _status.SetText("hp_parameter", hp.ToString()); _status.SetText("hp_parameter_max", maxHp.ToString());
        SetCharBar("HP", hp, maxHp);
        _infoMe.SetText("hp_parameter", $"{hp} / {maxHp}");
        ModernHp(hp, maxHp);
        // Low-HP vignette: grows as the health fraction falls below the threshold.
        ((ShaderMaterial)_vignette.Material).SetShaderParameter("strength",
            Mathf.Sqrt(Mathf.Clamp((0.4f - frac) / 0.4f, 0f, 1f)));
    }

    private void Toast(string text)
    {
        // Newest at the bottom. A duplicate restamps the live toast in place (count badge "x2"
        // and timer reset) instead of stacking identical lines.
        _lastToast = text;
        foreach (var child in _toasts.GetChildren(false))
            if (child is Label old && !old.IsQueuedForDeletion()
                && old.GetMeta("toast", "").AsString() == text)
            {
                // Toasts made before the count meta existed read as 1.
                int count = old.GetMeta("count", 1).AsInt32() + 1;
                old.SetMeta("count", count);
                old.Text = $"{text}  x{count}";
                _toasts.MoveChild(old, -1); // the restamped toast is newest again
                ToastTimer(old);
                return;
            }
        var toast = new Label { Text = text, HorizontalAlignment = HorizontalAlignment.Center };
        toast.AddThemeFontSizeOverride("font_size", 18);
        toast.AddThemeColorOverride("font_outline_color", Colors.Black);
        toast.AddThemeConstantOverride("outline_size", 6);
        toast.SetMeta("toast", text);
        toast.SetMeta("count", 1);
        // After the add, the oldest toasts at index 0 are dropped until at most ToastMax remain.
        _toasts.AddChild(toast);
        while (_toasts.GetChildCount() > ToastMax && _toasts.GetChild(0) is Label oldest) DropToast(oldest);
        ToastTimer(toast);
    }

    // Hold visible for 3 s, then an alpha fade.
    private void ToastTimer(Label l)
    {
        // A restamped toast must lose its old fade, or that tween would drop it partway through
        // the new hold.
        if (_toastTweens.TryGetValue(l, out var prev)) prev.Kill();
        // Full alpha comes back in case the toast was already fading.
        l.Modulate = Colors.White;
        var t = l.CreateTween();
        t.TweenInterval(ToastHold);
        t.TweenProperty(l, "modulate:a", 0.0, ToastFade);
        t.TweenCallback(Callable.From(() => DropToast(l)));
        _toastTweens[l] = t;
    }

    // Guarded tail shared by the fade end and the three-line cap.
    private void DropToast(Label l)
    {
        // Both the fade callback and the cap can reach here. The tween entry is removed only once,
        // and the parent check keeps RemoveChild from running on a detached label.
        if (_toastTweens.Remove(l, out var t)) t.Kill();
        if (l.GetParent() == _toasts) _toasts.RemoveChild(l);
        l.QueueFree();
    }

    private void OnOwnRespawned(Vector3 pos, float yaw)
    {
        _dead = false;
        _deathScreen.Visible = false;
        _deathBox.Visible = false;
        _act.Clear();
        // Respawn reuses the correction path, so it also logs and counts in _corrections.
        OnCorrected(pos, yaw);
    }

    private void OnCorrected(Vector3 pos, float yaw)
    {
        GD.Print($"[servidor] posicao recusada, corrigido para {pos}");
        _corrections++;
        CancelJump();
        _yaw = yaw;
        _me.Place(pos, yaw);
        // The server-given position is already authoritative, so it is not echoed back as a
        // pending send.
        _dirty = false;
    }

    // -------------------------------------------------------------------------------------
    // Action-mode controls: mouse aim + click swings over the normal walk.
    // -------------------------------------------------------------------------------------

    public static bool ActionMode => GameSettings.Current.ActionControls;

    private bool ActionCaptured => ActionMode && _actionCaptured;

    private void TickActionMode()
    {
        if (!ActionMode)
        {
            if (_actionCaptured)
            {
                _actionCaptured = false;
                // The cursor is released only when capture was real, not under ActionNoCapture.
                if (!ActionNoCapture) Input.MouseMode = Input.MouseModeEnum.Visible;
                if (_crosshair != null) _crosshair.Visible = false;
            }
            return;
        }
        // Holding Alt, an open titled window, dialog, scene, death, or a focused text field frees
        // the cursor. Unfocused windows capture only under ActionNoCapture.
        bool want = !Input.IsKeyPressed(Key.Alt) && !ActionUiOpen()
            && !Talking && !SceneActive && !_dead
            && GetViewport().GuiGetFocusOwner() is not (LineEdit or TextEdit)
            && (ActionNoCapture || GetWindow().HasFocus());
        if (want != _actionCaptured)
        {
            _actionCaptured = want;
            // Drags/holds must never straddle a toggle: a synthesized release now.
            _leftDown = _rightDown = _dragged = false;
            if (!ActionNoCapture)
                Input.MouseMode = want ? Input.MouseModeEnum.Captured : Input.MouseModeEnum.Visible;
            // A released cursor comes back at the viewport center.
            if (!want && !ActionNoCapture)
                GetViewport().WarpMouse(GetViewport().GetVisibleRect().Size / 2f);
        }
        else if (want && !ActionNoCapture && Input.MouseMode != Input.MouseModeEnum.Captured)
        {
            // Something else released the cursor: capture it again.
            Input.MouseMode = Input.MouseModeEnum.Captured;
        }
        TickActionSwing((float)GetProcessDeltaTime());
        if (_crosshair == null) _crosshair = MakeCrosshair();
        _crosshair.Visible = want;
    }

    private bool ActionUiOpen()
    {
        if (_uiLayer == null) return false;
        // A visible UiFrame that owns a direct "titlebar" child counts as an open window.
        foreach (var child in _uiLayer.Root.GetChildren())
            if (child is UiFrame f && f.Visible && f.FindChild("titlebar", false, false) != null)
                return true;
        return _petWindow is { Visible: true } || _pvpRank is { Visible: true };
    }

    // A 24x24 crosshair centered on the screen, on its own canvas layer.
    private Control MakeCrosshair()
    {
        var root = new ActionCrosshair { MouseFilter = Control.MouseFilterEnum.Ignore };
        var layer = new CanvasLayer { Layer = 1 };
        AddChild(layer);
        layer.AddChild(root);
        root.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.Center);
        root.Size = new Vector2(24, 24);
        // The Center preset places the top-left corner at screen center. Shifting by half the size
        // (12 px) centers the crosshair.
        root.Position -= root.Size / 2f;
        return root;
    }

    // Returns true when an action-mode mouse event was consumed (the base click handlers skip).
    private bool ActionMouse(InputEvent e)
    {
        if (!ActionCaptured) return false;
        if (e is InputEventMouseMotion motion)
        {
            // The 0..1 sensitivity setting maps to 0.0015..0.0075 rad per pixel. The midpoint 0.5
            // gives 0.0045.
            float sens = Mathf.Lerp(0.0015f, 0.0075f, GameSettings.Current.MouseSensitivity);
            _orbitYaw -= motion.ScreenRelative.X * sens;
            _orbitPitch = ClampPitch(_orbitPitch - motion.ScreenRelative.Y * sens);
            return true;
        }
        if (e is InputEventMouseButton mb)
        {
            switch (mb.ButtonIndex)
            {
                case MouseButton.Left when mb.Pressed: ActionAttack(); return true;
                case MouseButton.Right when mb.Pressed: ActionInteract(); return true;
                // Releases and middle clicks are swallowed too, so the base click handlers never
                // see half of a press.
                case MouseButton.Left or MouseButton.Right or MouseButton.Middle: return true;
            }
        }
        return false;
    }

    private Vector3 ActionForward() => InputDirUe(new(0f, 1f));

    /// Nearest node inside the reach/cone; the cone is waived at close range so contact with a
    /// body still counts.
    private Node3D ActionPick(float reach, float cone, System.Func<EntityView, bool> wanted)
    {
        var fwd = ActionForward();
        var from = _me.FeetPos;
        Node3D best = null;
        float bestScore = float.MaxValue; // distance discounted by angular miss
        foreach (var v in World.Views)
        {
            if (!wanted(v)) continue;
            var to = v.Character.FeetPos;
            var dir = new Vector3(to.X - from.X, to.Y - from.Y, 0f); // ground plane: ignore mount height
            float sep = dir.Length() - v.Radius; // surface-to-surface
            if (sep > reach) continue;
            // Under 1 unit the direction is meaningless, so the angle counts as a dead-on 0.
            float off = dir.Length() < 1f ? 0f : Mathf.Acos(Mathf.Clamp(fwd.Dot(dir.Normalized()), -1f, 1f));
            if (off > cone && sep > 80f) continue; // point blank always counts
            // The separation floors at 50, so touching mobs tie on distance, and each radian of
            // miss adds 200%. For example, sep 100 at 0.5 rad scores 200, and sep 20 dead ahead
            // scores 50.
            float score = Mathf.Max(sep, 50f) * (1f + off * 2f);
            if (score < bestScore) { bestScore = score; best = v.Character.Node; }
        }
        return best;
    }

    /// The current target wins while it stands in front of us; otherwise the nearest hostile.
    private Node3D ActionMobInSight()
    {
        var current = World.ViewOf(_target);
        // The current target is kept only while it still passes the reach and cone test. Otherwise
        // the nearest hostile is taken.
        if (Hostile(current) && ActionPick(ActionAttackReach, ActionAttackCone, v => v.Character.Node == _target) != null)
            return _target;
        return ActionPick(ActionAttackReach, ActionAttackCone, Hostile);
    }

    private void ActionAttack()
    {
        if (CanSwing()) { ActionSwing(); return; }
        // A click that can't swing yet is buffered; TickActionSwing fires it later.
        _swingQueuedAt = Time.GetTicksMsec() / 1000.0;
    }

    private bool CanSwing() =>
        Time.GetTicksMsec() / 1000.0 >= _swingReadyAt && !_airborne && !_swimming && _sitting == 0 && _act.ActionCuts;

    /// Buffered swings fire as soon as the body allows, if the click is still within the
    /// buffer window.
    private void TickActionSwing(float dt)
    {
        if (_swingQueuedAt < 0) return;
        // The buffer window counts from the later of the click and the ready time. A click made
        // during a swing still fires if the body frees up within ActionClickBuffer.
        if (Time.GetTicksMsec() / 1000.0 - Math.Max(_swingQueuedAt, _swingReadyAt) > ActionClickBuffer)
        {
            _swingQueuedAt = -1;
            return;
        }
        if (CanSwing()) { _swingQueuedAt = -1; ActionSwing(); }
    }

    private void ActionSwing()
    {
        if (_dead || SceneActive || Talking) return;
        double now = Time.GetTicksMsec() / 1000.0;
        var fwd = ActionForward();
        // A mob in sight snaps the swing toward it on the ground plane.
        if (ActionPick(250f, ActionAimAssist, Hostile) is { } target)
        {
            var toM = new CharacterRef(target).FeetPos - _me.FeetPos;
            toM.Z = 0f;
            if (toM.Length() > 1f) fwd = toM.Normalized();
        }
        StopPursuit();
        _moveTo = null;
        TurnTo(fwd);
        SendPosition();
        _server.Send(new SwingIntent(Mathf.Atan2(fwd.Y, fwd.X)));
        // Swing time from the attack speed, with a floor.
        float swing = Mathf.Max((World.OwnStats?.Combat.Full?.AttackMs ?? 900) / 1000f * 0.75f, 0.15f);
        // The 0.03 s margin keeps the next swing from starting on the exact frame this one ends.
        _swingReadyAt = now + swing + 0.03;
        if (now - _lastSwingAt > ActionComboReset) _attackCombo = 0;
        _lastSwingAt = now;
        _actionSwingCount++; // witness for the scripted test
        _combat = 5f;
        string chosen = "";
        // Tries up to three clips from the current combo slot, wrapping 1..3, and takes the first
        // one the model has.
        for (int i = 0; i < 3 && chosen == ""; i++)
        {
            var clip = CombatAnim($"Attack_0{(_attackCombo + i) % 3 + 1}");
            if (_me.HasAnim(clip)) chosen = clip;
        }
        // The third slot is the finisher. The counter advances even when no clip was found.
        bool finisher = _attackCombo == 2;
        _attackCombo = (_attackCombo + 1) % 3;
        if (chosen == "") return;
        // A swing that would hit nothing still plays, silently.
        bool wouldWhiff = !SwingWouldHit(fwd, finisher);
        float dur = _me.AnimLength(chosen);
        // A clip longer than the swing is sped up to fit and a shorter one is never slowed. For
        // example, a 1.0 s clip with a 0.675 s swing plays at about 1.48x.
        float rate = dur > swing ? dur / swing : 1f;
        // The blend is shorter when chaining from a previous attack.
        PlayAct(AnimAct.Attack, chosen, _act.Act == AnimAct.Attack ? 0.06f : 0.08f, rate: rate, silent: wouldWhiff);
        _lastSwingWhiff = wouldWhiff;
    }

    /// Whether a swing along fwd would touch a hostile, judged on the views the client holds.
    private bool SwingWouldHit(Vector3 fwd, bool finisher)
    {
        var weapon = World.ActiveWeapon;
        // With no weapon the reach is 150 + 70 = 220.
        float reach = (weapon?.Range ?? 150f) + 30f + 40f; // weapon-aware reach, still generous
        // LongSword always slashes. DampFlinte slashes only outside BayonetStance.
        bool slash = weapon is { Type: WeaponType.LongSword or WeaponType.DampFlinte }
            && (weapon.Type != WeaponType.DampFlinte || World.OwnStance != BayonetStance);
        float facing = Mathf.Atan2(fwd.Y, fwd.X);
        float halfArc = finisher ? SwingFinisherArc : SwingArc;
        var own = _me.FeetPos;
        foreach (var v in World.Views)
        {
            if (!Hostile(v)) continue;
            var to = v.Character.FeetPos - own;
            // This range test uses full 3D distance, unlike the ground-plane pick.
            if (to.Length() > reach + v.Radius) continue;
            var flat = new Vector2(to.X, to.Y);
            // Slash weapons test a band ahead of the attacker. Other weapons hit anything within
            // 50 units plus the mob's radius, or inside halfArc of the facing.
            if (slash)
            {
                // along is the projection on fwd and across is the perpendicular distance. A mob
                // behind the attacker gives along < 0.
                float along = flat.X * fwd.X + flat.Y * fwd.Y;
                float across = Mathf.Abs(flat.X * fwd.Y - flat.Y * fwd.X);
                // A band in front of the attacker, widened by the mob's girth.
                if (along >= 0f && across <= v.Radius + SwingLineWidth)
                    return true;
            }
            else if (flat.Length() <= 30f + v.Radius + 20f || Mathf.Abs(Mathf.AngleDifference(facing, flat.Angle())) <= halfArc)
                return true;
        }
        return false;
    }

    /// A living NPC or player the cone touches, else the nearest drop in reach.
    private void ActionInteract()
    {
        if (ActionPick(ActionTalkReach, ActionTalkCone, v => v is { Kind: EntityKind.Npc or EntityKind.Player, Alive: true }
                && v.Character.Node != Character) is { } entity)
        {
            SetTarget(entity);
            Act(entity);
            return;
        }
        if (NearestDrop(ActionTalkReach) is { } drop) SetTarget(drop);
    }

    // -------------------------------------------------------------------------------------
    // Scripted check of action-mode combat against the live zone.
    // -------------------------------------------------------------------------------------

    public async void TestActionControls(string shot)
    {
        // The weapon slot comes from a user command-line argument such as --weaponslot=2.
        var weaponArg = System.Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--weaponslot="));
        if (weaponArg != null && int.TryParse(weaponArg["--weaponslot=".Length..], out int slot))
        {
            await WaitSec(2.0);
            _server.Send(new SelectWeaponIntent(slot));
            await WaitSec(1.5f);
            GD.Print($"[teste] acao: arma na mao {World.ActiveWeapon?.Type} ({World.ActiveWeapon?.Name})");
        }
        await WaitSec(3.0);
        EntityView mob = null;
        float nearest = float.MaxValue;
        foreach (var v in World.Views)
        {
            if (v is not { Kind: EntityKind.Mob, Alive: true }) continue;
            float dist = v.Character.FeetPos.DistanceTo(_me.FeetPos);
            if (dist < nearest) { nearest = dist; mob = v; }
        }
        if (mob == null) { GD.Print("[teste] acao: nenhum monstro por perto"); return; }
        await ApproachMob(mob);
        GD.Print($"[teste] acao: mouse preso={_actionCaptured} (sem prender de verdade={ActionNoCapture}), mira={_crosshair?.Visible}, monstro a {FlatDistance(mob.Character.Node):0}");
        // A swing facing away from the mob: it must whiff silently.
        int hp0 = mob.Hp;
        // A half turn of the camera makes the swing face away from the mob.
        _orbitYaw += Mathf.Pi;
        _actionSwingCount = 0;
        ActionAttack();
        await WaitSec(1.2);
        GD.Print($"[teste] acao: golpe no vazio -> golpes {_actionSwingCount}, no ar sem som={_lastSwingWhiff}, animacao {_me.Player.CurrentAnimation}, vida do monstro {hp0} -> {mob.Hp}");
        await WaitSec(1.6);
        // Three clicks at the mob: a full combo.
        await ApproachMob(mob);
        hp0 = mob.Hp;
        _actionSwingCount = 0;
        int stops0 = _hitStops;
        float near0 = FlatDistance(mob.Character.Node);
        var combo = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            AimAtMob(mob);
            ActionAttack();
            await WaitSec(0.05);
            combo.Add(_me.Player.CurrentAnimation);
            await WaitSec(0.45);
        }
        await WaitSec(1.5f);
        GD.Print($"[teste] acao: 3 cliques -> {_actionSwingCount} golpes, animacoes {string.Join(" > ", combo)}, no monstro com som={!_lastSwingWhiff}, vida {hp0} -> {mob.Hp}");
        GD.Print($"[teste] acao: pausas no impacto {_hitStops - stops0}, distancia do monstro {near0:0} -> {FlatDistance(mob.Character.Node):0} (o 3o golpe empurra)");
        // A targeted skill used with no target picks one.
        var sk = System.Array.Find(World.Skills, s => s != null && s.Type == 3 && s.Target == 2);
        if (sk != null)
        {
            SetTarget(null);
            await ApproachMob(mob);
            UseSkill(sk.Skill);
            await WaitSec(3.0);
            GD.Print($"[teste] acao: habilidade {sk.Name} sem alvo -> alvo {World.ViewOf(_target)?.Model}, usada={_skillReadyAt.ContainsKey(sk.Skill)}");
        }
        if (shot != "") await SaveShot(shot);
    }

    private double TNow() => Time.GetTicksMsec() / 1000.0;
}
