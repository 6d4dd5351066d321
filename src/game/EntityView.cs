using Godot;
using RO2.Net;

namespace RO2;

/// <summary>One Character instance, tweened between snapshots.</summary>
public partial class EntityView : Node
{
    public CharacterRef? Character { get; private set; }
    /// <summary>World point mapped onto the ground. Only monsters re-map: their bevel-floor
    /// origins sit approximately, so a missed triangle would leave them in mid-air.
    /// Set from msg/m.Ground (dev server with scenery). RO's collider, not Godot's scene graph.</summary>
    public static Func<Vector3, Vector3>? Ground;
    /// <summary>Server-flagged scenery: flat ships and signs. Pinned to the ground, no gravity.</summary>
    bool _scenery;
    /// <summary>
    /// Only mobs are re-mapped, and only when Ground is set. Everything else keeps the server
    /// position.
    /// </summary>
    Vector3 OnGround(Vector3 pos) => Kind == EntityKind.Mob && Ground != null ? Ground(pos) : pos;
    public static bool IsScenery(EntityKind kind, string model) =>
        kind == EntityKind.Npc && model.StartsWith("Mesh:") && model.Contains(".Ship.");

    public int Id { get; private set; }
    public EntityKind Kind { get; private set; }
    public string Model { get; private set; } = "";
    public string DisplayName { get; private set; } = "";
    public int Hp { get; private set; }
    public int MaxHp { get; private set; }
    public int Level { get; private set; }
    public int OwnerId { get; private set; }
    public bool Alive { get; private set; } = true;
    public float Radius { get; private set; }
    public WeaponType Held { get; private set; }
    public float Speed => _speed;

    internal const float CorpseTime = 4f;
    const float TurnSpeed = 10f;
    public const uint OverlayLayer = 1u << 19;
    const float JumpShowTime = 1.03f;
    const float JumpFollowSpeed = 900f;
    const float BarWidth = 1.2f;
    const float CombatShowTime = 5f;
    const float RingSpin = 1.6f;
    const float RingHeight = 0.12f;

    public readonly Dictionary<EquipSlot, int> Gear = new();
    Vector3 _targetPos;
    float _targetYaw;
    float _speed;
    AnimLock _act;
    float _jumping;
    float _deadTime = -1f;
    bool _swimming;
    bool _handsHidden;
    Label3D _label = null!;
    Label3D? _bubble;
    float _bubbleTime;
    MeshInstance3D? _barBg;
    MeshInstance3D? _barFill;
    float _combatTime;
    int _stance;
    bool _combatMode;
    int _sitting;
    string _stand = "", _walk = "", _run = "", _attack = "", _damage = "", _die = "", _click = "";
    string _jump = "", _swim = "", _swimStand = "", _swimDie = "", _land = "";
    string _combatStand = "", _combatRun = "";
    Color _nameColor = Colors.White;

    // The model's origin sits at the chest, and ours sit approximately,
    // so feet move = snapshot + RO's per-model scale offset. RO's sizes (CModelInfo.lua).
    static readonly Dictionary<string, float> ModelScale = new()
    {
        ["Rag2Monsters.Unripe_Pukui"] = 1.8f,
        ["Mesh:Rag2_objS.farming.rag2_s_farmobj_18"] = 2.6f,  // spring farm sign, 4m post
        ["Mesh:Rag2_objS.Box.Rag2_s_box_02"] = 0.7f,
    };

    /// <summary>Adopts an already-spawned Character (player's own) and applies the snapshot.</summary>
    public void Setup(CharacterRef c, Spawned msg)
    {
        Character = c;
        Id = msg.Id;
        Kind = msg.Kind;
        _scenery = IsScenery(msg.Kind, msg.Model);
        if (_scenery)
        {
            // Aground on the spot: feet flush with RO's ground.
            c.Node.Set("foot_height", 0f);
            // Rag2's simplified interior mesh. Walls cut over the picture.
            var interior = GD.Load<Mesh>("res://assets/meshes/Rag2_objS/Ship/Rag2_b_ship_in.res");
            // If the interior mesh fails to load, the ship gets only its own collision.
            if (interior is not null)
            {
                c.Node.AddChild(new MeshInstance3D { Mesh = interior, Name = "ShipInterior" });
            }
            // Click and RMB-walk-to land on the hull for this one (2026-07-18): MouseOn maps the click
            // through this ray, and RO2 only collides ground and wall arrays. Interior floors are buzzy
            // ArrayMeshes with no faces_skip / indices meta, so the build derives triangles from them.
            AddSceneryCollision(c.Node);
        }
        Model = msg.Model;
        DisplayName = msg.Name;
        Hp = msg.Hp;
        MaxHp = msg.MaxHp;
        Radius = msg.Radius;
        Level = msg.Level;
        OwnerId = msg.Owner;
        // RO2 picks MOT families per model: player MOTs carry the NM_* clips, and some named
        // NPC bodies play their own _A_* under the prefix. FindAnim takes both spellings.
        _stand = c.FindAnim("_G_Stand0", "_A_Stand0", "Stand");
        _walk = c.FindAnim("_A_Walk0", "_Walk");
        _run = c.FindAnim("_A_Run0", "_Run");
        _attack = c.FindAnim("_A_Attack0", "Attack");
        _damage = c.FindAnim("_A_Damage0", "Damage");
        _die = c.FindAnim("_A_Die0", "Die");
        _click = c.FindAnim("Stand_Click", "Stand_Talk");
        // Players replace the generic clip names with the NM_ set.
        if (Kind == EntityKind.Player)
        {
            _stand = c.FindAnim("NM_G_CMN_Stand01");
            _walk = c.FindAnim("NM_G_CMN_Walk01");
            _run = c.FindAnim("NM_G_CMN_Run01");
            _jump = c.FindAnim("NM_G_CMN_Jump01");
            _swim = c.FindAnim("NM_G_CMN_Swim01");
            _swimStand = c.FindAnim("NM_G_CMN_SwimStand01");
            _land = c.FindAnim("NM_G_CMN_Land01");
            _swimDie = c.FindAnim("NM_G_CMN_Suffocation01");
            _swimming = msg.Swimming;
        }
        if (ModelScale.TryGetValue(msg.Model, out float sc))
        {
            c.Node.Call("set_model_scale", sc);
        }
        Snap(msg.Pos, msg.Yaw);
        if (c.HasAnim(_stand))
        {
            // Desync the herd: clip start time picked between 0 and the clip length.
            c.Player.Play(_stand);
            // Starts each stand loop at a random point in the clip.
            c.Player.Seek(GD.Randf() * c.Player.CurrentAnimationLength, false);
        }
        _label = new Label3D
        {
            // Kafra service NPCs get a [Kafra] title line above their name.
            Text = Kind == EntityKind.Npc && msg.Model.StartsWith("Rag2Npcs.Cafra_") ? $"[Kafra]\n{msg.Name}" : msg.Name,
            Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
            // Screen-size glyphs (pinned from hot-reload 2026-07-25): a world-space 4cm line
            // shrank below one physical pixel at full-map range and hinted ragged edges.
            FixedSize = true,
            PixelSize = NamePixel,
            FontSize = (Kind == EntityKind.Mob || Kind == EntityKind.Pet) ? 13 : 28,
            OutlineSize = (Kind == EntityKind.Mob || Kind == EntityKind.Pet) ? 4 : 8,
            TopLevel = true,
            Layers = OverlayLayer,
            // Mobs read by threat: yellow passive, orange aggressive.
            Modulate = Kind == EntityKind.Mob
                ? (msg.Aggressive ? MobAggressiveColor : MobNameColor)
                : (Kind == EntityKind.Pet ? new Color(0.6f, 1f, 0.6f, 1f) : Kind == EntityKind.Npc ? NpcNameColor : new Color(0.7f, 0.9f, 1f, 1f))
        };
        c.Node.AddChild(_label);
        // Stored before SetPvpRank, which keeps this colour as the base.
        _nameColor = _label.Modulate;
        SetPvpRank(msg.PvpRank);
        if (Kind == EntityKind.Mob)
        {
            // The fill has render priority 11 over the background's 10, so it draws on top.
            _barBg = MakeBar(new Color(0f, 0f, 0f, 0.6f), 0);
            _barFill = MakeBar(new Color(0.9f, 0.2f, 0.15f, 1f), 1);
            UpdateBar();
        }
    }

