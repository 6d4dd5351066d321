// Stand-in for the game's login and world servers: what a character carries in the world (zeny, bag,
// equipment, weapons, skills, quests, mail, friends, pet, PvP record...), kept on the Character so a relog
// or a reconnect finds it as it was left, and the numbers worked out from it (attack, defense, HP, SP).
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

internal sealed partial class Character
{
    public const float MaxStamina = 100f;

    public bool Ready;                       // the world state below was set up (on the first Welcome)
    public long Zeny;
    public readonly int[] Base = { 5, 5, 5, 5, 5 };   // STR, DEX, CON, INT, LUK (AllocateStats' order)
    public int StatPoints;
    public long Cxp, Jxp;
    public int Sp;
    public readonly Dictionary<int, int> Inventory = new();   // item -> count
    public readonly Dictionary<int, int> Storage = new();     // the Kafra's, item -> count
    public readonly Dictionary<int, int> Equipment = new();   // EquipSlot number -> item
    public readonly Dictionary<int, int> Wear = new();        // worn item -> durability, while below its maximum
    public readonly List<Weapon> Weapons = new();
    public int ActiveWeapon = -1, WeaponSet;
    public readonly int[] Sets = { -1, -1 };                 // the weapon slot each of the two sets holds
    public readonly Dictionary<int, int> SkillLevels = new(); // skill -> level
    public readonly Dictionary<int, QuestProgress> Quests = new();
    public readonly HashSet<int> MapPieces = new();
    public string SaveMap;
    public Vec3 SavePos;
    public readonly List<long> Friends = new();
    public readonly Dictionary<long, int> Blocks = new();     // character -> reason
    public readonly List<Letter> Inbox = new(), Outbox = new();
    public PetState Pet;
    public int PvpKills, PvpDeaths, PvpStreak;
    public float Stamina = MaxStamina;
    public readonly List<(int Item, int Count, long Price)> BuyBack = new();
    public readonly Dictionary<int, DateTime> BuffUntil = new(); // addition -> when it ends
    public Party Party;
    public int Stance, Sitting;
    public bool CombatOn;
    public (string Map, Vec3 Pos)? PromiseBack;               // where the last Promise Stone warp left from

    public JobDef JobDef => Data.JobList.FirstOrDefault(j => j.Name == Job) ?? Data.JobList[0];
    public Weapon Held => ActiveWeapon >= 0 && ActiveWeapon < Weapons.Count ? Weapons[ActiveWeapon] : null;

    /// <summary>The stat bonuses of what is worn.</summary>
    public int[] Bonus()
    {
        var b = new int[5];
        foreach (int item in Equipment.Values) b[0] += Data.Items[item].Str;
        return b;
    }
    public int Stat(int i) => Base[i] + Bonus()[i];
    public int MaxHpNow => 40 + Clv * 10 + Stat(2) * 10;
    public int MaxSp => 20 + Clv * 5 + Stat(3) * 5;
    public static long CxpNext(int clv) => 100L * clv * clv;
    public static long JxpNext(int jlv) => 50L * jlv * jlv;
    public int SkillLevel(int skill) => SkillLevels.GetValueOrDefault(skill);

    public bool Buffed(int addition, DateTime now) => BuffUntil.TryGetValue(addition, out var until) && until > now;
    private int BuffAtk(DateTime now) => Data.BuffList.Where(b => Buffed(b.Addition, now)).Sum(b => b.Atk);
    public float MoveSpeed(DateTime now) => 1f + Data.BuffList.Where(b => Buffed(b.Addition, now)).Sum(b => b.Speed);

