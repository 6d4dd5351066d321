/*
 * Runs one particle emitter of an effect: a fixed-size pool of particle structs is filled by
 * rate-based spawning, advanced each frame, and turned into render data. The owner calls Tick
 * every frame. Tick handles the start delay and then calls Update, which spawns, integrates
 * motion, animates size, velocity scale and color, and decides AllDead. Render then takes the
 * camera frame and writes the pool into the node: sprites and meshes become MultiMesh instances
 * with transform, color and sub-UV rectangle, while beams and sparks are rebuilt as ImmediateMesh
 * geometry. Beams fill per-particle point buffers at spawn and can spawn branch particles into
 * another emitter of the same owner.
 */
using System;
using Godot;

namespace RO2.Fx;

/// <summary>
/// One live emitter: the particle pool plus (for mesh and sprite emitters) a MultiMeshInstance3D,
/// or (for beam/spark) an ImmediateMesh.
/// </summary>
public sealed class FxEmitter
{
    private readonly FxEmitterDef D;
    /// <summary>
    /// Pool sized once from MaxParticles, with a negative count becoming zero; slots are reused in
    /// place and never reallocated.
    /// </summary>
    private readonly FxParticle[] _p;
    private int _active;                  // high-water mark
    private int _index;                   // round-robin spawn cursor
    /// <summary>
    /// Fractional particle count carried between frames so low rates still spawn; at 0.3 per frame
    /// the running total reaches 1.2 on the fourth frame, which spawns one particle.
    /// </summary>
    private float _ppsFraction;
    /// <summary>
    /// Seconds left before the emitter starts, sampled once from InitialDelay.
    /// </summary>
    private float _delay;
    /// <summary>
    /// Set true only by Tick or Update; once true, Tick stops calling Update, so it is never
    /// cleared.
    /// </summary>
    public bool AllDead { get; private set; }
    public readonly GeometryInstance3D Node; // MultiMeshInstance3D or MeshInstance3D (beam/spark)
    public bool Relative => D.Relative;

    /// <summary>Replaces the emitter's own opacity unless NaN.</summary>
    public float OpacityOverride = float.NaN;

    // Beam point buffers (low-frequency points, high-frequency points and their texture
    // coordinates); they stay empty for every other emitter.
    private readonly Vector3[] _lf = Array.Empty<Vector3>();
    private readonly Vector3[] _hf = Array.Empty<Vector3>();
    private readonly float[] _hfT = Array.Empty<float>();
    private float _dynNoiseTime;          // Seconds accumulated toward DynNoiseTime
    private Vector3 _normal;              // Projection normal, rotated by the owner when actor-relative.
    private const float MinPixelWidth = 0.0012f; // Minimum sprite width per unit of view distance.

    /// <summary>
    /// Builds the render node once. Beams and sparks get a MeshInstance3D whose ImmediateMesh
    /// RenderLines rebuilds, and the rest get a MultiMesh with one instance per pool slot. The mesh
    /// argument is only read on the MultiMesh path.
    /// </summary>
    public FxEmitter(FxEmitterDef def, Mesh? mesh, Material material)
    {
        D = def;
        _p = new FxParticle[Math.Max(def.MaxParticles, 0)];
        _delay = Fx.Rand(def.InitialDelay);

        if (def.Beam || def.Spark)
        {
            Node = new MeshInstance3D
            {
                Mesh = new ImmediateMesh(),
                MaterialOverride = material
            };
            if (def.Beam)
            {
                // Each beam particle owns a contiguous block of LFPoints and HFPoints entries, so
                // particle i starts at i*LFPoints and i*HFPoints; sparks keep the empty arrays.
                _lf = new Vector3[_p.Length * def.LFPoints];
                _hf = new Vector3[_p.Length * def.HFPoints];
                _hfT = new float[_p.Length * def.HFPoints];
            }
        }
        else
        {
            var mm = new MultiMesh
            {
                TransformFormat = MultiMesh.TransformFormatEnum.Transform3D,
                UseColors = true,
                UseCustomData = true,
                Mesh = mesh!
            };
            // Every slot exists up front; the visible count starts at 0, and Render sets it to the
            // number of live particles it packed at the front.
            mm.InstanceCount = _p.Length;
            mm.VisibleInstanceCount = 0;
            Node = new MultiMeshInstance3D { Multimesh = mm, MaterialOverride = material };
        }
        Node.CastShadow = GeometryInstance3D.ShadowCastingSetting.Off;
        // A fixed box 200000 units wide around the origin, so the node's bounds never depend on
        // where the particles actually are.
        Node.CustomAabb = new Aabb(new Vector3(-1e5f, -1e5f, -1e5f), new Vector3(2e5f, 2e5f, 2e5f));
    }

