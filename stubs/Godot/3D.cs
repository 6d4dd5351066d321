// Stand-in for the Godot 4 engine's C# API (GodotSharp): the 3D nodes, meshes, materials, animation, physics and sound: they hold their values and draw, play or cast nothing.
// Written from the calls that the project's code makes; it does not render.
namespace Godot;

public partial class AnimatableBody3D : StaticBody3D
{
    public AnimatableBody3D() { }
    public bool SyncToPhysics { get; set; }
}
public partial class Animation : Resource
{
    public enum LoopModeEnum : long
    {
        Linear = 1,
    }
    public float Length { get; set; }
    public Animation.LoopModeEnum LoopMode { get; set; }
}
public partial class AnimationMixer : Node
{
    public new partial class SignalName : Node.SignalName
    {
        public static readonly StringName AnimationFinished = "animation_finished";
    }
    public Animation GetAnimation(StringName name) => default; /*TODO*/
    public string[] GetAnimationList() => default; /*TODO*/
    public bool HasAnimation(StringName name) => default; /*TODO*/
}
public partial class AnimationPlayer : AnimationMixer
{
    public void Pause() { } /*TODO*/
    public void Play(StringName name = null, double customBlend = -1, float customSpeed = 1f, bool fromEnd = false) { } /*TODO*/
    public void Queue(StringName name) { } /*TODO*/
    public void Seek(double seconds, bool update) { } /*TODO*/
    public string CurrentAnimation { get; set; }
    public double CurrentAnimationLength { get; internal set; }
    public double CurrentAnimationPosition { get; internal set; }
    public float SpeedScale { get; set; }
}
public partial class ArrayMesh : Mesh
{
    public ArrayMesh() { }
    public void AddSurfaceFromArrays(Mesh.PrimitiveType primitive, Collections.Array arrays) { } /*TODO*/
    public string SurfaceGetName(int surfIdx) => default; /*TODO*/
    public void SurfaceSetName(int surfIdx, string name) { } /*TODO*/
}
public static partial class AudioServer
{
    public static void AddBus() { } /*TODO*/
    public static int GetBusIndex(StringName busName) => default; /*TODO*/
    public static void SetBusMute(int busIdx, bool enable) { } /*TODO*/
    public static void SetBusName(int busIdx, string name) { } /*TODO*/
    public static void SetBusSend(int busIdx, StringName send) { } /*TODO*/
    public static void SetBusVolumeDb(int busIdx, float volumeDb) { } /*TODO*/
    public static int BusCount { get; set; }
}
public partial class AudioStream : Resource
{
}
public partial class AudioStreamOggVorbis : AudioStream
{
    public static AudioStreamOggVorbis LoadFromFile(string path) => default; /*TODO*/
    public bool Loop { get; set; }
}
public partial class AudioStreamPlayer : Node
{
    public AudioStreamPlayer() { }
    public void Play() { } /*TODO*/
    public void Stop() { } /*TODO*/
    public StringName Bus { get; set; }
    public AudioStream Stream { get; set; }
    public bool StreamPaused { get; set; }
}
public partial class BaseMaterial3D : Material
{
    public enum BillboardModeEnum : long
    {
        Enabled = 1,
    }
    public enum BlendModeEnum : long
    {
        Add = 1,
    }
    public enum CullModeEnum : long
    {
        Front = 1,
        Disabled = 2,
    }
    public enum DepthDrawModeEnum : long
    {
        Disabled = 2,
    }
    public enum ShadingModeEnum : long
    {
        Unshaded = 0,
    }
    public enum TextureFilterEnum : long
    {
        Nearest = 0,
    }
    public enum TransparencyEnum : long
    {
        Alpha = 1,
    }
    public Color AlbedoColor { get; set; }
    public Texture2D AlbedoTexture { get; set; }
    public BaseMaterial3D.BillboardModeEnum BillboardMode { get; set; }
    public BaseMaterial3D.BlendModeEnum BlendMode { get; set; }
    public BaseMaterial3D.CullModeEnum CullMode { get; set; }
    public BaseMaterial3D.DepthDrawModeEnum DepthDrawMode { get; set; }
    public bool NoDepthTest { get; set; }
    public BaseMaterial3D.ShadingModeEnum ShadingMode { get; set; }
    public BaseMaterial3D.TransparencyEnum Transparency { get; set; }
}
public partial class BoneAttachment3D : Node3D
{
    public string BoneName { get; set; }
}
public partial class BoxMesh : PrimitiveMesh
{
    public BoxMesh() { }
    public Vector3 Size { get; set; }
}
public partial class Camera3D : Node3D
{
    public enum ProjectionType : long
    {
        Orthogonal = 1,
    }
    public Camera3D() { }
    public bool IsPositionBehind(Vector3 worldPoint) => default; /*TODO*/
    public Vector2 UnprojectPosition(Vector3 worldPoint) => default; /*TODO*/
    public uint CullMask { get; set; }
    public bool Current { get; set; }
    public Environment Environment { get; set; }
    public float Far { get; set; }
    public float Fov { get; set; }
    public float Near { get; set; }
    public Camera3D.ProjectionType Projection { get; set; }
}
public partial class CollisionObject3D : Node3D
{
    public uint CollisionLayer { get; set; }
    public uint CollisionMask { get; set; }
}
public partial class CollisionShape3D : Node3D
{
    public CollisionShape3D() { }
    public Shape3D Shape { get; set; }
}
public partial class ConcavePolygonShape3D : Shape3D
{
    public ConcavePolygonShape3D() { }
    public void SetFaces(Vector3[] faces) { } /*TODO*/
    public void SetFaces(System.ReadOnlySpan<Vector3> faces) { } /*TODO*/
    public bool BackfaceCollision { get; set; }
}
public partial class DirectionalLight3D : Light3D
{
    public DirectionalLight3D() { }
}
public partial class Environment : Resource
{
    public enum AmbientSource : long
    {
        Color = 2,
    }
    public enum BGMode : long
    {
        ClearColor = 0,
        Color = 1,
    }
    public enum FogModeEnum : long
    {
        Exponential = 0,
    }
    public Environment() { }
    public float AdjustmentBrightness { get; set; }
    public bool AdjustmentEnabled { get; set; }
    public Color AmbientLightColor { get; set; }
    public float AmbientLightEnergy { get; set; }
    public Environment.AmbientSource AmbientLightSource { get; set; }
    public Color BackgroundColor { get; set; }
    public Environment.BGMode BackgroundMode { get; set; }
}
public partial class GeometryInstance3D : VisualInstance3D
{
    public enum ShadowCastingSetting : long
    {
        Off = 0,
        On = 1,
    }
    public GeometryInstance3D.ShadowCastingSetting CastShadow { get; set; }
    public Aabb CustomAabb { get; set; }
    public Material MaterialOverlay { get; set; }
    public Material MaterialOverride { get; set; }
    public float VisibilityRangeEnd { get; set; }
}
public partial class ImmediateMesh : Mesh
{
    public ImmediateMesh() { }
    public void ClearSurfaces() { } /*TODO*/
    public void SurfaceAddVertex(Vector3 vertex) { } /*TODO*/
    public void SurfaceBegin(Mesh.PrimitiveType primitive) { } /*TODO*/
    public void SurfaceEnd() { } /*TODO*/
    public void SurfaceSetColor(Color color) { } /*TODO*/
    public void SurfaceSetUV(Vector2 uV) { } /*TODO*/
}
public partial class Label3D : GeometryInstance3D
{
    public Label3D() { }
    public TextServer.AutowrapMode AutowrapMode { get; set; }
    public BaseMaterial3D.BillboardModeEnum Billboard { get; set; }
    public bool FixedSize { get; set; }
    public int FontSize { get; set; }
    public Color Modulate { get; set; }
    public bool NoDepthTest { get; set; }
    public Vector2 Offset { get; set; }
    public Color OutlineModulate { get; set; }
    public int OutlineSize { get; set; }
    public float PixelSize { get; set; }
    public string Text { get; set; }
    public float Width { get; set; }
}
public partial class Light3D : VisualInstance3D
{
    public float LightEnergy { get; set; }
}
public partial class LookAtModifier3D : SkeletonModifier3D
{
    public LookAtModifier3D() { }
    public string BoneName { get; set; }
    public SkeletonModifier3D.BoneAxis ForwardAxis { get; set; }
    public Vector3.Axis PrimaryRotationAxis { get; set; }
    public bool UseAngleLimitation { get; set; }
}
public partial class Material : Resource
{
    public int RenderPriority { get; set; }
}
public partial class Mesh : Resource
{
    public enum ArrayType : long
    {
        Vertex = 0,
        Normal = 1,
        TexUV = 4,
        Index = 12,
        Max = 13,
    }
    public enum PrimitiveType : long
    {
        Lines = 1,
        Triangles = 3,
    }
    public TriangleMesh GenerateTriangleMesh() => default; /*TODO*/
    public Aabb GetAabb() => default; /*TODO*/
    public int GetSurfaceCount() => default; /*TODO*/
    public Collections.Array SurfaceGetArrays(int surfIdx) => default; /*TODO*/
}
public partial class MeshInstance3D : GeometryInstance3D
{
    public MeshInstance3D() { }
    public Material GetActiveMaterial(int surface) => default; /*TODO*/
    public Mesh Mesh { get; set; }
}
public partial class MultiMesh : Resource
{
    public enum TransformFormatEnum : long
    {
        Transform3D = 1,
    }
    public MultiMesh() { }
    public void SetInstanceColor(int instance, Color color) { } /*TODO*/
    public void SetInstanceCustomData(int instance, Color customData) { } /*TODO*/
    public void SetInstanceTransform(int instance, Transform3D transform) { } /*TODO*/
    public int InstanceCount { get; set; }
    public Mesh Mesh { get; set; }
    public MultiMesh.TransformFormatEnum TransformFormat { get; set; }
    public bool UseColors { get; set; }
    public bool UseCustomData { get; set; }
    public int VisibleInstanceCount { get; set; }
}
public partial class MultiMeshInstance3D : GeometryInstance3D
{
    public MultiMeshInstance3D() { }
    public MultiMesh Multimesh { get; set; }
}
public partial class Node3D : Node
{
    public new partial class SignalName : Node.SignalName
    {
    }
    public partial class MethodName
    {
        public static readonly StringName SetVisible = "set_visible";
    }
    public Node3D() { }
    public World3D GetWorld3D() => default; /*TODO*/
    public void LookAtFromPosition(Vector3 position, Vector3 target, Vector3? up) { } /*TODO*/
    public void RotateY(float angle) { } /*TODO*/
    public Basis Basis { get; set; }
    public Vector3 GlobalPosition { get; set; }
    public Transform3D GlobalTransform { get; set; }
    public Vector3 Position { get; set; }
    public bool TopLevel { get; set; }
    public Transform3D Transform { get; set; }
    public bool Visible { get; set; }
}
public partial class PhysicsBody3D : CollisionObject3D
{
}
public partial class PhysicsDirectSpaceState3D : GodotObject
{
    public Collections.Dictionary IntersectRay(PhysicsRayQueryParameters3D parameters) => default; /*TODO*/
}
public partial class PhysicsRayQueryParameters3D : RefCounted
{
}
public partial class PlaneMesh : PrimitiveMesh
{
    public PlaneMesh() { }
    public Vector3 CenterOffset { get; set; }
    public Vector2 Size { get; set; }
}
public partial class PrimitiveMesh : Mesh
{
}
public partial class QuadMesh : PlaneMesh
{
    public QuadMesh() { }
}
public static partial class RenderingServer
{
    public static partial class SignalName
    {
        public static readonly StringName FramePostDraw = "frame_post_draw";
    }
    public static RenderingServerInstance Singleton { get; internal set; }
}
public partial class RenderingServerInstance : GodotObject
{
}
public partial class Shader : Resource
{
    public Shader() { }
    public string Code { get; set; }
}
public partial class ShaderMaterial : Material
{
    public ShaderMaterial() { }
    public void SetShaderParameter(StringName param, Variant value) { } /*TODO*/
    public Shader Shader { get; set; }
}
public partial class Shape3D : Resource
{
}
public partial class Skeleton3D : Node3D
{
    public new partial class SignalName : Node3D.SignalName
    {
        public static readonly StringName SkeletonUpdated = "skeleton_updated";
    }
    public event System.Action SkeletonUpdated { add => AddSignalHandler(SignalName.SkeletonUpdated, value); remove => RemoveSignalHandler(SignalName.SkeletonUpdated, value); }
    public int FindBone(string name) => default; /*TODO*/
    public int GetBoneCount() => default; /*TODO*/
    public Transform3D GetBoneGlobalPose(int boneIdx) => default; /*TODO*/
    public string GetBoneName(int boneIdx) => default; /*TODO*/
    public int GetBoneParent(int boneIdx) => default; /*TODO*/
}
public partial class SkeletonModifier3D : Node3D
{
    public enum BoneAxis : long
    {
        MinusY = 3,
    }
    public float Influence { get; set; }
}
public partial class Sprite3D : SpriteBase3D
{
    public Sprite3D() { }
    public Texture2D Texture { get; set; }
}
public partial class SpriteBase3D : GeometryInstance3D
{
    public BaseMaterial3D.BillboardModeEnum Billboard { get; set; }
    public bool FixedSize { get; set; }
    public Color Modulate { get; set; }
    public bool NoDepthTest { get; set; }
    public Vector2 Offset { get; set; }
    public float PixelSize { get; set; }
    public int RenderPriority { get; set; }
    public bool Shaded { get; set; }
    public BaseMaterial3D.TextureFilterEnum TextureFilter { get; set; }
}
public partial class StandardMaterial3D : BaseMaterial3D
{
    public StandardMaterial3D() { }
}
public partial class StaticBody3D : PhysicsBody3D
{
    public StaticBody3D() { }
}
public partial class SurfaceTool : RefCounted
{
    public SurfaceTool() { }
    public void AddVertex(Vector3 vertex) { } /*TODO*/
    public void Begin(Mesh.PrimitiveType primitive) { } /*TODO*/
    public ArrayMesh Commit() => default; /*TODO*/
    public void SetNormal(Vector3 normal) { } /*TODO*/
    public void SetUV(Vector2 uV) { } /*TODO*/
}
public partial class TriangleMesh : RefCounted
{
}
public partial class VisualInstance3D : Node3D
{
    public Aabb GetAabb() => default; /*TODO*/
    public uint Layers { get; set; }
}
public partial class World3D : Resource
{
    public PhysicsDirectSpaceState3D DirectSpaceState { get; internal set; }
}
