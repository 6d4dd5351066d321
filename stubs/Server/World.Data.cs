// Stand-in for the game's login and world servers: what the world is made of. The items, monsters,
// maps, NPCs, quests, skills and jobs are a small made-up set (the real game data cannot be had), just
// enough for every window of the client to have something to show and every request something to change.
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>
/// An item by its number. Type 1 is used up (heals, SP, a buff, a map piece, a skill book), 2 is worn
/// (Part says where, as the client's PartNames), 3 captures a pet, 4 is loot or material, 5 is an auge.
/// Price is what a shop asks; a shop buys it back for half.
/// </summary>
internal sealed record ItemDef(int Id, string Name, long Price, int Type = 4, int Part = 0, int Def = 0, int Atk = 0,
    int Heal = 0, int HealSp = 0, int MaxDur = 0, float Cooldown = 0, int Buff = 0, int Piece = 0, int Skill = 0,
    int Auge = 0, string Mesh = "", int Str = 0, string Desc = "", string[] Jobs = null, int ReqClv = 0, bool NoTrade = false)
{
    public bool Worn => Type == 2;
}

/// <summary>A kind of monster: its level, hit points, attack and defense, what it is worth and what it drops.</summary>
internal sealed record MobDef(string Model, string Name, int Level, int Hp, int Atk, int Def, long Cxp, long Jxp,
    float Radius, (int Item, int Count)[] Drops, float RespawnSecs = 10f);

/// <summary>A portal: standing within Radius of Pos takes the player to map To, at Arrive.</summary>
internal sealed record PortalDef(Vec3 Pos, float Radius, string To, Vec3 Arrive);

/// <summary>A PvP zone: a cylinder where players may fight each other.</summary>
internal sealed record PvpZoneDef(string Name, Vec3 Center, float Radius, float Height);

/// <summary>A map: where arrivals stand, its portals, its first-aid camp (null: none), its PvP zone and its monsters.</summary>
internal sealed record MapDef(string Name, string Title, Vec3 Start, PortalDef[] Portals, Vec3 Camp, PvpZoneDef Pvp,
    (string Model, Vec3 Pos)[] Mobs);

/// <summary>
/// An NPC. Menu holds the client's NpcMenuIcons numbers (1 talk, 2 leave, 3 quests, 10 shop, 11 Kafra,
/// 13 job change, 35 smith, 42 supply, 46 travel, 50 PvP ranking). Shop is its catalogue (Books: a book shop).
/// </summary>
internal sealed record NpcDef(string Map, string Name, string Model, Vec3 Pos, float Yaw, int[] Menu, string Greeting,
    string Chat = "", int[] Shop = null, bool Books = false);

/// <summary>
/// A quest: kill Need of the monster Model, then the finisher (the giver unless named) pays. It is offered
/// from base level Level on; Kind is the journal's group (official, scenario, personal); Scene plays on accepting.
/// </summary>
internal sealed record QuestDef(int Id, string Name, string Giver, string Description, string Objective, string Model,
    int Need, long Cxp, long Jxp, long Zeny, (int Item, int Count)[] Items, (int Item, int Count)[] Choices,
    int Level = 1, bool Board = false, string Scene = "", string Finisher = "", string Kind = "official")
{
    public string FinishedBy => Finisher == "" ? Giver : Finisher;
}

/// <summary>
/// A skill. Type as the client reads it: 2 passive, 3 active, 9 emote, 10 stance. Target: 1 self, 2 enemy,
/// 5 ally. Power is the percent of the attack it strikes with (Hits times), Heal per level, Status a
/// condition on the target for StatusSecs, Buff an addition on the target.
/// </summary>
internal sealed record SkillDef(int Id, string Name, int Type, int Target = 0, int Sp = 0, float Range = 0, float Cooldown = 0,
    float Cast = 0, string Anim = "", string Desc = "", int[] Weapons = null, int Power = 0, int Hits = 1, int Heal = 0,
    string Status = "", float StatusSecs = 0, int Buff = 0, bool Magic = false);

