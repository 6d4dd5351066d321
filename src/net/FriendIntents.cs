/*
 * Immutable records for removing friends, refreshing the friend list, and adding or removing
 * blocks.
 */
namespace RO2.Net;

public sealed record FriendRemoveIntent(long Char) : Intent;

public sealed record FriendsRefreshIntent : Intent;

public sealed record BlockAddIntent(string Name, int Reason) : Intent;

public sealed record BlockRemoveIntent(long Char) : Intent;