    // RO2's map colliders are AXBBIN arrays (ground + walls, io.tree), bush cylinders, and
    // static plane meshes (LC_Plane.cpp). We can read all of them, but the build still leaves
    // village meshes as VisualInstance3D nodes without triangle buffers (openformats/meshes);
    // ConcavePolygonShape3D keeps meshes like these solid until we decode the AXBBIN arrays.
    static void AddSceneryCollision(Node3D node)
    {
        var faces = new List<Vector3>();
        foreach (MeshInstance3D mi in node.FindChildren("*", "MeshInstance3D", true, false))
        {
            if (mi.Mesh is null)
            {
                continue;
            }
            // Faces are stored relative to the ship node, because the body is added as its child.
            Transform3D xf = node.GlobalTransform.AffineInverse() * mi.GlobalTransform;
            if (!mi.IsInsideTree())
            {
                xf = Transform3D.Identity; // prefab templates keep local coords until added
            }
            for (int s = 0; s < mi.Mesh.GetSurfaceCount(); s++)
            {
                var arr = mi.Mesh.SurfaceGetArrays(s);
                Vector3[] verts = arr[(int)Mesh.ArrayType.Vertex].AsVector3Array();
                // New meshes from rag2/build/process_meshes.cs carry the indices and a
                // faces_skip list (no-brainer ground out of picking, 2026-07-24).
                Variant indVar = arr[(int)Mesh.ArrayType.Index];
                // A surface without indices is read as a plain triangle list: every three vertices
                // make one face.
                if (indVar.VariantType == Variant.Type.Nil || indVar.AsInt32Array().Length == 0)
                {
                    foreach (Vector3 v in verts)
                    {
                        faces.Add(xf * v);
                    }
                    continue;
                }
                int[] inds = indVar.AsInt32Array();
                foreach (int i in inds)
                {
                    // Indexed surfaces are expanded back to a flat triangle list, the layout
                    // SetFaces takes.
                    faces.Add(xf * verts[i]);
                }
            }
        }
        // No geometry found means no collision body is added.
        if (faces.Count == 0)
        {
            return;
        }
        // Backfaces collide too, so a click ray hits the hull from inside or outside.
        var shape = new ConcavePolygonShape3D { BackfaceCollision = true };
        shape.SetFaces([.. faces]);
        // Mask 0 means the body detects nothing itself. It only sits on layer 1 to be hit by rays.
        var body = new AnimatableBody3D { CollisionLayer = 1, CollisionMask = 0, SyncToPhysics = false };
        body.AddChild(new CollisionShape3D { Shape = shape });
        node.AddChild(body);
    }

    MeshInstance3D MakeBar(Color color, int priority)
    {
        var mat = new StandardMaterial3D
        {
            ShadingMode = BaseMaterial3D.ShadingModeEnum.Unshaded,
            Transparency = BaseMaterial3D.TransparencyEnum.Alpha,
            BillboardMode = BaseMaterial3D.BillboardModeEnum.Enabled,
            NoDepthTest = true,
            AlbedoColor = color,
            RenderPriority = 10 + priority
        };
        // Own textured sprites share TransparentDepthPass.PRIO_LIGHT = 1000.
        // Bar must be in front of sprite parts regardless of camera relationship.
        var bar = new MeshInstance3D
        {
            Mesh = new QuadMesh { Size = new Vector2(BarWidth, 0.1f) },
            MaterialOverride = mat,
            TopLevel = true,
            CastShadow = GeometryInstance3D.ShadowCastingSetting.Off,
            Layers = OverlayLayer
        };
        Character!.Node.AddChild(bar);
        return bar;
    }

