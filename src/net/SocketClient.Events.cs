using System;
using Godot;

namespace RO2.Net;

/// <summary>
/// Record equality compares Give and Get by array reference, so two groups with identical items are
/// unequal.
/// </summary>
public sealed record SupplyGroupInfo(ShopItem[] Give, ShopItem[] Get);
/// <summary>
/// Fee is a long, like the other costs here.
/// </summary>
public sealed record SupplyTradeInfo(int Id, string Name, long Fee, SupplyGroupInfo[] Groups);
/// <summary>A NPC supply trader opened with its trades.</summary>
public sealed record SupplyOpened(int Npc, SupplyTradeInfo[] Trades) : ServerEvent;
/// <summary>Durability snapshot: invType slot → current wear.</summary>
public sealed record WearChanged(System.Collections.Generic.Dictionary<int, int> Wear) : ServerEvent;
/// <summary>A repair list: the NPC repairer's cost per invType.</summary>
public sealed record RepairOpened(int Npc, System.Collections.Generic.Dictionary<int, long> Costs) : ServerEvent;
/// <summary>A quality title the NPC smith offers for one weapon kind.</summary>
public sealed record SmithTitle(int Id, WeaponType Type, int Wlv, long Cost, string Text);
/// <summary>
/// Kinds is independent of Titles, so a weapon kind may be listed without any SmithTitle of that
/// Type.
/// </summary>
public sealed record SmithTitles(int Npc, SmithTitle[] Titles,
    (WeaponType Type, string Text)[] Kinds) : ServerEvent;
/// <summary>The player reached another scene. <paramref name="Name"/> is the scene.</summary>
public sealed record SceneReached(string Name) : ServerEvent;
/// <summary>The buyback list for the shop's buyback tab.</summary>
public sealed record ShopBuyBack(ShopItem[] Items) : ServerEvent;