/// <summary>A timed addition (buff): what it adds while it lasts.</summary>
internal sealed record BuffDef(int Addition, string Name, string Desc, float Secs, float Speed = 0, int Atk = 0);

/// <summary>A job: its number (the client's job list), its name and the skills it teaches.</summary>
internal sealed record JobDef(int Id, string Name, int[] Skills);

/// <summary>A supply exchange: give the items of one group (and the fee), get that group's items.</summary>
internal sealed record SupplyDef(int Id, string Name, long Fee, ((int Item, int Count)[] Give, (int Item, int Count)[] Get)[] Groups);

/// <summary>A place a Kafra or the warp NPC sends players to, for a price.</summary>
internal sealed record WarpDef(int Id, string Map, string Name, long Price, Vec3 Pos);

internal static class Data
{
    public const string Start = Accounts.StartMap, Second = "rag2startzone_02";
    public const string PlayerModel = "NM_M";
    public const float PlayerRadius = 30f;
    public const long StartZeny = 500;
    public const int StorageSlots = 50;
    public const long MailFee = 10;
    public const int PartyMax = 6;

    static Vec3 V(float x, float y, float z = 300f) => new() { X = x, Y = y, Z = z };

    public static readonly ItemDef[] ItemList =
    {
        new(1, "Red Potion", 25, Type: 1, Heal: 50, Cooldown: 1f, Desc: "Restores 50 HP."),
        new(2, "Orange Potion", 60, Type: 1, Heal: 100, Cooldown: 1f, Desc: "Restores 100 HP."),
        new(3, "Yellow Potion", 120, Type: 1, Heal: 175, Cooldown: 1f, Desc: "Restores 175 HP."),
        new(4, "White Potion", 250, Type: 1, Heal: 325, Cooldown: 1f, Desc: "Restores 325 HP."),
        new(5, "Blue Potion", 200, Type: 1, HealSp: 40, Cooldown: 1f, Desc: "Restores 40 SP."),
        new(6, "Speed Potion", 300, Type: 1, Buff: 1, Cooldown: 5f, Desc: "Run faster for a minute."),
        new(8, "Old Map", 100, Type: 1, Piece: 1, Desc: "Shows a piece of the world map."),
        new(10, "Jellopy", 10, Desc: "A small jelly left by monsters."),
        new(11, "Poro Fluff", 20, Desc: "Soft fluff of a Poro."),
        new(20, "Cotton Shirt", 100, Type: 2, Part: 2, Def: 3, MaxDur: 100, Desc: "A plain shirt."),
        new(21, "Leather Pants", 80, Type: 2, Part: 9, Def: 2, MaxDur: 100, Desc: "Sturdy pants."),
        new(22, "Sandals", 60, Type: 2, Part: 8, Def: 1, MaxDur: 100, Desc: "Light shoes."),
        new(23, "Gloves", 60, Type: 2, Part: 7, Def: 1, MaxDur: 100, Desc: "Leather gloves."),
        new(24, "Cap", 120, Type: 2, Part: 10, Def: 1, MaxDur: 100, Desc: "A simple cap."),
        new(25, "Guard", 200, Type: 2, Part: 6, Def: 4, MaxDur: 100, Desc: "A small shield."),
        new(26, "Ring of Strength", 500, Type: 2, Part: 14, Str: 1, Desc: "STR +1.", ReqClv: 2),
        new(27, "Hood", 150, Type: 2, Part: 11, Def: 1, MaxDur: 100, Desc: "A warm hood."),
        new(30, "Book of Bash", 400, Type: 1, Skill: 102, Desc: "Teaches Bash one level higher.", Jobs: new[] { "Novice", "Swordsman" }),
        new(31, "Book of First Aid", 300, Type: 1, Skill: 101, Desc: "Teaches First Aid one level higher.", Jobs: new[] { "Novice" }),
        new(32, "Book of Fire Bolt", 800, Type: 1, Skill: 204, Desc: "Teaches Fire Bolt one level higher.", Jobs: new[] { "Enchanter" }),
        new(51500002, "Baked Potato", 15, Type: 1, Heal: 30, Cooldown: 1f, Desc: "Restores 30 HP."),
        new(90000010, "Capture Net", 500, Type: 3, Desc: "Captures a weakened monster (HP at most half) as a pet."),
        new(487, "Short Sword Auge", 1000, Type: 5, Auge: 1, Mesh: "NM_U_WP_N_1002", Desc: "Reshapes a short sword."),
        new(501, "Long Sword Auge", 1000, Type: 5, Auge: 2, Mesh: "NM_U_WP_N_2002", Desc: "Reshapes a long sword."),
        new(516, "Sword Stick Auge", 1000, Type: 5, Auge: 3, Mesh: "NM_U_WP_N_3003", Desc: "Reshapes a sword stick."),
        new(529, "Dampflinte Auge", 1000, Type: 5, Auge: 4, Mesh: "NM_U_WP_N_4002", Desc: "Reshapes a dampflinte."),
    };
    public static readonly Dictionary<int, ItemDef> Items = ItemList.ToDictionary(i => i.Id);

