// Stand-in for the game's login and world servers: fighting. Monsters stand on each map and fight back
// whoever hits them; a player's Attack keeps swinging at its target at the weapon's pace until it dies or
// Stop comes; skills cost SP and wait out their cooldowns; damage is attack minus defense, at least 1.
// Deaths, revivals, experience and levels, stats, jobs, and the PvP zone's kills and titles live here too.
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>One monster: where it stands (and came from), its hit points, and whom it is fighting.</summary>
internal sealed class Mob
{
    public uint Id;
    public MobDef Def;
    public string Map;
    public Vec3 Home, Pos;
    public float Yaw;
    public int Hp;
    public DateTime RespawnAt, NextStrike, StunnedUntil;
    public Link Foe;
    public bool Dead => Hp <= 0;
}

internal sealed partial class World
{
    private const float MobSpeed = 250f;      // units a second while chasing or going home
    private const float MobReach = 120f;      // how close a monster strikes from
    private const float MobLeash = 1500f;     // how far from home a monster follows
    private const float MobInterval = 2f;     // seconds between a monster's strikes
    private const float Slack = 100f;         // the reach a position report may lag by
    private const float DeathWait = 3f;       // seconds before the death box's choices
    private const float PromiseCast = 3f;
    private const long PromiseZeny = 50;

    private readonly List<Mob> _mobs = new();

    private void SetUpMobs()
    {
        foreach (var map in Data.MapList)
            foreach (var (model, pos) in map.Mobs)
            {
                var def = Data.Mobs[model];
                _mobs.Add(new Mob { Id = ++_lastId, Def = def, Map = map.Name, Home = pos.Clone(), Pos = pos.Clone(), Hp = def.Hp });
            }
    }

    private static Spawned SpawnOf(Mob m) => new()
    {
        Id = m.Id, Name = m.Def.Name, Model = m.Def.Model, Pos = m.Pos.Clone(), Yaw = m.Yaw, Kind = EntityKind.Mob,
        Hp = m.Hp, MaxHp = m.Def.Hp, Radius = m.Def.Radius, Level = m.Def.Level,
    };

    private Mob MobById(uint id) => _mobs.FirstOrDefault(m => m.Id == id);

    /// <summary>A living monster on the link's map, or a living player there when both stand in the PvP zone.</summary>
    private bool Hostile(Link link, uint id, out Mob mob, out Link player)
    {
        mob = MobById(id);
        player = null;
        if (mob != null) return !mob.Dead && mob.Map == link.Character.Map;
        player = LinkById(id);
        return player != null && player != link && !player.Dead && player.Character.Map == link.Character.Map
               && link.InPvp && player.InPvp;
    }

    private float Reach(Link link) => Data.WeaponRange[link.Character.Held?.Type ?? 0] + Slack;

    // ---- attacking ----

    private void OnAttack(Link link, uint target)
    {
        if (link.Dead) return;
        if (!Hostile(link, target, out _, out _)) { Notice(link, "You cannot attack that."); return; }
        link.Target = target;
        var now = DateTime.UtcNow;
        if (link.NextSwing < now) link.NextSwing = now;
        Stand(link);
    }

    // The auto-attack: one swing per weapon interval while the target lives and is within reach.
    private void TickCombat(DateTime now)
    {
        foreach (var link in _links.Where(l => l.Target != 0 && now >= l.NextSwing).ToList())
        {
            if (link.Dead || !Hostile(link, link.Target, out var mob, out var foe)) { link.Target = 0; continue; }
            var pos = mob?.Pos ?? foe.Character.Pos;
            if (Flat(link.Character.Pos, pos) > Reach(link) + (mob?.Def.Radius ?? Data.PlayerRadius)) continue;   // still closing in
            Swing(link, link.Target);
            Strike(link, mob, foe, link.Character.Attack(_rng, now), 0);
            link.NextSwing = now.AddSeconds(Data.WeaponInterval[link.Character.Held?.Type ?? 0]);
        }
    }

    private void Swing(Link link, uint target, bool whiff = false)
    {
        ToMap(link.Character.Map, new ServerMsg { Attacked = new Attacked { Id = link.Id, Target = target, Combo = link.Combo, Whiff = whiff } });
        link.Combo = (link.Combo + 1) % 3;
    }

