namespace RO2.Net;

/// <summary>
/// Describes one skill of a character.
/// </summary>
public sealed record SkillInfo(
	int Skill,
	int Level,
	string Name,
	int Icon,
	int Type,
	int Target,
	int Sp,
	float Range,
	float Cooldown,
	string Anim = "",
	string Desc = "",
	float Cast = 0f,
	int[]? Weapons = null
);