    public static readonly MobDef[] MobList =
    {
        new("Rag2Monsters.Mama_Poro", "Mama Poro", 2, 60, 8, 2, 20, 10, 40f, new[] { (11, 1), (1, 1) }),
        new("Rag2Monsters.Unripe_Pukui", "Unripe Pukui", 3, 90, 12, 3, 35, 18, 50f, new[] { (10, 2) }),
    };
    public static readonly Dictionary<string, MobDef> Mobs = MobList.ToDictionary(m => m.Model);

    public static readonly MapDef[] MapList =
    {
        new(Start, "Start Zone", Accounts.StartPos,
            new[] { new PortalDef(V(1473, 1200), 150f, Second, V(0, -600)) },
            V(1600, -300), new PvpZoneDef("Training Arena", V(3300, -300), 400f, 600f),
            new[] { ("Rag2Monsters.Mama_Poro", V(2100, -500)), ("Rag2Monsters.Mama_Poro", V(2250, -650)),
                    ("Rag2Monsters.Mama_Poro", V(2050, -750)), ("Rag2Monsters.Unripe_Pukui", V(2200, 0)),
                    ("Rag2Monsters.Unripe_Pukui", V(2350, 100)) }),
        new(Second, "Start Zone II", V(0, 0),
            new[] { new PortalDef(V(0, -800), 150f, Start, V(1473, 1000)) },
            null, null,
            new[] { ("Rag2Monsters.Mama_Poro", V(500, 300)), ("Rag2Monsters.Unripe_Pukui", V(650, 450)) }),
    };
    public static readonly Dictionary<string, MapDef> Maps = MapList.ToDictionary(m => m.Name);

