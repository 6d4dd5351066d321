using System;
using System.Collections.Generic;
using Godot;
using RO2.UI;

namespace RO2.Fx;

// One effect instance - a stack of emitters, optionally following a pawn or flying to a
// target, killed after `duration` or when its loop ends
public partial class FxEffect : Node3D
{
    /// <summary>
    /// Missing-mesh emitters are skipped, so an index here can differ from the class's emitter
    /// list.
    /// </summary>
    private readonly List<FxEmitter> _emitters = new();
    private FxInfo? _info;
    private FxBody? _follow;
    private FxBody? _target;
    private Skeleton3D? _skeleton;
    private int _bone      = -1;
    private float _age;
    private float _maxAge;
    private float _speed;
    private bool _softKill;
    private Action? _arrived;

    // AddTo place impacts ride on their body; followers don't
    public bool PlacedOnMap;

    // New emitters wait for the kill (the loop-ending particle finish)
    public bool KillPending { get; private set; }

    // The body this effect is about - damage numbers get it so a scripted hit (no actor on the
    // screen) can still number to the right target
    public FxBody? HitTarget { get; set; }

    internal FxEmitter? Emitter(int i) => i >= 0 && i < _emitters.Count ? _emitters[i] : null; // UParticleSystemComponent::GetEmitterInstance

    public Vector3 UeLocation => Position;

    public Basis UeRotation => Transform.Basis.Orthonormalized();

    // -- Spawn -----------------------------------------------------------

    // Effect table row -> effect; the sound waits until the effect is in the tree
    private static FxEffect? FromTable(string id, Node3D mapRoot, out FxInfo? info, bool silent = false)
    {
        info = FxLibrary.Effect(id);
        // Null when the id is unknown or its class is not registered.
        if (info == null || !FxLibrary.HasClass(info.Class)) { return null; }
        var fx = Create(info.Class, mapRoot);
        fx._info = info;
        if (info.Sound > 0 && !silent)
        {
            var sound = info.Sound;
            // Deferred so the caller can place the effect first. Skipped if the effect was freed
            // or left the tree meanwhile.
            Callable.From(() =>
            {
                if (IsInstanceValid(fx) && fx.IsInsideTree()) { RoUi.PlaySound3D(fx, sound); }
            }).CallDeferred();
        }
        fx._softKill = info.SoftKill;
        // Duration wins. A looping effect without one lives until killed; anything else is capped
        // at 15 s.
        fx._maxAge = info.Duration > 0 ? info.Duration : info.Loop ? 0 : 15f;
        return fx;
    }

    // On a body - followers keep following (unless attach is false), the rest stay where they started
    public static FxEffect? Spawn(string id, Node3D mapRoot, FxBody owner, bool silent = false, bool attach = true)
    {
        var fx = FromTable(id, mapRoot, out var info, silent);
        if (fx == null || info == null) { return null; }
        fx.HitTarget = owner;
        fx._follow = owner;
        fx.UseBone(owner, info);
        // Placed once before detaching, so an unattached effect still starts on the body.
        fx.Place();
        if (!info.Attach || !attach) { fx._follow = null; }
        return fx;
    }

    // At a map location
    public static FxEffect? SpawnAt(string id, Node3D mapRoot, Vector3 location, float yaw)
    {
        var fx = FromTable(id, mapRoot, out _);
        if (fx == null) { return null; }
        fx.Transform = new Transform3D(Fx.RotBasis(new Vector3(0, yaw, 0)), location);
        return fx;
    }

    // A hit - on the target's side facing the attacker, or on its bone
    public static FxEffect? SpawnDamage(string id, Node3D mapRoot, FxBody target, FxBody attacker)
    {
        var fx = FromTable(id, mapRoot, out var info);
        if (fx == null || info == null) { return null; }
        fx.HitTarget = target;
        if (info.Attach || info.Bone != "")
        {
            fx._follow = target;
            fx.UseBone(target, info);
            fx.Place();
            if (!info.Attach) { fx._follow = null; }
            return fx;
        }
        var dir = target.Center - attacker.Center;
        dir.Z = 0;
        // If both bodies share the same XY, fall back to Right instead of normalizing a zero
        // vector.
        dir = dir.LengthSquared() > 0.0001f ? dir.Normalized() : Vector3.Right;
        // Pulled half the radius toward the attacker; a radius of 40 moves it 20 units.
        var location = target.Center + info.Offset - dir * (target.Radius / 2);
        location.Z = info.Ground ? target.Center.Z - target.Height + info.Offset.Z
            : location.Z + target.Height * info.ZCenter;
        fx.Transform = new Transform3D(Fx.RotBasis(Fx.Rotation(dir) + info.Rot), location);
        return fx;
    }