    /// <summary>
    /// Reinitializes pool slot index from the definition: position from spawn shape, rotation,
    /// coordinate system and velocity mode, then lifetime, size, spin and sub-image. spawnTime is
    /// how long ago within this frame the particle was born, and the particle is advanced by that
    /// much so a burst spreads along its path. offset and noOwnerLocation are used by branch
    /// spawns.
    /// </summary>
    private void SpawnParticle(int index, float spawnTime, FxEffect owner, bool initial,
                               Vector3 offset = default, bool noOwnerLocation = false)
    {
        ref var p = ref _p[index];
        p.Location = D.LocOffset;
        p.Velocity = D.Vel.Rand();

        // PTLS_All adds the box, sphere and polar offsets together; any other shape string leaves
        // only LocOffset plus a possible spawn-mesh vertex.
        bool all = D.Shape == "PTLS_All";
        if (all || D.Shape == "PTLS_Box")
        {
            p.Location += D.LocRange.Rand();
        }
        if (all || D.Shape == "PTLS_Sphere")
        {
            p.Location += Fx.Rand(D.Sphere) * Fx.RandomNormal();
        }
        if (all || D.Shape == "PTLS_Polar")
        {
            var pc = D.Polar.Rand();
            // Angles use units where 65536 is a full turn, and t converts them to radians: X is
            // the azimuth, Y the angle from +Z and Z the radius, so Y = 16384 gives π/2, a point
            // on the XY plane.
            const float t = MathF.PI / 32768f;
            float th = (float)pc.X * t, ph = (float)pc.Y * t;
            p.Location += (float)pc.Z *
                new Vector3(MathF.Cos(th) * MathF.Sin(ph), MathF.Sin(th) * MathF.Sin(ph), MathF.Cos(ph));
        }
        if (D.SpawnMesh != "" && D.SpawnMeshMode != "PTMS_None")
        {
            // A missing or empty vertex list adds nothing.
            var verts = FxLibrary.MeshVertices(D.SpawnMesh);
            if (verts is { Length: > 0 })
            {
                p.Location += (D.SpawnMeshMode == "PTMS_Linear")
                    ? verts[(uint)index % verts.Length]   // Linear: cycle the cached vertex list by particle index.
                    : verts[(uint)GD.Randi() % verts.Length]; // Random
            }
        }

        // Rotation offset.
        var rotBasis = RotationFrom(owner);
        // The spawn offset here and the velocity further down are rotated by the same basis, so
        // the whole emission pattern turns with it.
        p.Location = rotBasis * p.Location;

        p.RevCenter = D.RevCenter.Rand();
        p.RevPerSec = D.RevPerSec.Rand();

        // Independent particles store the owner's position baked in, so they stay where they were
        // emitted when the owner moves; the revolution centre gets the same shift so orbits stay
        // around the emission point.
        if (D.Coord == "PTCS_Independent")
        {
            if (!noOwnerLocation)
            {
                p.Location += owner.UeLocation;
            }
            p.RevCenter += owner.UeLocation;
        }

        p.Location += offset;

        p.ColorMult = D.ColorMult.Rand();
        p.MaxLifetime = Fx.Rand(D.Lifetime);
        // InitialTime adds a random head start to the age; if that pushes it past the lifetime,
        // the slot is spawned again further down.
        p.Time = spawnTime + Fx.Rand(D.InitialTime);
        p.Active = true;
        p.InitialSpawn = initial;

        // Size (Uniform forces a cubic box).
        p.StartSize = D.Size.Rand();
        if (D.Uniform)
        {
            p.StartSize = new Vector3(p.StartSize.X, p.StartSize.X, p.StartSize.X);
        }
        p.Size = p.StartSize;

        // Velocity and position are advanced by spawnTime, matching what Update would have done
        // had the particle existed since then.
        p.Velocity += D.Accel * spawnTime;
        p.RevMul = p.VelMul = Vector3.One;
        p.Velocity = rotBasis * p.Velocity;

        // dir points from the owner to the particle; relative emitters already store positions
        // around the owner, so the location itself is that vector.
        if (D.VelDir != "PTVD_None")
        {
            Vector3 dir;
            if (!D.Relative)
            {
                dir = (p.Location - owner.UeLocation).Normalized();
            }
            else
            {
                dir = p.Location.Normalized();
            }
            switch (D.VelDir)
            {
                // Velocity is multiplied component-wise by dir. This mode negates the result, so
                // positive components head back toward the owner, while the next mode keeps the
                // sign and moves outward.
                case "PTVD_StartPositionAndOwner":
                    p.Velocity = -p.Velocity * dir; // Reflect.
                    break;
                case "PTVD_OwnerAndStartPosition":
                    p.Velocity *= dir;              // Stay.
                    break;
                case "PTVD_AddRadial":
                    // Keeps the authored velocity and adds a random speed along dir.
                    p.Velocity += Fx.Rand(D.VelRadial) * dir;
                    break;
            }
        }

        p.Location += spawnTime * p.Velocity;       // Skip ahead to catch up with update.
        p.OldLocation = p.Location;

        p.StartSpin = D.StartSpin.Rand();
        p.SpinsPerSec = D.SpinsPerSec.Rand();
        // Each SpinCCW component is the probability, from 0 to 1, that the matching spin axis is
        // reversed.
        if (D.SpinCCW.X > GD.Randf()) p.SpinsPerSec.X *= -1;
        if (D.SpinCCW.Y > GD.Randf()) p.SpinsPerSec.Y *= -1;
        if (D.SpinCCW.Z > GD.Randf()) p.SpinsPerSec.Z *= -1;
        // Spin uses the same 65536-per-turn units as the polar angles, so 1 turn per second
        // becomes 65535 units per second.
        p.StartSpin *= 65535f;
        p.SpinsPerSec *= 65535f;

        // Picks a fixed random frame from SubStart up to SubEnd, or from the whole USub by VSub
        // grid when SubEnd is 0. The value -1 leaves the frame to UvRect, which derives it from
        // age at each render.
        if (D.RandomSub)
        {
            p.Subdivision = (D.SubEnd != 0)
                ? (int)(((D.SubEnd - D.SubStart) * GD.Randf()) + D.SubStart)
                : (int)(GD.Randf() * D.USub * D.VSub);
        }
        else
        {
            p.Subdivision = -1;
        }

        // A head start longer than the lifetime wraps around: with lifetime 2 and age 5, the slot
        // is spawned again with spawnTime 1.
        if (p.Time > p.MaxLifetime && p.MaxLifetime > 0)
        {
            SpawnParticle(index, p.Time % p.MaxLifetime, owner, initial); // Respawn-with-carry-over; recursive call.
            return;
        }

        // Sparks keep their start point and start velocity, because RenderLines rebuilds the whole
        // trail from these each frame instead of from the moving location.
        if (D.Spark)
        {
            p.SegmentTime = Fx.Rand(D.SegmentTime);
            p.SparkStart = p.Location;
            p.SparkVelocity = p.Velocity;
        }
        if (D.Beam)
        {
            SpawnBeam(index, spawnTime, owner);
        }
    }

