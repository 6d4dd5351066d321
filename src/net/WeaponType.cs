/*
 * Lists seven weapon types with fixed integer values from 0 to 6.
 */
namespace RO2.Net;

public enum WeaponType
{
    /// <summary>
    /// Being zero, Hand is the default value of WeaponType.
    /// </summary>
    Hand = 0,
    ShortSword = 1,
    LongSword = 2,
    SwordStick = 3,
    DampFlinte = 4,
    Bow = 5,
    Rod = 6,
}
