using System.Text.Json;

using Godot;

namespace RO2.Net;

/// <summary><see cref="Npc.Respawned"/> event. An NPC returned after its death cycle, snapped to spawn with full HP.</summary>
public sealed record Respawned(
    int Id,
    Vector3 Pos,
    float Yaw,
    int Hp,
    int MaxHp) : ServerEvent;

/// <summary><see cref="Npc.Damaged"/> event. One per survived hit, for the floating damage-number popup and campfire
/// log. See RO2.Server.NpcDamaged for the field meanings — the client mirror omits the knock fields the popup never
/// reads.</summary>
public sealed record Damaged(
    int Target,
    int Amount,
    int Hp,
    int MaxHp,
    bool Miss = false,
    bool Crit = false,
    int Attacker = 0,
    int Skill = 0,
    bool Block = false) : ServerEvent;

/// <summary><see cref="Npc.Died"/> event. Drives <see cref="EnemyNode.Die"/> (collapse + fade) and schedules the
/// respawned-marker bucket flip on the client clock.</summary>
public sealed record Died(
    int Id,
    float RespawnIn) : ServerEvent;

/// <summary><see cref="Players.HpChanged"/> event. Broadcast-visible target-HP delta for a player or NPC — the
/// HP-bar layer (row 513/514) refreshes on every landing hit. The client re-scales the NPC's HP bar and flickers
/// the mob.</summary>
public sealed record HpChanged(
    int Id,
    int Hp,
    int MaxHp) : ServerEvent;

/// <summary>An item landed on the floor (a drop roll won, or a player dropped its carried item). Drives spawning a <see cref="GroundDrop"/>.
/// <c>From</c> is the corpse index of the mob that casually dropped it (0 = player-dropped) — for a revealed corpse's unclaimed casual drop, so <c>LootChoosePanel</c> grows that body's glass order bubble to cover the late arrival.</summary>
public sealed record ItemDropped(
    int DropId,
    int ItemId,
    string Name,
    int Icon,
    int Count,
    Vector3 Pos,
    int OwnerId,
    float OwnerFor,
    int From = 0) : ServerEvent;

/// <summary>A floor item left the world (picked up, or expired). Frees its <see cref="GroundDrop"/>.</summary>
public sealed record DropRemoved(int DropId, int PickedBy) : ServerEvent;