    public static readonly NpcDef[] NpcList =
    {
        new(Start, "Kafra Sonia", "Rag2Npcs.Cafra_01", V(1700, -300), 3.14f, new[] { 1, 11, 2 },
            "Welcome to the Kafra Corporation, <USERNAME>. How may I help you?", "The Kafra keeps your things safe in any town."),
        new(Start, "Merchant Tomas", "Rag2Npcs.Merchant_01", V(1700, -100), 3.14f, new[] { 1, 10, 2 },
            "Potions, clothes, all you need for the road!", "Sell me your loot, I pay fair.",
            Shop: new[] { 1, 2, 3, 5, 6, 8, 51500002, 90000010, 20, 21, 22, 23, 24, 25, 27 }),
        new(Start, "Smith Gorm", "Rag2Npcs.Smith_01", V(1700, 100), 3.14f, new[] { 1, 35, 2 },
            "A dull blade is a dead adventurer. What will it be?", "Bring a weapon with enough experience and I'll make it stronger."),
        new(Start, "Guide Elin", "Rag2Npcs.Guide_01", V(1300, -100), 0f, new[] { 1, 3, 2 },
            "Hello, <USERNAME>! The fields need help.", "The Poros have grown bold this season."),
        new(Start, "Cattleya", "Rag2Npcs.NPC_Cattleya_01", V(1300, 100), 0f, new[] { 1, 13, 2 },
            "Looking for a new path? Novices of job level 5 or higher may choose a job.", "Every job has its own skills."),
        new(Start, "Postbox", "Mesh:Rag2_objS.postbox.rag2_s_postbox_01", V(1500, -500), 0f, new int[0], ""),
        new(Start, "Quest Board", "Mesh:Rag2_objS.board.rag2_s_questboard_01", V(1300, -500), 0f, new int[0], ""),
        new(Start, "Warp Master Rolf", "Rag2Npcs.Warper_01", V(1900, -300), 3.14f, new[] { 1, 46, 2 },
            "Where to? I can send you anywhere I know.", "Warping is cheaper than walking, trust me."),
        new(Start, "Supply Officer Lena", "Rag2Npcs.Supply_01", V(1900, -100), 3.14f, new[] { 1, 42, 2 },
            "Bring me loot and I'll give you supplies.", "Jellopy and fluff make fine potions."),
        new(Start, "Bookseller Ida", "Rag2Npcs.Book_01", V(1900, 100), 3.14f, new[] { 1, 10, 2 },
            "Books for every job. Knowledge is power!", "A book teaches a skill one level higher.", Shop: new[] { 30, 31, 32 }, Books: true),
        new(Start, "Arena Master Brann", "Rag2Npcs.Arena_01", V(2900, -300), 3.14f, new[] { 1, 50, 2 },
            "The arena is east of here. Fight well!", "Inside the arena anyone may attack anyone."),
        new(Second, "Kafra Mira", "Rag2Npcs.Cafra_02", V(200, 0), 3.14f, new[] { 1, 11, 2 },
            "Welcome to the Kafra Corporation, <USERNAME>.", "The Kafra keeps your things safe in any town."),
    };

    public static readonly QuestDef[] QuestList =
    {
        new(1, "Poro Problem", "Guide Elin", "The Mama Poros are eating the crops. Drive them off.",
            "Defeat Mama Poros", "Rag2Monsters.Mama_Poro", 5, 150, 80, 200, new[] { (1, 5) }, new (int, int)[0], Scene: "00010101", Kind: "scenario"),
        new(2, "Unripe Harvest", "Guide Elin", "The Pukuis are not ripe yet, and they bite. Thin them out.",
            "Defeat Unripe Pukuis", "Rag2Monsters.Unripe_Pukui", 3, 200, 100, 100, new (int, int)[0],
            new[] { (20, 1), (21, 1), (24, 1) }, Level: 2),
        new(3, "Pest Control", "Quest Board", "A standing request of the town: fewer Poros in the fields.",
            "Defeat Mama Poros", "Rag2Monsters.Mama_Poro", 10, 400, 200, 500, new[] { (2, 3) }, new (int, int)[0], Board: true,
            Finisher: "Guide Elin", Kind: "personal"),
    };
    public static readonly Dictionary<int, QuestDef> Quests = QuestList.ToDictionary(q => q.Id);