    /// <summary>
    /// Lays out a beam's points once, at spawn. The low-frequency points run from the particle
    /// toward an end chosen by EndBy, with LFNoise jitter. The high-frequency points interpolate
    /// between them with HFNoise, and RenderLines draws ribbons through these, adding only dynamic
    /// noise. LFPoints and HFPoints of at least 2 keep the step sizes finite.
    /// </summary>
    private void SpawnBeam(int index, float spawnTime, FxEffect owner)
    {
        ref var p = ref _p[index];
        Vector3 offsetStart = Vector3.Zero, endPoint = Vector3.Zero;
        bool sampled = false;

        // offsetStart is the start-to-end vector the points are spread along; endPoint is the
        // exact last point, applied when sampled stays true.
        switch (D.EndBy)
        {
            case "PTEP_Velocity":
                // Velocity end: the point reached over the whole lifetime, so velocity (0,0,10)
                // with lifetime 0.5 gives an offset of (0,0,5).
                offsetStart = p.MaxLifetime * p.Velocity;
                break;
            case "PTEP_Distance":
                // Distance end: velocity is reduced to a unit direction and scaled by a random
                // BeamDistance.
                p.Velocity = p.Velocity.Normalized();
                offsetStart = Fx.Rand(D.BeamDistance) * p.Velocity;
                break;
            case "PTEP_Offset":
            case "PTEP_OffsetAsAbsolute":
            case "PTEP_TraceOffset":
                var pick = PickEndPoint();
                if (pick is FxRange3 end)
                {
                    var dest = end.Rand();
                    // Absolute end points are positions, so the offset is measured from the start;
                    // the other offset modes treat the sampled value as the offset itself.
                    if (D.EndBy == "PTEP_OffsetAsAbsolute")
                    {
                        offsetStart = dest - p.Location;
                        endPoint = dest;
                    }
                    else
                    {
                        offsetStart = dest;
                        endPoint = dest + p.Location;
                    }
                }
                sampled = true;
                break;
            case "PTEP_HitTarget":
                var tgt = owner.HitTarget;
                if (tgt is { Valid: true })
                {
                    endPoint = tgt.Center;
                    offsetStart = endPoint - p.Location;
                }
                sampled = true;
                break;
            case "PTEP_Actor":
                sampled = true;
                break;
        }
        if (D.NoiseEndPoint)
        {
            sampled = false; // Noise fills the gap; the sampled endpoint is never forced.
        }

        int count = D.LFPoints, split = D.HFPoints;
        int baseLF = index * count, baseHF = index * split;
        const float ilt = 1.0f;
        // Step sizes along the beam's 0 to 1 parameter: with 3 LF and 5 HF points, lfi = 0.5 and
        // hfi = 0.25.
        float hfi = ilt / (split - 1);
        float lfi = ilt / (count - 1);
        float fill = hfi;

        // Beam low-frequency noise.
        _lf[baseLF] = p.Location;
        for (int j = 1; j < count; j++)
        {
            // Point j lies j/(count-1) of the way along offsetStart plus fresh LFNoise, so only
            // the first point is the exact start.
            _lf[baseLF + j] = p.Location + (offsetStart * j * lfi) + D.LFNoise.Rand();
        }
        if (sampled)
        {
            _lf[baseLF + count - 1] = endPoint; // Force the sampled one as the last point.
        }

        // Beam high-frequency noise.
        int i = baseLF;
        // i walks this beam's LF points while fill tracks how far past point i the current HF
        // point lies; lam = fill*(count-1) is that distance as a fraction of one LF segment.
        _hf[baseHF] = _lf[i];
        _hfT[baseHF] = 0.0f;
        for (int j = 1; j < split; j++)
        {
            float lam = fill * (count - 1);
            var delta = (i + 1 < baseLF + count) ? _lf[i + 1] : _lf[i];
            // With 3 LF and 5 HF points, j=1 lies halfway between LF 0 and 1, then fill reaches
            // 0.5 and i moves on. So j=2 equals LF 1, j=3 is halfway to LF 2, and j=4 lands on LF
            // 2, where delta falls back to the same point.
            _hf[baseHF + j] = ((1.0f - lam) * _lf[i] + lam * delta) + D.HFNoise.Rand();
            // Position of this HF point along the beam from 0 to 1, later scaled by BeamUScale for
            // texture U.
            _hfT[baseHF + j] = j * hfi;
            // Branching is tested per HF point inside the inclusive BranchPoints range; each hit
            // spawns BranchAmount particles in the owner's branch emitter at this point, never in
            // this emitter itself.
            if (D.UseBranching && j >= D.BranchPoints.Item1 && j <= D.BranchPoints.Item2 &&
                Fx.Rand(D.BranchProbability) >= GD.Randf())
            {
                var bf = owner.Emitter(D.BranchEmitter);
                if (bf != null && bf != this)
                {
                    int am = (int)Fx.Rand(D.BranchAmount);
                    for (int k = 0; k < am; k++)
                    {
                        bf.SpawnBranch(spawnTime, owner, _hf[baseHF + j],
                            D.LinkupLifetime ? (p.Time, p.MaxLifetime) : null);
                    }
                }
            }
            fill += hfi;
            if (fill >= lfi)
            {
                fill -= lfi;
                i++;
            }
        }
        if (sampled)
        {
            _hf[baseHF + split - 1] = endPoint; // Force the sampled point onto the high-frequency (rendered) one too.
        }
    }