    // Action mode: the swing strikes the nearest monster (or PvP foe) within reach in front, else the air.
    private void OnSwing(Link link, float yaw)
    {
        var now = DateTime.UtcNow;
        if (link.Dead || now < link.NextSwing) return;
        var c = link.Character;
        c.Yaw = yaw;
        link.NextSwing = now.AddSeconds(Data.WeaponInterval[c.Held?.Type ?? 0] * 0.5);
        bool InFront(Vec3 p, float radius)
        {
            float d = Flat(c.Pos, p);
            if (d > Reach(link) + radius) return false;
            if (d < 1f) return true;
            float a = MathF.Atan2(p.Y - c.Pos.Y, p.X - c.Pos.X) - yaw;
            return MathF.Cos(a) > 0.5f;   // within 60 degrees either side
        }
        var mob = _mobs.Where(m => m.Map == c.Map && !m.Dead && InFront(m.Pos, m.Def.Radius)).MinBy(m => Flat(c.Pos, m.Pos));
        var foe = mob == null && link.InPvp
            ? On(c.Map).Where(l => l != link && l.InPvp && !l.Dead && InFront(l.Character.Pos, Data.PlayerRadius)).MinBy(l => Flat(c.Pos, l.Character.Pos))
            : null;
        uint target = mob?.Id ?? foe?.Id ?? 0;
        Swing(link, target, target == 0);
        if (target != 0) Strike(link, mob, foe, c.Attack(_rng, now), 0);
    }

    /// <summary>One blow of link at a monster or a player: attack minus defense (at least 1), doubled on a critical (LUK%).</summary>
    private void Strike(Link link, Mob mob, Link foe, int attack, int skill)
    {
        bool crit = _rng.Next(100) < link.Character.Stat(4);
        if (crit) attack *= 2;
        int def = mob?.Def.Def ?? foe.Character.Defense();
        int amount = Math.Max(1, attack - def);
        if (mob != null) HitMob(link, mob, amount, crit, skill);
        else HitPlayer(foe, amount, crit, false, link.Id, skill, link);
        var w = link.Character.Held;
        if (w != null && w.Dur > 0 && _rng.Next(10) == 0) w.Dur--;   // a weapon wears a point every ten blows or so
    }

    private void HitMob(Link by, Mob mob, int amount, bool crit, int skill)
    {
        mob.Hp = Math.Max(0, mob.Hp - amount);
        ToMap(mob.Map, new ServerMsg { Damaged = new Damaged
            { Target = mob.Id, Amount = amount, Hp = mob.Hp, MaxHp = mob.Def.Hp, Crit = crit, Attacker = by.Id, Skill = skill } });
        if (mob.Foe == null || mob.Foe.Dead) { mob.Foe = by; mob.NextStrike = DateTime.UtcNow.AddSeconds(MobInterval / 2); }
        if (mob.Dead) KillMob(mob, by);
    }

    /// <summary>Damage to a player (a miss shows as such); worn armour loses a point of durability; at 0 HP it dies.</summary>
    private void HitPlayer(Link victim, int amount, bool crit, bool miss, uint attacker, int skill, Link killer = null)
    {
        var c = victim.Character;
        if (victim.Dead) return;
        if (!miss) c.Hp = Math.Max(0, c.Hp - amount);
        ToMap(c.Map, new ServerMsg { Damaged = new Damaged
            { Target = victim.Id, Amount = miss ? 0 : amount, Hp = c.Hp, MaxHp = c.MaxHp, Miss = miss, Crit = crit, Attacker = attacker, Skill = skill } });
        if (miss) return;
        if (c.Sitting != 0) Stand(victim);
        bool worn = false;
        foreach (int item in c.Equipment.Values.Where(i => Data.Items[i].MaxDur > 0))
        {
            int dur = c.Wear.GetValueOrDefault(item, Data.Items[item].MaxDur);
            if (dur > 0) { c.Wear[item] = dur - 1; worn = true; }
        }
        if (worn) SendWear(victim);
        _partyHp.Add(c.Party);
        if (c.Hp == 0) KillPlayer(victim, killer);
    }