    public static readonly SkillDef[] SkillList =
    {
        new(100, "Greeting", 9, Anim: "NM_G_CMN_Hi04", Desc: "Wave hello."),
        new(101, "First Aid", 3, Target: 1, Sp: 5, Cooldown: 8f, Heal: 20, Desc: "Restores some HP."),
        new(102, "Bash", 3, Target: 2, Sp: 8, Range: 250f, Cooldown: 4f, Power: 150, Desc: "A heavy blow."),
        new(103, "Toughness", 2, Desc: "Defense +2 per level."),
        new(104, "Battle Stance", 10, Desc: "A fighting stance."),
        new(201, "Stun Blow", 3, Target: 2, Sp: 12, Range: 250f, Cooldown: 10f, Power: 120, Status: "stun", StatusSecs: 3f,
            Weapons: new[] { 1, 2 }, Desc: "Strikes and stuns."),
        new(202, "Aimed Shot", 3, Target: 2, Sp: 10, Range: 900f, Cooldown: 6f, Power: 180, Weapons: new[] { 4 }, Desc: "A careful shot."),
        new(203, "Bleeding Cut", 3, Target: 2, Sp: 10, Range: 250f, Cooldown: 8f, Power: 110, Status: "bleed", StatusSecs: 5f,
            Weapons: new[] { 1 }, Desc: "A cut that bleeds."),
        new(204, "Fire Bolt", 3, Target: 2, Sp: 15, Range: 700f, Cooldown: 6f, Cast: 1f, Power: 200, Magic: true,
            Weapons: new[] { 3, 6 }, Desc: "A bolt of fire."),
        new(205, "Cheer", 3, Target: 5, Sp: 20, Range: 600f, Cooldown: 30f, Buff: 2, Desc: "Attack +10 for a minute."),
        new(206, "Double Shot", 3, Target: 2, Sp: 12, Range: 900f, Cooldown: 5f, Power: 100, Hits: 2, Weapons: new[] { 5 },
            Desc: "Two arrows at once."),
        new(207, "Heal", 3, Target: 5, Sp: 15, Range: 600f, Cooldown: 3f, Heal: 40, Desc: "Restores HP of an ally."),
    };
    public static readonly Dictionary<int, SkillDef> Skills = SkillList.ToDictionary(s => s.Id);

    public static readonly BuffDef[] BuffList =
    {
        new(1, "Haste", "Run 25% faster.", 60f, Speed: 0.25f),
        new(2, "Cheer", "Attack +10.", 60f, Atk: 10),
    };
    public static readonly Dictionary<int, BuffDef> Buffs = BuffList.ToDictionary(b => b.Addition);

    static readonly int[] Common = { 100, 101, 102, 103, 104 };
    public static readonly JobDef[] JobList =
    {
        new(1, "Novice", Common),
        new(2, "Swordsman", Common.Append(201).ToArray()),
        new(3, "Recruit", Common.Append(202).ToArray()),
        new(4, "Thief", Common.Append(203).ToArray()),
        new(5, "Enchanter", Common.Append(204).ToArray()),
        new(6, "Clown", Common.Append(205).ToArray()),
        new(7, "Archer", Common.Append(206).ToArray()),
        new(8, "Druid", Common.Append(207).ToArray()),
    };

    /// <summary>The weapon types, 1 to 6, as the client names them (the lodge's WeaponNouns).</summary>
    public static readonly string[] WeaponKinds = { "Hand", "Shortsword", "Longsword", "Swordstick", "Dampflinte", "Bow", "Rod" };
    // per type: reach and seconds between swings
    public static readonly float[] WeaponRange = { 150f, 160f, 200f, 180f, 700f, 800f, 600f };
    public static readonly float[] WeaponInterval = { 1f, 0.8f, 1.2f, 1f, 1.5f, 1.3f, 1.4f };

    public static readonly WarpDef[] KafraDests =
    {
        new(0, Start, "Start Zone", 0, Accounts.StartPos),
        new(1, Second, "Start Zone II", 100, V(0, 0)),
    };
    public static readonly WarpDef[] WarpDests =
    {
        new(1, Second, "Start Zone II", 50, V(0, 0)),
        new(2, Start, "Training Arena", 20, V(3300, -300)),
    };

    public static readonly SupplyDef[] Supplies =
    {
        new(1, "Loot for potions", 10, new[]
        {
            (new[] { (10, 3) }, new[] { (1, 2) }),
            (new[] { (11, 2) }, new[] { (2, 1) }),
        }),
    };

    public static MapDef Map(string name) => Maps.GetValueOrDefault(name) ?? Maps[Start];
}
