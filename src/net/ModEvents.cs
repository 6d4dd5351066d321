/*
 * Immutable records for server events about blocked characters, trades, Kafra service and storage,
 * where each event derives from ServerEvent and most Info records serve as the element types of
 * the events' arrays.
 */
namespace RO2.Net;

public sealed record BlockedInfo(long Char, string Name, int Reason);

public sealed record BlocksChanged(BlockedInfo[] Blocked) : ServerEvent;

// Partner is the other character's id; Mine/Theirs are the two sides' offered items.
public sealed record TradeState(int Partner, string PartnerName,
    TradeSlotInfo[] Mine, TradeSlotInfo[] Theirs,
    long MyZeny, long TheirZeny, bool MyOk, bool TheirOk) : ServerEvent;

public sealed record TradeClosed(bool Done, string Reason) : ServerEvent;

public sealed record KafraDestInfo(string Map, string Name, long Price);

public sealed record KafraOpened(int Npc, KafraDestInfo[] Destinations,
    int StorageSlots) : ServerEvent;

/// <summary>
/// Storage contents use TradeSlotInfo, the same element type as the two sides of a trade offer.
/// </summary>
public sealed record StorageChanged(TradeSlotInfo[] Items) : ServerEvent;

public sealed record WarpDestInfo(int Id, string Name, long Price);
