namespace RO2.Fx;

/// Describes a skill's full visual flow. Each element is a list of Fx class names
/// to spawn at the corresponding phase.
public sealed record SkillFx(
string[] Cast,
string[] Active,
string[] Shot,
string[] Blow,
string[] Damage,
string[] Critical);