    private void KillMob(Mob mob, Link killer)
    {
        var now = DateTime.UtcNow;
        mob.Foe = null;
        mob.RespawnAt = now.AddSeconds(mob.Def.RespawnSecs);
        ToMap(mob.Map, new ServerMsg { Died = new Died { Id = mob.Id, RespawnIn = mob.Def.RespawnSecs } });
        foreach (var l in _links.Where(l => l.Target == mob.Id)) l.Target = 0;
        foreach (var (item, count) in mob.Def.Drops)
            AddDrop(mob.Map, item, count, Near(mob.Pos), killer.Character, mob.Id);
        // experience: the killer's, or shared evenly with the party on the map when its rule says so
        var c = killer.Character;
        var sharers = c.Party is { Exp: 1 } p ? p.Members.Select(LinkOf).Where(l => l != null && l.Character.Map == mob.Map).ToList() : new List<Link> { killer };
        foreach (var l in sharers)
        {
            long cxp = mob.Def.Cxp / sharers.Count, jxp = mob.Def.Jxp / sharers.Count;
            if (l.Character.Pet is { SplitXp: true } pet)
            {
                long share = cxp / 10;
                cxp -= share;
                GainPetExp(l, share);
            }
            GainExp(l, cxp, jxp);
            QuestCredit(l, mob.Def.Model, 1);
        }
        if (c.Held is { } w) { w.Xp += mob.Def.Level * 10; SendWeapons(killer); }
    }

    private void TickMobs(DateTime now)
    {
        float step = MobSpeed * TickMs / 1000f;
        foreach (var mob in _mobs)
        {
            if (mob.Dead)
            {
                if (now < mob.RespawnAt) continue;
                mob.Hp = mob.Def.Hp;
                mob.Pos = mob.Home.Clone();
                ToMap(mob.Map, new ServerMsg { Spawned = SpawnOf(mob) });
                continue;
            }
            var foe = mob.Foe;
            if (foe != null && (!_links.Contains(foe) || foe.Dead || foe.Character.Map != mob.Map || Flat(mob.Home, foe.Character.Pos) > MobLeash))
                mob.Foe = foe = null;
            var goal = foe?.Character.Pos ?? mob.Home;
            float dist = Flat(mob.Pos, goal), stop = foe != null ? MobReach + mob.Def.Radius : 5f;
            if (dist > stop && now >= mob.StunnedUntil)
            {
                float move = Math.Min(step, dist - stop + 1f);
                mob.Yaw = MathF.Atan2(goal.Y - mob.Pos.Y, goal.X - mob.Pos.X);
                mob.Pos = new Vec3 { X = mob.Pos.X + MathF.Cos(mob.Yaw) * move, Y = mob.Pos.Y + MathF.Sin(mob.Yaw) * move, Z = goal.Z };
                ToMap(mob.Map, new ServerMsg { Moved = new Moved { Id = mob.Id, Pos = mob.Pos.Clone(), Yaw = mob.Yaw, Speed = MobSpeed } });
                if (foe == null && Flat(mob.Pos, mob.Home) <= 5f && mob.Hp < mob.Def.Hp)
                {
                    mob.Hp = mob.Def.Hp;   // home again, and whole
                    ToMap(mob.Map, new ServerMsg { HpChanged = new HpChanged { Id = mob.Id, Hp = mob.Hp, MaxHp = mob.Def.Hp } });
                }
                continue;
            }
            if (foe == null || now < mob.NextStrike || now < mob.StunnedUntil) continue;
            mob.NextStrike = now.AddSeconds(MobInterval);
            bool miss = _rng.Next(100) < Math.Min(30, foe.Character.Stat(1));   // DEX% to dodge, at most 30
            ToMap(mob.Map, new ServerMsg { Attacked = new Attacked { Id = mob.Id, Target = foe.Id } });
            HitPlayer(foe, Math.Max(1, mob.Def.Atk - foe.Character.Defense()), false, miss, mob.Id, 0);
        }
    }

    // ---- skills ----