    /// <summary>HP bar: shown below max HP only, centered, depleting leftward. UiMapInfo.lua.</summary>
    void UpdateBar()
    {
        if (_barFill is null || _barBg is null)
        {
            return;
        }
        // Max(MaxHp, 1) avoids dividing by zero, and the clamp covers Hp outside 0..MaxHp. With Hp
        // 30 of 120, frac is 0.25: the fill is 0.3 wide and centred at -0.45, so it spans
        // -0.6..-0.3 and keeps its left edge.
        float frac = Mathf.Clamp((float)Hp / Mathf.Max(MaxHp, 1), 0f, 1f);
        var quad = (QuadMesh)_barFill.Mesh;
        quad.Size = new Vector2(BarWidth * frac, 0.1f);
        quad.CenterOffset = new Vector3(-BarWidth * (1f - frac) / 2f, 0f, 0f);
        // Hidden at full HP, when dead, and when the character is hidden.
        bool show = Alive && Hp < MaxHp && Character!.Node.Visible;
        _barBg.Visible = _barFill.Visible = show;
    }

    /// <summary>Re-map after the scene's ground changes (streamed map load).</summary>
    public void Resnap()
    {
        // Other kinds would map to the same point, so only mobs are re-placed.
        if (Kind == EntityKind.Mob && Ground is not null)
        {
            Snap(_targetPos, _targetYaw);
        }
    }

    /// <summary>Hard set (spawn, respawn, teleport): no tween.</summary>
    public void Snap(Vector3 pos, float yaw)
    {
        // Placed immediately, so _Process sees no gap and does not tween.
        _targetPos = OnGround(pos);
        _targetYaw = yaw;
        Character!.Place(_targetPos, yaw);
    }

    public void OnMoved(Moved m)
    {
        _targetPos = OnGround(m.Pos);
        _targetYaw = m.Yaw;
        _speed = m.Speed;
        _swimming = m.Swimming;
    }

    public void OnAttacked(int combo = 0, bool whiff = false)
    {
        // Combo strikes use the ahead clips (_A_Attack_02/_03), which play ONLY while
        // AttSeq < SeqCount; slower motion doesn't act properly (old project notes).
        if (combo > 0 && _attack.Contains("_01") && Character!.HasAnim(_attack.Replace("_01", $"_0{combo + 1}")))
        {
            PlayOnce(_attack.Replace("_01", $"_0{combo + 1}"), AnimAct.Attack, whiff);
        }
        else
        {
            PlayOnce(_attack, AnimAct.Attack, whiff);
        }
        // Aiming posture shows as soon as you attack, not only while cursor-aim mode is toggled
        _combatTime = CombatShowTime;
    }

    /// <summary>
    /// The combat pose needs a combat stand clip to exist.
    /// </summary>
    bool CombatPose => Kind == EntityKind.Player && _combatMode && _combatStand != "";

    /// <summary>Plays the skill's cast/wait/act clips; without them a targeted skill falls back to the attack clip.</summary>
    public void OnSkill(SkillUsed su)
    {
        // A negative length is taken as no skill clip played.
        float length = Character!.PlaySkill(su.CastAnim, su.WaitAnim, su.ActAnim, su.Cast);
        if (length >= 0f)
        {
            _act.BeginSkill(length, su.Cast);
            return;
        }
        // Only a targeted skill falls back to the attack clip. Others show nothing.
        if (su.Target != 0)
        {
            OnAttacked();
        }
    }

    public void OnJumped()
    {
        _jumping = JumpShowTime;
        PlayOnce(_jump, AnimAct.Air);
        // Caps the jump clip's lock at JumpShowTime, so it runs out no later than the landing
        // check in _Process.
        _act.Left = Mathf.Min(_act.Left, JumpShowTime);
    }

    public void PlayEmote(string anim)
    {
        string clip = Character!.AnimNamed(anim);
        // An emote the model lacks is ignored.
        if (!string.IsNullOrEmpty(clip))
        {
            PlayOnce(clip, AnimAct.Gesture);
        }
    }

    /// <summary>Equips the held weapon (bare hands when no mesh) and refreshes gear and stance clips.</summary>
    public void SetWeapon(GodotObject loader, WeaponType type, string mesh)
    {
        // An empty mesh means bare hands, whatever type is passed.
        Held = mesh == "" ? WeaponType.Hand : type;
        GearView.Weapon(Character!, loader, Held, mesh);
        GearView.Apply(Character!, loader, Gear, GearView.TwoHanded(Held));
        ApplyStance();
    }

    /// <summary>Current WeaponAnimArray row (R_Weapon.bdb) and its value ladder
    /// (R_WeaponValue.bdb): Hands = [Hand, Oneh, Shield/Twoh1, Twoh2, Crossbow];
    /// Swords = [Sword, Sword, Shield/Sword, Sword, Crossbow]; Spears = [Spear x5];
    /// Bows = [Bow x5]. Crossbow switches to Bow clips after a Bowgun attack's first
    /// frame (RANGE_ATTACK_WEAPON_CHANGE_FRAME) and back on damage.
    public int Stance => _stance;

    /// <summary>Draw-sword posture toggle (K): idle/walk/run/attack switch to the
    /// Combat_* clips. Leaves the combat-idle timer alone, so the posture lingers.</summary>
    public void SetCombatMode(bool on) => _combatMode = on;

    float _gestureIn;
    bool _standingUp;
    float _loopBlend;

    const string UseStart = "NM_G_CMN_UseStart01", UseLoop = "NM_G_CMN_UseLoop01", UseEnd = "NM_G_CMN_UseEnd01";
    double _useEndAt;
    bool _useEnded;

    public bool Casting;
    internal const string MissSign = "EffectC1.crash.missfnt", BlockSign = "EffectC1.Icon.Block";
    internal static readonly Color MissRed = new(1f, 0.22f, 0.15f), MissBlue = new(0f, 0.66f, 0.98f), BlockBlue = new(0.55f, 0.8f, 1f);
    /// <summary>
    /// Indexed by rank minus one: ranks 1 to 3.
    /// </summary>
    internal static readonly Color[] PvpRankColors = { new(1f, 0.84f, 0.3f), new(0.82f, 0.86f, 0.92f), new(0.86f, 0.6f, 0.36f) };
    internal static readonly string[] PvpRankTitles = { Loc.N("Arena Champion"), Loc.N("Arena Runner-up"), Loc.N("Arena Third Place") };
    Color? _baseNameColor;
    Label3D? _title;
    float _hitStopLeft;

