/*
 * Immutable records for character state changes: combat mode on or off, and sitting.
 */
namespace RO2.Net;

public sealed record CombatModeIntent(bool On) : Intent;

public sealed record SitIntent(int Kind) : Intent;