    // A missile from owner to target - a negative speed flies the other way
    public static FxEffect? SpawnBlow(string id, Node3D mapRoot, FxBody owner, FxBody target, Action arrived)
    {
        var fx = FromTable(id, mapRoot, out var info);
        if (fx == null || info == null) { return null; }
        // After the swap, both the flight and HitTarget go to the original owner.
        if (info.Speed < 0) { (owner, target) = (target, owner); }
        // A speed of 0 defaults to 1500 units per second.
        fx._speed = info.Speed == 0 ? 1500f : Mathf.Abs(info.Speed);
        fx._arrived = arrived;
        // A missile times out after 10 s. _Process then calls Arrive, so the callback still fires.
        fx._maxAge = 10f;
        var location = owner.Center + info.Offset;
        location.Z = info.Ground ? owner.Center.Z - owner.Height + info.Offset.Z
            : location.Z + owner.Height * info.ZCenter;
        fx.Transform = new Transform3D(Fx.RotBasis(Fx.Rotation(target.Center - location) + info.Rot), location);
        if (info.Bone != "" && !info.Attach)
        {
            fx._follow = owner;
            fx.UseBone(owner, info);
            fx.Place();
            fx._follow = null;
        }
        fx._target = target;
        fx.HitTarget = target;
        return fx;
    }

    private void UseBone(FxBody owner, FxInfo info)
    {
        if (info.Bone == "") { return; }
        // Reads the actor's "skeleton" property. Without one, placement uses the body's
        // dimensions.
        var skeleton = owner.Node.Get("skeleton").As<Skeleton3D>();
        if (skeleton == null) { return; }
        _skeleton = skeleton;
        // FindBone returns -1 for an unknown bone, and Place then falls back to the body.
        _bone = skeleton.FindBone(info.Bone);
    }

    // -- Build -----------------------------------------------------------

    // UParticleSystemComponent::CreateParticleInstances + UParticleSystemComponent::Init; a missing mesh kills an emitter
    public static FxEffect Create(string cls, Node3D mapRoot, Vector3 location = default, float yaw = 0)
    {
        var fx = new FxEffect
        {
            Name = cls.GetExtension(),
            Position = location,
            Basis = Fx.RotBasis(new Vector3(0, yaw, 0))
        };
        // Name is the text after the class name's last dot.
        mapRoot.AddChild(fx);
        foreach (var (_, def) in FxLibrary.Emitters(cls))
        {
            // UMeshParticleInstanceVertexFactory - meshes take their factory's blend (the flame)
            var mesh = FxLibrary.Quad as Mesh;
            Material material;
            if (def.Mesh)
            {
                mesh = FxLibrary.StaticMesh(def.StaticMesh, out var mats);
                if (mesh == null) { continue; }
                var (texture, blend) = mats.Length > 0 ? mats[0] : ("", 0);
                material = FxLibrary.ParticleMaterial(def.UseMeshBlend ? FxLibrary.DrawOfBlend(blend) : def.Draw, texture, true, true);
            }
            else
            {
                // Beams and sparks keep their vertex UV, so instanced cropping is off.
                material = FxLibrary.ParticleMaterial(def.Draw, def.Texture, true, !def.Beam && !def.Spark);
            }
            var emitter = new FxEmitter(def, mesh, material);
            fx._emitters.Add(emitter);
            fx.AddChild(emitter.Node);
        }
        return fx;
    }

    // A soft kill waits for the loop to end; anything else goes at once
    public void Kill()
    {
        // Only marks the effect; _Process frees it once every emitter is dead.
        if (_softKill)
        {
            KillPending = true;
            return;
        }
        QueueFree();
    }

    // -- Tick ------------------------------------------------------------