    const float NameNear = 14f, NameSmall = 40f, NameFar = 70f, NameFade = 10f;
    const float NameSmallScale = 0.45f; // RO ball-setting scale from the call distance
    // Full size up to 14 m (print RO strips/crops, 2026-07-18); screen-KeepSize past 80 m (the gone
    // cap snapped NPC names from 45 px to world @32 px at full-map range); street names up 3 px.
    const float NamePixel = 0.0015f; // keep-size glyphs: stroke ~1.4px at 1080p (vs 3.15px at 0.0035)
    void FadeNpcName()
    {
        var cam = GetViewport()?.GetCamera3D();
        if (cam is null)
        {
            return;
        }
        float dist = cam.GlobalPosition.DistanceTo(_label.GlobalPosition);
        // Scale from the same measured distance (no OS ball setting on the VM):
        // full size up to 14 m, shrinking to 0.45 at 40 m and beyond.
        _label.PixelSize = NamePixel * Mathf.Lerp(1f, NameSmallScale, Mathf.Clamp((dist - NameNear) / (NameSmall - NameNear), 0f, 1f));
        // At 75 m the alpha is 0.5. At 80 m and beyond it is 0.
        float alpha = 1f - Mathf.Clamp((dist - NameFar) / NameFade, 0f, 1f);               // 70-80 m, ShowBranch 80
        _label.Modulate = NpcNameColor with { A = alpha };
        _label.OutlineModulate = new Color(0f, 0f, 0f, alpha);
        if (alpha <= 0f)                                                                   // no fade-in below 70 m
        {
            _label.Visible = false;
        }
    }

    public void PickedUp()
    {
        // No pickup clip while dead or swimming.
        if (Alive && !_swimming)
        {
            PlayOnce(Character!.AnimNamed("NM_G_CMN_PickUp01"), AnimAct.Item, false);
        }
    }


    /// <summary>Sit/stand (0..5). Sitting plays once-clips: instant=true spawns already seated; /talk
    /// goes straight to NM_G_CMN_LoopSay01 (state 5 in cosmos, RO2_Motion AnimateAction.lua); getting up
    /// runs the sequence in reverse, state 0 via NM_G_CMN_Talk_Finish (SitAction.lua).</summary>
    public void SetSitting(int kind, bool instant = false)
    {
        // The gesture timer restarts on every call, instant or not.
        int old = _sitting;
        _sitting = kind;
        _gestureIn = SitPose.NextGesture();
        // An instant change plays no transition and leaves _standingUp untouched.
        if (!instant)
        {
            if (kind != old)
            {
                PlayOnce(SitPose.Transition(old, kind), AnimAct.Scripted, false);
            }
            // Set only when going from seated to 0. _Process clears it.
            _standingUp = kind == 0 && old != 0;
        }
    }

    public void SetStance(int stance)
    {
        _stance = stance;
        ApplyStance();
    }

    void ApplyStance()
    {
        string mode = GearView.StancePrefix(Held, _stance);
        // Stances without an attack1st of their own animate with the current combat
        // family (RO2 keeps playing the same LAnimation until Init() runs another):
        // Shield_Sword_Idle/Walk/Run sampled pixel-identical to their combat clips.
        string atk = mode != "" ? Character!.AnimNamed(mode + "Attack_01") : "";
        // Without a stance attack, the weapon's generic attack is used. If neither exists, _attack
        // keeps its previous clip.
        if (atk == "")
        {
            atk = Character!.FindAnim("NM_A_" + GearView.WeaponAnimCode[(int)Held] + "_Attack_01");
        }
        if (atk != "")
        {
            _attack = atk;
        }
        // Bare hands have no weapon bone to move.
        if (Held != WeaponType.Hand)
        {
            Character!.WeaponBone(GearView.WeaponAlias(Held, mode != ""));
        }
        string code = GearView.WeaponAnimCode[(int)Held];
        _combatStand = Character!.AnimNamed("NM_A_" + code + "_Stand01");
        _combatRun = Character.AnimNamed("NM_A_" + code + "_Run01");
    }

    public void OnDamaged(Damaged d)
    {
        Hp = d.Hp;
        MaxHp = d.MaxHp;
        if (GameSettings.Current.ShowDamage)
        {
            if (d.Miss)
            {
                // Misses show a floating sign: red over mobs, blue over everyone else.
                Character!.FloatingSign(MissSign, Loc.T("Miss"), Kind == EntityKind.Mob ? MissRed : MissBlue);
            }
            else if (d.Block)
            {
                // A blocked hit shows the block icon with the amount.
                Character!.FloatingSign(BlockSign, $"{Loc.T("Block")} {d.Amount}", BlockBlue);
            }
            else
            {
                // Crits: orange 50 px with "!"; normal hits white 40 px.
                Character!.FloatingDamage(d.Crit ? $"{d.Amount}!" : d.Amount.ToString(),
                    d.Crit ? new Color(1f, 0.6f, 0.15f) : Colors.White,
                    d.Crit ? 50 : 40);
            }
        }
        // Flinch only on a hit that leaves HP, with no act running, near standstill and on the
        // ground.
        if (!d.Miss && Hp > 0 && _act.Free && _speed <= 1f && _jumping <= 0f)
        {
            PlayOnce(_damage, AnimAct.Flinch);
        }
    }

    public void OnDied()
    {
        Alive = false;
        _deadTime = 0f;
        // The swim death clip is used only while swimming and only if the model has one.
        PlayOnce(_swimming && _swimDie != "" ? _swimDie : _die, AnimAct.Scripted);
    }

    public void OnRespawned(Respawned r)
    {
        Alive = true;
        _deadTime = -1f;
        Hp = r.Hp;
        MaxHp = r.MaxHp;
        // Clears the death lock and makes the corpse, hidden after CorpseTime, visible again.
        _act.Clear();
        _swimming = false;
        Character!.Node.Visible = true;
        Snap(r.Pos, r.Yaw);
    }

    public void OnSaid()
    {
        PlayOnce(_click, AnimAct.Gesture);
    }

