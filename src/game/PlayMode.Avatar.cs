using System;
using System.Collections.Generic;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>Shows a signed bonus in a label beside a stat row, cloned once from the damage parameter's text.</summary>
    void SetStatBonus(Control param, int bonus)
    {
        // Created on the first call and found by the name "bonus" afterwards, so later calls only
        // rewrite the text.
        if (param.GetNodeOrNull<Label>("bonus") is not { } b)
        {
            // Clones the damage row's text label from whichever window holds it, so the bonus
            // matches its font. If neither window has it, nothing is shown, and the next call
            // tries again.
            if ((_status.Get<Control>("psc_s_add_dmg_parameter") ?? _equip.Get<Control>("psc_s_add_dmg_parameter"))
                        ?.FindChild("text", false, false) is not Label n)
                {
                    return;
                }
            b = (Label)n.Duplicate();
            b.Name = "bonus";
            b.HorizontalAlignment = HorizontalAlignment.Left;
            b.VerticalAlignment = VerticalAlignment.Center;
            b.ClipText = false;
            b.SetAnchorsPreset(Control.LayoutPreset.TopLeft);
            // Placed 4 px past the row's right edge, 30 wide and as tall as the row. With ClipText
            // off, longer text can run past those 30.
            b.Position = new Vector2(param.Size.X + 4, 0);
            b.Size = new Vector2(30, param.Size.Y);
            param.AddChild(b);
        }
        // Zero clears the text instead of showing "+0". Negatives carry their own sign: 3 gives
        // "+3", -2 gives "-2".
        b.Text = bonus > 0
                ? $"+{bonus}"
                : bonus < 0
                        ? bonus.ToString()
                        : "";
    }

    /// <summary>Dresses the world avatar in the current gear and refreshes the previews.</summary>
    void RefreshGear()
    {
        var slots = new Dictionary<EquipSlot, int>();
        // Ticket and ApSlot never reach the model. This filter and the shield override are
        // repeated in Dress, and the two should stay alike.
        foreach (var (s, (_, _, viewId)) in World.Equipment)
        {
            if (s is not EquipSlot.Ticket and not EquipSlot.ApSlot)
            {
                slots[s] = viewId;
            }
        }
        // The item in World.ShieldSlot is drawn in the Shield slot, overriding whatever the loop
        // put there.
        if (World.Equipment.TryGetValue(World.ShieldSlot, out var off))
        {
            slots[EquipSlot.Shield] = off.ViewId;
        }
        // With no active weapon, the hand type decides the two-handed flag.
        GearView.Apply(_me, World.Loader, slots, GearView.TwoHanded(World.ActiveWeapon?.Type ?? WeaponType.Hand));
        RefreshEquipPreview();
    }

    /// <summary>Shows the player with the current gear on the equip window's silhouette, clipped to its box.</summary>
    void RefreshEquipPreview()
    {
        // The band face refreshes first, under its own conditions, so it updates even when the
        // equip window has no portrait.
        RefreshStillFace();
        if (_equip.Get<UiPortrait>("my_face") is not { } face || World.OwnLook is null)
        {
            return;
        }
        // Built once and reused. FaceFront runs only on creation.
        if (_equipModel is null)
        {
            _equipModel = CharacterRef.CreatePlayer(World.Loader);
            _equipModel.Node.Name = "EquipPreview";
            face.FaceFront();
        }
        CharacterRef m = _equipModel;
        Dress(m);
        face.ShowModel(m.Node, MapRoot.GlobalTransform, PortraitOf(m, 30));
        // A rig without the stand animation keeps whatever pose it has.
        if (m.HasAnim(AnimStand))
        {
            m.Player.Play(AnimStand);
        }
    }

    /// <summary>Keeps our own figure standing on the band's persona face, dressed like the one in the world.</summary>
    void RefreshStillFace()
    {
        // Drawn only in the Modern layout, and only once the own look is known.
        if (!Modern || _mhFace is null || World.OwnLook is null)
        {
            return;
        }
        if (_faceModel is null)
        {
            _faceModel = CharacterRef.CreatePlayer(World.Loader);
            _faceModel.Node.Name = "StillFace";
        }
        CharacterRef m = _faceModel;
        Dress(m);
        _mhFace.ShowModel(m.Node, MapRoot.GlobalTransform, PortraitOf(m, 30));
        // While _faceHurt is running, the flinch owns the player. Otherwise standing is restarted
        // only when something else is playing, so repeated refreshes don't reset it.
        if (_faceHurt <= 0 && m.HasAnim(AnimStand) && m.Player.CurrentAnimation != AnimStand)
        {
            m.Player.Play(AnimStand);
        }
    }

    /// <summary>Flinches the band's face model: it is still, the live body in the world is not.</summary>
    void HurtFace()
    {
        CharacterRef m = _faceModel;
        if (m is null || !m.HasAnim(AnimDamage))
        {
            return;
        }
        // A 0.1 s blend, then Seek(0) restarts the flinch even if it is already playing.
        m.Player.Play(AnimDamage, 0.1);
        m.Player.Seek(0, true);
        // The extra 0.2 s is the blend-back tail that TickStillFace counts through. A 0.8 s flinch
        // sets 1.0, and standing is cued when the count falls to 0.2.
        _faceHurt = m.AnimLength(AnimDamage) + 0.2f;
    }

    /// <summary>Puts the damage pose down again so the silhouette is back to standing when it ends.</summary>
    void TickStillFace(float dt)
    {
        if (_faceHurt <= 0 || _faceModel is not { } m)
        {
            return;
        }
        // wasPosed catches the one frame that crosses 0.2, so standing is played only once. The
        // last 0.2 s of the count keeps RefreshStillFace from restarting it mid-blend.
        bool wasPosed = _faceHurt > 0.2f;
        _faceHurt -= dt;
        if (wasPosed && _faceHurt <= 0.2f && m.HasAnim(AnimStand))
        {
            m.Player.Play(AnimStand, 0.2);
        }
    }

    /// <summary>Hero, gear and weapon onto a model: the part both the world avatar and the window preview share.</summary>
    void Dress(CharacterRef m)
    {
        m.ApplyLook(World.Loader, World.OwnLook);
        var slots = new Dictionary<EquipSlot, int>();
        foreach (var (s, (_, _, viewId)) in World.Equipment)
        {
            if (s is not EquipSlot.Ticket and not EquipSlot.ApSlot)
            {
                slots[s] = viewId;
            }
        }
        if (World.Equipment.TryGetValue(World.ShieldSlot, out var off))
        {
            slots[EquipSlot.Shield] = off.ViewId;
        }
        var w = World.ActiveWeapon;
        GearView.Apply(m, World.Loader, slots, GearView.TwoHanded(w?.Type ?? WeaponType.Hand));
        GearView.Weapon(m, World.Loader, w?.Type ?? WeaponType.Hand, w?.Mesh ?? "");
    }

    /// <summary>Swings at the nearest monster with the given weapon, then goes down: an off-game smoke test only.</summary>
    public async void TestFight(string shot, int weaponType, int frames, float every)
    {
        // Fixed waits give the server time to handle each call before the next step.
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        Server.Call("DebugAllWeapons");
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        // The index in World.Weapons, found by type after DebugAllWeapons, is what
        // SelectWeaponIntent takes.
        int index = Array.FindIndex(World.Weapons, w => (int)w.Type == weaponType);
        if (index < 0)
        {
            GD.Print($"[teste] luta: sem arma do tipo {weaponType}");
            return;
        }
        _server.Send(new SelectWeaponIntent(index));
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        AutoTarget(true);
        for (int i = 0; i < frames; i++)
        {
            TestFrontView();
            // Each pass turns the camera a quarter turn at distance 4, so shots cycle front, side,
            // back, side.
            _orbitYaw += Mathf.Pi / 2f;
            _distance = _distanceGoal = 4;
            await ToSignal(GetTree().CreateTimer(every), SceneTreeTimer.SignalName.Timeout);
            Shoot(shot, "luta");
            // A freed or dead target is replaced before the next swing.
            EntityView v = World.ViewOf(_target);
            if (v is null || !v.Alive)
            {
                AutoTarget(true);
            }
        }
        SetTarget(null);
        _talkTo = false;
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        // Six shots 0.35 s apart record the fall after the hit.
        Server.Call("DebugHitPlayer", 99999);
        for (int i = 0; i < 6; i++)
        {
            await ToSignal(GetTree().CreateTimer(0.35), SceneTreeTimer.SignalName.Timeout);
            Shoot(shot, "morte");
        }
        GD.Print("[teste] luta: fim");
    }

    /// <summary>Picks a weapon of one type, then enters combat mode: an off-game look only.</summary>
    public async void TestWield(int weaponType)
    {
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        Server.Call("DebugAllWeapons");
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        int index = Array.FindIndex(World.Weapons, w => (int)w.Type == weaponType);
        if (index < 0)
        {
            GD.Print($"[teste] empunhar: sem arma do tipo {weaponType}");
            return;
        }
        _server.Send(new SelectWeaponIntent(index));
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        ToggleCombatMode();
    }

    /// <summary>
    /// Starts transparent and hidden. When _mh exists, the gauge goes right after it in child
    /// order, so it draws above it.
    /// </summary>
    private HudGauge MakeGauge(UiLayer layer, string name, HudGauge.Glyph icon, Color fill, Color tip)
    {
        var g = new HudGauge
        {
            Name = name,
            Icon = icon,
            Fill = fill,
            FillTip = tip,
            MouseFilter = Control.MouseFilterEnum.Ignore,
            Size = GaugeSize,
            Modulate = new Color(1, 1, 1, 0),
            Visible = false,
        };
        layer.Root.AddChild(g);
        if (_mh is not null)
        {
            layer.Root.MoveChild(g, _mh.GetIndex() + 1);
        }
        return g;
    }

    /// <summary>Shows or hides one gauge and repaints it only when something on it changed: a held breath must not cost a redraw every frame.</summary>
    private void ShowGauge(HudGauge g, float value, bool warn, bool show)
    {
        if (g is null)
        {
            return;
        }
        // Alpha moves by GaugeFade per second, so the gauge fades instead of popping. Visible
        // follows alpha, so a faded-out gauge drops out of LayoutGauges.
        float alpha = Mathf.MoveToward(g.Modulate.A, show
                ? 1f
                : 0f, (float)GetProcessDeltaTime() * GaugeFade);
        g.Modulate = new Color(1, 1, 1, alpha);
        g.Visible = alpha > 0;
        // The label is the clamped percentage, rounded up: 0.551 gives 56, 1.3 gives 100, -0.1
        // gives 0. Value is stored unclamped.
        string label = Mathf.CeilToInt(Mathf.Clamp(value, 0f, 1f) * 100).ToString();
        // A value change under 0.002, with the same label and warn state, skips the redraw.
        if (!g.Visible || (Mathf.Abs(g.Value - value) < 0.002f && g.Label == label && g.Warn == warn))
        {
            return;
        }
        g.Value = value;
        g.Label = label;
        g.Warn = warn;
        g.QueueRedraw();
    }

    /// <summary>Stacks the visible gauges, centred, from two thirds down the screen.</summary>
    private void LayoutGauges()
    {
        Vector2 size = _uiLayer.Root.Size;
        // Starts at 0.65 of the height. Hidden gauges take no row, so stamina moves up when breath
        // is hidden.
        float y = size.Y * 0.65f;
        // The order of this array is the top-to-bottom order on screen.
        foreach (HudGauge g in new[]
        {
                _breathGauge, _staminaGauge,
        })
        {
            if (g is not null && g.Visible)
            {
                g.Position = new Vector2((size.X - GaugeSize.X) / 2f, y);
                y += GaugeStep;
            }
        }
    }

    /// <summary>Puts the gauges on the board and holds the samples in both states, with no inventory needed: an off-game look only.</summary>
    public async void TestGauges(string shot)
    {
        await ToSignal(GetTree().CreateTimer(3), SceneTreeTimer.SignalName.Timeout);
        // Re-set every frame for one second, so the values hold while the gauges fade in before
        // they are logged.
        double end = Time.GetTicksMsec() / 1000.0 + 1;
        while (Time.GetTicksMsec() / 1000.0 < end)
        {
            _oxygenLeft = _oxygenMax * 0.15f;
            _stamina = _staminaMax * 0.55f;
            _staminaIdle = 0;
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
        }
        GD.Print($"[teste] barras: folego {_breathGauge?.Label} aviso={_breathGauge?.Warn} em {_breathGauge?.Position}, " +
                 $"stamina {_staminaGauge?.Label} em {_staminaGauge?.Position}");
        // An empty shot name skips the screenshot.
        if (shot != "")
        {
            await SaveShot(shot);
        }
    }

    /// <summary>A bone's world spot, none if the rig has no such bone.</summary>
    static Vector3? BoneGlobal(Skeleton3D sk, string bone)
    {
        int i = sk.FindBone(bone);
        // The bone pose is in skeleton space. The skeleton's global transform takes it to world.
        return i < 0
                ? null
                : sk.GlobalTransform * sk.GetBoneGlobalPose(i).Origin;
    }

    /// <summary>
    /// Adds the per-bone head turn above everything else the skeleton does: the look bone is the head, so the body and
    /// the rest of the rig at it stand untouched, and only the head rotates, on a part the engine's output keeps.
    /// </summary>
    private void TickHeadLook(float dt)
    {
        // A missing or freed skeleton skips the whole tick, and influence stays where it was.
        Skeleton3D sk = _me.Node.Get("skeleton").As<Skeleton3D>();
        if (sk is null || !GodotObject.IsInstanceValid(sk))
        {
            return;
        }
        // The modifier is rebuilt whenever it is freed or sits under another skeleton. The goal
        // node is kept and reused, and TopLevel lets it hold a world position regardless of its
        // parent.
        if (_headLook is null || !GodotObject.IsInstanceValid(_headLook) || _headLook.GetParent() != sk)
        {
            _headGoal ??= new Node3D { Name = "HeadGoal", TopLevel = true };
            if (_headGoal.GetParent() is null)
            {
                AddChild(_headGoal);
            }
            // Influence starts at 0, so a fresh modifier blends in instead of snapping.
            _headLook = new LookAtModifier3D
            {
                    Name = "HeadLook",
                    BoneName = "N_Head",
                    ForwardAxis = SkeletonModifier3D.BoneAxis.MinusY,
                    PrimaryRotationAxis = Vector3.Axis.X,
                    UseAngleLimitation = false,
                    Influence = 0,
            };
            sk.AddChild(_headLook);
            // TargetNode is a path relative to the modifier, so it can only be set once the
            // modifier is in the tree.
            _headLook.TargetNode = _headLook.GetPathTo(_headGoal);
        }
        EntityView v = World.ViewOf(_target);
        bool npc = v is not null && v.Kind == EntityKind.Npc;
        // An unlocked NPC target, when not talking, is remembered as near while within 400 flat
        // units. Once the remembered NPC goes past that, the target is dropped. Other targets are
        // never dropped here.
        if (npc && !_targetLocked && !Talking)
        {
            if (FlatDistance(v.Character.Node) <= 400)
            {
                _nearNpc = _target;
            } else if (_nearNpc == _target)
            {
                SetTarget(null);
                v = null;
            }
        }
        bool look = v is not null && v.Alive && !_dead && _sitting == 0 && FlatDistance(v.Character.Node) <= HeadLookRange;
        // Mobs during an attack or combat, and anything wider than HeadBigTarget, are never looked
        // at.
        if (v is not null && ((v.Kind == EntityKind.Mob && (_attacking || _combat > 0)) || v.Radius > HeadBigTarget))
        {
            look = false;
        }
        if (look)
        {
            // Without an N_Head bone, either rig falls back to a point from its own heights. For
            // the other figure that point is 85% of the way from foot height to head height.
            Vector3 me = BoneGlobal(sk, "N_Head") ?? _me.AboveHead(-20);
            Vector3 face = v.Character.Node.Get("skeleton").As<Skeleton3D>() is { } tk && BoneGlobal(tk, "N_Head") is
                    {
            } fp ? fp : v.Character.Node.GlobalTransform * new Vector3(0, 0, v.Character.FootHeight
                    + (v.Character.HeadHeight - v.Character.FootHeight) * 0.85f);
            // aim a little below the other head, 7° down over the distance between the two
            float across = new Vector2(face.X - me.X, face.Z - me.Z).Length();
            // The drop grows with flat distance. At 7° and heads 100 apart, the aim falls by about
            // 12.
            face.Y -= across * Mathf.Tan(Mathf.DegToRad(HeadAxisTilt));
            Basis b = MapRoot.GlobalTransform.Basis;
            // The avatar's own X axis, taken into map space and flattened, serves as its facing.
            // 'to' runs from head to target.
            Vector3 bx = b * _me.Node.Transform.Basis.X, from = new Vector3(bx.X, 0, bx.Z).Normalized(), to = face - me;
            float flat = new Vector2(to.X, to.Z).Length();
            float around = new Vector2(from.X, from.Z).AngleTo(new Vector2(to.X, to.Z));	 // signed, 0 when dead ahead
            float tilt = Mathf.Atan2(to.Y, flat);
            tilt = Mathf.Clamp(tilt, -Mathf.DegToRad(HeadTiltLimit), Mathf.DegToRad(HeadTiltLimit));
            // Past HeadTurnLimit either side the head lets go. Tilt is clamped instead, so looking
            // steeply up or down never releases it.
            look = Mathf.Abs(around) <= Mathf.DegToRad(HeadTurnLimit);
            // Rotating 'from' by 'around' gives the flat direction of 'to' at unit length. The
            // goal is rebuilt from that and the clamped tilt at the real distance (at least 1), so
            // its height respects HeadTiltLimit.
            Vector2 side = new Vector2(from.X, from.Z).Rotated(around);
            float len = Mathf.Max(to.Length(), 1f);
            if (look)
            {
                _headGoal.GlobalPosition = me + new Vector3(side.X * Mathf.Cos(tilt), Mathf.Sin(tilt), side.Y * Mathf.Cos(tilt)) * len;
            }
        }
        // Influence eases toward 1 or 0 at HeadBlend per second. When the look ends, the goal
        // stays put while the head eases back.
        _headLook.Influence = Mathf.MoveToward(_headLook.Influence, look
                ? 1
                : 0, HeadBlend * dt);
        // Below 0.001 the modifier is switched off entirely. _headBlocked switches it off whatever
        // the influence.
        _headLook.Active = _headLook.Influence > 0.001f && !_headBlocked;
    }

    /// <summary>The seven manual pages, with their next, back, FAQ and close buttons.</summary>
    private void BuildHelp(UiLayer layer)
    {
        // Every page wires the same handlers, and they act on _helpPage rather than on the page
        // they belong to.
        for (int i = 0; i < HelpPages; i++)
        {
            UiFrame f = layer.Open($"w_help_{i:00}");
            _help[i] = f;
            f.Visible = false;
            OnClick(f, "button_next", () => ShowHelp(_helpPage + 1));
            OnClick(f, "button_back", () => ShowHelp(_helpPage - 1));
            OnClick(f, "FAQ", () => ShowHelp(HelpFaqPage));
            OnClick(f, "exit", CloseHelp);
            OnClick(f, "close", CloseHelp);
        }
    }

    /// <summary>
    /// Checks only the current page. This relies on ShowHelp keeping at most one page visible.
    /// </summary>
    private bool HelpOpen => _help[_helpPage]?.Visible == true;

    private void OpenHelp()
    {
        _systemMenu.Visible = false;
        ShowHelp(0);
    }

    private void ShowHelp(int i)
    {
        // Out-of-range pages clamp, so next on the last page or back on the first shows the same
        // page again.
        i = Mathf.Clamp(i, 0, HelpPages - 1);
        UiFrame prev = _help[_helpPage], cur = _help[i];
        // The spot carries over only from a visible page. Opening from closed keeps the page's own
        // position.
        if (prev.Visible && prev != cur)
        {
            cur.Position = prev.Position;        // only a dragged window carries its spot over to the next page
        }
        prev.Visible = false;
        _helpPage = i;
        cur.Visible = true;
        cur.MoveToFront();
    }

    private void CloseHelp()
    {
        _help[_helpPage].Visible = false;
    }

    /// <summary>Opens the menu, then the full question list, walks all seven pages through the book's own arrow button.</summary>
    public async void TestHelp()
    {
        await ToSignal(GetTree().CreateTimer(3), SceneTreeTimer.SignalName.Timeout);
        _systemMenu.Visible = true;
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        Shoot("menu");
        _systemMenu.Get<BaseButton>("button_view_help")?.EmitSignal(BaseButton.SignalName.Pressed);
        for (int i = 0; i < 7; i++)
        {
            await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
            Shoot($"{i}");
            GD.Print($"[teste] ajuda: pagina {_helpPage} aberta = {HelpOpen}");
            _help[_helpPage].Get<BaseButton>("button_next")?.EmitSignal(BaseButton.SignalName.Pressed);
        }
        _help[_helpPage].Get<BaseButton>("button_back")?.EmitSignal(BaseButton.SignalName.Pressed);
        _help[_helpPage].Get<BaseButton>("FAQ")?.EmitSignal(BaseButton.SignalName.Pressed);
        GD.Print($"[teste] ajuda: FAQ leva a pagina {_helpPage}");
        OnEscape();
        GD.Print($"[teste] ajuda: Esc fecha = {!HelpOpen}");
    }

    /// <summary>Our own blow: freezes the world a few frames, and shakes the camera on a critical.</summary>
    private void OnOwnHit(Damaged d)
    {
        if (!ActionMode || d.Miss || d.Amount <= 0)
        {
            return;
        }
        float pause = d.Crit
                ? HitStopCritTime
                : HitStopTime;
        // Every landed hit is counted. Our own freeze applies only mid-attack, and Max keeps a
        // longer stop from being cut short by a shorter one.
        _hitStops++;
        if (_act.Act == AnimAct.Attack)
        {
            _hitStop = Mathf.Max(_hitStop, pause);
        }
        // The target freezes whether or not we do.
        World.ViewById(d.Target)?.HitStop(pause, HitStopScale);
        if (d.Crit)
        {
            _shake = ShakeTime;
        }
    }

    /// <summary>Counts the freeze down; while it holds, the frame has no new work done in it.</summary>
    private bool HitStopping(float dt)
    {
        if (_hitStop <= 0)
        {
            return false;
        }
        // The frame that crosses zero still counts as frozen. The next one returns false.
        _hitStop -= dt;
        return true;
    }

    /// <summary>A short, fading jolt of the camera off where it is now.</summary>
    private void ApplyShake(float dt)
    {
        if (_shake <= 0)
        {
            return;
        }
        _shake = Mathf.Max(_shake - dt, 0);
        // Amplitude falls linearly to 0. Halfway through ShakeTime it is half of ShakeAmount.
        float amp = ShakeAmount * (_shake / ShakeTime);
        // The offset is added to the camera's current position, not a stored rest position.
        Camera.GlobalPosition += new Vector3(
                _shakeRng.RandfRange(-amp, amp),
                _shakeRng.RandfRange(-amp, amp),
                _shakeRng.RandfRange(-amp, amp));
    }

    /// <summary>The home-point window: the promise button with its tip, the switch that hides other players, and the cast gauge.</summary>
    private void BuildHomePoint(UiLayer layer)
    {
        _homePoint = layer.Open("homepoint");
        // Everything in the window passes the mouse through first. home is then set back to Stop,
        // so it alone gets hover and clicks.
        PassMouseThrough(_homePoint);
        if (_homePoint.Get<Control>("tooltip") is { } wordBalloon)
        {
            wordBalloon.Visible = false;
        }
        if (_homePoint.Get<Control>("other_user_switch_effect") is { } indicator)
        {
            indicator.Visible = false;
        }
        if (_homePoint.Get<Control>("home") is { } home)
        {
            home.MouseFilter = Control.MouseFilterEnum.Stop;
            _promiseTip = PromiseTip();
            layer.Root.AddChild(_promiseTip);
            home.MouseEntered += () => ShowPromiseTip(home, true);
            home.MouseExited += () => ShowPromiseTip(home, false);
            // A UiSlot reports its own clicks. Any other control is watched for a left or right
            // press.
            if (home is UiSlot s)
            {
                s.Clicked += (_, _) => UsePromise();
            } else
            {
                home.GuiInput += e =>
                {
                    if (e is InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left or MouseButton.Right })
                    {
                        UsePromise();
                    }
                };
            }
        }
        if (_homePoint.Get<BaseButton>("other_user_switch") is { } sw)
        {
            sw.Pressed += () => SetOthersHidden(!_othersHidden);
            sw.MouseEntered += () => SetHomeTip(true);
            sw.MouseExited += () => SetHomeTip(false);
            BuildHiddenBadge(layer, sw);
        }
        BuildPromiseBox(layer);
        _castBar = layer.Open("w_gage_cast");
        _castBar.Visible = false;
        World.PromiseOffered += OnPromiseOffer;
        World.OwnCasting += OnOwnCasting;
    }

    /// <summary>Lets the mouse through every control under a node, except buttons and slots.</summary>
    private static void PassMouseThrough(Node n)
    {
        // Recurses through the whole subtree. Buttons and slots keep whatever filter they had.
        if (n is Control c && c is not BaseButton && c is not UiSlot)
        {
            c.MouseFilter = Control.MouseFilterEnum.Ignore;
        }
        foreach (Node k in n.GetChildren())
        {
            PassMouseThrough(k);
        }
    }

    /// <summary>Shows or hides the window's own tip while the mouse is over the switch.</summary>
    private void SetHomeTip(bool on)
    {
        if (_homePoint.Get<Control>("tooltip") is { } tip)
        {
            tip.Visible = on;
        }
    }

    /// <summary>A copy of the switch and its effect, hung over the screen while other players are hidden; clicking it shows them again.</summary>
    private void BuildHiddenBadge(UiLayer layer, BaseButton sw)
    {
        var root = new Control
        {
                Visible = false,
                MouseFilter = Control.MouseFilterEnum.Ignore,
                Size = sw.Size,
        };
        if (_homePoint.Get<Control>("other_user_switch_effect") is { } smoke)
        {
            // The effect copy sits 8 px up and left of the switch copy. It is added first, so it
            // draws behind the button.
            var badge = (Control)smoke.Duplicate();
            badge.Visible = true;
            badge.MouseFilter = Control.MouseFilterEnum.Ignore;
            Place(badge, -8, smoke.Size);
            root.AddChild(badge);
        }
        var button = (BaseButton)sw.Duplicate();
        Place(button, 0, sw.Size);
        button.TooltipText = Loc.T("Players hidden.");
        // The badge button only ever shows players again; it never toggles.
        button.Pressed += () => SetOthersHidden(false);
        root.AddChild(button);
        layer.Root.AddChild(root);
        _hiddenBadge = root;
    }

    private static void Place(Control c, float at, Vector2 size)
    {
        // With all anchors at the top-left, the offsets form a fixed box from the parent's corner.
        // at = -8 with size 40×40 spans -8 to 32.
        c.AnchorLeft = c.AnchorTop = c.AnchorRight = c.AnchorBottom = 0;
        c.OffsetLeft = c.OffsetTop = at;
        c.OffsetRight = at + size.X;
        c.OffsetBottom = at + size.Y;
    }

    /// <summary>Hides or shows the other players, and the switch effect and badge with a pulse while they are hidden.</summary>
    private void SetOthersHidden(bool on)
    {
        _othersHidden = on;
        if (_homePoint.Get<Control>("other_user_switch_effect") is { } smoke)
        {
            smoke.Visible = on;
        }
        if (_hiddenBadge is not null)
        {
            _hiddenBadge.Visible = on;
            Vector2 host = _hiddenBadge.GetParentAreaSize();
            // Re-centred each time it is shown, at 73% of the parent's height, so it follows size
            // changes between toggles.
            _hiddenBadge.Position = new Vector2((host.X - _hiddenBadge.Size.X) / 2f, host.Y * 0.73f);
        }
        // The old pulse is killed before a new one starts, so two tweens never drive the same
        // alpha. A stopped pulse leaves alpha where it was, and the next start resets it to white.
        _hiddenPulse?.Kill();
        _hiddenPulse = null;
        if (!on)
        {
            return;
        }
        var shown = new List<Control>();
        if (_homePoint.Get<Control>("other_user_switch_effect") is { } st)
        {
            shown.Add(st);
        }
        // Child 0 is the effect copy only when the badge has two children. If the effect was
        // missing, child 0 is the button, so it is left out of the pulse.
        if (_hiddenBadge?.GetChildCount() > 1 && _hiddenBadge.GetChild(0) is Control bt)
        {
            shown.Add(bt);
        }
        // SetLoops with no count loops forever. Each cycle fades alpha to 0.25 over 0.7 s, then
        // back to 1 after a 0.7 s delay: 1.4 s in all.
        _hiddenPulse = CreateTween().SetLoops();
        foreach (Control c in shown)
        {
            c.Modulate = Colors.White;
            _hiddenPulse.Parallel().TweenProperty(c, "modulate:a", 0.25, 0.7).SetTrans(Tween.TransitionType.Sine);
        }
        foreach (Control c in shown)
        {
            _hiddenPulse.Parallel().TweenProperty(c, "modulate:a", 1.0, 0.7).SetDelay(0.7).SetTrans(Tween.TransitionType.Sine);
        }
    }
}