    // UParticleSystemComponent::Tick - bone position, placement yaw, age limit
    private void Place()
    {
        var body = _follow;
        if (body == null || !body.Valid || _info == null) { return; }
        if (_skeleton != null && _bone >= 0 && IsInstanceValid(_skeleton))
        {
            // UMeshComponent::GetSocketTransform - the bone in the parent's space
            var world = GetParent<Node3D>().GlobalTransform.AffineInverse() * _skeleton.GlobalTransform
                        * _skeleton.GetBoneGlobalPose(_bone);
            // undo any scale on the attach path so the effect doesn't inherit a 2.2x pawn
            var basis = world.Basis.Orthonormalized();
            // The offset is rotated by the bone's basis, so it follows the bone's orientation.
            Transform = new Transform3D(basis * Fx.RotBasis(_info.Rot), world.Origin + basis * _info.Offset);
            return;
        }
        var location = body.Center + _info.Offset;
        location.Z = _info.Ground ? body.Center.Z - body.Height + _info.Offset.Z
            : location.Z + body.Height * _info.ZCenter;
        Transform = new Transform3D(Fx.RotBasis(new Vector3(_info.Rot.X, body.Yaw + _info.Rot.Y, _info.Rot.Z)),
            location);
    }

    // FLYING: EasyMove(Location, Target, dt*Velocity)
    private void Fly(float dt)
    {
        if (_target == null) { return; }
        if (!_target.Valid)
        {
            Arrive();
            return;
        }
        var to = _target.Center - Position;
        // Snaps to the target when this frame's step would reach or pass it.
        if (to.Length() <= dt * _speed)
        {
            Position = _target.Center;
            Arrive();
            return;
        }
        to = to.Normalized();
        Transform = new Transform3D(Fx.RotBasis(Fx.Rotation(to)), Position + to * dt * _speed);
    }

    private void Arrive()
    {
        _target = null;
        _arrived?.Invoke();
        _arrived = null;
        Kill();
    }

    // -- Render ----------------------------------------------------------

    // Age, attaching, flying, spawning, drawing
    // UParticleSystemComponent::Tick killed it after maxes Duration - animation particles carry one
    // without quite being forever
    // UParticleSystemComponent::FinalizeTickComponent then DeactivateImmediate - every emitter already
    // on its last frame frees the effect; a looper waits for CalculOverallParticleCount
    public override void _Process(double delta)
    {
        // Capped at 0.1 s so a frame hitch does not jump particles forward.
        var dt = Mathf.Min((float)delta, 0.1f);
        _age += dt;
        if (_maxAge > 0 && _age > _maxAge && !KillPending)
        {
            // A missile that timed out still reports arrival before being killed.
            if (_target != null) { Arrive(); }
            // Forced soft, so live particles finish instead of vanishing.
            _softKill = true;
            Kill();
        }
        Place();
        Fly(dt);
        // Arrive or Kill may already have queued the free, so emitters are not ticked.
        if (IsQueuedForDeletion()) { return; }
        var allDead = true;
        foreach (var emitter in _emitters)
        {
            emitter.Tick(dt, this);
            allDead &= emitter.AllDead;
        }
        // Also held while flying, and for a loop until a kill is pending.
        if (allDead && _target == null && (_info?.Loop != true || KillPending))
        {
            QueueFree();
            return;
        }
        Render();
    }

    private void Render()
    {
        var camera = GetViewport().GetCamera3D();
        var parent = GetParent<Node3D>();
        if (camera == null || parent == null) { return; }
        // Camera transform in the parent's space, which is the space Transform uses.
        var toWorld = parent.GlobalTransform.AffineInverse() * camera.GlobalTransform;
        var camRight = toWorld.Basis.X.Normalized();
        var camUp = toWorld.Basis.Y.Normalized();
        var toEffect = Transform.AffineInverse();
        var local = toEffect * toWorld;
        var relRight = local.Basis.X.Normalized();
        var relUp = local.Basis.Y.Normalized();
        foreach (var emitter in _emitters)
        {
            // Relative emitters get the camera in effect space; the rest get it in parent space.
            if (emitter.Relative) { emitter.Render(Transform3D.Identity, relRight, relUp, local.Origin, UeRotation, false); }
            else { emitter.Render(toEffect, camRight, camUp, toWorld.Origin, UeRotation, PlacedOnMap); }
        }
    }
}
