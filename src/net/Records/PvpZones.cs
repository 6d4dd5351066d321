using Godot;

namespace RO2.Net;

// PvP zone enter/leave.
public sealed record PvpZoneChanged(bool Inside, Vector3 Center, float Radius,
    float Height, string Name) : ServerEvent;