    /// <summary>
    /// Weighted random choice among EndPoints: pick lies between 0 and total, and the entry whose
    /// cumulative interval (acc, acc+Weight] contains it wins, so weights 1 and 3 with pick 2.5
    /// choose the second range. A pick of exactly 0 falls back to the first entry. No entries gives
    /// null, which leaves the beam offset at zero.
    /// </summary>
    private FxRange3? PickEndPoint()
    {
        if (D.EndPoints.Count == 0)
        {
            return null;
        }
        float total = 0;
        foreach (var ep in D.EndPoints) total += ep.Weight;
        float pick = GD.Randf() * total;
        float acc = 0;
        foreach (var ep in D.EndPoints)
        {
            if (acc < pick && pick <= acc + ep.Weight)
            {
                return ep.Range;
            }
            acc += ep.Weight;
        }
        return D.EndPoints[0].Range;
    }

    /// <summary>Spawns one beam branch at <paramref name="at"/>. The next slot in the pool is
    /// taken as-is, so the oldest branch is the one replaced. When <paramref name="linkup"/> is
    /// given, the branch takes over the parent's time and lifetime.</summary>
    private void SpawnBranch(float spawnTime, FxEffect owner, Vector3 at,
                             (float Time, float Lifetime)? linkup)
    {
        // An empty pool cannot host a branch, and the modulo below would otherwise divide by zero.
        if (_p.Length == 0)
        {
            return;
        }
        // at is passed as the offset, and noOwnerLocation skips adding the owner position again,
        // because the parent's beam points already start from its own location.
        SpawnParticle(_index, spawnTime, owner, initial: false, at, noOwnerLocation: true);
        if (linkup is { } lt)
        {
            _p[_index].Time = lt.Time;
            _p[_index].MaxLifetime = lt.Lifetime;
        }
        // Branches advance the same cursor and high-water mark as rate spawns, so Update and
        // Render include them.
        _active = Math.Max(_active, _index + 1);
        _index = (_index + 1) % _p.Length;
    }

    /// <summary>
    /// PTRS_Actor combines the owner's current rotation with RotOffset, PTRS_Offset uses RotOffset
    /// alone, and any other mode leaves spawn positions and velocities unrotated.
    /// </summary>
    private Basis RotationFrom(FxEffect owner) => D.RotFrom switch
    {
        "PTRS_Actor" => owner.UeRotation * Fx.RotBasis(D.RotOffset),
        "PTRS_Offset" => Fx.RotBasis(D.RotOffset),
        _ => Basis.Identity,
    };

    /// <summary>
    /// Turns a rate into whole spawns for this frame and returns the fraction for the next call.
    /// burstTime is how long ago, within dt, the first new particle was due, and each later one is
    /// 1/rate younger. With leftover 0.4, rate 10 and dt 0.1, 1.4 gives one spawn and carries 0.4,
    /// rem = 0.1 and burstTime = 0.04.
    /// </summary>
    private float SpawnParticles(float oldLeftover, float rate, float dt, FxEffect owner)
    {
        float leftover   = oldLeftover + dt * rate;
        int   spawnCount = Mathf.FloorToInt(leftover);
        leftover -= spawnCount;
        float rem = 1.0f / rate;
        float burstTime = dt + oldLeftover * rem - rem;
        // At most one spawn per pool slot per frame; the excess is dropped, since leftover was
        // already reduced by the unclamped count.
        spawnCount = Mathf.Clamp(spawnCount, 0, _p.Length);
        for (int i = 0; i < spawnCount; i++)
        {
            // initial: true makes Update skip aging and moving this particle on its first pass,
            // since it was already advanced by its spawnTime.
            SpawnParticle(_index, burstTime - i * rem, owner, initial: true);
            _active = Math.Max(_active, _index + 1);
            _index = (_index + 1) % _p.Length;
        }
        return leftover;
    }

    /// <summary>
    /// Read from project settings on every access; Update halves the spawn rate when it is on.
    /// </summary>
    private static bool Reduced => (bool)ProjectSettings.GetSetting("ro2/reduced_effects", false);

    /// <summary>
    /// Night emitters spawn while ro2/night_factor is above 0 and day emitters while it is below 1,
    /// so both spawn for values in between.
    /// </summary>
    private static bool ShowsNow(string showTime) => showTime switch
    {
        "PTST_Night" => (float)ProjectSettings.GetSetting("ro2/night_factor", 1f) > 0.0f,
        "PTST_Day"   => (float)ProjectSettings.GetSetting("ro2/night_factor", 0f) < 1.0f,
        _            => true, // PTST_Regular.
    };

    /// <summary>
    /// Per-frame entry point. A disabled definition, an empty pool or a non-positive upper lifetime
    /// marks the emitter dead at once. The delay swallows whole frames, and the frame on which it
    /// runs out proceeds with the full dt.
    /// </summary>
    public void Tick(float dt, FxEffect owner)
    {
        if (D.Disabled || _p.Length == 0 || D.Lifetime.Item2 <= 0.0f)
        {
            AllDead = true;
            return;
        }
        if (_delay > 0.0f)
        {
            _delay -= dt;
            if (_delay > 0.0f)
            {
                return;
            }
        }
        if (!AllDead)
        {
            Update(dt, owner);
        }
    }

