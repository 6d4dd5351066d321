/*
 * Sealed intent records for quests, NPC menus and dialog, shopping, repair and weapon changes,
 * each naming the Npc it targets.
 */
namespace RO2.Net;

public sealed record AcceptQuestIntent(int Npc, int Quest) : Intent;

public sealed record NpcMenuIntent(int Npc, int Menu) : Intent;

public sealed record NpcChoiceIntent(int Npc, int Dialog) : Intent;

public sealed record ShopBuyIntent(int Npc, int Item, int Count, bool BuyBack = false) : Intent;

/// <summary>
/// Record equality compares Items by array reference, so equal contents alone don't make intents
/// equal.
/// </summary>
public sealed record RepairIntent(int Npc, int[] Items) : Intent;

public sealed record WeaponUpgradeIntent(int Npc, int Slot) : Intent;

public sealed record WeaponRetypeIntent(int Npc, int Slot, WeaponType Type, int AddName) : Intent;