    private void OnUseSkill(Link link, int skill, uint target)
    {
        var c = link.Character;
        var now = DateTime.UtcNow;
        if (link.Dead) return;
        if (!Data.Skills.TryGetValue(skill, out var s) || c.SkillLevel(skill) == 0) { Notice(link, "You have not learned that skill."); return; }
        int lv = c.SkillLevel(skill);
        switch (s.Type)
        {
            case 2: Notice(link, "Passive skills are always active."); return;
            case 9: OnEmote(link, skill); return;
            case 10:
                c.Stance = c.Stance == skill ? 0 : skill;
                ToMap(c.Map, new ServerMsg { StanceChanged = new StanceChanged { Id = link.Id, Skill = c.Stance } });
                return;
        }
        if (link.Cooldowns.GetValueOrDefault(skill) > now) { Notice(link, $"{s.Name} is not ready yet."); return; }
        if (s.Weapons is { Length: > 0 } && !s.Weapons.Contains(c.Held?.Type ?? 0)) { Notice(link, $"{s.Name} needs another weapon."); return; }
        if (c.Sp < s.Sp) { Notice(link, "Not enough SP."); return; }
        Mob mob = null;
        Link other = null;
        if (s.Target == 2)
        {
            if (target == 0 || !Hostile(link, target, out mob, out other)) { Notice(link, "Select a target first."); return; }
        }
        else if (s.Target == 5 && target != 0)
        {
            other = LinkById(target);
            if (other == null || other.Dead || other.Character.Map != c.Map) { Notice(link, "Select a target first."); return; }
        }
        else other = link;
        var at = mob?.Pos ?? other.Character.Pos;
        if (other != link && Flat(c.Pos, at) > s.Range + Slack + (mob?.Def.Radius ?? Data.PlayerRadius))
        {
            Notice(link, "The target is out of range.");
            return;
        }
        c.Sp -= s.Sp;
        link.Cooldowns[skill] = now.AddSeconds(s.Cooldown);
        uint shown = mob?.Id ?? other.Id;
        ToMap(c.Map, new ServerMsg { SkillUsed = new SkillUsed { Id = link.Id, Skill = skill, Target = shown, Cooldown = s.Cooldown, Cast = s.Cast } });
        SendStats(link);
        Stand(link);
        System.Action land = () =>
        {
            if (!_links.Contains(link) || link.Dead) return;
            if (s.Power > 0)
                for (int i = 0; i < s.Hits; i++)
                {
                    if (mob != null ? mob.Dead : other.Dead) break;
                    int attack = (s.Magic ? c.MagicAttack(_rng, DateTime.UtcNow) : c.Attack(_rng, DateTime.UtcNow)) * (s.Power + 10 * (lv - 1)) / 100;
                    Strike(link, mob, mob == null ? other : null, attack, skill);
                }
            if (s.Status != "" && (mob == null ? !other.Dead : !mob.Dead))
            {
                if (mob != null && s.Status == "stun") mob.StunnedUntil = DateTime.UtcNow.AddSeconds(s.StatusSecs);
                ToMap(c.Map, new ServerMsg { StatusChanged = new StatusChanged { Id = shown, Kind = s.Status, Secs = s.StatusSecs } });
            }
            if (s.Heal > 0) HealBy(link, other, s.Heal * lv);
            if (s.Buff != 0) AddBuff(other, s.Buff);
        };
        if (s.Cast > 0) After(s.Cast, land); else land();
    }

    private void OnEmote(Link link, int skill)
    {
        if (!Data.Skills.TryGetValue(skill, out var s) || s.Type != 9 || link.Character.SkillLevel(skill) == 0) return;
        ToMap(link.Character.Map, new ServerMsg { Emoted = new Emoted { Id = link.Id, Skill = skill } });
    }

    private void SendSkills(Link link)
    {
        var c = link.Character;
        var m = new SkillsChanged();
        foreach (var (id, lv) in c.SkillLevels.Where(k => k.Value > 0).OrderBy(k => k.Key))
        {
            var s = Data.Skills[id];
            var info = new SkillInfo
            {
                Skill = id, Level = lv, Name = s.Name, Icon = id, Type = s.Type, Target = s.Target, Sp = s.Sp, Range = s.Range,
                Cooldown = s.Cooldown, Anim = s.Anim, Desc = s.Desc, Cast = s.Cast,
            };
            if (s.Weapons != null) info.Weapons.AddRange(s.Weapons);
            m.Skills.Add(info);
        }
        link.Send(new ServerMsg { SkillsChanged = m });
    }

