/*
 * Declares immutable records for a stats-change server event, whose combat block uses this
 * namespace's own CombatStats and can also carry the same-named Pb message.
 */
using RO2.Net.Pb;

namespace RO2.Net;

public sealed record StatsChanged(
    string Job, int Clv, int Jlv,
    long Cxp, long CxpNext, long Jxp, long JxpNext,
    int[] Base, int[] Bonus, int StatPoints,
    int Sp, int MaxSp, long Zeny, CombatStats Combat,
    float MoveSpeed = 1f,
    int Lp = 0) : ServerEvent;

public sealed record CombatStats(
    int Melee,
    int MeleeBonus,
    int Ranged,
    int RangedBonus,
    int Magic,
    int MagicBonus,
    int Defense,
    int MagicEvasion,
    int MeleeEvasion,
    int RangedEvasion,
    int[]? Resist = null)
{
    /// <summary>
    /// Fully qualified because inside this namespace the local CombatStats record takes precedence
    /// over the imported Pb type.
    /// </summary>
    public RO2.Net.Pb.CombatStats? Full { get; init; }
}