    /// <summary>Speech bubble, floats above the entity (speed slider honored).</summary>
    public void Say(string text)
    {
        if (_bubble is null)
        {
            _bubble = new Label3D
            {
                Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
                FixedSize = true,
                PixelSize = NamePixel,
                FontSize = 26,
                OutlineSize = 8,
                TopLevel = true,
                Layers = OverlayLayer,
                // RO pages 3-line answer lines 25 chars, 2-line ones 32
                // (utf8_substitution_table); yellow from plain KeepSize, whitish from ScaleBall.
                Width = 400f,
                AutowrapMode = TextServer.AutowrapMode.WordSmart,
            };
            Character!.Node.AddChild(_bubble);
        }
        _bubble.Text = text;
        // A repeated Say reuses the one bubble and restarts its 6 s timer.
        _bubbleTime = 6f;
    }

    public void OnHpChanged(HpChanged h)
    {
        Hp = h.Hp;
        MaxHp = h.MaxHp;
    }

    public override void _Process(double delta)
    {
        float dt = (float)delta;
        // When a lock expires, the next Loop blends in at least RecoverBlend.
        if (_act.Tick(dt))
        {
            _loopBlend = Mathf.Max(_loopBlend, AnimLock.RecoverBlend);
        }
        TickHitStop(dt);
        TickInvestigating();
        // Read before the decrement, so the landing branch runs once, on the frame the timer
        // crosses zero.
        bool wasJumping = _jumping > 0f;
        _jumping -= dt;
        // Landing effects apply only to the living and to non-swimmers.
        if (wasJumping && _jumping <= 0f && Alive && !_swimming)
        {
            // Only an airborne lock is cleared. Any other act keeps running through the landing.
            if (_act.Act == AnimAct.Air)
            {
                _act.Clear(); // airborne shares AttackType with NpcTalk; landing shouldn't find it busy
            }
            if (_speed > 1f)
            {
                // Moving while landing skips the land clip (RO2): play it if the
                // model has one, else just blend back into the run.
                _loopBlend = AnimLock.LandRunBlend;
            }
            else
            {
                PlayOnce(_land, AnimAct.Land);
            }
            // RandRange on ints includes both ends, so any land sound can be picked.
            UI.RoUi.PlaySoundPath3D(Character!.Node, PlayMode.LandSounds[GD.RandRange(0, PlayMode.LandSounds.Length - 1)], 0.9f);
        }
        _combatTime -= dt;
        // Only players show or sheathe a weapon here.
        if (Kind == EntityKind.Player && !_swimming) // sword stays in the sheath while swimming
        {
            GearView.ShowWeapon(Character!, _combatTime > 0f || _combatMode);
        }
        // Runs only when swimming changes, so HideHands and SetSwimSink are not called every
        // frame.
        if (_handsHidden != _swimming && Kind == EntityKind.Player) // bare body while swimming, gloves back on exit
        {
            _handsHidden = _swimming;
            GearView.HideHands(Character!, _swimming);
            Character!.SetSwimSink(_swimming);
        }

        if (_deadTime >= 0f)
        {
            _deadTime += dt;
            // Corpse lingers 4s, then despawns to await respawn (monster death delay)
            Character!.Node.Visible = _deadTime < CorpseTime;
        }

        // Visual position may lag/lead the snapshot; close the gap without teleporting.
        Vector3 pos = Character!.FeetPos;
        Vector3 to = _targetPos - pos;
        // Jump tracking is deliberately not physics: the client uses exponential XZ error
        // correction and re-anchors once the snapshot error gets large (U10Player.lua).
        float closeSpeed = Mathf.Max(_speed, _jumping > 0f ? JumpFollowSpeed : 200f) * dt;
        // A gap over 600 snaps at once. Under 0.5 nothing moves. The Min keeps the step from
        // overshooting the target.
        if (to.Length() > 600f)
        {
            pos = _targetPos;
        }
        else if (to.Length() > 0.5f)
        {
            pos += to.Normalized() * Mathf.Min(closeSpeed, to.Length());
        }
        // LerpAngle turns the short way around. The factor is clamped so a long frame (over 0.1 s)
        // cannot turn past the target.
        float yaw = Mathf.LerpAngle(Character.Yaw, _targetYaw, Mathf.Clamp(TurnSpeed * dt, 0f, 1f));
        Character.Place(pos, yaw);

        // Locomotion wins: moving interrupts one-shot animations.
        bool moving = _speed > 1f || to.Length() > 5f;
        // Standing up ends once its clip finishes or movement starts. The next loop then blends
        // over 0.3 s.
        if (_standingUp && (!_act.Active || moving))
        {
            _standingUp = false;
            _act.Clear();
            _loopBlend = 0.3f;
        }
        // Movement cuts only acts that allow it (MoveCuts). Others play out while the body slides.
        if ((Alive && _act.Active) && moving && _act.MoveCuts)
        {
            _act.Clear();
            _loopBlend = Mathf.Max(_loopBlend, 0.2f);
        }

        // Idle priority: swim loop, then a timed sit gesture, then the cast loop, then stand, walk
        // or run. The sit gesture timer only counts down while this branch is reached.
        if (Alive && !_act.Active)
        {
            if (_swimming && _swim != "")
            {
                Loop(moving ? _swim : (_swimStand != "" ? _swimStand : _swim));
            }
            else if (_sitting != 0 && (_gestureIn -= dt) <= 0f)
            {
                _gestureIn = SitPose.NextGesture();
                PlayOnce(SitPose.Gesture(_sitting), AnimAct.Gesture);
            }
            else if (Casting && !moving && CastAnim() is { Length: > 0 } cast)
            {
                Loop(cast);
            }
            else
            {
                // Run needs a speed over 200. Anything above 1, or a gap over 5, plays walk.
                Loop(_sitting != 0 ? SitPose.Loop(_sitting) : CombatPose
                    ? (moving && _combatRun != "" ? _combatRun : _combatStand)
                    : _speed > 200f && _run != "" ? _run : moving ? _walk : _stand);
            }
        }

        // Sits higher on mobs to leave room for the HP bar.
        _label.GlobalPosition = Character.AboveHead(_barBg is not null ? 45f : 25f);
        _label.Visible = !_scenery && Character.Node.Visible && InCharacterRange()
            && (Kind == EntityKind.Npc ? GameSettings.Current.ShowNpcNames : GameSettings.Current.ShowOtherNames);
        if (_title != null)
        {
            _title.GlobalPosition = _label.GlobalPosition;
            _title.Visible = _label.Visible;
        }
        // FadeNpcName runs after the visibility line above, so its fade-out hide is not
        // overwritten in the same frame.
        if (Kind == EntityKind.Npc)
        {
            FadeNpcName();
        }
        UpdateSelection(dt);
        ApplyDetailSettings();
        if (_bubble is not null)
        {
            _bubbleTime -= dt;
            // The bubble hides with the character, even with time left.
            _bubble.Visible = _bubbleTime > 0f && Character.Node.Visible;
            _bubble.GlobalPosition = Character.AboveHead(60f);
        }
        if (_barBg is not null && _barFill is not null)
        {
            _barBg.GlobalPosition = _barFill.GlobalPosition = Character.AboveHead(8f);
            UpdateBar();
        }
    }

