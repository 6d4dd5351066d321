/*
 * Immutable PvP server events: a ranking snapshot pairing top rows with the player's own row and
 * rank, kill-feed entries, and title changes.
 */
namespace RO2.Net;

public sealed record PvpRankRow(string Name, int Kills, int Deaths);

public sealed record PvpRankingInfo(PvpRankRow[] Top, PvpRankRow Mine,
    int Rank) : ServerEvent;

public sealed record PvpKillFeed(string Killer, string Victim, int Streak,
    int Ended) : ServerEvent;

public sealed record PvpTitleChanged(int Id, int Rank) : ServerEvent;
