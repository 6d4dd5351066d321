/*
 * Static, read-only lookup tables for PlayMode's chat, weather, equipment, menu, quest and NPC
 * screens, plus small helpers for scripted play and quest tracking. All tables are built once when
 * the type is first used. ActionNoCapture, ClearWeather and ForcedWeather read Godot's
 * command-line user arguments at that moment, so later argument changes have no effect. Several
 * parallel tables must keep the same order: ChatModes, ChatModeNames and the first four ChatKinds,
 * and the menu ids shared by MenuButtons and MhButtons. The helpers work on instance state such as
 * _me, _orbitYaw, _deathBox and _untracked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Godot;
using RO2.Net;

namespace RO2;

public partial class PlayMode : Node
{
    // -- Static tables ------------------------------------------------------
    private static readonly int[] QuickHealItems = { 1, 2, 3, 4 };
    /// <summary>
    /// Twelve ids, "slot1" through "slot12", so index i holds "slot{i+1}".
    /// </summary>
    private static readonly string[] QuickSlotIds = Enumerable.Range(1, 12).Select(i => $"slot{i}").ToArray();
    private static readonly string[] StatKeys = { "str", "dex", "con", "int", "luc" };

    /// True when a --play= scenario other than the weapon showcases is running.
    private static readonly bool ActionNoCapture = Array.Exists(OS.GetCmdlineUserArgs(),
        a => a.StartsWith("--play=") && a != "--play=wield" && a != "--play=allweapons");

    /// <summary>
    /// Pairs of a tab id with a job label; "by_all" is the only tab whose label is empty.
    /// </summary>
    private static readonly (string, string)[] BookTabs =
    {
        ("by_all", ""), ("by_novice", "Novice"), ("by_swordman", "Swordsman"), ("by_enchanter", "Enchanter"),
        ("by_thief", "Thief"), ("by_recruit", "Recruit"), ("by_clown", "Clown"),
    };

    /// <summary>
    /// Matches both opening and closing FREE tags with any attributes, for example "&lt;FREE
    /// a=1&gt;" and "&lt;/FREE&gt;", but not the text between them.
    /// </summary>
    private static readonly Regex FreeTag = new("</?FREE[^>]*>");

    private static readonly Color ChatNormal = new(1f, 1f, 1f);
    /// <summary>
    /// Index order is general, shout, channel, party. It must match ChatModeNames and the first
    /// four ChatKinds, whose colours are the same values.
    /// </summary>
    private static readonly (Color color, int tab)[] ChatModes =
    {
        (ChatNormal, LogGeneral), (Color.FromHtml("#FF4C4A"), LogShout), (Color.FromHtml("#E979F9"), LogChannel), (Color.FromHtml("#40DFF9"), LogParty),
    };
    private static readonly Color SysColor = new(0.89f, 0.89f, 0.89f);
    private static readonly Color BattleColor = new(1f, 0.58f, 0.38f);
    private static readonly Color WhisperColor = Color.FromHtml("#FFD25A");
    private static readonly Color GmColor = new(1f, 0.8f, 0.2f);

    /// <summary>
    /// Eight kinds. The boolean is false for the four player-chat kinds and true for the four
    /// notice and combat kinds, which all share grey #E3E3E3.
    /// </summary>
    private static readonly ChatKind[] ChatKinds =
    {
        new ChatKind("normal", Loc.N("General chat"), false, Color.FromHtml("#FFFFFF")),
        new ChatKind("shout", Loc.N("Shout"), false, Color.FromHtml("#FF4C4A")),
        new ChatKind("channel", Loc.N("Channel"), false, Color.FromHtml("#E979F9")),
        new ChatKind("party", Loc.N("Party"), false, Color.FromHtml("#40DFF9")),
        new ChatKind("notice", Loc.N("Notices"), true, Color.FromHtml("#E3E3E3")),
        new ChatKind("attack", Loc.N("Your attacks"), true, Color.FromHtml("#E3E3E3")),
        new ChatKind("damaged", Loc.N("Damage received"), true, Color.FromHtml("#E3E3E3")),
        new ChatKind("evade", Loc.N("Evasion"), true, Color.FromHtml("#E3E3E3")),
    };

    /// <summary>
    /// Twenty-three colours, parsed once from hex. Index 0 is the grey used by the system kinds.
    /// The last three repeat the shout, channel and party colours.
    /// </summary>
    private static readonly Color[] ChatPalette = new[]
    {
        "E3E3E3", "5F44C4", "FF9560", "C57CCA", "9DC980", "91B8FF", "D8C19A", "42A266", "FF6C00", "F5F1BF", "FFD43E",
        "B7ACAC", "BFE4FF", "E3FFFF", "44B6FF", "95FFA6", "7CEBFF", "E79DFF", "91FFEC", "FFFFFF", "FF4C4A", "E979F9", "40DFF9",
    }.Select(h => Color.FromHtml("#" + h)).ToArray();

    private static readonly int[] HoldTimes = { 3, 5, 7, 10 };

    /// <summary>
    /// Starts on Sunday, so the index lines up with .NET DayOfWeek numbering (Sunday = 0).
    /// </summary>
    private static readonly string[] WeekDays =
    {
        Loc.N("Sunday"), Loc.N("Monday"), Loc.N("Tuesday"), Loc.N("Wednesday"), Loc.N("Thursday"), Loc.N("Friday"), Loc.N("Saturday"),
    };

    /// <summary>
    /// Six weather levels. Gen falls from 1 to 0.55 as the index rises. Spl is non-empty only in
    /// the last two entries, and three entries share the "Black" kind.
    /// </summary>
    private static readonly (string Kind, float Gen, string Spl, int Icon, int Lighting)[] Weathers =
    {
        ("", 1f, "", 1, 1),
        ("White", 1f, "", 2, 1),
        ("Gray", 0.85f, "", 3, 2),
        ("Black", 0.7f, "", 3, 2),
        ("Black", 0.65f, "12022", 4, 3),
        ("Black", 0.55f, "12025", 5, 3),
    };

    /// <summary>
    /// True only when "--clear" appears as an exact, whole argument.
    /// </summary>
    private static readonly bool ClearWeather = Array.IndexOf(OS.GetCmdlineUserArgs(), "--clear") >= 0;
    /// <summary>
    /// Substring(10) skips the ten characters of "--weather=", so "--weather=3" gives 3. A missing
    /// argument or a non-integer value gives -1, and the first matching argument wins.
    /// </summary>
    private static readonly int ForcedWeather =
        Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--weather=")) is { } w && int.TryParse(w.Substring(10), out int n) ? n : -1;

    private static readonly string[] BlockReasons = { Loc.N("Bad Manners"), Loc.N("Spam"), Loc.N("Scam"), Loc.N("Other") };
    /// <summary>
    /// Ten ids, "page_1" through "page_10". Unlike QuickSlotIds, these use an underscore.
    /// </summary>
    private static readonly string[] QuickPageIds = Enumerable.Range(1, 10).Select(i => $"page_{i}").ToArray();

    /// <summary>
    /// Seven warning groups. Head covers three slots, shield covers both left-hand slots, and every
    /// other group covers exactly one slot.
    /// </summary>
    private static readonly (string, EquipSlot[])[] WarnParts =
    {
        ("head", new[] { EquipSlot.HeadTop, EquipSlot.HeadMiddle, EquipSlot.HeadBottom }),
        ("chest", new[] { EquipSlot.Chest }),
        ("arm", new[] { EquipSlot.Arm }),
        ("leg", new[] { EquipSlot.Leg }),
        ("feet", new[] { EquipSlot.Feet }),
        ("back", new[] { EquipSlot.Back }),
        ("shield", new[] { EquipSlot.Shield, EquipSlot.Shield2 }),
    };

    /// <summary>
    /// Sixteen slot-to-node-name entries. Shield and Shield2 map to the left-hand cell names that
    /// HandCells also uses. No right-hand slot appears here.
    /// </summary>
    private static readonly Dictionary<EquipSlot, string> EquipSlotNames = new()
    {
        [EquipSlot.HeadTop] = "slot_head_top",
        [EquipSlot.HeadMiddle] = "slot_head_middle",
        [EquipSlot.HeadBottom] = "slot_head_bottom",
        [EquipSlot.Ear] = "slot_ear",
        [EquipSlot.Neck] = "slot_neck",
        [EquipSlot.Back] = "slot_back",
        [EquipSlot.Chest] = "slot_chest",
        [EquipSlot.Arm] = "slot_arm",
        [EquipSlot.Waist] = "slot_waist",
        [EquipSlot.Leg] = "slot_leg",
        [EquipSlot.Ammo] = "slot_ammo",
        [EquipSlot.FingerL] = "slot_finger_l",
        [EquipSlot.Feet] = "slot_feet",
        [EquipSlot.FingerR] = "slot_finger_r",
        [EquipSlot.Shield] = "slot_hand_l_1",
        [EquipSlot.Shield2] = "slot_hand_l_2",
    };

    private static readonly Vector2 GaugeSize = new(230f, 30f);

    /// <summary>
    /// The text contains BBCode [color] tags, so it must go into a label with BBCode enabled; a
    /// plain Label would show the tags literally.
    /// </summary>
    private static readonly string PromiseTipText = Loc.N("[color=#8CE23C]Teleport service[/color] from Kafra~!!\n\nWhen you use this stone it will remember where you used it so that you can easily return to the place where you have beign and continue your adventures.\n\nThe fee is based on your characters level.\n\n[color=#F5A623]When you are in a field or dungeon[/color] You will be warp to your Kafra Save point.\n\n[color=#F5A623]When you are in a village[/color] You will be turned back to the place where you last used it.");

    private static readonly Vector2 InfoMeOffset = new(-5f, -185f);

    /// <summary>
    /// Additive, unshaded and with depth writes disabled, so it brightens whatever it covers by
    /// about 0.12 per channel. It is one shared static instance, so editing it changes every mesh
    /// that uses it.
    /// </summary>
    private static readonly StandardMaterial3D HoverOverlay = new()
    {
        ShadingMode = BaseMaterial3D.ShadingModeEnum.Unshaded,
        BlendMode = BaseMaterial3D.BlendModeEnum.Add,
        AlbedoColor = new Color(0.12f, 0.12f, 0.11f),
        DepthDrawMode = BaseMaterial3D.DepthDrawModeEnum.Disabled,
    };

    /// <summary>
    /// Keys are sparse (there is no 1, 3, 4 or 5), and keys 11 and 12 both read "Back". Indexing
    /// with an absent key throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<int, string> PartNames = new()
    {
        [2] = Loc.N("Upper body"),
        [6] = Loc.N("Shield"),
        [7] = Loc.N("Hand"),
        [8] = Loc.N("Feet"),
        [9] = Loc.N("Lower body"),
        [10] = Loc.N("Head"),
        [11] = Loc.N("Back"),
        [12] = Loc.N("Back"),
        [13] = Loc.N("Face"),
        [14] = Loc.N("Ring"),
        [15] = Loc.N("Necklace"),
        [16] = Loc.N("Belt"),
        [17] = Loc.N("Earring"),
        [18] = Loc.N("Ammunition"),
    };

    /// <summary>
    /// Invariant culture, so number formatting and parsing do not change with the player's locale.
    /// </summary>
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    private static readonly Color TipGrey = new(0.42f, 0.42f, 0.42f);
    private static readonly Color EquipGreen = new(0.55f, 0.95f, 0.3f);
    private static readonly Color CantTrade = new(1f, 0.25f, 0.25f);

    /// <summary>
    /// Nine names, with index 0 for no weapon.
    /// </summary>
    private static readonly string[] WeaponNames =
    {
        Loc.N("Empty hands"), Loc.N("Short Sword"), Loc.N("Long Sword"), Loc.N("Sword Stick"), Loc.N("Damp Flinte"),
        Loc.N("Bow"), Loc.N("Rod"), Loc.N("Dual Swords"), Loc.N("Katana"),
    };

    /// <summary>
    /// Job ids run from 1 to 8 across the three groups, and no id is repeated.
    /// </summary>
    private static readonly (string name, int job) NoviceJob = ("Novice", 1);
    private static readonly (string name, int job)[] NormanJobs = { ("Swordsman", 2), ("Recruit", 3), ("Thief", 4), ("Enchanter", 5), ("Clown", 6) };
    private static readonly (string name, int job)[] EllrJobs = { ("Archer", 7), ("Druid", 8) };

    internal static readonly string[] LandSounds =
    {
        "Character_Normal.Footstep.PC_Move_Normal_4", "Character_Normal.Footstep.PC_Move_Normal_5", "Character_Normal.Footstep.PC_Move_Normal_6",
    };

    private static readonly string KafraServicesText = Loc.N("The Kafra Corporation offers a range of services for adventurers.\nPlease select the service you are interested in.");

    private static readonly string[] KeyPages = { "key_tab_move", "key_tab_camera", "key_tab_system", "key_tab_slot" };
    private static readonly Color MailAlarmColor = new(1f, 0.35f, 0.35f);

    /// <summary>
    /// Ten pairs of button node and action. Only "mainmenu_08" has an empty action. MhButtons
    /// reuses the same node-to-action pairs except "mainmenu_09".
    /// </summary>
    private static readonly (string, string)[] MenuButtons =
    {
        ("mainmenu_01", "status"), ("mainmenu_02", "inventory"), ("mainmenu_03", "equipment"), ("mainmenu_04", "skills"),
        ("mainmenu_05", "emotes"), ("mainmenu_06", "quests"), ("mainmenu_09", "history"), ("mainmenu_map", "map"),
        ("mainmenu_07", "community"), ("mainmenu_08", ""),
    };

    /// <summary>
    /// Same order as ChatModes: general, shout, channel, party.
    /// </summary>
    private static readonly string[] ChatModeNames = { Loc.N("Gen."), Loc.N("Shout"), Loc.N("Chan."), Loc.N("Party") };

    private static readonly Color McTime = new(0.55f, 0.57f, 0.62f);
    private static readonly Color McSystemTag = new(1f, 0.62f, 0.25f);
    private static readonly Color McGeneralTag = new(0.55f, 0.75f, 1f);
    private static readonly Color McWorldTag = new(0.95f, 0.8f, 0.3f);

    private static readonly Vector2 MhFrameFace = new(362.5f, 333f);
    private static readonly Rect2 MhFrameHp = new(701f, 242f, 1356f, 102f);
    private static readonly Rect2 MhFrameSp = new(694f, 403f, 1339f, 98f);
    private static readonly Vector3 MhFaceFrom = new(1f, 0f, 0.08f);

    /// <summary>
    /// Nine triples that add an icon name before the MenuButtons node and action. History is the
    /// one menu entry not included.
    /// </summary>
    private static readonly (string, string, string)[] MhButtons =
    {
        ("bag", "mainmenu_02", "inventory"), ("helmet", "mainmenu_03", "equipment"), ("skills", "mainmenu_04", "skills"),
        ("status", "mainmenu_01", "status"), ("emote", "mainmenu_05", "emotes"), ("quests", "mainmenu_06", "quests"),
        ("map", "mainmenu_map", "map"), ("community", "mainmenu_07", "community"), ("system", "mainmenu_08", ""),
    };

    /// <summary>
    /// This mixes literal keys with named constants (MenuQuests, MenuJobs, MenuShip, MenuSmith,
    /// MenuPvpRanking). An index initializer assigns rather than adds, so if a constant ever equals
    /// a literal key here, the later entry silently replaces the earlier one instead of throwing.
    /// Several ids share one icon file.
    /// </summary>
    private static readonly Dictionary<int, (string, string)> NpcMenuIcons = new()
    {
        [1] = ("icon_npcchat_daily.bmp", Loc.N("Talk")),
        [2] = ("icon_npcchat_location.bmp", Loc.N("Directions")),
        [MenuQuests] = ("icon_npcchat_qn.bmp", Loc.N("Quests")),
        [4] = ("icon_npcchat_qr.bmp", Loc.N("Personal request")),
        [5] = ("icon_npcchat_qs.bmp", Loc.N("Scenario")),
        [6] = ("icon_npcchat_qe.bmp", Loc.N("Event request")),
        [10] = ("icon_npcchat_shop.bmp", Loc.N("Shop")),
        [11] = ("icon_npcchat_sp01.bmp", Loc.N("Kafra")),
        [12] = ("icon_npcchat_sp02.bmp", Loc.N("Regenbogen")),
        [MenuJobs] = ("icon_npcchat_sp03.bmp", Loc.N("Cattleya")),
        [14] = ("icon_npcchat_sp04.bmp", Loc.N("Magic school")),
        [MenuShip] = ("icon_npcchat_ship.bmp", Loc.N("Board ship")),
        [16] = ("icon_npcchat_ship.bmp", Loc.N("Leave ship")),
        [17] = ("icon_npcchat_train.bmp", Loc.N("Board train")),
        [18] = ("icon_npcchat_train.bmp", Loc.N("Leave train")),
        [MenuSmith] = ("icon_npcchat_smith.bmp", Loc.N("Smith")),
        [41] = ("icon_npcchat_church.bmp", Loc.N("Church")),
        [42] = ("icon_npcchat_supply.bmp", Loc.N("Trade")),
        [43] = ("icon_npcchat_qget.bmp", Loc.N("Personal request")),
        [44] = ("icon_npcchat_event.bmp", Loc.N("Event")),
        [45] = ("icon_npcchat_event.bmp", Loc.N("Event")),
        [46] = ("icon_npcchat_location.bmp", Loc.N("Travel")),
        [MenuPvpRanking] = ("icon_npcchat_event.bmp", Loc.N("PvP ranking")),
    };

    private static readonly string QuestAccept = Loc.N("Accept the request.");
    private static readonly string QuestDecline = Loc.N("Decline.");

    private static readonly string[] AudioBuses = { "Master", "Effects", "Music", "Ambient" };
    /// <summary>
    /// Four view-distance levels. CharacterFar below has the same length, so one setting index can
    /// select from both.
    /// </summary>
    private static readonly float[] ViewFar = { 400f, 1000f, 3000f, 6000f };
    /// <summary>
    /// The last level is 0, unlike every other entry.
    /// </summary>
    internal static readonly float[] CharacterFar = { 45f, 90f, 150f, 0f };
    private static readonly string[] LootRadios = { "loot_item_free", "loot_item_order", "loot_item_person" };
    private static readonly string[] ExpRadios = { "divide_exp_clv", "divide_exp_dmg" };

    private static readonly Color PvpEnemyName = new(1f, 0.3f, 0.25f);
    private static readonly Color PvpFeedColor = new(1f, 0.6f, 0.45f);
    /// <summary>
    /// Five column widths that add up to 430.
    /// </summary>
    private static readonly float[] RankCols = { 40f, 190f, 70f, 70f, 60f };

    private static readonly (string Kind, string Label)[] QuestKinds =
    {
        ("official", Loc.N("Official Quest")), ("scenario", Loc.N("Scenario Quest")), ("personal", Loc.N("Personal Quest")),
    };

    private static readonly Color LogPanel = new(0.15f, 0.15f, 0.15f, 0.95f);
    private static readonly Color LogBorder = new(0.27f, 0.27f, 0.27f);
    private static readonly Color LogSelected = new(0.35f, 0.2f, 0.1f);
    private static readonly Color LogOrange = new(0.85f, 0.45f, 0.15f);
    private static readonly Color QuestGold = new(0.95f, 0.8f, 0.3f);
    private static readonly Color QuestText = new(0.88f, 0.88f, 0.88f);

    private static readonly string[] SmithOptions = { Loc.N("Repairing"), Loc.N("Weapon Type"), Loc.N("Upgrade Weapon"), Loc.N("Weapon Name") };

    private static readonly Color FeedItem = new(0.6f, 0.9f, 1f);
    private static readonly Color FeedExp = new(0.75f, 0.6f, 1f);
    private static readonly Color FeedZeny = new(1f, 0.85f, 0.35f);

    /// <summary>
    /// A single entry, keyed by the KafraBoxModel constant, with a front vector of (0, -1, 0).
    /// </summary>
    private static readonly Dictionary<string, Vector3> ObjectFront = new()
    {
        [KafraBoxModel] = new Vector3(0f, -1f, 0f),
    };

    private static readonly Color WaterTint = new(0.11f, 0.42f, 0.47f);
    private static readonly Color UnderwaterFog = new(0.12f, 0.45f, 0.52f);

    /// <summary>
    /// Fourteen cells: node name, a number, a fractional position (0 to 2, with 0.5 and 1.5 used
    /// only for ear and neck), a group index from 0 to 4, and a caption. Node names match the
    /// values in EquipSlotNames.
    /// </summary>
    private static readonly (string, int, float, int, string)[] EquipCells =
    {
        ("slot_head_top", 11702, 0f, 0, Loc.N("Head Top")),
        ("slot_head_middle", 23502, 1f, 0, Loc.N("Head Middle")),
        ("slot_head_bottom", 96, 2f, 0, Loc.N("Head Bottom")),
        ("slot_ear", 80000, 0.5f, 1, Loc.N("Ear")),
        ("slot_neck", 70000, 1.5f, 1, Loc.N("Neck")),
        ("slot_back", 63, 0f, 2, Loc.N("Back")),
        ("slot_chest", 1142, 1f, 2, Loc.N("Top")),
        ("slot_arm", 2344, 2f, 2, Loc.N("Arm")),
        ("slot_waist", 90000, 0f, 3, Loc.N("Waist")),
        ("slot_leg", 21603, 1f, 3, Loc.N("Leg")),
        ("slot_ammo", 100086, 2f, 3, Loc.N("Ammo")),
        ("slot_finger_l", 60000, 0f, 4, Loc.N("Left Finger")),
        ("slot_feet", 2826, 1f, 4, Loc.N("Feet")),
        ("slot_finger_r", 60000, 2f, 4, Loc.N("Right Finger")),
    };

    /// <summary>
    /// Four hand cells. Right and left alternate, and the two int fields form the pairs (0,0),
    /// (0,1), (1,0) and (1,1).
    /// </summary>
    private static readonly (string, string, int, int, string)[] HandCells =
    {
        ("slot_hand_r_1", HandRGhost, 0, 0, Loc.N("Right\nHand 1")),
        ("slot_hand_l_1", HandLGhost, 0, 1, Loc.N("Left\nHand 1")),
        ("slot_hand_r_2", HandRGhost, 1, 0, Loc.N("Right\nHand 2")),
        ("slot_hand_l_2", HandLGhost, 1, 1, Loc.N("Left\nHand 2")),
    };

    private static readonly Color CellBg = new(0.11f, 0.11f, 0.12f, 0.95f);
    private static readonly Color CellBorder = new(0.3f, 0.3f, 0.32f);
    private static readonly Color CellGold = new(0.85f, 0.7f, 0.3f);
    private static readonly Color CellText = new(0.78f, 0.78f, 0.78f);
    private static readonly Color CellBroken = new(0.9f, 0.25f, 0.2f);

    /// Greyed, half-transparent look for empty equipment cells.
    private static readonly ShaderMaterial GhostMaterial = new()
    {
        Shader = new Shader
        {
            Code = "shader_type canvas_item;\n" +
                   "void fragment() {\n" +
                   "    vec4 c = texture(TEXTURE, UV);\n" +
                   "    float g = dot(c.rgb, vec3(0.299, 0.587, 0.114));\n" +
                   "    COLOR = vec4(vec3(0.35 + g * 0.45), c.a * 0.55);\n" +
                   "}",
        },
    };

    private static readonly Color PortalColor = new(0.5f, 0.75f, 1f);

    /// <summary>
    /// Four font styles whose Color8 channels are 0 to 255. The outlines of the second and third
    /// styles have alpha 150, so they are partly transparent.
    /// </summary>
    private static readonly (int size, Color fill, Color outline)[] WorldMapFonts =
    {
        (12, Color.Color8(255, 220, 183, 255), Color.Color8(75, 24, 4, 255)),
        (14, Color.Color8(70, 71, 3, 255), Color.Color8(178, 178, 56, 150)),
        (14, Color.Color8(105, 48, 18, 255), Color.Color8(190, 155, 45, 150)),
        (14, Color.Color8(255, 0, 0, 255), Color.Color8(50, 50, 50, 255)),
    };

    private static readonly Color ZoneAlertGreen = Color.FromHtml("#8CE23C");

    // -- Automation -------------------------------------------------------

    /// Turn the camera so the player looks at <paramref name="m"/>.
    private void FaceToward(EntityView m)
    {
        // The feet-to-feet offset is rotated by MapRoot's basis into world orientation. Only X and
        // Z are used for the yaw, so any height difference is ignored.
        Vector3 d = MapRoot.GlobalTransform.Basis * (m.Character.FeetPos - _me.FeetPos);
        // Godot's forward is -Z, and yaw θ faces (-sin θ, 0, -cos θ), so θ = atan2(-x, -z). For
        // example, d = (0, 0, -1) gives 0, and d = (1, 0, 0) gives -π/2.
        _orbitYaw = Mathf.Atan2(-d.X, -d.Z);
    }

    /// Run up to <paramref name="m"/> in short steps, then face it.
    private async Task WalkUpTo(EntityView m)
    {
        // Capped at 200 steps of 0.05 s, about 10 seconds, so an unreachable target cannot hang
        // the script. The loop stops once the flat distance is within the target radius plus 90.
        for (int i = 0; i < 200 && FlatDistance(m.Character.Node) > m.Radius + 90f; i++)
        {
            Vector3 d = m.Character.FeetPos - _me.FeetPos;
            // Z is zeroed before normalising, so each step moves only in the map-local X–Y plane,
            // with no climbing or sinking toward the target.
            d.Z = 0f;
            // Each step moves one 0.05 s tick of running.
            Step(d.Normalized(), RunSpeed * 0.05f);
            await Wait(0.05);
        }
        // Turning to face the target happens even when the step cap ran out before reaching it.
        FaceToward(m);
        await Wait(0.3);
    }

    /// <summary>
    /// Every toast child is cast to Label, so a child of any other type throws
    /// InvalidCastException. With no toasts, the result is an empty string.
    /// </summary>
    private string ToastText() => string.Join(" | ", _toasts.GetChildren().Select(c => ((Label)c).Text));

    /// <summary>
    /// Engine uptime in seconds, with millisecond resolution.
    /// </summary>
    internal static double Now() => Time.GetTicksMsec() / 1000d;

    internal static string PassFail(bool good) => good ? "OK" : "FALHOU";

    /// Position a death-box child at box-local (x, y); a width sizes it and
    /// wraps its text label.
    private void PlaceDeathPart(string name, float x, float y, float cw = 0f, float ch = 0f)
    {
        // If the named child is missing, nothing happens.
        var part = _deathBox.Get<Control>(name);
        if (part == null)
        { return; }
        // The offsets are multiplied by the box's global scale, so they are given in unscaled box
        // units. For example, a box at (100, 50) with scale 2 puts x = 10, y = 20 at (120, 90).
        Vector2 scale = _deathBox.GetGlobalTransform().Scale;
        part.GlobalPosition = _deathBox.GlobalPosition + new Vector2(x, y) * scale;
        // Size changes only when a width is given. Passing a width without a height sets the
        // height to 0.
        if (cw > 0f)
        { part.Size = new Vector2(cw, ch); }
        // Only a direct child named "text" is used, since the search is neither recursive nor
        // limited to owned nodes. It is resized and word-wrapped only when a width was given.
        if (part.FindChild("text", false, false) is Label text && cw > 0f)
        {
            text.Size = part.Size;
            text.AutowrapMode = TextServer.AutowrapMode.WordSmart;
        }
    }

    private Control CountPart(string n) => _countBox.Get<Control>(n);

    private void SaveHelpShot(string n) => GetViewport().GetTexture().GetImage().SavePng("user://help_" + n + ".png");

    internal static Label MakeLabel(string text, Color color, int size = 12)
    {
        // Ignoring the mouse lets clicks pass through the label to the controls beneath it.
        var label = new Label { Text = text, MouseFilter = Control.MouseFilterEnum.Ignore };
        label.AddThemeFontSizeOverride("font_size", size);
        label.AddThemeColorOverride("font_color", color);
        return label;
    }

    internal static GameSettings CurrentSettings() => GameSettings.Current;

    private EntityView FindPlayer(string targetName)
    {
        // A linear scan that returns the first player whose "display_name" meta matches exactly,
        // or null. Nodes without that meta read as "", so an empty targetName matches them.
        foreach (EntityView v in World.Views)
        {
            if (v.Kind == EntityKind.Player && v.Character.Node.GetMeta("display_name", "").AsString() == targetName)
            { return v; }
        }
        return null;
    }

    // -- Quests -------------------------------------------------------------

    private void SetTracked(bool on)
    {
        // With no current quest this does nothing, and the tracker is not refreshed.
        QuestInfo q = CurrentQuest();
        if (q == null)
        { return; }
        // _untracked holds opted-out ids, so turning tracking on means removing the id. Adding or
        // removing an id twice is harmless for a set.
        if (on) _untracked.Remove(q.Id);
        else _untracked.Add(q.Id);
        RefreshTracker();
    }

    private void ShowWorldMap()
    {
        // This only opens the map. If it is already visible, it stays open instead of toggling
        // closed.
        if (!_worldMap.Visible)
        { ToggleWorldMap(); }
    }

    private void CloseQuestWin() => _questWin.Visible = false;

    /// <summary>
    /// Any quest missing from _untracked counts as tracked, so new quests are tracked by default.
    /// </summary>
    private bool IsTracked(QuestInfo q) => !_untracked.Contains(q.Id);
}