    string CastAnim() => Character!.FindAnim("NM_C_SST_NsMagWaitCmn01", "NM_C_CMN_NsMagWaitCmn01");

    /// <summary><paramref name="seconds"/> &gt; 0: channel <c>NM_G_CMN_UseStart01</c> /
    /// <c>NM_G_CMN_UseLoop01</c> for that long, then <c>NM_G_CMN_UseEnd01</c> is timed to finish
    /// at the end; 0 or less: stop, cancelling a channel that has not reached its end.</summary>
    public void Investigating(float seconds)
    {
        double now = Time.GetTicksMsec() / 1000.0;
        if (seconds <= 0)
        {
            // Stopped before the end: drop the channel.
            if (now < _useEndAt - 0.15 && _act.Act == AnimAct.Channel)
            {
                _act.Clear();
            }
            // Zero disables TickInvestigating until the next channel.
            _useEndAt = 0;
            return;
        }
        _useEndAt = now + seconds;
        _useEnded = false;
        // Same seeded skill behavior as the dance: each half-cycle of NM_G_CMN_UseLoop01
        // is one gesture (cosmos SkillData.lua, partner_dance state 4).
        if (Character!.PlaySkill(UseStart, UseLoop, UseEnd, 60 * 60) >= 0)
        {
            // The lock runs half a second past the server time.
            _act.Begin(AnimAct.Channel, seconds + 0.5f, 0);
        }
    }

    /// <summary>Server-timed transition to the one-shot finish clip.</summary>
    void TickInvestigating()
    {
        // The finish clip is started its own length before the server end time, so it ends on
        // time: an end at 10.0 s with a 1.2 s clip starts it at 8.8 s. _useEnded keeps it from
        // restarting on later frames.
        if (_useEndAt <= 0 || _useEnded || Time.GetTicksMsec() / 1000.0 < _useEndAt - Character!.AnimLength(UseEnd))
        {
            return;
        }
        _useEnded = true;
        PlayOnce(Character.AnimNamed(UseEnd), AnimAct.Channel);
    }

    void Loop(string anim)
    {
        // Only a change of clip calls Play, so a loop is not restarted every frame. A pending
        // _loopBlend is used once and then reset.
        if (Character!.HasAnim(anim) && Character.Player.CurrentAnimation != (StringName)anim)
        {
            Character.Player.Play(anim, _loopBlend > 0f ? _loopBlend : 0.2);
            _loopBlend = 0f;
        }
    }

    void PlayOnce(string anim, AnimAct act, bool silent = false)
    {
        if (!Character!.HasAnim(anim))
        {
            return;
        }
        // Whiffed attacks just don't make noise: gui_crash_swordA01.eat plays every
        // Combat_Attack_* cast even at range 1000 with no crash heard (iph nsnd ground truth).
        Character.SilenceSounds(silent ? anim : "");
        Character.Player.Play(anim, 0.1f);
        // Play on the clip already playing does not restart it, so the seek to 0 makes a repeated
        // one-shot start over.
        Character.Player.Seek(0, true);
        if (act == AnimAct.Attack)
        {
            _act.BeginAttack(Character.AnimLength(anim));
        }
        else
        {
            _act.Begin(act, Character.AnimLength(anim));
        }
        // Cleared so the next Loop uses its default 0.2 s blend.
        _loopBlend = 0f;
    }

    /// <summary>Detail rows (graphicoption.cpp BTN_CLICK_FUNC_UNITVIEW/EFFVIEW/SHADOW): 0=High
    /// 1=Normal 2=Low 3=Show none for characters, 0=High 1=Normal 2=Low for effects,
    /// shadow decal state = rows 1 and 2 only.</summary>
    int _detailVersion = -1;
    static readonly Color NpcNameColor = new(0.45f, 1f, 0.5f);
    static readonly Color MobNameColor = new(1f, 0.95f, 0.6f);
    static readonly Color MobAggressiveColor = new(1f, 0.5f, 0.15f);

    void ApplyDetailSettings()
    {
        // Re-walks only when the settings version changes. If no "Mesh" child exists yet, the
        // version is not stored, so it retries next frame.
        if (_detailVersion == GameSettings.Version || Character?.Node.GetNodeOrNull("Mesh") is not Node mesh)
        {
            return;
        }
        _detailVersion = GameSettings.Version;
        var s = GameSettings.Current;
        float far = PlayMode.CharacterFar[Math.Clamp(s.CharacterView, 0, 3)];
        void Walk(Node n)
        {
            if (n is GeometryInstance3D g)
            {
                // Labels and sprites are skipped, so name tags and pins are neither range-culled
                // nor shadowed.
                if (g is not Label3D and not Sprite3D)
                {
                    g.VisibilityRangeEnd = far;
                    g.CastShadow = s.ShadowOthers > 0 ? GeometryInstance3D.ShadowCastingSetting.On : GeometryInstance3D.ShadowCastingSetting.Off;
                }
            }
            foreach (Node c in n.GetChildren())
            {
                Walk(c);
            }
        }
        Walk(mesh);
    }

    /// <summary>Within the character view distance of the camera (a distance of 0 means unlimited).</summary>
    bool InCharacterRange()
    {
        float far = PlayMode.CharacterFar[Math.Clamp(GameSettings.Current.CharacterView, 0, 3)];
        if (far <= 0f)
        {
            return true;
        }
        var cam = Character!.Node.GetViewport()?.GetCamera3D();
        // With no camera, the entity counts as in range.
        return cam is null || cam.GlobalPosition.DistanceTo(Character.Node.GlobalPosition) <= far;
    }

