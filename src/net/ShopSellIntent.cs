using Godot;

namespace RO2.Net;

/// <summary>商店物品 sell.</summary>
public sealed record ShopSellIntent(int Npc, int Item, int Count) : Intent;
