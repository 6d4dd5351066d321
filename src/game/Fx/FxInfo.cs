namespace RO2.Fx;
using Godot;

/// <summary>
/// Describes one particle-effect class.
/// </summary>
public sealed record FxInfo(
string Class,
string Bone,
bool Attach,
bool Ground,
float ZCenter,
bool Loop,
bool SoftKill,
float Duration,
float Speed,
Vector3 Offset,
Vector3 Rot,
int Sound = 0);