    public int PvpRank { get; private set; }
    public void SetPvpRank(int rank)
    {
        if (Kind != EntityKind.Player)
        {
            return;
        }
        // The colour from Setup is captured on the first call, so rank 0 restores it later.
        _baseNameColor ??= _nameColor;
        // Any rank outside 1..3 becomes 0, which removes the title.
        PvpRank = rank is >= 1 and <= 3 ? rank : 0;
        _nameColor = PvpRank > 0 ? PvpRankColors[PvpRank - 1] : _baseNameColor.Value;
        _label.Modulate = _nameColor;
        if (PvpRank == 0)
        {
            _title?.QueueFree();
            _title = null;
            return;
        }
        if (_title is null)
        {
            _title = new Label3D
            {
                Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
                FixedSize = true,
                PixelSize = NamePixel,
                FontSize = 20, OutlineSize = 6, TopLevel = true, Layers = OverlayLayer,
                Offset = new Vector2(0, 30)
            };
            Character!.Node.AddChild(_title);
        }
        _title.Text = $"[{Loc.T(PvpRankTitles[PvpRank - 1])}]";
        _title.Modulate = _nameColor;
    }

    /// <summary>Tints the name tag (target highlight); null restores the name colour.</summary>
    public void SetNameTint(Color? tint)
    {
        Color c = tint ?? _nameColor;
        if (_label.Modulate != c)
        {
            _label.Modulate = c;
        }
    }

    public void HitStop(float seconds, float scale)
    {
        // A shorter stop never cuts a longer one. The latest scale applies at once.
        _hitStopLeft = Mathf.Max(_hitStopLeft, seconds);
        Character!.Player.SpeedScale = scale;
    }

    void TickHitStop(float dt)
    {
        // The scale is restored only on the frame the timer crosses zero.
        if (_hitStopLeft > 0f && (_hitStopLeft -= dt) <= 0f)
        {
            Character!.Player.SpeedScale = 1f; // released exactly once
        }
    }

    /// <summary>Floating selection pin above the name tag (billboard EFTM registry).</summary>
    static ImageTexture? _pinTex;
    const int PinH = 40; // matches cast_swordA0835; contained inside pillar_Shot's EFTmesh bounds

    Sprite3D? _pin;
    MeshInstance3D? _ring;
    bool _selected;

    /// <summary>Floating selection pin + ground ring (vendor design). Drawn per client on
    /// top of the AOI-wide entity spawn; dropped again when the AOI sheds the entity.</summary>
    public void SetSelected(bool on)
    {
        // Pin and ring are built on the first selection only, then just shown or hidden.
        _selected = on;
        if (on && _pin is null)
        {
            BuildSelection();
        }
        if (_pin is not null)
        {
            _pin.Visible = on;
        }
        if (_ring is not null)
        {
            _ring.Visible = on;
        }
    }

    void UpdateSelection(float dt)
    {
        if (!_selected || _pin is null || _ring is null)
        {
            return;
        }
        // Hidden while dead or while the character is hidden. The selection itself stays on.
        bool show = Character!.Node.Visible && Alive;
        _pin.Visible = _ring.Visible = show;
        _pin.GlobalPosition = _label.GlobalPosition; // bobs with the name tag
        // Pin sits a few pixels above the top-centred name text (mobs and npcs differ)
        int lines = _label.Text.Split('\n').Length;
        // Label pixels are converted into pin pixels. Two lines at 0.0015 against 0.0011 give 40 ×
        // 1.36 + 20, about 74.5.
        _pin.Offset = new Vector2(0, (lines * 17f + 6f) * _label.PixelSize / _pin.PixelSize + 20f);
        // The ring sits 12% of the way from feet to head, along the node's local Z.
        float height = Character.FootHeight + (Character.HeadHeight - Character.FootHeight) * RingHeight;
        Vector3 ringPos = Character.Node.GlobalTransform * new Vector3(0f, 0f, height);
        _ring.GlobalPosition = ringPos;
        // At 1.6 rad/s the ring turns once about every 3.9 s.
        _ring.RotateY(RingSpin * dt);
    }

    /// <summary>Creates the floating pin and the spinning ground ring.</summary>
    void BuildSelection()
    {
        _pin = new Sprite3D
        {
            Texture = PinTexture(),
            Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
            FixedSize = true,
            PixelSize = 0.0011f,
            NoDepthTest = true,
            TopLevel = true,
            Layers = OverlayLayer,
            RenderPriority = 20
        };
        Character!.Node.AddChild(_pin);

        // Ground marker: a dashed ring sized from the entity's radius.
        float diameter = Mathf.Max(Radius, 30f) * 2f * 0.02f * 1.25f;
        var ringMat = new StandardMaterial3D
        {
            AlbedoTexture = RingTexture(),
            ShadingMode = BaseMaterial3D.ShadingModeEnum.Unshaded,
            Transparency = BaseMaterial3D.TransparencyEnum.Alpha,
            CullMode = BaseMaterial3D.CullModeEnum.Disabled,
            NoDepthTest = false,
            RenderPriority = 5
        };
        _ring = new MeshInstance3D
        {
            Mesh = new PlaneMesh { Size = new Vector2(diameter, diameter) },
            MaterialOverride = ringMat,
            TopLevel = true,
            CastShadow = GeometryInstance3D.ShadowCastingSetting.Off,
            Layers = OverlayLayer
        };
        Character.Node.AddChild(_ring);
    }

    /// <summary>RO2 area contours (CEFT target.general cross-check): ten Rag2cal_EFT Target cats;
    /// RE_Area.tga is the procedural N-body 10-ring bank. Forced color in readiness form ramps
    /// in by the colour importer; cerclebase keeps uvscale 10x10 (area 01 only).</summary>
    static ImageTexture? _ringTex;

