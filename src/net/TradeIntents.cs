/*
 * Records for offering, confirming and cancelling a trade.
 */
namespace RO2.Net;

/// <summary>
/// Record equality compares Items by array reference, not by element.
/// </summary>
public sealed record TradeOfferIntent(TradeSlotInfo[] Items, long Zeny) : Intent;

public sealed record TradeConfirmIntent : Intent;

public sealed record TradeCancelIntent : Intent;