    /// <summary>
    /// Spawns, ages and integrates every slot below the high-water mark, then recomputes AllDead.
    /// Dead slots stay in place until the round-robin cursor reuses them.
    /// </summary>
    private void Update(float dt, FxEffect owner)
    {
        _dynNoiseTime += dt;
        // Until the pool has been filled once, the initial rate applies. AutoInitial fills it in
        // one mean lifetime: 20 slots with lifetime 1 to 3 seconds give 20 / 2 = 10 per second.
        // After that PPS applies.
        float pps = _active < _p.Length
            ? (D.AutoInitial ? _p.Length / ((D.Lifetime.Item1 + D.Lifetime.Item2) / 2.0f) : D.InitialPPS)
            : D.PPS;
        if (Reduced)
        {
            pps *= 0.5f;
        }
        if (pps > 0 && !owner.KillPending && ShowsNow(D.ShowTime))
        {
            _ppsFraction = SpawnParticles(_ppsFraction, pps, dt, owner);
        }
        else
        {
            // Zeroed so the AllDead test below knows nothing spawned this frame.
            pps = 0;
        }

        int deadCount = 0;
        int scanTo = Mathf.Min(_p.Length, _active);
        for (int i = 0; i < scanTo; i++)
        {
            ref var p = ref _p[i];
            if (!p.Active)
            {
                deadCount++;
                continue;
            }

            bool needsMove = true;
            // A particle spawned this frame was already advanced to its spawnTime, so it is
            // neither aged nor moved here.
            if (p.InitialSpawn)
            {
                needsMove = false;
                p.InitialSpawn = false;
            }
            else
            {
                p.Time += dt;
            }

            if (p.Time > p.MaxLifetime)
            {
                // Without Respawn, or while the owner is being killed, an expired particle goes
                // inactive. Otherwise it is spawned again in the same slot, with the overshoot as
                // its new age wrapped into one lifetime.
                if (!D.Respawn || owner.KillPending)
                {
                    p.Active = false;
                    deadCount++;
                    continue;
                }
                float carry = p.Time - p.MaxLifetime + Fx.Rand(D.InitialTime);
                SpawnParticle(i, p.MaxLifetime > 0 ? carry % p.MaxLifetime : 0f, owner, false);
            }
            else if (needsMove)
            {
                p.Velocity += D.Accel * dt;            // Integrate velocity.
                p.OldLocation = p.Location;
                // VelMul still holds the value the scale curve gave last frame, because the curves
                // are evaluated after the move.
                p.Location += dt * (p.Velocity * p.VelMul); // Integrate position.
                if (D.UseRevolution)
                {
                    // Rotates the offset from RevCenter about X, then Y, then Z. RevPerSec is in
                    // turns per second, converted to 65536-per-turn units and then to radians, so
                    // 0.25 turns per second over 0.1 s is about 0.157 radians.
                    var arm = p.Location - p.RevCenter;
                    var d = p.RevPerSec * p.RevMul * dt * 65535f;
                    const float t = MathF.PI / 32768f;
                    var r = arm.Rotated(Vector3.Right, (float)d.X * t); r = r.Rotated(Vector3.Up, (float)d.Y * t);
                    arm = r.Rotated(Vector3.Back, (float)d.Z * t);
                    p.Location = arm + p.RevCenter;
                }
            }

            // Animate size.
            float life = p.MaxLifetime > 0 ? Mathf.Clamp(p.Time / p.MaxLifetime, 0f, 1f) : 0f;
            // life is age over lifetime, clamped to 0..1, and 0 without a lifetime; the curves are
            // sampled at Fract(life*(Repeats+1)), so Repeats 1 plays a curve twice per lifetime.
            float curve = 1f;
            if (D.UseSizeScale)
            {
                if (D.RegularSizeScale)
                {
                    curve /= 1.0f + p.Time; // 1/(1+Time).
                }
                else if (p.MaxLifetime > 0)
                {
                    curve = Fx.Curve(D.SizeScale, Fx.Fract(life * (D.SizeRepeats + 1)), 1f);
                }
            }
            p.Size = curve * p.StartSize;

            // Animate velocity.
            if (D.UseVelScale && p.MaxLifetime > 0)
            {
                p.VelMul = Fx.Curve(D.VelScale, Fx.Fract(life * (D.VelRepeats + 1)), p.VelMul);
            }
            if (D.UseRevScale && p.MaxLifetime > 0)
            {
                p.RevMul = Fx.Curve(D.RevScale, Fx.Fract(life * (D.RevRepeats + 1)), p.RevMul);
            }

            // Animate color.
            p.Color = ColorOf(ref p, life);

            var maxVel = D.MaxAbsVel;
            // A MaxAbsVel component of 0 leaves that axis unlimited; the others clamp velocity to
            // plus or minus the limit.
            if (maxVel.X != 0) p.Velocity.X = Mathf.Clamp(p.Velocity.X, -maxVel.X, maxVel.X);
            if (maxVel.Y != 0) p.Velocity.Y = Mathf.Clamp(p.Velocity.Y, -maxVel.Y, maxVel.Y);
            if (maxVel.Z != 0) p.Velocity.Z = Mathf.Clamp(p.Velocity.Z, -maxVel.Z, maxVel.Z);

            // VelLoss removes that fraction of the velocity per second and is sampled anew each
            // frame; at 1.0 and dt 0.1, a tenth is lost.
            p.Velocity -= p.Velocity * D.VelLoss.Rand() * dt;
        }

        // Dead means every scanned slot is inactive (or as many dead as slots), nothing spawned
        // this frame, and no respawn is pending; a respawning emitter only dies once its owner is
        // being killed.
        AllDead = (deadCount >= _p.Length || _active == deadCount) && pps == 0.0f && (!D.Respawn || owner.KillPending);
    }