    /// <summary>The job's skills at level 1 at least; a skill the job does not have is forgotten.</summary>
    private static void TeachJob(Character c)
    {
        var skills = c.JobDef.Skills;
        foreach (int s in c.SkillLevels.Keys.ToList()) if (!skills.Contains(s)) c.SkillLevels.Remove(s);
        foreach (int s in skills) if (c.SkillLevel(s) == 0) c.SkillLevels[s] = 1;
    }

    // ---- healing, buffs ----

    private void HealBy(Link by, Link target, int amount)
    {
        var c = target.Character;
        if (target.Dead) return;
        amount = Math.Min(amount, c.MaxHp - c.Hp);
        c.Hp += amount;
        ToMap(c.Map, new ServerMsg { Healed = new Healed { Target = target.Id, Amount = amount, Hp = c.Hp, MaxHp = c.MaxHp } });
        _partyHp.Add(c.Party);
    }

    private void AddBuff(Link link, int addition)
    {
        var def = Data.Buffs[addition];
        link.Character.BuffUntil[addition] = DateTime.UtcNow.AddSeconds(def.Secs);
        SendBuffs(link);
        SendStats(link);
    }

    private void SendBuffs(Link link)
    {
        var now = DateTime.UtcNow;
        var m = new Buffs();
        foreach (var (add, until) in link.Character.BuffUntil.Where(b => b.Value > now))
        {
            var def = Data.Buffs[add];
            m.Buffs_.Add(new Buff { Addition = add, Name = def.Name, Desc = def.Desc, Icon = add, SecsLeft = (float)(until - now).TotalSeconds, Secs = def.Secs });
        }
        link.Send(new ServerMsg { Buffs = m });
    }

    private void TickBuffs(DateTime now)
    {
        foreach (var l in _links)
        {
            var gone = l.Character.BuffUntil.Where(b => b.Value <= now).Select(b => b.Key).ToList();
            if (gone.Count == 0) continue;
            foreach (int b in gone) l.Character.BuffUntil.Remove(b);
            SendBuffs(l);
            SendStats(l);
        }
    }

    private void Stand(Link link)
    {
        if (link.Character.Sitting == 0) return;
        link.Character.Sitting = 0;
        ToMap(link.Character.Map, new ServerMsg { SatDown = new SatDown { Id = link.Id, Kind = 0 } });
    }

    // ---- death and revival ----

    private void KillPlayer(Link victim, Link killer)
    {
        var c = victim.Character;
        victim.Target = 0;
        c.Sitting = 0;
        foreach (var mob in _mobs.Where(m => m.Foe == victim)) mob.Foe = null;
        if (victim.Trade != null) EndTrade(victim.Trade, false, $"{c.Name} fell.");
        ToMap(c.Map, new ServerMsg { Died = new Died { Id = victim.Id, RespawnIn = DeathWait } });
        var map = Data.Map(c.Map);
        victim.Send(new ServerMsg { DeathChoice = new DeathChoice { HomeMap = c.SaveMap, CampMap = map.Camp != null ? map.Name : "", WaitSeconds = DeathWait } });
        if (killer != null && killer.InPvp && victim.InPvp) PvpKill(killer, victim);
    }

    /// <summary>Choice 1: the map's first-aid camp (where it has one); anything else: the save point. Full HP either way.</summary>
    private void OnRevive(Link link, int choice)
    {
        var c = link.Character;
        if (!link.Dead) return;
        c.Hp = c.MaxHp;
        var map = Data.Map(c.Map);
        var (to, pos) = choice == 1 && map.Camp != null ? (map.Name, map.Camp) : (c.SaveMap, c.SavePos);
        _partyHp.Add(c.Party);
        if (to != c.Map) { Warp(link, to, pos); return; }
        c.Pos = pos.Clone();
        ToMap(c.Map, new ServerMsg { Respawned = new Respawned { Id = link.Id, Pos = c.Pos.Clone(), Yaw = c.Yaw, Hp = c.Hp, MaxHp = c.MaxHp } });
        CheckPvpZone(link);
    }

