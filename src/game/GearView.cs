using System.Collections.Generic;
using Godot;
using RO2.Net;
namespace RO2;

/// <summary>Putting the server's gear on a character: the equipped pieces' own models on its
/// rig, weapon and shield on their bones, the back piece on the spine, the hair style from
/// the head pieces.</summary>
public static class GearView
{
    /// <summary>The bone each weapon goes on, in the idle stance and in the battle one.</summary>
    private static readonly string[] WeaponBone = { "", "WR_01", "WR_01", "WL_03", "WR_01", "WL_01", "WR_01" };
    /// <summary>
    /// Both tables are indexed by (int)WeaponType in the order of WeaponAnimCode. Index 0 is
    /// unarmed and has no bone. The two tables differ only at indexes 3 and 4.
    /// </summary>
    private static readonly string[] BattleBone = { "", "WR_01", "WR_01", "WR_01", "WR_03", "WL_01", "WR_01" };

    public static string WeaponAlias(WeaponType type, bool stance = false) =>
        (stance ? BattleBone : WeaponBone)[(int)type];

    /// <summary>The animation code each weapon uses: NKL is the unarmed one.</summary>
    public static readonly string[] WeaponAnimCode = { "NKL", "SSD", "LSD", "SST", "DFF", "BOW", "ROD" };

    /// <summary>
    /// Only these exact stance and weapon pairs have a prefix. Any other pair gives an empty one.
    /// </summary>
    public static string StancePrefix(WeaponType type, int stance)
    {
        return (stance, type) switch
        {
            (14179, WeaponType.LongSword) => "NM_VS_LSD_",
            (14283, WeaponType.DampFlinte) => "NM_BS_DFF_",
            (14485, WeaponType.SwordStick) => "NM_SS_SST_",
            _ => "",
        };
    }

    /// <summary>Whether the weapon takes both hands.</summary>
    public static bool TwoHanded(WeaponType t) => t is WeaponType.DampFlinte or WeaponType.Bow;

    /// <summary>The weapon on its bone and, for the sword stick, its scabbard at the hip, each
    /// on its own attachment.</summary>
    public static void Weapon(CharacterRef c, GodotObject loader, WeaponType type, string mesh)
    {
        // A weapon with no mesh passes an empty name instead of a prefixed one.
        Attach(c, loader, mesh == "" ? "" : "Rag2Weapons." + mesh,
            WeaponBone[(int)type], "Weapon");
        // Only the sword stick keeps its own scabbard mesh, with its N in the name swapped
        // for SC.
        bool sc = type == WeaponType.SwordStick && mesh != "";
        // The call is made for every weapon, with an empty mesh when there is no scabbard. For
        // example, NM_N_12 becomes NM_SC_12.
        Attach(c, loader,
            sc ? "Rag2Weapons." + mesh.Replace("_N_", "_SC_") : "", "WL_02", "Sheath");
    }

    public static void Apply(CharacterRef c, GodotObject loader,
        IReadOnlyDictionary<EquipSlot, int> icons, bool twoHanded)
    {
        Body(c, loader, icons);
        Shield(c, loader, icons, twoHanded);
        Back(c, loader, icons);
        Head(c, loader, icons);
    }

    /// <summary>Shows or hides the weapon and the sheath.</summary>
    public static void ShowWeapon(CharacterRef c, bool show = true)
    {
        using var skel = c.Node.Get("skeleton");
        if (skel.As<Node>() is not Node node)
            return;
        foreach (string alias in new[] { "Weapon", "Sheath" })
            if (node.GetNodeOrNull<Node3D>(alias) is Node3D w && w.Visible != show)
                w.Visible = show;
    }

    /// <summary>Hides or shows what the hands hold: the weapon, the sheath and the shield.</summary>
    public static void HideHands(CharacterRef c, bool hide)
    {
        using var skel = c.Node.Get("skeleton");
        if (skel.As<Node>() is not Node node)
            return;
        foreach (string alias in new[] { "Weapon", "Sheath", "Shield" })
            if (node.GetNodeOrNull<Node3D>(alias) is Node3D w)
                w.Visible = !hide;
    }

