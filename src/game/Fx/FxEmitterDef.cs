/*
 * Turns one emitter's FxProps parameter block into typed public fields, reading each setting by
 * key with a fallback default. The constructor first sets the class flags from the class name. It
 * then reads beam-only or spark-only settings just for those classes, and finally the shared
 * spawning, location, velocity, appearance, texture and mesh settings. Some defaults depend on the
 * class, such as start size and uniform sizing. Fields the constructor skips for a class keep
 * their C# default values: zero, false, empty string or an empty list.
 */
using System.Collections.Generic;
using Godot;
using static Godot.Mathf;

namespace RO2.Fx;

/// <summary>One emitter from FxData: its parameter block.</summary>
public sealed class FxEmitterDef
{
    /// <summary>
    /// The three flags compare against different names, so at most one is true, and all three are
    /// false for any other class name.
    /// </summary>
    public bool Mesh, Beam, Spark;
    public FxEmitterDef(string cls, FxProps p)
    {
        Mesh = cls == "MeshEmitter";
        Beam = cls == "BeamEmitter";
        Spark = cls == "SparkEmitter";

        if (Beam)
        {
            // Point counts are truncated to int and then raised to at least 2, so a stored 1 or
            // 1.9 becomes 2.
            HFPoints = Max((int)p.F("HighFrequencyPoints", 10), 2);
            LFPoints = Max((int)p.F("LowFrequencyPoints", 3), 2);
            BeamUScale = p.F("BeamTextureUScale", 1f);
            BeamVScale = p.F("BeamTextureVScale", 1f);
            EndBy = p.E("DetermineEndPointBy", "PTEP_Velocity");
            BeamDistance = p.R("BeamDistanceRange");
            LFNoise = p.R3("LowFrequencyNoiseRange");
            HFNoise = p.R3("HighFrequencyNoiseRange");
            DynNoise = p.R3("DynamicHFNoiseRange");
            DynNoisePoints = p.R("DynamicHFNoisePointsRange");
            DynNoiseTime = p.R("DynamicTimeBetweenNoiseRange");
            // RotatingSheets defaults to 0 but is clamped up, so a beam always has at least one
            // sheet.
            Sheets = Max((int)p.F("RotatingSheets", 0), 1);
            NoiseEndPoint = p.B("NoiseDeterminesEndPoint");
            UseBranching = p.B("UseBranching");
            // Stays at -1 when the key is absent.
            BranchEmitter = (int)p.F("BranchEmitter", -1);
            BranchProbability = p.R("BranchProbability");
            // The lower bound comes from the range as read, while the upper bound falls back to
            // 1000 when the key is missing entirely.
            BranchPoints = (p.R("BranchHFPointsRange").Item1,
                p.Has("BranchHFPointsRange") ? p.R("BranchHFPointsRange", 1000).Item2 : 1000f);
            BranchAmount = p.R("BranchSpawnAmountRange");
            LinkupLifetime = p.B("LinkupLifetime");
            // Each listed end point contributes an offset range and a weight, with the weight
            // taken as 0 when the entry lacks one.
            foreach (var b in p.List("BeamEndPoints"))
                EndPoints.Add((FxProps.Range3(b, "Offset"), FxProps.Field(b, "Weight", 0f)));
        }
        if (Spark)
        {
            // Only the upper bound of the range is used, floored at 2 and truncated. For example,
            // (3, 7.6) gives 7 segments, and a missing key uses the default of 5.
            Segments = (int)Max(2, p.R("LineSegmentsRange", 5).Item2);
            SegmentTime = p.R("TimeBetweenSegmentsRange");
        }

        Disabled = p.B("Disabled");
        MaxParticles = (int)p.F("MaxParticles", 10);
        Respawn = p.B("RespawnDeadParticles", true);
        AutoInitial = p.B("AutomaticInitialSpawning", true);
        InitialPPS = p.F("InitialParticlesPerSecond");
        PPS = p.F("ParticlesPerSecond");
        Lifetime = p.R("LifetimeRange", 4);
        InitialDelay = p.R("InitialDelayRange");
        InitialTime = p.R("InitialTimeRange");
        // location
        LocOffset = p.V("StartLocationOffset", Godot.Vector3.Zero);
        LocRange = p.R3("StartLocationRange");
        Shape = p.E("StartLocationShape", "PTLS_Box");
        ShowTime = p.E("ShowTime");
        Sphere = p.R("SphereRadiusRange");
        Polar = p.R3("StartLocationPolarRange");
        RotFrom = p.E("UseRotationFrom", "PTRS_None");
        RotOffset = p.Rot("RotationOffset");
        Coord = p.E("CoordinateSystem", "PTCS_Independent");
        // velocity
        Vel = p.R3("StartVelocityRange");
        Accel = p.V("Acceleration");
        VelLoss = p.R3("VelocityLossRange");
        // Per-axis velocity cap that defaults to 10000 on each axis.
        MaxAbsVel = p.V("MaxAbsVelocity", new Godot.Vector3(10000, 10000, 10000));
        VelDir = p.E("GetVelocityDirectionFrom", "PTVD_None");
        VelRadial = p.R("StartVelocityRadialRange");
        UseRevolution = p.B("UseRevolution");
        RevCenter = p.R3("RevolutionCenterOffsetRange");
        RevPerSec = p.R3("RevolutionsPerSecondRange");
        UseRevScale = p.B("UseRevolutionScale");
        RevRepeats = p.F("RevolutionScaleRepeats");
        foreach (var d in p.List("RevolutionScale"))
            RevScale.Add((FxProps.Field(d, "RelativeTime", 0f), FxProps.Vec(d, "RelativeRevolution")));
        UseVelScale = p.B("UseVelocityScale");
        VelRepeats = p.F("VelocityScaleRepeats");
        foreach (var d in p.List("VelocityScale"))
            VelScale.Add((FxProps.Field(d, "RelativeTime", 0f), FxProps.Vec(d, "RelativeVelocity")));
        // appearance
        Size = p.R3("StartSizeRange", Mesh ? 1 : 100);
        // Must be read before the next line, because Uniform depends on it.
        DirAs = p.E("UseDirectionAs", "PTDU_None");
        // Non-mesh emitters with no direction mode are always uniform. Mesh emitters and
        // directional particles are uniform only when UniformSize is set.
        Uniform = p.B("UniformSize") || (!Mesh && DirAs == "PTDU_None");
        UseSizeScale = p.B("UseSizeScale");
        RegularSizeScale = p.B("UseRegularSizeScale", true);
        SizeRepeats = p.F("SizeScaleRepeats");
        foreach (var d in p.List("SizeScale"))
            SizeScale.Add((FxProps.Field(d, "RelativeTime", 0f), FxProps.Field(d, "RelativeSize", 0f)));
        UseColorScale = p.B("UseColorScale");
        ColorRepeats = p.F("ColorScaleRepeats");
        foreach (var d in p.List("ColorScale"))
            ColorScale.Add((FxProps.Field(d, "RelativeTime", 0f), FxProps.Col(d, "Color")));
        ColorMult = p.R3("ColorMultiplierRange", 1);
        FadeIn = p.B("FadeIn");
        FadeInEnd = p.F("FadeInEndTime");
        FadeInFactor = p.V4("FadeInFactor", Godot.Vector4.One);
        FadeOut = p.B("FadeOut");
        FadeOutStart = p.F("FadeOutStartTime");
        FadeOutFactor = p.V4("FadeOutFactor", Godot.Vector4.One);
        Opacity = p.F("Opacity", 1f);
        Draw = p.E("DrawStyle", "PTDS_Translucent");
        Spin = p.B("SpinParticles");
        StartSpin = p.R3("StartSpinRange");
        SpinsPerSec = p.R3("SpinsPerSecondRange");
        // Defaults to 0.5 on each axis.
        SpinCCW = p.V("SpinCCWorCW", new Godot.Vector3(0.5f, 0.5f, 0.5f));
        // Normalized after reading, with a fallback of +Z.
        ProjNormal = p.V("ProjectionNormal", new Godot.Vector3(0, 0, 1)).Normalized();
        Texture = p.Ref("Texture");
        USub = (int)p.F("TextureUSubdivisions");
        VSub = (int)p.F("TextureVSubdivisions");
        RandomSub = p.B("UseRandomSubdivision");
        SubStart = (int)p.F("SubdivisionStart");
        SubEnd = (int)p.F("SubdivisionEnd");
        UseSubScale = p.B("UseSubdivisionScale");
        // Reads the keys SubdivisionScale(0), SubdivisionScale(1) and so on, stopping at the first
        // missing index, so a gap in the numbering ends the list.
        for (int i = 0; p.Has($"SubdivisionScale({i})"); i++)
            SubScale.Add(p.F($"SubdivisionScale({i})"));
        StaticMesh = p.Ref("StaticMesh");
        SpawnMesh = p.Ref("MeshSpawningStaticMesh");
        SpawnMeshMode = p.E("MeshSpawning", "PTMS_None");
        UseMeshBlend = p.B("UseMeshBlendMode", true);
        UseParticleColor = p.B("UseParticleColor");
    }
    public bool Disabled;
    public int MaxParticles;
    public bool Respawn, AutoInitial;
    public float InitialPPS, PPS;
    public (float, float) Lifetime, InitialDelay, InitialTime;
    public Godot.Vector3 LocOffset;
    public FxRange3 LocRange;
    public FxRange3 Size;
    /// <summary>
    /// True only when CoordinateSystem is PTCS_Relative. Since the default is PTCS_Independent, it
    /// is false unless set.
    /// </summary>
    public bool Relative => Coord == "PTCS_Relative";
    public string Shape = "";
    public (float, float) Sphere;
    public FxRange3 Polar;
    public string RotFrom = "";
    public Godot.Vector3 RotOffset;
    public string Coord = "";
    public FxRange3 Vel;
    public Godot.Vector3 Accel;
    public FxRange3 VelLoss;
    public Godot.Vector3 MaxAbsVel;
    public string VelDir = "";
    public (float, float) VelRadial;
    public bool UseRevolution;
    public FxRange3 RevCenter;
    public FxRange3 RevPerSec;
    public bool UseRevScale;
    public float RevRepeats;
    /// <summary>
    /// The keyframe lists hold pairs of relative time and value, filled once in the constructor in
    /// the order the entries are listed, without sorting.
    /// </summary>
    public readonly List<(float, Godot.Vector3)> RevScale = [];
    public bool UseVelScale;
    public float VelRepeats;
    public readonly List<(float, Godot.Vector3)> VelScale = [];
    public bool Uniform;
    public string DirAs = "";
    public bool UseSizeScale, RegularSizeScale;
    public float SizeRepeats;
    public readonly List<(float, float)> SizeScale = [];
    public bool UseColorScale;
    public float ColorRepeats;
    /// <summary>
    /// Colors are paired with the same RelativeTime field used by the other scale lists, defaulting
    /// to 0.
    /// </summary>
    public readonly List<(float Time, Color)> ColorScale = [];
    public FxRange3 ColorMult;
    public bool FadeIn;
    public float FadeInEnd;
    public Godot.Vector4 FadeInFactor;
    public bool FadeOut;
    public float FadeOutStart;
    public Godot.Vector4 FadeOutFactor;
    public float Opacity;
    public string Draw = "";
    public bool Spin;
    public FxRange3 StartSpin, SpinsPerSec;
    public Godot.Vector3 SpinCCW, ProjNormal;
    public string Texture = "";
    public int USub, VSub, SubStart, SubEnd;
    public bool RandomSub, UseSubScale;
    public readonly List<float> SubScale = [];
    public string StaticMesh = "";
    public string SpawnMesh = "";
    public string SpawnMeshMode = "";
    public bool UseMeshBlend, UseParticleColor;
    public string ShowTime = "";
    /// <summary>
    /// The beam fields from here on are filled only when Beam is true and otherwise keep their
    /// default values.
    /// </summary>
    public int HFPoints, LFPoints;
    public (float, float) BeamDistance;
    public FxRange3 LFNoise, HFNoise, DynNoise;
    public (float, float) DynNoisePoints, DynNoiseTime;
    public int Sheets;
    public float BeamUScale, BeamVScale;
    public bool NoiseEndPoint;
    public string EndBy = "";
    /// <summary>
    /// Offset ranges with weights, one per BeamEndPoints entry, left empty for non-beam emitters.
    /// </summary>
    public readonly List<(FxRange3 Range, float Weight)> EndPoints = [];
    public bool UseBranching;
    public int BranchEmitter;
    public (float, float) BranchProbability, BranchPoints, BranchAmount;
    public bool LinkupLifetime;
    /// <summary>
    /// Set only for spark emitters, so these stay zero for other classes.
    /// </summary>
    public int Segments;
    public (float, float) SegmentTime;
}
