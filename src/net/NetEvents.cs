/*
 * Declares server event records, each sealed and deriving from ServerEvent, so events compare by
 * value and expose their data as init-only positional properties.
 */
using System.Collections.Generic;
using Godot;

namespace RO2.Net;

/// <summary>
/// Every parameter after Radius has a default, so a spawn can be built from its first nine values
/// alone, leaving Look and Gear null.
/// </summary>
public sealed record Spawned(
    int Id, EntityKind Kind, string Model, string Name, Vector3 Pos, float Yaw,
    int Hp, int MaxHp, float Radius,
    Look Look = null,
    IReadOnlyDictionary<EquipSlot, int> Gear = null,
    WeaponType HeldType = WeaponType.Hand,
    string HeldMesh = "",
    bool Swimming = false,
    int Stance = 0,
    bool Combat = false,
    int Sitting = 0,
    int Level = 0,
    int Owner = 0,
    bool Aggressive = false, int PvpRank = 0) : ServerEvent;

public sealed record StanceChanged(int Id, int Skill) : ServerEvent;

public sealed record CombatModeChanged(int Id, bool On) : ServerEvent;

public sealed record SatDown(int Id, int Kind) : ServerEvent;

public sealed record ClockChanged(double GameMinutes, float MinuteSeconds, int Weather) : ServerEvent;

/// <summary>
/// Marks holds the dictionary reference it is given, so changes to the caller's dictionary stay
/// visible through this record.
/// </summary>
public sealed record NpcMarksChanged(IReadOnlyDictionary<int, int> Marks) : ServerEvent;