    // ---- experience, levels, stats, jobs ----

    private void GainExp(Link link, long cxp, long jxp)
    {
        var c = link.Character;
        if (cxp <= 0 && jxp <= 0) return;
        c.Cxp += Math.Max(0, cxp);
        c.Jxp += Math.Max(0, jxp);
        link.Send(new ServerMsg { ExpGained = new ExpGained { Cxp = cxp, Jxp = jxp } });
        bool up = false;
        while (c.Cxp >= Character.CxpNext(c.Clv))
        {
            c.Cxp -= Character.CxpNext(c.Clv);
            c.Clv++;
            c.StatPoints += 5;
            ToMap(c.Map, new ServerMsg { LeveledUp = new LeveledUp { Id = link.Id, Kind = 0 } });
            up = true;
        }
        while (c.Jxp >= Character.JxpNext(c.Jlv))
        {
            c.Jxp -= Character.JxpNext(c.Jlv);
            c.Jlv++;
            ToMap(c.Map, new ServerMsg { LeveledUp = new LeveledUp { Id = link.Id, Kind = 2 } });   // 2: a job level, as the client reads it
        }
        if (up)   // a new level: whole again
        {
            c.MaxHp = c.MaxHpNow;
            c.Hp = c.MaxHp;
            c.Sp = c.MaxSp;
            ToMap(c.Map, new ServerMsg { HpChanged = new HpChanged { Id = link.Id, Hp = c.Hp, MaxHp = c.MaxHp } });
            RefreshParty(c.Party);
        }
        SendStats(link);
    }

    private void GainPetExp(Link link, long cxp)
    {
        var pet = link.Character.Pet;
        pet.Cxp += cxp;
        while (pet.Cxp >= pet.CxpNext) { pet.Cxp -= pet.CxpNext; pet.Level++; }
        SendPet(link);
    }

    private void OnAllocateStats(Link link, AllocateStats a)
    {
        var c = link.Character;
        int[] add = { a.Str, a.Dex, a.Con, a.Intel, a.Luk };
        if (add.Any(n => n < 0) || add.Sum() > c.StatPoints) { Notice(link, "Not enough status points."); return; }
        for (int i = 0; i < 5; i++) c.Base[i] += add[i];
        c.StatPoints -= add.Sum();
        MaxHpChanged(link);
        SendStats(link);
    }

    private void MaxHpChanged(Link link)
    {
        var c = link.Character;
        if (c.MaxHp == c.MaxHpNow) return;
        c.MaxHp = c.MaxHpNow;
        c.Hp = Math.Min(c.Hp, c.MaxHp);
        ToMap(c.Map, new ServerMsg { HpChanged = new HpChanged { Id = link.Id, Hp = c.Hp, MaxHp = c.MaxHp } });
    }

    /// <summary>The job changer's rule: a Novice needs job level 5; Ellr (race 1) and Norman have their own jobs.</summary>
    private void OnChangeJob(Link link, int job, bool byRule)
    {
        var c = link.Character;
        var def = Data.JobList.FirstOrDefault(j => j.Id == job);
        if (def == null) { Notice(link, "There is no such job."); return; }
        if (byRule)
        {
            if (def.Name == c.Job) { Notice(link, $"You already are a {def.Name}."); return; }
            if (c.Job == "Novice" && c.Jlv < 5) { Notice(link, "Novices need job level 5 to change jobs."); return; }
            bool ellr = c.Look?.Race == 1, ellrJob = job is 7 or 8;
            if (job != 1 && ellr != ellrJob) { Notice(link, "That job is not open to your race."); return; }
        }
        c.Job = def.Name;
        c.Jlv = 1;
        c.Jxp = 0;
        TeachJob(c);
        SendSkills(link);
        SendStats(link);
        RefreshFriendsOf(c);
        Notice(link, $"You are now a {def.Name}.");
    }

    // ---- PvP ----

