/*
 * Records for Kafra storage, saving, teleporting and warping, each carrying an Npc identifier.
 */
namespace RO2.Net;

/// <summary>
/// One record covers both storage directions, chosen by Deposit.
/// </summary>
public sealed record KafraStoreIntent(
    int Npc, int Item, int Count, bool Deposit) : Intent;

public sealed record KafraSaveIntent(int Npc) : Intent;

public sealed record KafraTeleportIntent(int Npc, int Dest) : Intent;

public sealed record WarpToIntent(int Npc, int Warp) : Intent;
