using Godot;

namespace RO2.Net;

/// <summary>
/// 重命名武器 — NPC + slot.
/// </summary>
public sealed record WeaponRenameIntent(int Npc, int Slot, int AddName) : Intent;
