using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using RO2.Fx;
using RO2.Net;
using RO2.UI;
using Sentry;
using Godot;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>new_supply.lua (option 711000): the Warehouse Supply Master's group/target list, with the
    /// selected group's give line filled in and recolored against the player's inventory.</summary>
    private void FillSupplySlots(string prefix, ShopItem[] items, bool give)
    {
        // Only SupplySlots entries are shown. Slots past the list are cleared to Id 0 with no icon
        // or tooltip.
        for (int i = 1; i <= SupplySlots; i++)
        {
            var slot = _supply.Get<UiSlot>(prefix + i);
            if (slot is null) continue;
            var item = i <= items.Length ? items[i - 1] : null;
            slot.Id = item?.ItemId ?? 0;
            slot.Set(item is not null ? ItemIcons.Load(item.Icon) : null, item?.Count ?? 0);
            int have = item is not null && World.Inventory.TryGetValue(item.ItemId, out var h) ? h.Count : 0;
            slot.TooltipText = item is null ? ""
                : give ? Loc.F("{0} x{1} (you have {2})", item.Name, item.Count, have)
                : $"{item.Name} x{item.Count}";
            // Only give lines the player cannot cover are tinted red.
            slot.Modulate = give && item is not null && have < item.Count
                ? new Color(1f, 0.55f, 0.55f) : Colors.White;
        }
    }

    private void SetSupplyZeny(string container, long zeny)
    {
        // zeny_parameter is found at any depth, then its direct "text" child. If either is
        // missing, nothing changes.
        if ((_supply.Get<Control>(container)?.FindChild("zeny_parameter", true, false) as Control)?
            .FindChild("text", false, false) is Label l) l.Text = zeny.ToString("N0");
    }

    private void ConfirmSupply()
    {
        // Nothing is sent unless both a window and a trade are selected.
        if (_supplyOpen is null || _supplyTrade is null) return;
        _server.Send(new SupplyExchangeIntent(_supplyOpen.Npc, _supplyTrade.Id, _supplyGroup));
    }

    /// <summary>The Supply Master closes itself when it is no longer selected — different NPC, window closed —
    /// and otherwise keeps the group's slots in step with the inventory.</summary>
    private void TickSupply()
    {
        if (_supplyOpen is null) return;
        // Hiding the NPC box, losing or freeing the NPC, or walking beyond talk range all close
        // the window.
        if (!_npcBox.Visible || _supplyNpc is null || !GodotObject.IsInstanceValid(_supplyNpc)
            || FlatDistance(_supplyNpc) > TalkCloseRange)
        {
            _supply.Visible = false;
            _supplyOpen = null;
            _supplyTrade = null;
            return;
        }
        // The slots are refilled every tick so inventory changes recolor them.
        if (_supply.Visible && _supplyTrade is not null)
            FillSupplySlots("give_slot_", _supplyTrade.Groups[_supplyGroup].Give, give: true);
    }

    private float MaxDive => World.MaxDive;

    /// <summary>The water surface under a feet position, probed from <paramref name="reach"/> above the feet
    /// down to the pick radius below them.</summary>
    private float? WaterAt(Vector3 feetUe, float reach)
    {
        var map = MapRoot.GlobalTransform;
        var hit = _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(map * (feetUe + new Vector3(0, 0, reach)), map * (feetUe - new Vector3(0, 0, ZPickRadius)), WaterLayer));
        // The hit comes back in world space and is mapped back into map space, where Z is up.
        if (hit.Count != 0) return (map.AffineInverse() * hit["position"].AsVector3()).Z;
        return null;
    }

    /// <summary>The deep water under a feet position: its surface and the depth at the spot, but only where
    /// there is something to stand below the surface on -- a shore edge is visibly ground, and it comes back
    /// empty.</summary>
    private (float Surface, float Depth)? DeepWater(Vector3 feetUe)
    {
        // While swimming the reach follows the surface down, 40 units past the feet.
        float reach = _swimming ? Math.Max(WaterReach, _waterZ - feetUe.Z + 40f) : WaterReach;
        var map = MapRoot.GlobalTransform;
        float surface;
        // A surface within reach always wins; the deeper MaxDive probe is tried only when not
        // swimming.
        if (WaterAt(feetUe, reach) is float atReach) surface = atReach;
        else if (!_swimming && WaterAt(feetUe, MaxDive) is float atDive && atDive > feetUe.Z
            && _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(map * (feetUe + new Vector3(0, 0, 20f)), map * new Vector3(feetUe.X, feetUe.Y, atDive), GroundLayer)).Count == 0)
            // Standing still, much deeper still becomes water -- but only where the column upward is clear.
            surface = atDive;
        else return null;
        // The ground probe starts 1 unit above the surface and ends 1 unit past MaxDive below it,
        // so ground lying exactly at either limit is still hit.
        var hit = _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(map * new Vector3(feetUe.X, feetUe.Y, surface + 1f), map * new Vector3(feetUe.X, feetUe.Y, surface - MaxDive - 1f), GroundLayer));
        if (hit.Count == 0) return null;
        float depth = (map.AffineInverse() * hit["position"].AsVector3()).Z;
        // The column must be more than 100 units deep and no deeper than MaxDive. With the surface
        // at 500, ground at 380 gives 120 and counts as water, while ground at 420 gives 80 and
        // counts as shore ground.
        if (surface - depth <= 100f || surface - depth > MaxDive) return null;
        return (surface, depth);
    }

    /// <summary>
    /// HasWater takes the origin and adds FootHeight to probe from the feet.
    /// </summary>
    private bool HasWater(Vector3 originUe) => DeepWater(originUe + new Vector3(0, 0, _me.FootHeight)) is not null;

    /// <summary>The water surface under the player while there is deep water to stand in, minus the
    /// clearance, so the player rides in the water by the feet as swimming.lua puts it.</summary>
    private float? SwimLevel(Vector3 feetUe) => DeepWater(feetUe) is (float surface, _) ? surface - SwimDepth : null;

    /// <summary>Toggles swimming for deep water and moves the player up and down in it; out of the water the
    /// player is snapped to the ground.</summary>
    private void SettleVertical(float dt)
    {
        if (DeepWater(_me.FeetPos) is var (top, bottom))
        {
            _swimming = true;
            _waterZ = top;
            // Jump is ignored while a text field has focus, so typing does not move the swimmer.
            bool jumping = GetViewport().GuiGetFocusOwner() is not (LineEdit or TextEdit) && KeyBindings.Held("jump");
            // AutoDive overrides all input. Jump rises, and jump with run dives. Swimming forward
            // follows the camera pitch past the down/up thresholds.
            float dz = (AutoDive != 0 ? AutoDive
                : jumping ? (KeyBindings.Held("run") ? -1 : 1)
                : _swimForward ? (_orbitPitch < SwimDownPitch ? -1 : _orbitPitch > SwimUpPitch ? 1 : 0)
                : 0) * RunSpeed * dt;
            // A pursued height is approached at most one step per frame.
            if (AutoDive == 0 && !jumping && _pursueZ is float target)
                dz = Mathf.Clamp(target - _me.FeetPos.Z, -RunSpeed * dt, RunSpeed * dt);
            // A pursued height lasts one frame and must be set again each frame.
            _pursueZ = null;
            // The feet stay between the floor and SwimDepth below the surface, the same level
            // SwimLevel reports.
            float feetZ = Mathf.Clamp(_me.FeetPos.Z + dz, bottom, top - SwimDepth);
            var o = Character.Position;
            // Position is the origin, FootHeight below the feet. It is written and flagged dirty
            // only when the height really changes.
            if (!Mathf.IsEqualApprox(o.Z, feetZ - _me.FootHeight)) { o.Z = feetZ - _me.FootHeight; Character.Position = o; _dirty = true; }
        }
        else
        {
            _swimming = false;
            SnapToGround();
        }
    }

    /// <summary>
    /// Breath drains only more than 200 units below the surface, not merely while swimming.
    /// </summary>
    private bool Underwater => _swimming && _waterZ - _me.FeetPos.Z > 200;

    private void BuildBreathGauge(UiLayer layer)
    {
        _breathGauge = MakeGauge(layer, "BreathGauge", HudGauge.Glyph.Bubble,
            new Color(0.1f, 0.5f, 0.95f), new Color(0.55f, 0.9f, 1f));
    }

    private void OnOwnOxygen(float left, float max)
    {
        _oxygenLeft = left;
        _oxygenMax = max;
        UpdateBreathGauge();
    }

    private void TickBreath(float dt)
    {
        TickWaterFx(dt);
        // Oxygen drops one unit per second underwater and refills at BreathRefill per second, held
        // within 0 to the maximum. The server's value from OnOwnOxygen overwrites this estimate.
        _oxygenLeft = Underwater
            ? Mathf.Max(_oxygenLeft - dt, 0f)
            : Mathf.Min(_oxygenLeft + BreathRefill * dt, _oxygenMax);
        UpdateBreathGauge();
        LayoutGauges();
        // Hands and sinking are switched only on a change, so each runs once per entry or exit.
        if (_handsHidden != _swimming)
        {
            _handsHidden = _swimming;
            GearView.HideHands(_me, _swimming);
            _me.SetSwimSink(_swimming);
        }
    }

    // The avatar's water effects: dust and a burst of air bubbles every second while submerged, and a
    // splash on the surface near the feet once a second -- a moving trail when the feet covered more than
    // 100 units a second, standing ripples otherwise.
    private void TickWaterFx(float dt)
    {
        var a = World.Body(World.OwnId);
        if (a is null || !FxLibrary.Load(World.Loader.Get("data_dir").AsString())) return;
        bool submerged = _swimming && !_dead && (_waterZ - a.Center.Z) > a.Height * 2f; // head fully under
        if (submerged)
        {
            if (_waterDust is null || !GodotObject.IsInstanceValid(_waterDust))
                _waterDust = FxEffect.Spawn(FxWaterDust, MapRoot, a, attach: false);
        }
        else if (_waterDust is not null)
        {
            if (GodotObject.IsInstanceValid(_waterDust)) _waterDust.Kill();
            _waterDust = null;
        }

        // The timer keeps running while surfaced, so the first bubble burst comes on the first
        // submerged frame.
        _airBreath += dt;
        if (submerged && _airBreath > 1f)
        {
            _airBreath = 0f;
            FxEffect.Spawn(FxAirBreath, MapRoot, a, attach: false);
        }

        _waterFxCheck -= dt;
        if (_waterFxCheck > 0f) return;
        // The timer overshoots below zero, so the real interval is longer than the reset value. A
        // check that lands at -0.05 measures 1.05 seconds of travel.
        float step = 1f - _waterFxCheck;
        _waterFxCheck = 1f;
        var feet = a.Center - new Vector3(0, 0, a.Height);
        var travel = new Vector2(feet.X - _waterFxFrom.X, feet.Y - _waterFxFrom.Y);
        // The reference point moves on every check, even when dead or out of water, so the next
        // speed covers only the latest interval.
        _waterFxFrom = feet;
        if (_dead) return;
        // A splash shows only where the surface sits less than 200 units above the body's center.
        if (WaterAt(feet, 8000f) is not float surface || surface - a.Center.Z >= 200f) return;
        float heading = Mathf.Atan2(travel.Y, travel.X) / 9.58738e-05f;
        var at = new Vector3(feet.X, feet.Y, surface);
        if (travel.Length() / Mathf.Max(step, 0.01f) > 100f)
        {
            FxEffect.SpawnAt(FxWaterMove, MapRoot, at, heading);
            _waterFxCheck = 0.2f; // a dash's drops sit a fifth of a second apart, not a second
        }
        else FxEffect.SpawnAt(FxWaterStand, MapRoot, at, heading);
    }

    private void UpdateBreathGauge()
    {
        // The floor on the maximum avoids a division by zero before any oxygen report. The gauge
        // hides at full breath.
        float frac = _oxygenLeft / Mathf.Max(_oxygenMax, 0.001f);
        ShowGauge(_breathGauge, frac, warn: frac < BreathWarn, show: frac < 0.999f && !_dead);
    }

    private void FeedObtained(string name, int count, int icon)
    {
        string text = count > 1 ? Loc.F("Obtained: {0} x{1}", name, count) : Loc.F("Obtained: {0}", name);
        SystemMessage(text, FeedItem, false);
    }

    /// <summary>Reports the experience and zeny gained since the previous stats update.</summary>
    private void FeedStats(StatsChanged st)
    {
        var before = World.PrevOwnStats;
        // The first stats update has nothing to compare against and reports nothing.
        if (before is null) return;
        long baseExp = Gained(before.Clv, st.Clv, before.Cxp, before.CxpNext, st.Cxp);
        long jobExp = Gained(before.Jlv, st.Jlv, before.Jxp, before.JxpNext, st.Jxp);
        if (baseExp > 0 && jobExp > 0)
            SystemMessage(Loc.F("You gained {0} Base EXP and {1} Job EXP.", baseExp, jobExp), FeedExp, false);
        else if (baseExp > 0)
            SystemMessage(Loc.F("You gained {0} Base EXP.", baseExp), FeedExp, false);
        else if (jobExp > 0)
            SystemMessage(Loc.F("You gained {0} Job EXP.", jobExp), FeedExp, false);
        if (st.Zeny > before.Zeny)
            SystemMessage(Loc.F("You received {0} Zeny.", st.Zeny - before.Zeny), FeedZeny, false);
    }

    /// <summary>Experience gained across at most one level-up; anything else counts as nothing.</summary>
    private static long Gained(int lvBefore, int lvNow, long before, long nextBefore, long now)
    {
        if (lvNow == lvBefore) return now - before;
        // One level-up adds the rest of the old level and the progress into the new one. At level
        // 10 with 900 of 1000, then level 11 with 50, the gain is 1000 - 900 + 50 = 150.
        if (lvNow == lvBefore + 1 && nextBefore > 0) return nextBefore - before + now;
        // Two or more levels, a level drop, or an unknown next-level total all report zero.
        return 0;
    }

    private bool Talking => _npcBox.Visible && _talkNpc is not null && GodotObject.IsInstanceValid(_talkNpc);

    private void KeepTalking()
    {
        _npcSelect.Visible = false;
        _npcList = null;
        RefreshNpcButtons(_npcMenu.Length > 0);
        var o = _npcBox.Get<Control>("pagedown_button");
        if (o is not null) o.Visible = false;
    }

    /// <summary>The talk windows sit below the game menu, or the NPC box when the menu is closed, where there
    /// is room and to its left otherwise; the inventory goes to their left.</summary>
    private void PlaceTalkWindows(Control window)
    {
        var viewport = GetViewport().GetVisibleRect().Size;
        var size = window.GetGlobalRect().Size;
        var invSize = _inven.GetGlobalRect().Size;
        // The fallback position is 64 pixels from the right and 120 from the bottom.
        var pos = new Vector2(viewport.X - size.X - 64, viewport.Y - size.Y - 120);
        Rect2? anchor = _mn.Visible ? _mn.GetGlobalRect() : _npcBox.Visible ? _npcBox.GetGlobalRect() : null;
        if (anchor is Rect2 md)
        {
            // The window goes below the anchor when it fits with 8-pixel margins, right-aligned to
            // the anchor's edge. Otherwise it goes to the anchor's left, clamped vertically.
            pos = md.End.Y + 8 + size.Y <= viewport.Y - 8
                ? new Vector2(Mathf.Min(md.End.X, viewport.X - 8) - size.X, md.End.Y + 8)
                : new Vector2(md.Position.X - size.X - 8, Mathf.Clamp(md.Position.Y, 8, viewport.Y - size.Y - 8));
        }
        window.GlobalPosition = pos;
        // The inventory sits 4 pixels left of the window, top-aligned.
        _inven.GlobalPosition = new Vector2(pos.X - invSize.X - 4, pos.Y);
        window.MoveToFront();
        // The inventory is raised last, so it draws over the talk window.
        _inven.MoveToFront();
    }

    private void TalkTo(Node3D who)
    {
        SetTarget(who);
        _talkTo = true; // open on the target's next talk step, frame or not
    }

    private void BuildTargetMenu()
    {
        _targetMenu = new PopupMenu { Visible = false };
        _targetMenu.AddThemeFontSizeOverride("font_size", 13);
        _targetMenu.IdPressed += id =>
        {
            var v = World.ViewOf(_target);
            if (v is null) return;
            // The action goes to the target at press time, not when the menu opened.
            if (v.Kind is EntityKind.Npc or EntityKind.Player) TalkTo(_target);
            else if (v.Kind == EntityKind.Pet && v.OwnerId == World.OwnId)
            {
                if (id == 0) OpenPetWindow(v);
                else if (id == 1) ReleasePet();
            }
        };
        AddChild(_targetMenu);
        var menu = _infoTarget.Get<BaseButton>("target_menu");
        if (menu is not null) menu.Pressed += () =>
        {
            var v = World.ViewOf(_target);
            bool ownPet = v is not null && v.Kind == EntityKind.Pet && v.OwnerId == World.OwnId;
            // Mobs and other players' pets get no menu.
            if (v is null || ((v.Kind is EntityKind.Mob or EntityKind.Pet) && !ownPet)) return;
            _targetMenu.Clear();
            if (ownPet)
            {
                _targetMenu.AddItem(Loc.T(Loc.N("Pet details")), 0);
                _targetMenu.AddItem(Loc.T(Loc.N("Release pet")), 1);
            }
            else _targetMenu.AddItem(Loc.T(v.Kind == EntityKind.Player ? Loc.N("Trade") : Loc.N("Talk")), 0);
            var rect = menu.GetGlobalRect();
            // The popup is 90 pixels wide, right-aligned under the button.
            _targetMenu.Popup(new Rect2I((Vector2I)(rect.Position + new Vector2(rect.Size.X - 90, rect.Size.Y)), new Vector2I(90, 0)));
        };
    }

    /// <summary>Sets up the face window for a target: the menu button always shows, people get a full HP
    /// gage, the level shows when it is known, and the party icon is hidden.</summary>
    private void ShowTargetKind(EntityView v)
    {
        bool people = v is not null && v.Kind is EntityKind.Npc or EntityKind.Player;
        var menu = _infoTarget.Get<Control>("target_menu");
        if (menu is not null) menu.Visible = true;
        if (people) SetTargetHp(1f);
        _infoTarget.SetText("clv_parameter", v is not null && v.Level > 0 ? v.Level.ToString() : "");
        var party = _infoTarget.Get<Control>("icon_party");
        if (party is not null) party.Visible = false;
    }

    private void SetTargetHp(float frac)
    {
        frac = Mathf.Clamp(frac, 0f, 1f);
        _targetHp.Value = frac;
        if (_targetHpText is null)
        {
            // Ignores the mouse so clicks reach the gage beneath.
            _targetHpText = new Label { MouseFilter = Control.MouseFilterEnum.Ignore,
                HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            _targetHpText.AddThemeFontSizeOverride("font_size", 11);
            _targetHpText.AddThemeColorOverride("font_color", Colors.White);
            _targetHpText.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, 0.85f));
            _targetHpText.AddThemeConstantOverride("outline_size", 3);
            _targetHp.AddChild(_targetHpText);
            _targetHpText.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.TopWide);
            _targetHpText.OffsetTop = 14; _targetHpText.OffsetBottom = 27; // the 17px strip's middle
        }
        // Rounding up keeps any remaining HP visible: 0.004 shows 1%, and only zero shows 0%.
        _targetHpText.Text = $"{Mathf.CeilToInt(frac * 100)}%";
    }

    private void UpdateTalkView(float dt)
    {
        bool talking = Talking;
        SetTalkHud(talking);
        if (_me.Node.Visible == talking) _me.Node.Visible = !talking; // the avatar's own social action can show it
        // Render layer 20 is culled while talking or in photo mode and comes back afterwards.
        Camera.CullMask = (talking || _photoMode)
            ? Camera.CullMask & ~(1u << 19)
            : Camera.CullMask | (1u << 19);
        // The camera flies between the orbit pose and the over-shoulder pose rather than teleporting.
        _talkBlend = Mathf.MoveToward(_talkBlend, talking ? 1 : 0, dt * 6 * (talking ? 0.5f : 1));
        // The blend updates before this return, so the orbit camera is left alone once fully out.
        if (_talkBlend <= 0 || _talkNpc is null || !GodotObject.IsInstanceValid(_talkNpc)) return;
        if (World.ViewOf(_talkNpc) is not { } v) return;
        var npc = v.Character;
        var head = npc.Node.GlobalTransform * new Vector3(0, 0, npc.HeadHeight - 25f);
        var side = npc.Node.GlobalTransform.Basis * Vector3.Right;
        float dist = TalkCamDistance;
        if (v.Model.StartsWith("Mesh:"))
        {
            side = ObjectFront.TryGetValue(v.Model, out var front) ? npc.Node.GlobalTransform.Basis * front
                : _me.Node.GlobalPosition - npc.Node.GlobalPosition; // towards the avatar, as for a person
            head = npc.Node.GlobalTransform * new Vector3(0, 0, (npc.HeadHeight + npc.FootHeight) / 2);
            // An object's distance grows with its height at 0.02 times TalkObjectFit per unit,
            // never below TalkObjectMin.
            dist = Mathf.Max(TalkObjectMin, (npc.HeadHeight - npc.FootHeight) * 0.02f * TalkObjectFit);
        }
        side.Y = 0;
        // This gives up when there is no horizontal facing, for example with the avatar straight
        // above the object.
        if (side.LengthSquared() < 1e-6f) return;
        side = side.Normalized();
        var forward = -side;
        var shoulder = forward.Cross(Vector3.Up).Normalized(); // camera to the avatar's right
        Vector3 look = head + side * dist + Vector3.Up * 0.05f, eye = head + shoulder * TalkCamSide - Vector3.Up * TalkCamDrop;
        var lookPose = new Transform3D(Basis.LookingAt(eye - look, Vector3.Up), look);
        float w = Mathf.SmoothStep(0f, 1f, _talkBlend); // the eased blend
        // Each frame blends from the camera's current transform, so the pose set earlier in the
        // frame is eased toward the talk pose.
        Camera.GlobalTransform = Camera.GlobalTransform.InterpolateWith(lookPose, w);
    }

    private void SetTalkHud(bool talking)
    {
        // The HUD is reworked only on a change. _hiddenForTalk records exactly what this code hid,
        // so windows already closed stay closed.
        if (talking == _talkHud || _uiLayer is null) return;
        _talkHud = talking;
        if (!talking)
        {
            // Controls freed during the talk are skipped.
            foreach (var c in _hiddenForTalk)
                if (GodotObject.IsInstanceValid(c)) c.Visible = true;
            _hiddenForTalk.Clear();
            RefreshWeaponAlarm(World.Weapons.Any(w => w.Ready));
            return;
        }
        // The talk windows, the menu, chat, the amount popups, shop, storage and inventory stay up; every
        // other visible HUD window is hidden until the talk ends.
        var keep = new HashSet<Control> { _npcBox, _npcSelect, _mnHost, _mn, _chatWin, _sysWin, _mc, _countBox, _zenyBox, _shop, _bank, _inven, _post };
        foreach (var child in _uiLayer.Root.GetChildren())
        {
            if (child is Control c && c.Visible && !keep.Contains(c))
            {
                c.Visible = false;
                _hiddenForTalk.Add(c);
            }
        }
    }

    /// <summary>The nearest mob or NPC, by whose button was pressed — the 2D's RMS_NEAR_MOB/RMS_TALKING_NPC.</summary>
    public void AutoTarget(bool mob = true)
    {
        Node3D best = null;
        foreach (Node n in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(n);
            // This reads as (Kind == Mob) != mob, so with mob false every non-mob view is a
            // candidate.
            if (v is null || v.Kind == EntityKind.Mob != mob) continue;
            // Ties keep the earlier node. Distances use local positions.
            if (best is not null && v.Character.Node.Position.DistanceTo(Character.Position)
                                     >= best.Position.DistanceTo(Character.Position)) continue;
            best = v.Character.Node;
        }
        SetTarget(best);
        // Auto-talk is armed only when something was found.
        _talkTo = best is not null;
    }

    // Verification helpers for the anti-teleport experiment.
    public void CheatTeleport(float distance)
    {
        var from = _me.FeetPos;
        _me.Place(from + new Vector3(distance, 0, 0), _yaw);
        SendPosition();
        GD.Print($"[teste] cliente pulou {distance} unidades de {from} para {_me.FeetPos}");
    }

    public void TestWalkInto(bool cheat)
    {
        AutoTarget(false);
        _walkInto = _target;
        SetTarget(null);
        _walkCheat = cheat;
        _minDist = float.MaxValue;
    }

    private void TickWalkInto(float dt)
    {
        var v = World.ViewOf(_walkInto);
        var tpos = v.Character.FeetPos;
        var me = _me.FeetPos;
        var dir = new Vector3(tpos.X - me.X, tpos.Y - me.Y, 0);
        // The direction is taken on the first tick and then held, so the walk keeps a straight
        // line instead of homing.
        if (_walkTime == 0) _walkDir = dir.Normalized();
        _walkTime += dt;
        var step = _walkDir * RunSpeed * dt;
        // The cheat path moves the node directly and skips Step.
        if (_walkCheat) Character.Position += step; else Step(_walkDir, RunSpeed * dt);
        _dirty = true;
        _minDist = Mathf.Min(_minDist, new Vector2(_me.FeetPos.X - tpos.X, _me.FeetPos.Y - tpos.Y).Length());
        if (_walkTime > 4f)
        {
            GD.Print($"[teste] {(_walkCheat ? "cliente adulterado" : "cliente normal")}: menor distancia ao centro do NPC = {_minDist:0} " +
                     $"(soma dos raios = {Rules.PlayerRadius + v.Radius:0}), correcoes do servidor = {_corrections}");
            _walkInto = null;
        }
    }

    public void TestAllocate()
    {
        _status.Visible = true;
        ChangePending(0, 1); ChangePending(0, 1); ChangePending(2, 1); ChangePending(4, 1);
        _status.Get<BaseButton>("button_confirm").EmitSignal(BaseButton.SignalName.Pressed);
        ChangePending(1, 1); // another +1 after the reply: the pending set has to survive it
    }

    public void TestUnequipShield()
    {
        _server.Send(new UnequipIntent(EquipSlot.Shield));
        OpenInventory();
    }

    public void TestEquipAll()
    {
        // The keys are copied first because UseItem can change the inventory, and a dictionary
        // changed during foreach throws.
        foreach (int id in new List<int>(World.Inventory.Keys)) UseItem(id);
        _equip.Visible = true;
    }

    public async void TestScare()
    {
        AutoTarget(false);
        _distanceGoal = 20;
        _orbitPitch = -0.8f;
        for (int i = 0; i < 9; i++)
        {
            await ToSignal(GetTree().CreateTimer(1.0d), SceneTreeTimer.SignalName.Timeout);
            GetViewport().GetTexture().GetImage().SavePng($"user://scare_{i}.png");
            int rush = World.Views.Count(v => v.Kind == EntityKind.Npc && v.Speed > 200);
            GD.Print($"[teste] susto {i} s: {rush} criaturas correndo");
        }
    }
}
