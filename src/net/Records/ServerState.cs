using Godot;

namespace RO2.Net;

// Vitals: current + max stamina.
public sealed record StaminaChanged(float Value, float Max) : ServerEvent;

// Player effect timers.
public sealed record StatusChanged(int Id, string Kind, float Secs) : ServerEvent;

// Death offer: the home map and the camp map, plus how long the server waits
// for the pick.
public sealed record DeathChoice(string HomeMap, string CampMap, float WaitSeconds) : ServerEvent;
