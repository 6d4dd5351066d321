namespace RO2.Net;

/// <summary>
/// Intent to exchange a Supply item with an NPC.
/// </summary>
public sealed record SupplyExchangeIntent(
    int Npc,
    int Trade,
    int Group
) : Intent;

/// <summary>
/// Intent to change job at an NPC.
/// </summary>
public sealed record ChangeJobIntent(
    int Npc,
    int Job
) : Intent;

/// <summary>
/// Intent to complete a NPC quest on the server.
/// </summary>
public sealed record CompleteQuestIntent(
    int Npc,
    int Quest,
    int Choice = 0
) : Intent;

/// <summary>
/// Intent to unequip an item in a specific slot.
/// </summary>
public sealed record UnequipIntent(
    EquipSlot Slot
) : Intent;

/// <summary>
/// Intent to use an item.
/// </summary>
public sealed record UseItemIntent(
    int ItemId,
    int Target = 0
) : Intent;

/// <summary>
/// Intent to apply an auge.
/// </summary>
public sealed record ApplyAugeIntent(
    int ItemId,
    int Weapon
) : Intent;

/// <summary>
/// Intent to release a pet.
/// </summary>
public sealed record ReleasePetIntent() : Intent;

/// <summary>
/// Intent to request the mail list.
/// </summary>
public sealed record MailListIntent() : Intent;

/// <summary>
/// Intent to send mail.
/// </summary>
public sealed record MailSendIntent(
    string To,
    string Subject,
    string Text,
    int Item,
    int Count,
    long Zeny
) : Intent;

/// <summary>
/// Intent to read a mail.
/// </summary>
public sealed record MailReadIntent(
    long Id
) : Intent;

/// <summary>
/// Intent to take items from a mail.
/// </summary>
public sealed record MailTakeIntent(
    long Id
) : Intent;
