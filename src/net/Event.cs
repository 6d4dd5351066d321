/*
 * Immutable server event records for weapons, equipment, chat and notices, each deriving from
 * ServerEvent with positional properties.
 */
using System.Runtime.CompilerServices;
using Godot;

namespace RO2.Net;

/// <summary>
/// Record equality compares the array members by reference, so two events with equal weapon
/// contents in separate arrays are unequal.
/// </summary>
public sealed record WeaponsChanged(
    WeaponInfo[] Weapons,
    int Active,
    int Set = 0,
    int[]? Sets = null
) : ServerEvent;

public sealed record EquipChanged(
    EquipSlot Slot,
    int ItemId,
    string Name,
    int Icon
) : ServerEvent;

public sealed record ChatReceived(int Id, string Name, string Text, int Mode = 0, string To = "") : ServerEvent;


public sealed record Notice(string Text, bool Announce = false) : ServerEvent;

public sealed record Said(int Id, int To, string Text) : ServerEvent;