    /// <summary>
    /// Builds this frame's color in four steps: the color-scale keys around the repeated life
    /// fraction, then the ColorMult tint, then fade-in or fade-out, then opacity, each applied
    /// according to the draw style.
    /// </summary>
    private Color ColorOf(ref FxParticle p, float rel)
    {
        var c = Colors.White;
        bool blend = D.Draw == "PTDS_AlphaBlend";
        if (D.UseColorScale && p.MaxLifetime > 0 && D.ColorScale.Count > 0)
        {
            float rep = Fx.Fract(rel * (D.ColorRepeats + 1));
            for (int keyIdx = 0; keyIdx < D.ColorScale.Count; keyIdx++)
            {
                // The first key at or after rep ends the interval, and the key before it starts it
                // (white at time 0 for the first key); red at 0.5 and blue at 1 with rep 0.75 give
                // mod 0.5. Past the last key the color stays white.
                if (D.ColorScale[keyIdx].Time >= rep)
                {
                    float tipTime = 0f;
                    var start = Colors.White;
                    if (keyIdx > 0)
                    {
                        (tipTime, start) = D.ColorScale[keyIdx - 1];
                    }
                    var (tailTime, end) = D.ColorScale[keyIdx];
                    float mod = tailTime != 0 ? (rep - tipTime) / (tailTime - tipTime) : 1f;
                    c = start.Lerp(end, mod);
                    if (blend)
                    {
                        break; // Do not normalize alpha.
                    }
                    // Styles other than alpha blend ignore the keys' alpha and keep it at 1.
                    c.A = 1f;
                    break;
                }
            }
        }
        c.R *= p.ColorMult.X;
        c.G *= p.ColorMult.Y;
        c.B *= p.ColorMult.Z;

        float time = p.Time;
        // Fade-out is skipped when it would start exactly at the end of life, where the division
        // below would be by zero; fade-out takes precedence when both fades apply.
        bool fadingOut = D.FadeOut && time > D.FadeOutStart &&
                         !(p.MaxLifetime == D.FadeOutStart);
        if (fadingOut || (D.FadeIn && time < D.FadeInEnd && D.FadeInEnd != 0f))
        {
            float delta;
            Vector4 f;
            if (fadingOut)
            {
                // delta runs from 0 at FadeOutStart to 1 at death, so start 1, lifetime 3 and age
                // 2 give 0.5; fade-in's delta runs from 1 at age 0 down to 0 at FadeInEnd.
                delta = (time - D.FadeOutStart) / (p.MaxLifetime - D.FadeOutStart);
                f = D.FadeOutFactor;
            }
            else
            {
                delta = (D.FadeInEnd - time) / D.FadeInEnd;
                f = D.FadeInFactor;
            }
            if (D.Draw == "PTDS_Modulated")
            {
                // Modulated particles are replaced by mid-grey, with alpha reduced by delta times
                // the factor's W.
                c = new Color(0.5f, 0.5f, 0.5f, 1.0f - (delta * f.W));
            }
            else if (blend)
            {
                c.A = Mathf.Clamp(c.A - (delta * f.W), 0f, 1f);
            }
            else
            {
                // Other styles subtract delta times each factor component from the matching
                // channel, clamped to 0..1.
                c = new Color(
                    Mathf.Clamp(c.R - delta * f.X, 0f, 1f),
                    Mathf.Clamp(c.G - delta * f.Y, 0f, 1f),
                    Mathf.Clamp(c.B - delta * f.Z, 0f, 1f),
                    Mathf.Clamp(c.A - delta * f.W, 0f, 1f));
            }
        }

        // Uniform opacity over the authored color and fade: alpha-blended, modulated and
        // alpha-modulated emitters scale the A channel, the others scale their color toward black.
        float opacity = float.IsNaN(OpacityOverride) ? D.Opacity : OpacityOverride;
        // PTDS_Regular is never dimmed, and an opacity of 1 or more changes nothing.
        if (opacity < 1f && D.Draw != "PTDS_Regular")
        {
            if (blend || D.Draw == "PTDS_Modulated" || D.Draw == "PTDS_AlphaModulate_MightNotFogCorrectly")
            {
                c.A *= opacity;
            }
            else
            {
                c.R *= opacity;
                c.G *= opacity;
                c.B *= opacity;
            }
        }
        return c;
    }

    /// <summary>
    /// Packs the live particles into the first MultiMesh instances in pool order, so that the
    /// visible count cuts off the rest. toLocal maps positions into the node's space. camRight,
    /// camUp and camPos orient the sprites. ownerRot turns the projection normal.
    /// </summary>
    public void Render(Transform3D toLocal, Vector3 camRight, Vector3 camUp, Vector3 camPos,
                       Basis ownerRot, bool placed = false)
    {
        if (D.Beam || D.Spark)
        {
            // Beams/sparks follow the anchor through the node transform; particle
            // positions stay local. Rotation pivots around the anchor.
            RenderLines(toLocal, camPos);
            return;
        }
        var mm = ((MultiMeshInstance3D)Node).Multimesh;
        // `placed` forces the owner-rotated normal regardless of the rotation source.
        _normal = (D.RotFrom == "PTRS_Actor") | placed ? ownerRot * D.ProjNormal : D.ProjNormal;
        int visible = 0;
        // Camera-facing axis from the camera basis, used as the spin axis for camera-aligned
        // sprites.
        Vector3 projFront = camRight.Cross(camUp).Normalized();
        for (int i = 0; i < _active && i < _p.Length; i++)
        {
            ref var p = ref _p[i];
            if (!p.Active)
            {
                continue;
            }
            var basis = D.Mesh ? MeshBasis(ref p) : SpriteBasis(ref p, camRight, camUp, projFront, camPos);
            var xform = toLocal * new Transform3D(basis, p.Location);
            mm.SetInstanceTransform(visible, xform);
            mm.SetInstanceColor(visible, Fx.Linear(p.Color));
            // Mesh particles get the full-texture rectangle (offset 0, scale 1); sprites get their
            // sub-image rectangle.
            mm.SetInstanceCustomData(visible, D.Mesh ? new Color(0f, 0f, 1f, 1f) : UvRect(ref p));
            visible++;
        }
        // Parked particle transforms hold stale values; Godot explicitly notes setting
        // visible_instance_count does not hide those instances automatically.
        mm.VisibleInstanceCount = visible;
    }

