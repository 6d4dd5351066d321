using Godot;

namespace RO2.Net;

/// <summary>A weapon prop shown on an entity.</summary>
public sealed record WeaponShown(int Id, WeaponType Type, string Mesh) : ServerEvent;
public sealed record GearChanged(int Id, EquipSlot Slot, int Icon) : ServerEvent;

/// <summary>A look is five option indices plus the race and sex. Race/Sex pick which race's
/// dolls the options resolve against; the defaults are a Norman male.</summary>
public sealed record Look(int Hair, int HairColor, int Brow, int Eye, int EyeColor, int Race = 0, int Sex = 0)
{
    /// <summary>
    /// These counts are the top of 1-based option ranges. HairsOf and its siblings return them for
    /// every race but Ellr, whatever the sex.
    /// </summary>
    public const int Hairs = 14; // Norman male (1..14)
    public const int Brows = 5;  // Norman male (1..5)
    public const int Eyes  = 17; // Norman male (1..17)

    // Race/Sex values the look carries. Norman is race 0, Ellr 1; male 0, female 1.
    public const int Norman = 0, Ellr = 1, Male = 0, Female = 1;

    /// <summary>
    /// Any race other than Ellr falls back to the "NM_" prefix and any sex other than Female falls
    /// back to "M". So Race 1, Sex 1 gives "EL_F", and Race 0, Sex 0 or an out-of-range value gives
    /// "NM_M".
    /// </summary>
    public string Prefix => (Race == Ellr ? "EL_" : "NM_") + (Sex == Female ? "F" : "M");

    // How many options a character has of each part.
    public static int HairsOf(int race) => race == Ellr ? 1 : Hairs;
    /// <summary>
    /// Ellr has a single option of each part.
    /// </summary>
    public static int BrowsOf(int race) => race == Ellr ? 1 : Brows;
    public static int EyesOf (int race) => race == Ellr ? 1 : Eyes;

    // The colour swatches, 32 in all.
    private const float TintBoost = 1.8f;

    // Swatch hex values, the source of truth; the palette below is built from them by
    // brightening each by TintBoost.
    public static readonly Color[] Swatches = System.Array.ConvertAll(new[]
    {
        "281F1F", "37222A", "3E2D23", "25263C", "332445", "1E362C", "214040", "4E2A2A",
        "2E435F", "483D7A", "6F4076", "714333", "2D6533", "4B733C", "7D4040", "74573F",
        "4E5E8A", "467D85", "7F703F", "A58161", "AF7740", "CD7A61", "CC7E7E", "6EBDBC",
        "A1C477", "C4B877", "BB7093", "637DBA", "AACBCE", "D6C9AA", "E2BFBF", "E1DAD8"
    }, h => Color.FromHtml(h));

    // The brightened swatches, fully opaque.
    public static readonly Color[] Palette = System.Array.ConvertAll(Swatches,
        c => new Color(c.R * TintBoost, c.G * TintBoost, c.B * TintBoost, 1.0f));
}

/// <summary>A body left the view.</summary>
public sealed record Despawned(int Id) : ServerEvent;

/// <summary>An entity moved to a position, facing and speed.</summary>
public sealed record Moved(int Id, Vector3 Pos, float Yaw, float Speed, bool Swimming = false) : ServerEvent;

/// <summary>The server corrected the player's position and facing.</summary>
public sealed record Corrected(Vector3 Pos, float Yaw) : ServerEvent;

/// <summary>A swing, bound to its target.</summary>
public sealed record Attacked(int Id, int Target, int Combo = 0, bool Whiff = false) : ServerEvent;
