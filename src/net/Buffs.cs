/*
 * Server event delivering an array of buff records with timing fields.
 */
namespace RO2.Net;

public sealed record BuffInfo(int Addition, string Name, string Desc,
    int Icon, float SecsLeft, float Secs, int Item);

public sealed record BuffsChanged(BuffInfo[] Buffs) : ServerEvent;