    /// <summary>Builds the spark line segments or the beam ribbons, computed in world space
    /// then mapped by <paramref name="toLocal"/>.</summary>
    private void RenderLines(Transform3D toLocal, Vector3 viewPos)
    {
        // Geometry is rebuilt from scratch every frame; with no live particle the mesh stays
        // empty.
        var im = (ImmediateMesh)((MeshInstance3D)Node).Mesh;
        im.ClearSurfaces();

        bool any = false;
        for (int i = 0; i < _active && i < _p.Length; i++)
        {
            if (_p[i].Active)
            {
                any = true;
                break;
            }
        }
        if (!any)
        {
            return;
        }

        if (D.Spark)
        {
            im.SurfaceBegin(Mesh.PrimitiveType.Lines);
            // Each spark is drawn as Segments line pieces trailing back in time from its age, each
            // SegmentTime long and clamped so the tail never reaches before birth. Positions are
            // recomputed from the start point, start velocity and Accel, and V steps by
            // 1/Segments.
            float vfrac = 1.0f / D.Segments;
            for (int i = 0; i < _active && i < _p.Length; i++)
            {
                ref var p = ref _p[i];
                if (!p.Active)
                {
                    continue;
                }
                var c = Fx.Linear(p.Color);
                for (int k = 0; k < D.Segments; k++)
                {
                    float t0 = MathF.Max(0.0f, p.Time - k * p.SegmentTime);
                    float t1 = MathF.Max(0.0f, p.Time - (k + 1) * p.SegmentTime);
                    im.SurfaceSetColor(c);
                    im.SurfaceSetUV(new Vector2(0.0f, vfrac * k));
                    im.SurfaceAddVertex(toLocal * (p.SparkStart + p.SparkVelocity * t0 + D.Accel * t0 * t0));
                    im.SurfaceSetColor(c);
                    im.SurfaceSetUV(new Vector2(1.0f, vfrac * k));
                    im.SurfaceAddVertex(toLocal * (p.SparkStart + p.SparkVelocity * t1 + D.Accel * t1 * t1));
                }
            }
            im.SurfaceEnd();
            return;
        }

        // DynNoiseTime throttles how often dynamic noise is added to the points.
        int remap = 1;
        // remap counts whole DynNoiseTime periods and keeps the remainder, so 0.25 s with a period
        // of 0.1 gives remap 2 and leaves 0.05. A non-positive period keeps remap at 1, adding
        // noise every frame.
        float dyn = Fx.Rand(D.DynNoiseTime);
        if (dyn > 0.0f)
        {
            remap = (int)(_dynNoiseTime / dyn);
            _dynNoiseTime %= dyn;
        }

        int split = D.HFPoints;
        // One half-width vector per HF point, reused for every particle and sheet.
        var workspace = new Vector3[split];
        im.SurfaceBegin(Mesh.PrimitiveType.Triangles);
        for (int i = 0; i < _active && i < _p.Length; i++)
        {
            ref var p = ref _p[i];
            if (!p.Active)
            {
                continue;
            }
            var c = Fx.Linear(p.Color);
            void V(Vector3 pos, float uu, float vv)
            {
                im.SurfaceSetColor(c);
                im.SurfaceSetUV(new Vector2(uu, vv));
                im.SurfaceAddVertex(toLocal * pos);
            }

            int baseHF = i * split;
            for (int sheet = 0; sheet < D.Sheets; sheet++)
            {
                // Seeding up as the mirror of point 1 through point 0 makes the first segment
                // direction equal to point 1 minus point 0.
                var up = 2 * _hf[baseHF] - _hf[baseHF + 1];
                for (int j = 0; j < split; j++)
                {
                    if (remap != 0 && j > D.DynNoisePoints.Item1 && j < D.DynNoisePoints.Item2)
                    {
                        // Dynamic noise goes only to points strictly inside DynNoisePoints and
                        // stays in _hf, so the beam keeps drifting; it is applied once per sheet.
                        _hf[baseHF + j] += remap * D.DynNoise.Rand();
                    }
                    var segUp = _hf[baseHF + j] - up;
                    // Perpendicular to the segment and to the line from the viewer, so each ribbon
                    // faces the camera; extra sheets turn about the segment by sheet times
                    // 32768/Sheets (integer division) units of π/32768 radians.
                    var dw = segUp.Cross(up - viewPos).Normalized();
                    if (sheet > 0 && segUp != Vector3.Zero)
                    {
                        // Rotate other instances by 120*x, 240*x, ... around the segment.
                        dw = dw.Rotated(segUp.Normalized(), sheet * (32768 / D.Sheets) * (MathF.PI / 32768f));
                    }
                    // Half-width is Size.X, so the ribbon is 2*Size.X wide.
                    workspace[j] = dw * p.Size.X;
                    up = _hf[baseHF + j];
                }

                for (int j = 0; j < split - 1; j++)
                {
                    var vt = _hf[baseHF + j] + workspace[j];
                    var vb = _hf[baseHF + j] - workspace[j];
                    var vt2 = _hf[baseHF + j + 1] + workspace[j + 1];
                    var vb2 = _hf[baseHF + j + 1] - workspace[j + 1];
                    float bu = _hfT[baseHF + j] * D.BeamUScale, bu2 = _hfT[baseHF + j + 1] * D.BeamUScale;
                    // Two triangles per segment, with the top edge at V 0, the bottom edge at
                    // BeamVScale, and U equal to the point's beam fraction times BeamUScale.
                    V(vt, bu, 0f); V(vb, bu, D.BeamVScale); V(vt2, bu2, 0f);
                    V(vb, bu, D.BeamVScale); V(vb2, bu2, D.BeamVScale); V(vt2, bu2, 0f);
                }
            }
        }
        im.SurfaceEnd();
    }

