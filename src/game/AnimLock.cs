/*
 * A timed animation lock records the playing act, its remaining time and a shorter commit window.
 * Begin methods set these; Tick counts both down and reports the frame the lock expires. The
 * derived flags let movement or a new action interrupt: attacks and skills only once commit runs
 * out, air never.
 */
namespace RO2;

using System;

public struct AnimLock
{
	public const float LocoBlend = 0.18f;
	public const float StartBlend = 0.10f;
	public const float CutBlend = 0.20f;
	public const float RecoverBlend = 0.25f;
	public const float LandRunBlend = 0.12f;
	public const float AttackCommitMax = 0.35f;
	public const float HitMoment = 0.45f;

	public AnimAct Act;
	public float Left;
	public float Commit;

	public readonly bool Active => Left > 0f;
	public readonly bool Planted => Active && Commit > 0f && Act is AnimAct.Attack or AnimAct.Skill;
	public readonly bool MoveCuts => !Active || Act switch { AnimAct.Attack or AnimAct.Skill => Commit <= 0f, AnimAct.Air or AnimAct.Land => false, _ => true };
	public readonly bool ActionCuts => !Active || Act switch { AnimAct.Attack or AnimAct.Skill => Commit <= 0f, AnimAct.Air => false, _ => true };
	public readonly bool Free => !Active;

	public void Begin(AnimAct act, float seconds, float commit = 0f)
	{
		Act = act;
		Left = seconds;
		Commit = Math.Min(commit, seconds);
	}

	/// <summary>
	/// Commit is half the length, capped: a 0.5s attack commits 0.25s, a 1s attack 0.35s.
	/// </summary>
	public void BeginAttack(float seconds) => Begin(AnimAct.Attack, seconds, Math.Min(seconds * 0.5f, AttackCommitMax));

	/// <summary>
	/// Cast 0.3 with a 1s skill commits 0.75s; Begin caps it at the skill length.
	/// </summary>
	public void BeginSkill(float seconds, float cast) => Begin(AnimAct.Skill, seconds, cast + HitMoment);

	public void Clear()
	{
		Act = AnimAct.None;
		Left = Commit = 0f;
	}

	public bool Tick(float dt)
	{
		Commit -= dt;
		if (Left <= 0f) return false;
		Left -= dt;
		// Returns true only on the tick that crosses zero.
		if (Left > 0f) return false;
		Act = AnimAct.None;
		return true;
	}
}