    /// <summary>What worn gear and buffs add to the attack.</summary>
    public int AtkBonus(DateTime now) => Equipment.Values.Sum(i => Data.Items[i].Atk) + BuffAtk(now);
    /// <summary>One swing's attack: STR twice, a roll of the weapon's range (bare hands 1 to 3), and the bonuses.</summary>
    public int Attack(Random rng, DateTime now)
    {
        var w = Held;
        return Stat(0) * 2 + (w == null ? rng.Next(1, 4) : rng.Next(w.MinAtk, w.MaxAtk + 1)) + AtkBonus(now);
    }
    public int MagicAttack(Random rng, DateTime now) => Stat(3) * 3 + rng.Next(1, 6) + BuffAtk(now);
    /// <summary>CON, worn defense (a piece worn down to 0 guards no more) and the Toughness skill.</summary>
    public int Defense() => Stat(2) + Equipment.Values.Where(i => Wear.GetValueOrDefault(i, 1) > 0).Sum(i => Data.Items[i].Def)
                            + SkillLevel(103) * 2;

    public StatsChanged Stats(DateTime now)
    {
        var w = Held;
        int kind = (int)(w?.Type ?? 0);
        var s = new StatsChanged
        {
            Job = Job, Clv = Clv, Jlv = Jlv, Cxp = Cxp, CxpNext = CxpNext(Clv), Jxp = Jxp, JxpNext = JxpNext(Jlv),
            StatPoints = StatPoints, Sp = Sp, MaxSp = MaxSp, Zeny = Zeny, MoveSpeed = MoveSpeed(now),
            Combat = new CombatStats
            {
                Melee = Stat(0) * 2 + (w?.MinAtk ?? 1), MeleeBonus = AtkBonus(now),
                Ranged = Stat(1) * 2 + (w?.MinAtk ?? 1), RangedBonus = AtkBonus(now),
                Magic = Stat(3) * 3, MagicBonus = 0, Defense = Defense(),
                MeleeEvasion = Stat(1), RangedEvasion = Stat(1), MagicEvasion = Stat(3),
                AttackMs = (int)(Data.WeaponInterval[kind] * 1000),
            },
        };
        s.Base.AddRange(Base);
        s.Bonus.AddRange(Bonus());
        return s;
    }
}

/// <summary>One of the character's weapons: its type, level (grown by the smith), title, look and wear.</summary>
internal sealed class Weapon
{
    public const int FullDur = 500;
    public int Type;           // 1..6 as WeaponType
    public int Level = 1;
    public string Base = "";   // the name as given
    public int Title;          // an index of StandIn.WeaponTitles
    public string Mesh = "";
    public long Xp;
    public int Dur = FullDur;

    public string Name => (Title >= 0 && Title < StandIn.WeaponTitles.Length ? StandIn.WeaponTitles[Title] : "###").Replace("###", Base);
    public long XpNext => 100L * Level;
    public long UpgradeCost => 200L * Level;
    public int MinAtk => 4 + Level * 4 + Type;
    public int MaxAtk => MinAtk + 4 + Level * 2;
    public static string MeshOf(int type) => $"NM_U_WP_N_{type * 1000}";

    public WeaponInfo Info() => new()
    {
        Type = Type, Level = Level, Name = Name, Mesh = Mesh, Range = Data.WeaponRange[Type], Interval = Data.WeaponInterval[Type],
        MinAtk = MinAtk, MaxAtk = MaxAtk, Xp = Xp, XpNext = XpNext, Dur = Dur, MaxDur = FullDur,
        KindName = Data.WeaponKinds[Type], UpgradeCost = UpgradeCost, AddName = Title, BaseName = Base,
    };
}

/// <summary>How far a character is in one quest: 0 accepted, 1 ready to hand in, 2 done.</summary>
internal sealed class QuestProgress
{
    public int Count, State;
}

/// <summary>A letter: the same object sits in the sender's outbox and the receiver's inbox.</summary>
internal sealed class Letter
{
    public long Id;
    public string From = "", To = "", Subject = "", Text = "";
    public int Item, Count;
    public long Zeny, SentAt;
    public bool Read, Taken;
}

/// <summary>A captured monster following its owner.</summary>
internal sealed class PetState
{
    public string Name = "", Model = "";
    public int Level = 1;
    public long Cxp;
    public bool SplitXp;
    public long CxpNext => 50L * Level * Level;
}

/// <summary>A party: its members in the order they joined, its leader and its loot and experience rules.</summary>
internal sealed class Party
{
    public readonly List<Character> Members = new();
    public Character Leader;
    public int Loot, Exp;
}