    /// <summary>
    /// Scales by Size and, with Spin on, rotates by the spin angle at the current age, passing Y
    /// and X to Fx.RotBasis swapped.
    /// </summary>
    private Basis MeshBasis(ref FxParticle p)
    {
        var basis = Basis.FromScale(p.Size);
        if (!D.Spin)
        {
            return basis;
        }
        var spin = p.StartSpin + p.Time * p.SpinsPerSec;
        return Fx.RotBasis(new Vector3(spin.Y, spin.X, spin.Z)) * basis;
    }

    /// <summary>Orients a sprite particle from its facing mode: camera-aligned, along its
    /// movement, or along the projection normal.</summary>
    private Basis SpriteBasis(ref FxParticle p, Vector3 projRight, Vector3 projUp, Vector3 projFront, Vector3 viewPos)
    {
        Vector3 a, b;
        var facing = projFront;
        Vector3 side;
        var outComp = Vector3.Zero;
        // side is the sprite's main axis: the projection normal for PTDU_Normal, otherwise the
        // direction moved since last frame, which is zero for a particle that has not moved.
        if (D.DirAs == "PTDU_Normal")
        {
            side = _normal;
        }
        else
        {
            side = (p.Location - p.OldLocation).Normalized();
            if (D.DirAs != "PTDU_Forward")
            {
                bool camSidePrimary = D.DirAs is "PTDU_UpAndNormal" or "PTDU_RightAndNormal";
                // outComp is perpendicular to side and to either the fixed projection normal or
                // the view ray to the particle.
                outComp = camSidePrimary ? side.Cross(D.ProjNormal).Normalized() : side.Cross(p.Location - viewPos).Normalized();
            }
        }

        switch (D.DirAs)
        {
            case "PTDU_Scale":
                a = projUp * p.Size.Y;
                b = projRight * p.Size.X;
                break;
            case "PTDU_Up":
            case "PTDU_UpAndNormal":
                a = side * p.Size.Y;
                // The width never drops below 0.0012 per unit of view distance, which is 0.12 at
                // 100 units.
                b = outComp * Mathf.Max(p.Size.X, p.Location.DistanceTo(viewPos) * MinPixelWidth);
                break;
            case "PTDU_Right":
            case "PTDU_RightAndNormal":
                a = outComp * p.Size.Y;
                b = side * p.Size.X;
                break;
            case "PTDU_Forward":
            case "PTDU_Normal":
                // For Forward and Normal the quad lies in the plane perpendicular to side, and
                // spin turns about side instead of the camera axis.
                a = side.Cross(Fx.NonParallel(side)).Normalized() * p.Size.Y;
                b = side.Cross(a).Normalized() * p.Size.X;
                facing = side;
                break;
            default:
                // Camera-aligned and square, with Size.X used for both edges.
                a = projUp * p.Size.X;
                b = projRight * p.Size.X;
                break;
        }

        if (D.Spin)
        {
            // Spin is wrapped to 0..65535, negative rates count down from 65535, and the result
            // becomes radians at π/32768 per unit.
            double spin = p.SpinsPerSec.X < 0
                ? 65535 - (Mathf.RoundToInt(p.StartSpin.X + (p.Time * -p.SpinsPerSec.X)) & 65535)
                : Mathf.RoundToInt(p.StartSpin.X + (p.Time * p.SpinsPerSec.X)) & 65535;
            if (facing != Vector3.Zero)
            {
                const float t = MathF.PI / 32768f;
                a = a.Rotated(facing.Normalized(), (float)spin * t);
                b = b.Rotated(facing.Normalized(), (float)spin * t);
            }
        }
        var up = b.Cross(a);
        up = up.LengthSquared() > 1e-8f ? up.Normalized() : Vector3.Zero;
        // Columns are width b, height a and their normalized cross product, which is zero for a
        // degenerate quad.
        return new Basis(b, a, up);
    }

    /// <summary>Custom data for sub-uv animation (CUSTOM0.xy = uv offset, CUSTOM0.zw = uv scale).</summary>
    private Color UvRect(ref FxParticle p)
    {
        // Without a sub-image grid the whole texture is used.
        if (D.USub <= 0 || D.VSub <= 0)
        {
            return new Color(0f, 0f, 1f, 1f); // Full texture.
        }
        float usi = 1f / D.USub, vsi = 1f / D.VSub;
        int sub = p.Subdivision;
        if (sub == -1) // Particle decides.
        {
            if (p.MaxLifetime <= 0)
            {
                return new Color(0f, 0f, 1f, 1f);
            }
            float perc = Mathf.Clamp(p.Time / p.MaxLifetime, 0f, 1f);
            int matMax = D.USub * D.VSub;
            if (D.UseSubScale)
            {
                int i = 0;
                for (; i < D.SubScale.Count; i++)
                {
                    // The frame is the index of the first threshold at or above the life fraction,
                    // so thresholds 0.2, 0.5, 1 with life 0.3 give frame 1.
                    if (perc <= D.SubScale[i])
                    {
                        break;
                    }
                }
                sub = i;
            }
            else if (D.SubEnd != 0)
            {
                // With SubEnd set, the frame steps from SubStart toward SubEnd over the lifetime;
                // otherwise it runs through all USub*VSub frames.
                sub = Mathf.FloorToInt(perc * Mathf.Max(1, D.SubEnd - D.SubStart)) + D.SubStart;
            }
            else
            {
                sub = Mathf.FloorToInt(perc * matMax);
            }
            sub = Mathf.Clamp(sub, 0, matMax - 1);
        }
        // Frames advance down a column first: USub 4, VSub 2 and frame 5 give v = 0.5 and u = 0.5,
        // so the rectangle is (0.5, 0.5, 0.25, 0.5); Min keeps the rectangle inside the texture.
        float v = (sub % D.VSub) * vsi, u = (sub / D.VSub) * usi;
        return new Color(u, v, Mathf.Min(u + usi, 1f) - u, Mathf.Min(v + vsi, 1f) - v);
    }
}