    static ImageTexture RingTexture()
    {
        // Built once and shared by every instance.
        if (_ringTex is not null)
        {
            return _ringTex;
        }
        int s = 128;
        var img = Godot.Image.CreateEmpty(s, s, false, Godot.Image.Format.Rgba8);
        for (int y = 0; y < s; y++)
        {
            for (int x = 0; x < s; x++)
            {
                float dx = x + 0.5f - s / 2f, dy = y + 0.5f - s / 2f;
                float r = Mathf.Sqrt(dx * dx + dy * dy) / (s / 2f);
                float band = 1f - Mathf.Clamp(Mathf.Abs(r - 0.88f) / 0.06f, 0f, 1f); // thin band at the outer edge
                // The angle wraps every third of a circle, so the dash pattern repeats three
                // times.
                float ang = Mathf.PosMod(Mathf.Atan2(dy, dx), Mathf.Tau / 3f) / (Mathf.Tau / 3f);
                // Each dash is lit from 8% to 72% of its third, softened at both ends.
                float seg = Mathf.SmoothStep(0f, 0.08f, ang) * (1f - Mathf.SmoothStep(0.72f, 0.8f, ang));
                float a = band * seg; // 3 dash segments, gaps between
                if (a > 0f)
                {
                    // Alpha is boosted by 1.4 and capped at 1, so the band middle is fully opaque.
                    img.SetPixel(x, y, new Color(0.35f, 1f, 0.4f, Mathf.Min(a * 1.4f, 1f)));
                }
            }
        }
        img.GenerateMipmaps();
        return _ringTex = ImageTexture.CreateFromImage(img);
    }

    static ImageTexture PinTexture()
    {
        if (_pinTex is not null)
        {
            return _pinTex;
        }
        const int s = 28;
        var img = Godot.Image.CreateEmpty(s, PinH, false, Godot.Image.Format.Rgba8);
        float cx = 14f;
        // RO2's cast_swordA0835: round head with a dark-red core over a tapering wick
        var head = new Vector2(cx, 13f);
        for (int y = 0; y < PinH; y++)
        {
            for (int x = 0; x < s; x++)
            {
                var p = new Vector2(x + 0.5f, y + 0.5f);
                float d = p.DistanceTo(head);
                // The wick half-width shrinks from 12 at row 13 to 0 at row 38. Rows below that
                // draw nothing.
                float wick = y > 13 ? (38f - y) / 25f * 12f : 12f;
                // Pixels outside both the head circle and the wick stay untouched.
                if (d > 12f && !(y > 13 && Mathf.Abs(p.X - cx) <= wick))
                {
                    continue;
                }
                Color c = (d > 10f && y <= 16) || (y > 13 && Mathf.Abs(p.X - cx) > wick - 2f)
                    ? new Color(0.75f, 0.45f, 0.05f)
                    : new Color(1f, 0.82f, 0.15f);
                // A two-tone core inside radius 5.5 overrides the rim and body colours.
                if (d <= 5.5f)
                {
                    c = d > 4f ? new Color(0.5f, 0.05f, 0.05f) : new Color(0.9f, 0.12f, 0.1f);
                }
                img.SetPixel(x, y, c);
            }
        }
        img.GenerateMipmaps();
        return _pinTex = ImageTexture.CreateFromImage(img);
    }

    void RefreshStatusLabel()
    {
        if (_label is null) return;
        // The bare name is captured on the first call. Status lines are appended under it.
        if (_baseName == "") _baseName = _label.Text;
        double now = Time.GetTicksMsec() / 1000.0;
        // Expired entries are pruned only when the label is refreshed. ToList allows removing
        // while iterating.
        foreach (var k in _status.Where(s => s.Value <= now).Select(s => s.Key).ToList())
            _status.Remove(k);
        // For example, "Name\nStunned · Poisoned". An unknown kind shows its raw key.
        _label.Text = _status.Count == 0 ? _baseName
            : _baseName + "\n" + string.Join(" · ", _status.Keys.Select(k => Loc.T(StatusLook.TryGetValue(k, out var l) ? l.Item1 : k)));
    }

    /// <summary>Status tint + overlay text: kind to a secs flash, 0 clears.</summary>
    readonly Dictionary<string, double> _status = new();
    string _baseName = "";
    static readonly Dictionary<string, (string, Color)> StatusLook = new()
    {
        ["stun"] = ("Stunned", new Color(1f, 0.85f, 0.2f)),
        ["freeze"] = ("Frozen", new Color(0.5f, 0.85f, 1f)),
        ["sleep"] = ("Asleep", new Color(0.75f, 0.7f, 1f)),
        ["paralysis"] = ("Paralyzed", new Color(0.9f, 0.7f, 0.4f)),
        ["wound"] = ("Wounded", new Color(1f, 0.35f, 0.3f)),
        ["bleed"] = ("Bleeding", new Color(0.9f, 0.1f, 0.1f)),
        ["burn"] = ("Burning", new Color(1f, 0.5f, 0.1f)),
        ["frostbite"] = ("Frostbitten", new Color(0.6f, 0.8f, 1f)),
        ["poison"] = ("Poisoned", new Color(0.5f, 0.9f, 0.3f)),
        ["fear"] = ("Feared", new Color(0.7f, 0.5f, 0.9f)),
        ["mental_shock"] = ("Mentally Shocked", new Color(0.8f, 0.6f, 1f)),
        ["armor_break"] = ("Armor Smashed", new Color(0.8f, 0.8f, 0.8f)),
        ["armor_strip"] = ("Armor Stripped", new Color(0.8f, 0.8f, 0.8f)),
        ["atk_down"] = ("Attack Down", new Color(0.8f, 0.8f, 0.8f)),
        ["provoke"] = ("Provoked", new Color(1f, 0.4f, 0.4f)),
        ["sympathy"] = ("Sympathetic", new Color(1f, 0.6f, 0.8f)),
    };

    public void SetStatus(string kind, float secs)
    {
        double now = Time.GetTicksMsec() / 1000.0;
        // An unknown kind floats its own name in white.
        var (text, col) = StatusLook.TryGetValue(kind, out var t) ? t : (kind, Colors.White);
        if (secs > 0)
        {
            // Repeating a kind replaces its expiry time.
            _status[kind] = now + secs;
            Character!.FloatingText(Loc.T(text), col, 30);
        }
        else
        {
            // Zero or a negative time removes the status.
            _status.Remove(kind);
        }
        RefreshStatusLabel();
    }
}
