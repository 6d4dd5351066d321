/*
 * Weapon record whose trailing fields default to zero or empty strings.
 */
namespace RO2.Net;

public sealed record WeaponInfo(
    WeaponType Type, int Level, string Name, string Mesh,
    float Range, float Interval, int MinAtk, int MaxAtk,
    long Xp = 0, long XpNext = 0, int Dur = 0, int MaxDur = 0,
    string KindName = "", long UpgradeCost = 0, int AddName = 0,
    string BaseName = "")
{
    /// <summary>
    /// A non-positive XpNext is never ready; Xp 5 with XpNext 5 is.
    /// </summary>
    public bool Ready => XpNext > 0 && Xp >= XpNext;
}
