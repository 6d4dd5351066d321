/*
 * Immutable event records: a Welcome with player id, position, health and map data, plus portal
 * markers.
 */
namespace RO2.Net;

public abstract record ServerEvent;

/// <summary>
/// Parameters after MaxHp are optional; Look and Portals default to null, so readers must
/// null-check them.
/// </summary>
public sealed record Welcome(int Id, string Name, Godot.Vector3 Pos, int Hp, int MaxHp,
    float Yaw = 0f, Look? Look = null, string Map = "", PortalMark[]? Portals = null, float MaxDive = 1000f) : ServerEvent;
public sealed record PortalMark(Godot.Vector3 Pos, float Radius, string To);
