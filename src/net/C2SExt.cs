/*
 * Immutable Intent records carrying a pet name and XP-split flag, a mail id, and a revive choice.
 */
using System.Text.Json;

namespace RO2.Net;

public sealed record UpdatePetIntent(string Name, bool SplitXp) : Intent;
public sealed record MailDeleteIntent(long Id) : Intent;
public sealed record ReviveIntent(int Choice) : Intent;