    private void CheckPvpZone(Link link)
    {
        var c = link.Character;
        var z = Data.Map(c.Map).Pvp;
        bool inside = z != null && Flat(z.Center, c.Pos) <= z.Radius && MathF.Abs(c.Pos.Z - z.Center.Z) <= z.Height;
        if (inside == link.InPvp) return;
        link.InPvp = inside;
        if (!inside && link.Target != 0 && LinkById(link.Target) != null) link.Target = 0;
        link.Send(new ServerMsg { PvpZone = new PvpZone
            { Inside = inside, Center = z?.Center.Clone() ?? new Vec3(), Radius = z?.Radius ?? 0, Height = z?.Height ?? 0, Name = z?.Name ?? "" } });
    }

    private static int PvpRank(Character c) => c.PvpKills >= 20 ? 3 : c.PvpKills >= 10 ? 2 : c.PvpKills >= 3 ? 1 : 0;

    private void PvpKill(Link killer, Link victim)
    {
        var k = killer.Character;
        var v = victim.Character;
        int rank = PvpRank(k);
        k.PvpKills++;
        k.PvpStreak++;
        v.PvpDeaths++;
        int ended = v.PvpStreak;
        v.PvpStreak = 0;
        ToMap(k.Map, new ServerMsg { PvpKill = new PvpKill { Killer = k.Name, Victim = v.Name, Streak = k.PvpStreak, Ended = ended } });
        if (PvpRank(k) != rank) ToMap(k.Map, new ServerMsg { PvpTitle = new PvpTitle { Id = killer.Id, Rank = PvpRank(k) } });
    }

    /// <summary>The top ten by kills (fewer deaths first on a tie) of every character, and the asker's own row.</summary>
    private void SendPvpRanking(Link link)
    {
        var all = _server.Accounts.Everyone().OrderByDescending(c => c.PvpKills).ThenBy(c => c.PvpDeaths).ThenBy(c => c.Name).ToList();
        PvpEntry Row(Character c) => new() { Name = c.Name, Kills = c.PvpKills, Deaths = c.PvpDeaths };
        var m = new PvpRanking { Mine = Row(link.Character), MyRank = all.IndexOf(link.Character) + 1 };
        m.Top.AddRange(all.Take(10).Select(Row));
        link.Send(new ServerMsg { PvpRanking = m });
    }

    // ---- the Promise Stone: a cast, then the save point (or back to where it was used) ----

    private void OnUsePromise(Link link, UsePromise u)
    {
        var c = link.Character;
        var now = DateTime.UtcNow;
        if (link.Dead) return;
        if (u.Cancel && link.CastUntil > now)
        {
            link.CastUntil = DateTime.MinValue;
            ToMap(c.Map, new ServerMsg { Casting = new Casting { Id = link.Id, Seconds = 0, Kind = 1 } });
            return;
        }
        var back = c.PromiseBack;
        string dest = back?.Map ?? c.SaveMap;
        if (!u.Confirm)
        {
            link.Send(new ServerMsg { PromiseOffer = new PromiseOffer { Destination = Data.Map(dest).Title, Zeny = PromiseZeny, Back = back != null } });
            return;
        }
        if (c.Zeny < PromiseZeny) { Notice(link, "You don't have enough Zeny."); return; }
        link.CastUntil = now.AddSeconds(PromiseCast);
        ToMap(c.Map, new ServerMsg { Casting = new Casting { Id = link.Id, Seconds = PromiseCast, Kind = 1 } });
        var until = link.CastUntil;
        After(PromiseCast, () =>
        {
            if (link.CastUntil != until || !_links.Contains(link) || link.Dead || c.Zeny < PromiseZeny) return;
            link.CastUntil = DateTime.MinValue;
            ToMap(c.Map, new ServerMsg { Casting = new Casting { Id = link.Id, Seconds = 0, Kind = 1 } });
            c.Zeny -= PromiseZeny;
            SendStats(link);
            var from = (c.Map, c.Pos.Clone());
            if (back != null) { c.PromiseBack = null; Warp(link, back.Value.Map, back.Value.Pos); }
            else { c.PromiseBack = from; Warp(link, c.SaveMap, c.SavePos); }
        });
    }
}
