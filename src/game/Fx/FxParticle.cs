/*
 * Holds one particle's state as public mutable fields: position history, velocity and revolution
 * terms, size, spin, colour, timing and activity flags.
 */
using Godot;

namespace RO2.Fx;

internal struct FxParticle
{
    public Vector3 Location, OldLocation, Velocity, VelMul, RevMul, RevCenter, RevPerSec;
    public Vector3 StartSize, Size, ColorMult, StartSpin, SpinsPerSec;
    public float Time, MaxLifetime, SegmentTime;
    public Vector3 SparkStart, SparkVelocity;
    public int Subdivision;
    public bool Active, InitialSpawn;
    public Color Color;
}
