/*
 * Declares small immutable records deriving from ServerEvent, each carrying one fine-grained
 * change reported by the server.
 */
namespace RO2.Net;

// ============================================================================
//  Fine-grain server events
// ============================================================================

public sealed record Emoted(int Id, int Skill) : ServerEvent;

public sealed record Jumped(int Id) : ServerEvent;

public sealed record LeveledUp(int Id, int Kind) : ServerEvent;

public sealed record OxygenChanged(float Left, float Max) : ServerEvent;

/// <summary>
/// Record equality compares this array by reference, not by its contents, so two events holding
/// equal skills in separate arrays are unequal.
/// </summary>
public sealed record SkillsChanged(SkillInfo[] Skills) : ServerEvent;

public sealed record MapsChanged(int[] Pieces) : ServerEvent;
