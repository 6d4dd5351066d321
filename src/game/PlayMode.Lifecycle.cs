/*
 * Runs the player's play scene: wiring, input, targeting and the derived movement, animation and
 * reach values. _Ready builds collision from the loaded map, re-grounds existing entity views,
 * subscribes handlers to World events, builds the UI and reports the starting position. _ExitTree
 * clears the shared static ground hook and removes World subscriptions so they stop calling into
 * this node. Input runs through _UnhandledInput, which gives scene keys, key capture and the mouse
 * first claim before any bound action. Pick, SetTarget and TargetSelf share the _target,
 * _selfTarget and _infoTarget state that also drives the target board.
 */
using System;
using System.Collections.Generic;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>
    /// Scales a 420 base by the own MoveSpeed, never below 1: MoveSpeed 1.5 gives 630, while 0.8 or
    /// missing stats give 420.
    /// </summary>
    private float RunSpeed =>
        420f * Math.Max(1f, World.OwnStats?.MoveSpeed ?? 1f);
    private string WeaponCode =>
        GearView.WeaponAnimCode[(int)(World.ActiveWeapon?.Type ?? WeaponType.Hand)];
    /// <summary>
    /// Each falls back to the plain stand or run clip when the combat clip name is not in the
    /// character's animation set.
    /// </summary>
    private string AnimCombatStand => AnimOr(CombatAnim("Stand01"), AnimStand);
    private string AnimCombatRun => AnimOr(CombatAnim("Run01"), AnimRun);
    private string StancePrefix =>
        GearView.StancePrefix(World.ActiveWeapon?.Type ?? WeaponType.Hand, World.OwnStance);
    /// <summary>
    /// Asks the character for the stance-prefixed clip first; an empty prefix or an unknown clip
    /// drops to the generic name built from the weapon code, e.g. "NM_A_{code}_Run01". The result
    /// may still be missing, so callers check it through AnimOr.
    /// </summary>
    private string CombatAnim(string what)
    {
        var p = StancePrefix;
        var n = string.IsNullOrEmpty(p) ? "" : _me.AnimNamed(p + what);
        return string.IsNullOrEmpty(n) ? $"NM_A_{WeaponCode}_{what}" : n;
    }
    /// <summary>
    /// The weapon shows while the combat timer runs or combat mode is on, but not while swimming.
    /// </summary>
    private void UpdateWeaponBone()
    {
        GearView.ShowWeapon(_me, (_combat > 0f || _combatMode) && !_swimming);
        var w = World.ActiveWeapon?.Type ?? WeaponType.Hand;
        // Bare hands want no alias; the stance alias is asked for only during the combat timer and
        // when a stance prefix exists.
        var want = w == WeaponType.Hand ? "" : GearView.WeaponAlias(w, _combat > 0f && StancePrefix != "");
        // Re-attaching happens only when the alias changes, so calling this every frame costs
        // little.
        if (want == _weaponAlias) return;
        _weaponAlias = want;
        // An empty alias is remembered but not applied, so the next non-empty one re-attaches.
        if (want != "") _me.WeaponBone(want);
    }
    private string AnimOr(string name, string fallback) =>
        _me.HasAnim(name) ? name : fallback;
    /// <summary>
    /// Weapon range, or 150 without a weapon, plus 30 and the target's radius, trimmed by 5%: range
    /// 150 and radius 40 give (150+30+40)*0.95 = 209.
    /// </summary>
    private float AttackReach(EntityView v) =>
        ((World.ActiveWeapon?.Range ?? 150f) + 30f + v.Radius) * 0.95f; // tiny slack so re-router ticks resolve
    /// <summary>
    /// Radius 20 gives (230+20)*0.95 = 237.5.
    /// </summary>
    private float CaptureReach(EntityView v) =>
        (230f + v.Radius) * 0.95f; // a spell's own range
    // True after damage until a quiet spell. Damage is recorded in
    // seconds, not ticks, so the window holds whatever the tick rate is.
    public bool InCombat => !_dead && Time.GetTicksMsec() / 1000.0 < _combatUntil;
    /// <summary>
    /// Pushes the end of the window to 6 s from now but never pulls an existing later end back.
    /// </summary>
    private void MarkCombat(int foe)
    {
        _combatFoe = foe;
        // At 100 s uptime with an end of 103 the new end is 106; with an end of 110 it stays 110.
        _combatUntil = Math.Max(_combatUntil, Time.GetTicksMsec() / 1000.0 + 6.0);
    }
    private void OnCombatEvent(ServerEvent e)
    {
        if (e is Damaged d && d.Attacker == World.OwnId) OnOwnHit(d); // my hit: floats + pursuit
        // Only shortens the window: with 5 s left it drops to 3 s, with 1 s left it keeps 1 s.
        if (e is Died v && v.Id == _combatFoe && v.Id != World.OwnId) // its death ends the fight
            _combatUntil = Math.Min(_combatUntil, Time.GetTicksMsec() / 1000.0 + 3.0);
    }
    public bool IsDead => _dead;
    private UiFrame? _skillWin => _skillAsList ? _skillList : _skillTile;
    /// <summary>
    /// Slots are looked up by whichever skill window is live; a window with no recorded slots
    /// yields a fresh empty list, not null.
    /// </summary>
    private List<UiSlot> _skillSlots => _skillSlotsOf.GetValueOrDefault(_skillWin!) ?? new();
    private UiFrame? _inven => _invAsList ? _invenList : _invenTile; // the live view

    private string HotbarFile => "user://hotbar_" + World.OwnName.URIEncode() + ".json";
    /// <summary>
    /// List view pages hold 8 items, tile view pages hold 25.
    /// </summary>
    private int InvPageSize => _invAsList ? 8 : 25;

    public override void _Ready()
    {
        // _me and _server come first because the calls below go through them.
        _me = new CharacterRef(Character); _server = (IServerConnection)Server;
        // Collision must exist before the ground probe is installed and before views re-snap,
        // since both drop onto it.
        BuildCollision();
        EntityView.Ground = GroundBelow;
        foreach (var v in World.Views) v.Resnap(); // their placements loaded only after collision settled
        // The orbit starts from the character's own heading so the camera opens behind it.
        _yaw = _me.Yaw;
        _orbitYaw = GodotHeading();
        World.OwnAttacked += OnOwnAttacked; // my swing landed on a foe
        World.OwnSkillAnim += OnOwnSkillAnim; // my spell startup anim; travel follows
        World.OwnDamaged += OnOwnDamaged; // I was struck
        World.OwnDied += OnOwnDied;       // dead until a RespawnWorld
        World.AnyEvent += OnCombatEvent;
        World.OwnRespawned += OnOwnRespawned; // RespawnWorld reply
        World.Corrected += OnCorrected;       // MoveCorrection: UE ClientAdjustPosition
        World.OwnSat += OnOwnSat;
        World.NpcSaid += Say;
        World.OwnHpChanged += OnOwnHpChanged;
        World.OwnStamina += OnOwnStamina;
        World.OwnPvpZone += OnOwnPvpZone;
        World.PvpRankingReceived += OnPvpRanking;
        World.PvpKillReceived += OnPvpKill;
        World.OwnObtained += OnObtained;
        World.OwnObtained += FeedObtained;
        World.InventoryUpdated += RebuildInventory;
        World.InventoryUpdated += RefreshHotbar;
        World.NoticeReceived += OnNoticeLog;
        World.AnnounceReceived += OnAnnounce;
        World.DamageShown += OnDamageLog;
        World.ChatReceived += OnChat;
        BuildSelfTags();
        World.WhisperReceived += OnWhisper;
        World.OwnUsedItem += OnOwnUsedItem;
        World.OwnStatsChanged += OnOwnStats;
        World.OwnStatsChanged += FeedStats;
        World.EquipmentUpdated += RefreshEquipment;
        World.SkillsUpdated += RefreshSkills;
        World.SkillsUpdated += RefreshEmotes;
        World.OwnEmoted += OnOwnEmoted;
        World.OwnOxygen += OnOwnOxygen;
        World.WeaponsUpdated += OnWeaponsUpdated;
        World.EquipmentUpdated += RefreshGear;
        World.EquipmentUpdated += RefreshWeaponSets;
        World.NpcOptionsReceived += OnNpcOptions;
        World.NpcDialogReceived += OnNpcDialog;
        World.ShopOpenedReceived += OnShopOpened;
        World.ShopBuyBackReceived += OnShopBuyBack;
        World.TradeInvited += OnTradeInvited;
        World.PartyInvitedYou += OnPartyInvited;
        World.PartyUpdated += RefreshParty;
        World.TradeUpdated += OnTradeUpdated;
        World.TradeEnded += OnTradeEnded;
        World.KafraOpenedReceived += OnKafraOpened;
        World.WarpOpenedReceived += OnWarpOpened;
        World.SupplyOpenedReceived += OnSupplyOpened;
        World.MailBoxReceived += OnMailBox;
        World.DeathChoiceReceived += OnDeathChoice;
        World.UnreadMailChanged += OnUnreadMail;
        World.StorageUpdated += OnStorageUpdated;
        World.InventoryUpdated += RefreshShop;
        World.OwnStatsChanged += OnShopStats;
        World.QuestUpdated += OnQuestUpdated;
        World.QuestCompleted += ShowQuestComplete;
        World.BoardOpenedYou += OnBoardOpened;
        World.SkillsUpdated += RefreshHotbar;
        World.OwnSkillUsed += OnOwnSkillUsed;
        // The UI is built after the subscriptions, and ApplyWorldState follows it so the current
        // world is pushed into the widgets just made.
        BuildUi();
        ApplyWorldState();
        // Seeds the HP display once with current values instead of waiting for the first change
        // event.
        OnOwnHpChanged(World.OwnHp, World.OwnMaxHp);
        // Settles the character vertically onto the collision before its first position goes to
        // the server.
        SettleVertical(0f);
        SendPosition();
        StartPlay();
    }

    public override void _ExitTree()
    {
        // Ground is static and points at this instance's method, so it is cleared to stop entity
        // views calling into a node that is leaving.
        EntityView.Ground = null;
        Camera.Environment = null;
        // The cursor is restored in case steering had captured or hidden it.
        Input.MouseMode = Input.MouseModeEnum.Visible;
        World.OwnAttacked -= OnOwnAttacked;
        World.OwnSkillAnim -= OnOwnSkillAnim;
        World.OwnDamaged -= OnOwnDamaged;
        World.OwnDied -= OnOwnDied;
        World.AnyEvent -= OnCombatEvent;
        World.OwnRespawned -= OnOwnRespawned;
        World.Corrected -= OnCorrected;
        World.OwnSat -= OnOwnSat;
        World.NpcSaid -= Say;
        World.OwnHpChanged -= OnOwnHpChanged;
        World.OwnObtained -= OnObtained;
        World.OwnObtained -= FeedObtained;
        World.InventoryUpdated -= RebuildInventory;
        World.InventoryUpdated -= RefreshHotbar;
        World.NoticeReceived -= OnNoticeLog;
        World.AnnounceReceived -= OnAnnounce;
        World.DamageShown -= OnDamageLog;
        World.ChatReceived -= OnChat;
        World.WhisperReceived -= OnWhisper;
        World.OwnUsedItem -= OnOwnUsedItem;
        World.OwnStatsChanged -= OnOwnStats;
        World.OwnStatsChanged -= FeedStats;
        World.EquipmentUpdated -= RefreshEquipment;
        World.SkillsUpdated -= RefreshSkills;
        World.SkillsUpdated -= RefreshEmotes;
        World.OwnEmoted -= OnOwnEmoted;
        World.OwnOxygen -= OnOwnOxygen;
        World.WeaponsUpdated -= OnWeaponsUpdated;
        World.EquipmentUpdated -= RefreshGear;
        World.EquipmentUpdated -= RefreshWeaponSets;
        World.NpcOptionsReceived -= OnNpcOptions;
        World.NpcDialogReceived -= OnNpcDialog;
        World.ShopOpenedReceived -= OnShopOpened;
        World.RepairOpenedReceived -= OnRepairOpened;
        World.SmithTitlesReceived -= OnSmithTitles;
        World.WearUpdated -= OnWearUpdated;
        World.ShopBuyBackReceived -= OnShopBuyBack;
        World.TradeInvited -= OnTradeInvited;
        World.PartyInvitedYou -= OnPartyInvited;
        World.PartyUpdated -= RefreshParty;
        World.CommunityUpdated -= RefreshCommunity;
        World.CommunityUpdated -= NotifyFriends;
        World.TradeUpdated -= OnTradeUpdated;
        World.TradeEnded -= OnTradeEnded;
        World.KafraOpenedReceived -= OnKafraOpened;
        World.WarpOpenedReceived -= OnWarpOpened;
        World.SupplyOpenedReceived -= OnSupplyOpened;
        World.MailBoxReceived -= OnMailBox;
        World.DeathChoiceReceived -= OnDeathChoice;
        World.UnreadMailChanged -= OnUnreadMail;
        World.StorageUpdated -= OnStorageUpdated;
        World.InventoryUpdated -= RefreshShop;
        World.OwnStatsChanged -= OnShopStats;
        World.QuestUpdated -= OnQuestUpdated;
        World.QuestCompleted -= ShowQuestComplete;
        World.BoardOpenedYou -= OnBoardOpened;
        World.PromiseOffered -= OnPromiseOffer;
        World.OwnCasting -= OnOwnCasting;
        World.OwnBuffs -= OnOwnBuffs;
        World.OwnStamina -= OnOwnStamina;
        World.OwnPvpZone -= OnOwnPvpZone;
        World.PvpRankingReceived -= OnPvpRanking;
        World.PvpKillReceived -= OnPvpKill;
        World.SkillsUpdated -= RefreshHotbar;
        World.OwnSkillUsed -= OnOwnSkillUsed;
    }

    /// One static concave mesh from every non-marker mesh in the scene.
    /// Rebuilt on scene load; BackfaceCollision so thin walls count from both sides.
    private void BuildCollision()
    {
        // Both lists hold triangle corners in world space, three per face, as
        // ConcavePolygonShape3D.SetFaces expects.
        var solid = new List<Vector3>();
        var water = new List<Vector3>(); // UE Water-textured surfaces: layer 2
        foreach (MeshInstance3D mi in MapRoot.FindChildren("*", "MeshInstance3D", true, false))
        {
            // Meshes that are missing, marked, opted out or belong to a character or entity are
            // skipped entirely.
            if (mi.Mesh == null || mi.IsInGroup("markers") || mi.IsInGroup("no_collision") || InCharacter(mi))
                continue;
            var xf = ((Node3D)mi).GlobalTransform;
            bool blocksPlayers = BlocksPlayers(mi);
            for (int s = 0; s < mi.Mesh.GetSurfaceCount(); s++)
            {
                var mat = mi.GetActiveMaterial(s);
                // A surface is water when its material carries the ue_water meta; water is kept
                // even on props that do not block players.
                var bucket = (mat?.HasMeta("ue_water") == true) ? water : solid;
                if (bucket == solid && !blocksPlayers)
                    continue;
                // UE water shows from either side (two-sided water planes).
                if (bucket == water && mat is BaseMaterial3D water3d)
                    water3d.CullMode = BaseMaterial3D.CullModeEnum.Disabled;
                var arr = mi.Mesh.SurfaceGetArrays(s);
                var verts = arr[(int)Mesh.ArrayType.Vertex].AsVector3Array();
                var index = arr[(int)Mesh.ArrayType.Index];
                // Without an index array the vertex list is already a triangle list; otherwise
                // each index picks a vertex, so shared vertices are repeated per face.
                if (index.VariantType == Variant.Type.Nil || index.AsInt32Array().Length == 0)
                    foreach (var v in verts) bucket.Add(xf * v);
                else
                    foreach (var i in index.AsInt32Array()) bucket.Add(xf * verts[i]);
            }
        }
        // Only the solid body is kept in _body and used for the map bounds; the water body is
        // added on layer 2 with no stored reference.
        _body = Body(solid, 1);
        ComputeMapBounds(solid);
        if (water.Count > 0)
            Body(water, 2);
    }

    /// <summary>
    /// CollisionMask 0 means the body detects nothing itself; it is only there to be hit by queries
    /// and movers on its layer.
    /// </summary>
    private StaticBody3D Body(List<Vector3> faces, uint layer)
    {
        var shape = new ConcavePolygonShape3D { BackfaceCollision = true };
        shape.SetFaces(faces.ToArray());
        var body = new StaticBody3D { CollisionLayer = layer, CollisionMask = 0 };
        body.AddChild(new CollisionShape3D { Shape = shape });
        AddChild(body);
        return body;
    }

    /// Placed meshes block players by default (UE bCollideActors=True).
    /// An explicit collision flag keeps that; otherwise actor props that
    /// turn collision off withdraw it.
    private static bool BlocksPlayers(Node mi)
    {
        // A mesh with no actor data blocks.
        if (!mi.HasMeta("actor"))
            return true;
        var actor = mi.GetMeta("actor").AsGodotDictionary();
        // Only an explicit true short-circuits; an explicit false or a non-bool value falls
        // through to the property text check.
        if (actor.TryGetValue("collision", out var col) && col.VariantType == Variant.Type.Bool
                && col.AsBool())
            return true;
        // The props text is searched for three plain substrings; any one of them turns blocking
        // off.
        var props = actor.TryGetValue("props", out var p) ? p.AsString() : "";
        return !props.Contains("bCollideActors=False")
            && !props.Contains("bBlockActors=False")
            && !props.Contains("bBlockPlayers=False");
    }

    /// Body/backdrop/decor meshes live under the character or carry
    /// an entity_id; neither is map geometry.
    private bool InCharacter(Node n)
    {
        // Walks up to the root, so any ancestor that is the character or carries an entity_id
        // counts.
        for (; n != null; n = n.GetParent())
            if (n == Character || n.HasMeta("entity_id")) return true;
        return false;
    }

    /// UE keys nudge the same orbit the mouse drags (BTG_CameraArm::PressLRUD).
    private void CameraKeys(float dt)
    {
        // Opposite keys cancel; the orbit turns at 2 radians per second.
        _orbitYaw += ((KeyBindings.Held("cam_left") ? 1 : 0) - (KeyBindings.Held("cam_right") ? 1 : 0))
            * 2f * dt;
        _orbitPitch = ClampPitch(_orbitPitch
            + ((KeyBindings.Held("cam_up") ? 1 : 0) - (KeyBindings.Held("cam_down") ? 1 : 0))
              * 2f * dt);
        int z = (KeyBindings.Held("zoom_out") ? 1 : 0) - (KeyBindings.Held("zoom_in") ? 1 : 0);
        // Zoom is exponential in time: z*dt*6 is the power of the step, so a 0.5 s hold moves the
        // goal by ZoomStep() cubed, then clamps.
        if (z != 0) _distanceGoal = ClampDistance(_distanceGoal * Mathf.Pow(ZoomStep(), z * dt * 6f));
    }

    /// Scene keys, key capture and the mouse go first; key-ups go to the
    /// key-up handler; a pressed key then runs at most one action.
    public override void _UnhandledInput(InputEvent e)
    {
        if (HandleSceneInput(e))
        {
            GetViewport().SetInputAsHandled(); // e_json scene keys own their bindings
            return;
        }
        if (e is InputEventKey dbg && CaptureKey(dbg)) // KeyCaptureButton / TelkeyRecord:openwindows()
        {
            GetViewport().SetInputAsHandled();
            return;
        }
        if (HandleMouse(e)) return; // right steers; left owns the current cursor reticle
        if (e is InputEventKey up && !up.Pressed)
        {
            HandleKeyUp(up);
            return; // handled or not, no key-up reaches HandleKey
        }
        // Echo repeats are ignored, so holding a key fires its action once.
        if (e is not InputEventKey key || !key.Pressed || key.Echo) return;
        if (key.Keycode is Key.Enter or Key.KpEnter)
        {
            // Enter opens the chat bar.
            FocusChat();
            return;
        }
        // Escape guards are tried in order, so only the topmost open thing is closed per press,
        // and the plain Escape case runs only when none match.
        switch (key.Keycode)
        {
            case Key.Escape when _photoMode: TogglePhotoMode(); return;
            case Key.Escape when _pendingAuge != 0: CancelAuge(); return;
            case Key.Escape when KafraOpen: CloseKafra(); return;
            case Key.Escape when _trade.Visible:
                _server.Send(new TradeCancelIntent());
                return;
            case Key.Escape when _playerMenu.Visible:
                _playerMenu.Visible = false;
                return;
            case Key.Escape when _shop.Visible: CloseShop(); return;
            case Key.Escape when _npcBox.Visible: CloseNpcBox(); return;
            case Key.Escape: OnEscape(); return;
            // Both debug toggles exist only in debug builds; F1 also needs Ctrl.
            case Key.F1 when OS.IsDebugBuild() && key.CtrlPressed: ToggleDebugBar(); return;
            case Key.F11 when OS.IsDebugBuild(): ToggleViewer(); return;
        }
        // HandleKey gets first claim on remaining keys; the fixed bindings below run only when it
        // returns false.
        if (HandleKey(key)) return;

        if (KeyBindings.Is("inventory", key)) { ToggleInventory(); return; }
        if (KeyBindings.Is("status", key)) { _status.Visible = !_status.Visible; return; }
        if (KeyBindings.Is("skills", key)) { _skillWin!.Visible = !_skillWin.Visible; return; }
        if (KeyBindings.Is("quests", key)) { _questWin.Visible = !_questWin.Visible; return; }
        if (KeyBindings.Is("emotes", key)) { _emoteWin.Visible = !_emoteWin.Visible; return; }
        if (KeyBindings.Is("swap_weapon", key)) { SwapWeaponSet(); return; }
        if (KeyBindings.Is("loot", key))
        {
            // With no drop in reach the loot key falls out without any other action.
            if (NearestDrop(ZPickRadius) is DropView d) { SetTarget(d); return; }
        }
        else
        {
            int slot = Array.FindIndex(QuickSlotIds, id => KeyBindings.Is(id, key)); // IN_HotBar Command_0..11
            if (slot >= 0)
            {
                // Twelve slots per page: page 2, slot 3 activates quick index 27.
                ActivateQuick(_quickPage * 12 + slot);
                return;
            }
            if (KeyBindings.Is("page_next", key) || KeyBindings.Is("page_prev", key))
            {
                TurnQuickPage(KeyBindings.Is("page_next", key) ? 1 : -1);
                return;
            }
            if (KeyBindings.Is("jump", key) && !Talking) { Jump(); return; }

            if (KeyBindings.Is("map", key)) { ToggleWorldMap(); return; } // IN_WorldMap Toggle_WorldMap
        }
    }

    /// Main.uc After_click: drops near the cursor first, then characters.
    public Node3D? Pick(Vector2 screenPos)
    {
        // The nearest drop within 32px of the cursor wins.
        Node3D? lineHit = null;
        float lineDist = float.MaxValue;
        foreach (var drop in World.Drops)
        {
            // Drops behind the camera are skipped because their projected position is meaningless.
            if (Camera.IsPositionBehind(drop.GlobalPosition)) continue;
            float dx = Camera.UnprojectPosition(drop.GlobalPosition).DistanceTo(screenPos);
            float cd = Camera.GlobalPosition.DistanceTo(drop.GlobalPosition);
            // A drop must be under 32 px from the cursor; among those the one nearest the camera
            // in 3D wins, not the one nearest on screen.
            if (dx >= 32f || cd >= lineDist) continue;
            lineHit = drop; lineDist = cd;
        }
        if (lineHit != null) return lineHit;

        // Otherwise the nearest living, visible character whose on-screen
        // box from feet to head holds the cursor.
        Node3D? hit = null;
        float best = float.MaxValue;
        foreach (var n in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(n);
            if (v == null || !v.Alive) continue;
            var c = v.Character;
            if (!c.Node.Visible) continue; // UE HIDDEN skips ShowCBox()
            // Feet and head are offset along the node's local Z axis.
            var feet = c.Node.GlobalTransform * new Vector3(0, 0, c.FootHeight);
            var head = c.Node.GlobalTransform * new Vector3(0, 0, c.HeadHeight);
            if (Camera.IsPositionBehind(feet)) continue;
            var sf = Camera.UnprojectPosition(feet);
            var sh = Camera.UnprojectPosition(head);
            // The box spans 35% of the on-screen height either side, never
            // narrower than 12 px.
            float half = Mathf.Max((sf.Y - sh.Y) * 0.35f, 12f);
            // The cursor must lie vertically between the projected head and feet.
            if (screenPos.Y < sh.Y || screenPos.Y > sf.Y) continue;
            if (Mathf.Abs(screenPos.X - (sf.X + sh.X) / 2f) > half) continue;
            float d = Camera.GlobalPosition.DistanceTo(feet);
            // Overlapping boxes resolve to the character whose feet are closest to the camera.
            if (d >= best) continue;
            hit = c.Node; best = d;
        }
        return hit;
    }

    // --- commands -----------------------------------------------------

    /// Leaving a target or ending the attack abandons any pending skill.
    private void StopPursuit()
    {
        // The stop message goes only if an attack was running; the flags are cleared regardless.
        if (_attacking) _server.Send(new StopIntent()); // UE services.uc AttackStop(bAttack)
        _attacking = false;
        _talkTo = false;
        _pendingSkill = null;
        _pendingCapture = 0;
    }

    /// Picking a new target ends whatever was being attacked, drops the
    /// lock and any pending skill, and moves the selection highlight.
    /// The cast and the mode are untouched.
    public void SetTarget(Node3D? c)
    {
        _selfTarget = false;
        // Re-picking the current target keeps the lock, the pending skill and the selection
        // highlight.
        if (c != _target) { _targetLocked = false; if (_targetLockIcon != null) _targetLockIcon.Visible = false; } // a new pick ends the lock
        if (_attacking && c != _target) _server.Send(new StopIntent());
        if (c != _target)
        {
            _pendingSkill = null; _pendingCapture = 0; _talkTo = false;
            // The old target may already be freed, so it is checked before its highlight is
            // cleared.
            if (_target != null && GodotObject.IsInstanceValid(_target))
                World.ViewOf(_target)?.SetSelected(false);
            World.ViewOf(c)?.SetSelected(true);
        }
        // Runs for any pick, including the same target, so the attack flag is always off
        // afterward.
        _attacking = false;
        _target = c;
        var v = World.ViewOf(c);
        // A node with no World view, or null, hides the board.
        _infoTarget!.Visible = v != null;
        ShowTargetKind(v);
        // Names come from the node's display_name, else its node name.
        if (c != null && c is not DropView)
            _infoTarget.SetText("chr_name", c.GetMeta("display_name", c.Name).AsString());
        var tf = _infoTarget.Get<UiPortrait>("target_face");
        // The portrait is set to render layer bit 8 before it is given a subject.
        if (tf != null) tf.LayerBit = 8;
        _infoTarget.Get<UiPortrait>("target_face")?.ShowSubject(v == null ? null :
            PortraitOf(v.Character, v.Radius, v.Kind is EntityKind.Npc or EntityKind.Player));
    }
    /// Toggles the target board onto the player's own character.
    public void TargetSelf()
    {
        // The new state is read before SetTarget(null), because that call resets _selfTarget to
        // false.
        var own = !_selfTarget;
        SetTarget(null);
        _selfTarget = own;
        _infoTarget!.Visible = own;
        if (!own) return;
        ShowTargetKind(null);
        _infoTarget.SetText("chr_name", World.OwnName);
        _infoTarget.SetText("clv_parameter", (World.OwnStats?.Clv ?? 1).ToString());
        var face = _infoTarget.Get<UiPortrait>("target_face");
        if (face != null)
        {
            face.LayerBit = 8;
            face.ShowSubject(PortraitOf(_me, 30f, true));
        }
        // Max HP is floored at 1 so a zero max cannot divide by zero.
        SetTargetHp((float)World.OwnHp / Mathf.Max(World.OwnMaxHp, 1));
    }

    private static UiPortrait.Subject PortraitOf(CharacterRef c, float radius, bool npc = true)
    {
        // Half the foot-to-head span, at least 0.5: head 180 and foot 0 give 90.
        var chest = Mathf.Max(c.HeadHeight - c.FootHeight, 1f) / 2f;
        return new UiPortrait.Subject(c.Node, chest, c.FootHeight, radius, npc);
    }

    private void ShowOwnPortraits()
    {
        var subject = PortraitOf(_me, 30f, true);
        // The own face portrait is found once and cached in _myFace.
        var face = _myFace ??= _infoMe!.Get<UiPortrait>("chr_face");
        if (face != null)
            face.ShowSubject(subject);
        RefreshEquipPreview();
    }
}