    /// <summary>The body pieces: chest, hands, the lower top and the legs, each in the first
    /// style its mesh exists in, the fallback style with no piece when none does.</summary>
    private static void Body(CharacterRef c, GodotObject loader,
        IReadOnlyDictionary<EquipSlot, int> icons)
    {
        string p = c.Prefix;
        // A slot with nothing equipped reads as 0. Key turns 0 into an empty mesh, and Pick never
        // probes it.
        int Get(EquipSlot s) => icons.TryGetValue(s, out int n) ? n : 0;
        string Key(string part, string variant, int n) =>
            n == 0 ? "" : $"{p}.{p}_{part}_{variant}_{n}";
        (string, int) Pick(string part, int n, string fallback, string[] variants)
        {
            // The variant order is the preference order, and the first existing mesh wins. For
            // example, chest 12 tries {p}_BD_NSL_12 before NSS.
            foreach (string v in variants)
                if (n != 0 && HasMesh(c, loader, Key(part, v, n)))
                    return (v, n);
            // The fallback goes with 0, so its mesh key is empty.
            return (fallback, 0);
        }
        var body = Pick("BD", Get(EquipSlot.Chest), "NSS", new[] { "NSL", "NSS", "NLL", "NLS" });
        var legs = Pick("LG", Get(EquipSlot.Feet), "S", new[] { "S", "L" });
        // A skirt chest takes the long hands when they exist.
        bool skirtLong = body.Item1 is "NSL" or "NSS";
        int arm = Get(EquipSlot.Arm);
        // The long hands are probed only under a skirt chest. Otherwise only the S style is tried.
        var hands = skirtLong && arm != 0 && HasMesh(c, loader, Key("HN", "L", arm))
            ? ("L", arm)
            : Pick("HN", arm, "S", new[] { "S" });
        int leg = Get(EquipSlot.Leg);
        // The top's first choice depends on the legs: PLN over short legs and PMN over long ones.
        string hand = legs.Item1 == "S" ? "PLN" : "PMN";
        bool shortBody = body.Item1 is "NSS" or "NLS";
        var top = Pick("PT", leg, "VNN",
            new[] { hand, shortBody ? "VNN" : "VNO", "VNN", "SNN" });
        foreach ((string part, (string variant, int n)) in new[] {
            ("BD", body), ("HN", hands), ("PT", top), ("LG", legs) })
        {
            using var r = c.Node.Call("set_body_part", loader, part, Key(part, variant, n));
        }
    }

    /// <summary>A piece on its own bone attachment: a weapon on the stance, the shield
    /// on the forearm, the back piece on the spine.</summary>
    private static void Attach(CharacterRef c, GodotObject loader, string mesh, string bone,
        string node)
    {
        using var r = c.Node.Call("set_attachment", loader, mesh, bone, node);
    }

    /// <summary>Whether the equipment's own folder has such a mesh file.</summary>
    private static bool HasMesh(CharacterRef c, GodotObject loader, string key)
    {
        using var r = c.Node.Call("has_mesh", loader, key);
        return r.AsBool();
    }

    private static void Shield(CharacterRef c, GodotObject loader,
        IReadOnlyDictionary<EquipSlot, int> icons, bool twoHanded)
    {
        string mesh = icons.TryGetValue(EquipSlot.Shield, out int icon) && !twoHanded
            ? $"Rag2Weapons.NM_U_SD_N_{icon}" : "";
        Attach(c, loader, mesh, "N_L_Forearm", "Shield");
    }

    private static void Back(CharacterRef c, GodotObject loader,
        IReadOnlyDictionary<EquipSlot, int> icons)
    {
        string t = c.Prefix;
        string mesh = icons.TryGetValue(EquipSlot.Back, out int icon)
            ? $"{t}_BC.{t}_BC_N_{icon}" : "";
        Attach(c, loader, mesh, "N_Spine2", "Back");
    }

    /// <summary>The head layers on the head bone: the top piece in the first of its N, H or F
    /// styles that exists, which picks the hair variant, then the middle and bottom pieces.</summary>
    private static void Head(CharacterRef c, GodotObject loader,
        IReadOnlyDictionary<EquipSlot, int> icons)
    {
        string letter = "";
        string part = "N";
        // With no top piece, or none found in any style, the mesh stays empty and the hair variant
        // stays N.
        if (icons.TryGetValue(EquipSlot.HeadTop, out int cap))
            foreach (string v in new[] { "N", "H", "F" })
                if (HasMesh(c, loader, $"{c.Prefix}_HC.{c.Prefix}_HC_{v}_{cap}"))
                {
                    letter = $"{c.Prefix}_HC.{c.Prefix}_HC_{v}_{cap}";
                    // The style picks the hair: H maps to C, F maps to an empty variant, and N
                    // stays N.
                    part = v == "H" ? "C" : v == "F" ? "" : "N";
                    break;
                }
        Attach(c, loader, letter, "N_Head", "HeadTop");
        using var none = c.Node.Call("set_hair_variant", loader, part);
        // The middle and bottom pieces don't change the hair.
        foreach ((EquipSlot es, string alias) in new[] {
            (EquipSlot.HeadMiddle, "HeadMiddle"), (EquipSlot.HeadBottom, "HeadBottom") })
        {
            string mesh = "";
            if (icons.TryGetValue(es, out int n))
                foreach (string x in new[] { "HM", "HB" })
                    if (HasMesh(c, loader, $"{c.Prefix}_HC.{c.Prefix}_{x}_N_{n}"))
                    {
                        mesh = $"{c.Prefix}_HC.{c.Prefix}_{x}_N_{n}";
                        break;
                    }
            Attach(c, loader, mesh, "N_Head", alias);
        }
    }
}
