using Godot;

namespace RO2.Net;

/// <summary>
/// One step of what a player asked for: walk, turn, swing, pick that up, say this.
/// </summary>
public abstract record Intent;

// Pos is where the character is and Yaw where it faces; Sprint marks a run.
public sealed record MoveIntent(Vector3 Pos, float Yaw, bool Sprint = false) : Intent;

/// <summary>One attack on the given target.</summary>
public sealed record AttackIntent(int Target) : Intent;

public sealed record SwingIntent(float Yaw) : Intent;

/// <summary>Asks for the PvP ranking.</summary>
public sealed record PvpRankingIntent : Intent;

/// <summary>Stops the current action.</summary>
public sealed record StopIntent : Intent;

public sealed record TalkIntent(int Target) : Intent;

public sealed record PickUpIntent(int DropId) : Intent;

/// <summary>Spend status points on each stat (0 leaves that stat alone).</summary>
public sealed record AllocateStatsIntent(int Str, int Dex, int Con, int Int, int Luk) : Intent;

/// <summary>Cast a skill at a target.</summary>
public sealed record UseSkillIntent(int Skill, int Target = 0) : Intent;

/// <summary>Say something, or whisper it to the named character.</summary>
public sealed record ChatIntent(string Text, int Mode = 0, string To = "") : Intent;

/// <summary>The chat modes a ChatIntent carries besides the normal say (0): the order of the chat mode button.</summary>
public static class ChatKind
{
    public const int Shout = 1;
    public const int Channel = 2;
}
