// Stand-in for the Godot 4 engine's C# API (GodotSharp): the 3D nodes, meshes, materials, animation, physics and sound: they hold their values and draw, play or cast nothing.
// Written from the calls that the project's code makes; it does not render.
using System.Runtime.CompilerServices;

namespace Godot;

public partial class AnimatableBody3D : StaticBody3D
{
    public AnimatableBody3D() { }
    public bool SyncToPhysics { get; set; } = true;
}
public partial class Animation : Resource
{
    public enum LoopModeEnum : long
    {
        None = 0,
        Linear = 1,
    }
    public float Length { get; set; } = 1f;
    public Animation.LoopModeEnum LoopMode { get; set; }
}
/// <summary>Named animations, as a mixer's library keeps them.</summary>
public partial class AnimationLibrary : Resource
{
    internal readonly Dictionary<string, Animation> Animations = new();
    public Error AddAnimation(StringName name, Animation animation)
    {
        if (animation == null) return Error.InvalidParameter;
        Animations[name] = animation;
        return Error.Ok;
    }
}
public partial class AnimationMixer : Node
{
    public new partial class SignalName : Node.SignalName
    {
        public static readonly StringName AnimationFinished = "animation_finished";
    }
    // libraries by name; the animations of library "x" are "x/name", those of library "" just "name"
    private readonly Dictionary<string, AnimationLibrary> _libraries = new();
    public Error AddAnimationLibrary(StringName name, AnimationLibrary library)
    {
        if (library == null) return Error.InvalidParameter;
        if (_libraries.ContainsKey(name)) return Error.AlreadyExists;
        _libraries[name] = library;
        return Error.Ok;
    }
    private IEnumerable<(string Name, Animation Animation)> All() =>
        _libraries.SelectMany(l => l.Value.Animations.Select(a => (l.Key == "" ? a.Key : l.Key + "/" + a.Key, a.Value)));
    public Animation GetAnimation(StringName name) => All().FirstOrDefault(a => a.Name == (string)name).Animation;
    public string[] GetAnimationList() => All().Select(a => a.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    public bool HasAnimation(StringName name) => GetAnimation(name) != null;
}
/// <summary>Plays one animation of its libraries at a time: the position runs on in _Process (no tracks are
/// applied), a clip that is not looping stops at its end and hands on to the queue or emits animation_finished.</summary>
public partial class AnimationPlayer : AnimationMixer
{
    private string _assigned = "";
    private Animation _from;
    private double _position;
    private float _customSpeed = 1f;
    private bool _playing;
    private bool _endReached;
    private readonly List<string> _queue = new();

    public void Pause() => _playing = false;
    public bool IsPlaying() => _playing;
    /// <summary>
    /// customBlend is not used: the new clip takes over at once, where Godot can cross-fade from
    /// the clip that was playing over that blend time.
    /// </summary>
    public void Play(StringName name = null, double customBlend = -1, float customSpeed = 1f, bool fromEnd = false)
    {
        string n = name == null || name.IsEmpty ? _assigned : (string)name;
        var anim = GetAnimation(n);
        if (anim == null) { GD.PrintErr($"Animation not found: {n}."); return; }
        _from = anim;
        _customSpeed = customSpeed;
        if (!_endReached) _queue.Clear();
        if (_assigned != n)
        {
            _assigned = n;
            _position = fromEnd ? anim.Length : 0;
        }
        else if (fromEnd && _position == 0) _position = anim.Length;
        else if (!fromEnd && _position >= anim.Length) _position = 0;   // resumed after its end: from the start
        else if (_playing) return;   // the same clip keeps running where it is
        _playing = true;
    }
    public void Queue(StringName name)
    {
        if (!_playing) Play(name);
        else _queue.Add(name);
    }
    /// <summary>
    /// update and updateOnly are ignored and nothing is posed, so Seek only moves the position,
    /// where Godot with update set applies the animation at the new time at once.
    /// </summary>
    public void Seek(double seconds, bool update = false, bool updateOnly = false)
    {
        if (_from == null && _assigned != "") _from = GetAnimation(_assigned);
        if (_from == null) return;
        _position = seconds;
    }
    public override void _Process(double delta)
    {
        if (!_playing || _from == null) return;
        double len = _from.Length;
        _position += delta * SpeedScale * _customSpeed;
        if (_from.LoopMode != Animation.LoopModeEnum.None)
        {
            if (len > 0) _position = ((_position % len) + len) % len;
            return;
        }
        if (_position < len && _position > 0) return;
        if (_position >= len) _position = len;
        else if (SpeedScale * _customSpeed < 0) _position = 0;
        else return;
        // Handing on to a queued clip emits nothing here, where Godot emits animation_changed with
        // the old and the new name; no clip here ever emits animation_started either, which
        // Godot's player does when a clip starts.
        if (_queue.Count > 0)
        {
            _endReached = true;
            Play(_queue[0]);
            _endReached = false;
            _queue.RemoveAt(0);
        }
        else
        {
            _playing = false;
            EmitSignal(SignalName.AnimationFinished, (StringName)_assigned);
        }
    }
    public string CurrentAnimation
    {
        get => _playing ? _assigned : "";
        set
        {
            if (string.IsNullOrEmpty(value) || value == "[stop]") { _playing = false; _position = 0; _from = null; _queue.Clear(); }
            else if (!_playing) Play(value);
            else if (_assigned != value) Play(value, -1, _customSpeed);
        }
    }
    public double CurrentAnimationLength => _from?.Length ?? 0;
    public double CurrentAnimationPosition => _from != null ? _position : 0;
    public float SpeedScale { get; set; } = 1f;
}
/// <summary>Surfaces kept as the arrays handed in, with their names and materials.</summary>
public partial class ArrayMesh : Mesh
{
    private readonly List<(Mesh.PrimitiveType Primitive, Collections.Array Arrays, string Name)> _surfaces = new();
    public ArrayMesh() { }
    public void AddSurfaceFromArrays(Mesh.PrimitiveType primitive, Collections.Array arrays) =>
        _surfaces.Add((primitive, new Collections.Array(arrays), ""));
    public void ClearSurfaces()
    {
        _surfaces.Clear();
        Materials.Clear();
    }
    public string SurfaceGetName(int surfIdx) => surfIdx >= 0 && surfIdx < _surfaces.Count ? _surfaces[surfIdx].Name : "";
    public void SurfaceSetName(int surfIdx, string name)
    {
        if (surfIdx >= 0 && surfIdx < _surfaces.Count) _surfaces[surfIdx] = _surfaces[surfIdx] with { Name = name };
    }
    internal override int SurfaceCount => _surfaces.Count;
    internal override Mesh.PrimitiveType SurfacePrimitive(int surface) => _surfaces[surface].Primitive;
    internal override Collections.Array SurfaceArrays(int surface) => new(_surfaces[surface].Arrays);
}
/// <summary>The sound buses, kept in a list with their names, volumes, mute and sends; nothing is mixed.</summary>
public static partial class AudioServer
{
    private sealed class Bus
    {
        public string Name;
        public float VolumeDb;
        public bool Mute;
        public string Send;
    }
    private static readonly List<Bus> _buses = new() { new Bus { Name = "Master", Send = "" } };

    private static string FreeName()
    {
        string name = "New Bus";
        for (int n = 2; _buses.Any(b => b.Name == name); n++) name = "New Bus " + n;
        return name;
    }
    public static void AddBus(int atPosition = -1)
    {
        var bus = new Bus { Name = FreeName(), Send = "Master" };
        if (atPosition < 0 || atPosition >= _buses.Count) _buses.Add(bus);
        else _buses.Insert(Math.Max(atPosition, 1), bus);
    }
    public static int GetBusIndex(StringName busName) => _buses.FindIndex(b => b.Name == (string)busName);
    public static string GetBusName(int busIdx) => busIdx >= 0 && busIdx < _buses.Count ? _buses[busIdx].Name : "";
    public static float GetBusVolumeDb(int busIdx) => busIdx >= 0 && busIdx < _buses.Count ? _buses[busIdx].VolumeDb : 0;
    public static bool IsBusMute(int busIdx) => busIdx >= 0 && busIdx < _buses.Count && _buses[busIdx].Mute;
    public static StringName GetBusSend(int busIdx) => busIdx >= 0 && busIdx < _buses.Count ? _buses[busIdx].Send : "";
    public static void SetBusMute(int busIdx, bool enable)
    {
        if (busIdx >= 0 && busIdx < _buses.Count) _buses[busIdx].Mute = enable;
    }
    public static void SetBusName(int busIdx, string name)
    {
        if (busIdx >= 0 && busIdx < _buses.Count) _buses[busIdx].Name = name;
    }
    public static void SetBusSend(int busIdx, StringName send)
    {
        if (busIdx >= 0 && busIdx < _buses.Count) _buses[busIdx].Send = send;
    }
    public static void SetBusVolumeDb(int busIdx, float volumeDb)
    {
        if (busIdx >= 0 && busIdx < _buses.Count) _buses[busIdx].VolumeDb = volumeDb;
    }
    public static int BusCount
    {
        get => _buses.Count;
        set
        {
            int count = Math.Max(value, 1);   // the master bus stays
            if (count < _buses.Count) _buses.RemoveRange(count, _buses.Count - count);
            while (_buses.Count < count) AddBus();
        }
    }
}
public partial class AudioStream : Resource
{
}
public partial class AudioStreamOggVorbis : AudioStream
{
    // the file is not decoded: a stream stands for it when it exists
    public static AudioStreamOggVorbis LoadFromFile(string path) =>
        FileAccess.FileExists(path) ? new AudioStreamOggVorbis() : null;
    public bool Loop { get; set; }
}
/// <summary>Keeps whether it plays; it makes no sound.</summary>
public partial class AudioStreamPlayer : Node
{
    public AudioStreamPlayer() { }
    /// <summary>
    /// fromPosition is ignored and no playback position is kept, so Playing stays true until Stop:
    /// no stream here ever runs out, where Godot clears Playing and emits finished at the end of a
    /// stream that does not loop.
    /// </summary>
    public void Play(float fromPosition = 0f)
    {
        if (Stream == null) return;   // nothing to play
        Playing = true;
    }
    public void Stop() => Playing = false;
    public StringName Bus { get; set; } = "Master";
    public bool Playing { get; private set; }
    public AudioStream Stream { get; set; }
    public bool StreamPaused { get; set; }
}
public partial class BaseMaterial3D : Material
{
    public enum BillboardModeEnum : long
    {
        Disabled = 0,
        Enabled = 1,
    }
    public enum BlendModeEnum : long
    {
        Mix = 0,
        Add = 1,
    }
    public enum CullModeEnum : long
    {
        Back = 0,
        Front = 1,
        Disabled = 2,
    }
    public enum DepthDrawModeEnum : long
    {
        OpaqueOnly = 0,
        Disabled = 2,
    }
    public enum ShadingModeEnum : long
    {
        Unshaded = 0,
        PerPixel = 1,
    }
    public enum TextureFilterEnum : long
    {
        Nearest = 0,
        LinearWithMipmaps = 3,
    }
    public enum TransparencyEnum : long
    {
        Disabled = 0,
        Alpha = 1,
    }
    public Color AlbedoColor { get; set; } = new Color(1, 1, 1);
    public Texture2D AlbedoTexture { get; set; }
    public BaseMaterial3D.BillboardModeEnum BillboardMode { get; set; }
    public BaseMaterial3D.BlendModeEnum BlendMode { get; set; }
    public BaseMaterial3D.CullModeEnum CullMode { get; set; }
    public BaseMaterial3D.DepthDrawModeEnum DepthDrawMode { get; set; }
    public bool NoDepthTest { get; set; }
    public BaseMaterial3D.ShadingModeEnum ShadingMode { get; set; } = ShadingModeEnum.PerPixel;
    public BaseMaterial3D.TransparencyEnum Transparency { get; set; }
}
/// <summary>Follows its bone: each frame it takes the bone's pose in the parent skeleton.</summary>
public partial class BoneAttachment3D : Node3D
{
    public string BoneName { get; set; } = "";
    public override void _Process(double delta)
    {
        if (GetParent() is Skeleton3D sk && sk.FindBone(BoneName) is int bone and >= 0)
            Transform = sk.GetBoneGlobalPose(bone);
    }
}
public partial class BoxMesh : PrimitiveMesh
{
    public BoxMesh() { }
    public Vector3 Size { get; set; } = Vector3.One;
    /// <summary>
    /// Only positions, normals and an index are built, where Godot's BoxMesh also gives UVs and
    /// tangents and splits each face by its subdivide counts.
    /// </summary>
    internal override void Build(List<Vector3> verts, List<Vector3> normals, List<int> index)
    {
        var h = Size / 2;
        foreach (var n in new[] { Vector3.Right, -Vector3.Right, Vector3.Up, -Vector3.Up, Vector3.Back, -Vector3.Back })
        {
            // two axes across the face, the face's centre out along its normal
            var u = n.X != 0 ? Vector3.Back : Vector3.Right;
            var v = n.Cross(u);
            var c = n * h;
            var du = u * h;
            var dv = v * h;
            Quad(verts, normals, index, c - du - dv, c + du - dv, c + du + dv, c - du + dv, n);
        }
    }
}
/// <summary>A camera's projection against its viewport's size: perspective with a vertical field of view, or
/// orthogonal with a vertical size, looking down its -Z.</summary>
public partial class Camera3D : Node3D
{
    public enum ProjectionType : long
    {
        Perspective = 0,
        Orthogonal = 1,
    }
    public Camera3D() { }

    private bool _current;
    // cameras made current, the last made current last
    private static readonly List<Camera3D> _made = new();

    /// <summary>The camera the viewport renders: the last made current in it, else the first camera in it, as the
    /// engine gives the viewport the first camera that enters it.</summary>
    internal static Camera3D CurrentIn(Viewport viewport)
    {
        if (viewport == null) return null;
        for (int i = _made.Count - 1; i >= 0; i--)
        {
            var c = _made[i];
            if (IsInstanceValid(c) && c._current && c.IsInsideTree() && c.GetViewport() == viewport) return c;
        }
        return viewport.PreOrder().OfType<Camera3D>().FirstOrDefault(c => c.GetViewport() == viewport);
    }
    public void MakeCurrent()
    {
        _made.RemoveAll(c => c == this || !IsInstanceValid(c));
        if (IsInsideTree())
            foreach (var c in _made)
                if (c.IsInsideTree() && c.GetViewport() == GetViewport()) c._current = false;
        _current = true;
        _made.Add(this);
    }
    /// <summary>
    /// enableNext is ignored: CurrentIn then falls back to another camera made current, or to the
    /// viewport's first camera, which may be this one. Godot with enableNext false leaves the
    /// viewport with no current camera, and with true makes the next camera current.
    /// </summary>
    public void ClearCurrent(bool enableNext = true)
    {
        _current = false;
        _made.Remove(this);
    }
    public bool Current
    {
        get => IsInsideTree() ? CurrentIn(GetViewport()) == this : _current;
        set { if (value) MakeCurrent(); else ClearCurrent(); }
    }

    private Vector2 ViewportSize() => GetViewport()?.GetVisibleRect().Size ?? Vector2.Zero;
    private Transform3D CameraTransform()
    {
        var t = GlobalTransform;
        return new Transform3D(t.Basis.Orthonormalized(), t.Origin);
    }
    // half the width and height of the view at distance 1 (perspective) or in all (orthogonal)
    private Vector2 HalfExtents(Vector2 size)
    {
        float aspect = size.Y != 0 ? size.X / size.Y : 1f;
        float half = Projection == ProjectionType.Orthogonal ? Size / 2 : Mathf.Tan(Mathf.DegToRad(Fov) / 2);
        return new Vector2(half * aspect, half);
    }
    public bool IsPositionBehind(Vector3 worldPoint)
    {
        var t = GlobalTransform;
        var eye = -t.Basis.Z.Normalized();
        return eye.Dot(worldPoint - t.Origin) < Near;
    }
    public Vector3 ProjectRayNormal(Vector2 screenPoint)
    {
        var size = ViewportSize();
        if (size.X == 0 || size.Y == 0) return Vector3.Zero;   // out of a viewport
        var he = HalfExtents(size);
        var ray = Projection == ProjectionType.Orthogonal ? new Vector3(0, 0, -1)
            : new Vector3((screenPoint.X / size.X * 2 - 1) * he.X, ((1 - screenPoint.Y / size.Y) * 2 - 1) * he.Y, -1).Normalized();
        return (CameraTransform().Basis * ray).Normalized();
    }
    public Vector3 ProjectRayOrigin(Vector2 screenPoint)
    {
        var size = ViewportSize();
        if (size.X == 0 || size.Y == 0) return Vector3.Zero;   // out of a viewport
        if (Projection != ProjectionType.Orthogonal) return CameraTransform().Origin;
        var he = HalfExtents(size);
        var local = new Vector3((screenPoint.X / size.X * 2 - 1) * he.X, ((1 - screenPoint.Y / size.Y) * 2 - 1) * he.Y, -Near);
        return CameraTransform() * local;
    }
    public Vector2 UnprojectPosition(Vector3 worldPoint)
    {
        var size = ViewportSize();
        if (size.X == 0 || size.Y == 0) return Vector2.Zero;   // out of a viewport
        var he = HalfExtents(size);
        var p = CameraTransform().AffineInverse() * worldPoint;
        float w = Projection == ProjectionType.Orthogonal ? 1f : -p.Z;
        if (w == 0) return Vector2.Zero;
        float x = p.X / he.X / w, y = p.Y / he.Y / w;
        return new Vector2((x * 0.5f + 0.5f) * size.X, (-y * 0.5f + 0.5f) * size.Y);
    }
    public uint CullMask { get; set; } = 0xFFFFF;
    public Environment Environment { get; set; }
    public float Far { get; set; } = 4000f;
    public float Fov { get; set; } = 75f;
    public float Near { get; set; } = 0.05f;
    public Camera3D.ProjectionType Projection { get; set; }
    public float Size { get; set; } = 1f;
}
public partial class CollisionObject3D : Node3D
{
    public uint CollisionLayer { get; set; } = 1;
    public uint CollisionMask { get; set; } = 1;
}
public partial class CollisionShape3D : Node3D
{
    public CollisionShape3D() { }
    public Shape3D Shape { get; set; }
}
public partial class ConcavePolygonShape3D : Shape3D
{
    private Vector3[] _faces = System.Array.Empty<Vector3>();
    public ConcavePolygonShape3D() { }
    public Vector3[] GetFaces() => (Vector3[])_faces.Clone();
    public void SetFaces(Vector3[] faces) => _faces = faces == null ? System.Array.Empty<Vector3>() : (Vector3[])faces.Clone();
    public void SetFaces(System.ReadOnlySpan<Vector3> faces) => _faces = faces.ToArray();
    public bool BackfaceCollision { get; set; }
}
public partial class DirectionalLight3D : Light3D
{
    public DirectionalLight3D() { }
}
public partial class WorldEnvironment : Node
{
    public WorldEnvironment() { }
    public Environment Environment { get; set; }
}
public partial class Environment : Resource
{
    public enum AmbientSource : long
    {
        Bg = 0,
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
    public float AdjustmentBrightness { get; set; } = 1f;
    public bool AdjustmentEnabled { get; set; }
    public Color AmbientLightColor { get; set; } = new Color(0, 0, 0);
    public float AmbientLightEnergy { get; set; } = 1f;
    public Environment.AmbientSource AmbientLightSource { get; set; }
    public Color BackgroundColor { get; set; } = new Color(0, 0, 0);
    public Environment.BGMode BackgroundMode { get; set; }
    public float FogAerialPerspective { get; set; }
    public float FogDensity { get; set; } = 0.01f;
    public bool FogEnabled { get; set; }
    public float FogHeightDensity { get; set; }
    public Color FogLightColor { get; set; } = new Color(0.518f, 0.553f, 0.608f);
    public float FogLightEnergy { get; set; } = 1f;
    public Environment.FogModeEnum FogMode { get; set; }
    public float FogSkyAffect { get; set; } = 1f;
    public float FogSunScatter { get; set; }
    public bool VolumetricFogEnabled { get; set; }
}
public partial class GeometryInstance3D : VisualInstance3D
{
    public enum ShadowCastingSetting : long
    {
        Off = 0,
        On = 1,
    }
    public GeometryInstance3D.ShadowCastingSetting CastShadow { get; set; } = ShadowCastingSetting.On;
    public Aabb CustomAabb { get; set; }
    public Material MaterialOverlay { get; set; }
    public Material MaterialOverride { get; set; }
    public float Transparency { get; set; }
    public float VisibilityRangeEnd { get; set; }
}
/// <summary>Surfaces built vertex by vertex between SurfaceBegin and SurfaceEnd, kept until ClearSurfaces.</summary>
public partial class ImmediateMesh : Mesh
{
    private sealed class Surface
    {
        public Mesh.PrimitiveType Primitive;
        public readonly List<Vector3> Vertices = new();
        public readonly List<Color> Colors = new();
        public readonly List<Vector2> UVs = new();
        public bool UseColors, UseUVs;
    }
    private readonly List<Surface> _surfaces = new();
    private Surface _building;
    private Material _buildingMaterial;
    private Color _color = new Color(1, 1, 1);
    private Vector2 _uv;
    public ImmediateMesh() { }
    public void ClearSurfaces()
    {
        _surfaces.Clear();
        Materials.Clear();
        _building = null;
    }
    public void SurfaceAddVertex(Vector3 vertex)
    {
        if (_building == null) return;   // no surface begun
        _building.Vertices.Add(vertex);
        _building.Colors.Add(_color);
        _building.UVs.Add(_uv);
    }
    public void SurfaceBegin(Mesh.PrimitiveType primitive, Material material = null)
    {
        _building = new Surface { Primitive = primitive };
        _buildingMaterial = material;
        _color = new Color(1, 1, 1);
        _uv = Vector2.Zero;
    }
    public void SurfaceEnd()
    {
        if (_building == null || _building.Vertices.Count == 0) { _building = null; return; }   // nothing to keep
        _surfaces.Add(_building);
        if (_buildingMaterial != null) Materials[_surfaces.Count - 1] = _buildingMaterial;
        _building = null;
    }
    public void SurfaceSetColor(Color color)
    {
        _color = color;
        if (_building != null) _building.UseColors = true;
    }
    public void SurfaceSetUV(Vector2 uV)
    {
        _uv = uV;
        if (_building != null) _building.UseUVs = true;
    }
    internal override int SurfaceCount => _surfaces.Count;
    internal override Mesh.PrimitiveType SurfacePrimitive(int surface) => _surfaces[surface].Primitive;
    internal override Collections.Array SurfaceArrays(int surface)
    {
        var s = _surfaces[surface];
        var arrays = new Collections.Array();
        arrays.Resize((int)ArrayType.Max);
        arrays[(int)ArrayType.Vertex] = s.Vertices.ToArray();
        if (s.UseColors) arrays[(int)ArrayType.Color] = Variant.CreateFrom(s.Colors.ToArray());
        if (s.UseUVs) arrays[(int)ArrayType.TexUV] = s.UVs.ToArray();
        return arrays;
    }
}
public partial class Label3D : GeometryInstance3D
{
    public Label3D() { }
    public TextServer.AutowrapMode AutowrapMode { get; set; }
    public BaseMaterial3D.BillboardModeEnum Billboard { get; set; }
    public bool FixedSize { get; set; }
    public int FontSize { get; set; } = 32;
    public Color Modulate { get; set; } = new Color(1, 1, 1);
    public bool NoDepthTest { get; set; }
    public Vector2 Offset { get; set; }
    public Color OutlineModulate { get; set; } = new Color(0, 0, 0);
    public int OutlineSize { get; set; } = 12;
    public float PixelSize { get; set; } = 0.005f;
    public string Text { get; set; } = "";
    public float Width { get; set; } = 500f;
}
public partial class Light3D : VisualInstance3D
{
    public float LightEnergy { get; set; } = 1f;
}
public partial class LookAtModifier3D : SkeletonModifier3D
{
    private int _bone = -1;
    /// <summary>
    /// The modifier only holds its settings: no bone is turned toward TargetNode, and Influence
    /// from SkeletonModifier3D is never applied, where Godot's LookAtModifier3D rotates the bone to
    /// face its target on each skeleton update.
    /// </summary>
    public LookAtModifier3D() { }
    /// <summary>The bone's index in the parent skeleton, found by BoneName when there is one.</summary>
    public int Bone
    {
        get => !string.IsNullOrEmpty(BoneName) && GetParent() is Skeleton3D sk ? sk.FindBone(BoneName) : _bone;
        set
        {
            _bone = value;
            if (GetParent() is Skeleton3D sk) BoneName = sk.GetBoneName(value);
        }
    }
    public string BoneName { get; set; } = "";
    public SkeletonModifier3D.BoneAxis ForwardAxis { get; set; } = BoneAxis.PlusZ;
    public Vector3.Axis PrimaryRotationAxis { get; set; } = Vector3.Axis.Y;
    public NodePath TargetNode { get; set; } = new NodePath();
    public bool UseAngleLimitation { get; set; }
}
public partial class Material : Resource
{
    public int RenderPriority { get; set; }
}
/// <summary>What every mesh answers from its surfaces: their arrays, materials, bounds and triangles.</summary>
public partial class Mesh : Resource
{
    public enum ArrayType : long
    {
        Vertex = 0,
        Normal = 1,
        Color = 3,
        TexUV = 4,
        Index = 12,
        Max = 13,
    }
    public enum PrimitiveType : long
    {
        Points = 0,
        Lines = 1,
        Triangles = 3,
    }
    internal readonly Dictionary<int, Material> Materials = new();
    internal virtual int SurfaceCount => 0;
    internal virtual Mesh.PrimitiveType SurfacePrimitive(int surface) => PrimitiveType.Triangles;
    internal virtual Collections.Array SurfaceArrays(int surface) => new();

    private static Vector3[] Vertices(Collections.Array arrays) =>
        arrays.Count > (int)ArrayType.Vertex ? arrays[(int)ArrayType.Vertex].AsVector3Array() : System.Array.Empty<Vector3>();

    /// <summary>The triangles of the triangle surfaces, three corners each, through their index when they have one.</summary>
    public Vector3[] GetFaces()
    {
        var faces = new List<Vector3>();
        for (int s = 0; s < SurfaceCount; s++)
        {
            if (SurfacePrimitive(s) != PrimitiveType.Triangles) continue;
            var arrays = SurfaceArrays(s);
            var verts = Vertices(arrays);
            var index = arrays.Count > (int)ArrayType.Index && arrays[(int)ArrayType.Index].VariantType != Variant.Type.Nil
                ? arrays[(int)ArrayType.Index].AsInt32Array() : null;
            if (index == null || index.Length == 0)
                faces.AddRange(verts.Take(verts.Length - verts.Length % 3));
            else
                for (int i = 0; i + 2 < index.Length; i += 3)
                    for (int k = 0; k < 3; k++) faces.Add(verts[index[i + k]]);
        }
        return faces.ToArray();
    }
    public TriangleMesh GenerateTriangleMesh()
    {
        var faces = GetFaces();
        if (faces.Length == 0) return null;
        var tri = new TriangleMesh();
        tri.CreateFromFaces(faces);
        return tri;
    }
    public Aabb GetAabb()
    {
        Aabb? box = null;
        for (int s = 0; s < SurfaceCount; s++)
            foreach (var v in Vertices(SurfaceArrays(s)))
                box = box?.Expand(v) ?? new Aabb(v, Vector3.Zero);
        return box ?? new Aabb();
    }
    public int GetSurfaceCount() => SurfaceCount;
    public Collections.Array SurfaceGetArrays(int surfIdx) =>
        surfIdx >= 0 && surfIdx < SurfaceCount ? SurfaceArrays(surfIdx) : new Collections.Array();
    public Material SurfaceGetMaterial(int surfIdx) => Materials.TryGetValue(surfIdx, out var m) ? m : null;
    public void SurfaceSetMaterial(int surfIdx, Material material)
    {
        if (surfIdx < 0 || surfIdx >= SurfaceCount) return;
        if (material == null) Materials.Remove(surfIdx);
        else Materials[surfIdx] = material;
    }
}
public partial class MeshInstance3D : GeometryInstance3D
{
    private readonly Dictionary<int, Material> _overrides = new();
    public MeshInstance3D() { }
    /// <summary>What the surface is drawn with: the material override, else the surface's override, else the mesh's own.</summary>
    public Material GetActiveMaterial(int surface) =>
        MaterialOverride ?? GetSurfaceOverrideMaterial(surface) ?? Mesh?.SurfaceGetMaterial(surface);
    public Material GetSurfaceOverrideMaterial(int surface) => _overrides.TryGetValue(surface, out var m) ? m : null;
    public int GetSurfaceOverrideMaterialCount() => Mesh?.GetSurfaceCount() ?? 0;
    public void SetSurfaceOverrideMaterial(int surface, Material material)
    {
        if (surface < 0 || surface >= GetSurfaceOverrideMaterialCount()) return;
        if (material == null) _overrides.Remove(surface);
        else _overrides[surface] = material;
    }
    internal override Aabb Extent() => Mesh?.GetAabb() ?? new Aabb();
    public Mesh Mesh { get; set; }
}
/// <summary>Per-instance transforms, colors and custom data, kept in arrays sized by InstanceCount.</summary>
public partial class MultiMesh : Resource
{
    public enum TransformFormatEnum : long
    {
        Transform2D = 0,
        Transform3D = 1,
    }
    private Transform3D[] _transforms = System.Array.Empty<Transform3D>();
    private Color[] _colors = System.Array.Empty<Color>();
    private Color[] _custom = System.Array.Empty<Color>();
    public MultiMesh() { }
    public Transform3D GetInstanceTransform(int instance) => instance >= 0 && instance < _transforms.Length ? _transforms[instance] : Transform3D.Identity;
    public Color GetInstanceColor(int instance) => instance >= 0 && instance < _colors.Length ? _colors[instance] : new Color(0, 0, 0);
    public Color GetInstanceCustomData(int instance) => instance >= 0 && instance < _custom.Length ? _custom[instance] : new Color(0, 0, 0);
    /// <summary>
    /// Colors and custom data are stored whatever UseColors and UseCustomData say, where Godot
    /// refuses them with an error on a multimesh not set up to use them; TransformFormat is
    /// likewise only kept, and every instance holds a 3D transform.
    /// </summary>
    public void SetInstanceColor(int instance, Color color)
    {
        if (instance >= 0 && instance < _colors.Length) _colors[instance] = color;
    }
    public void SetInstanceCustomData(int instance, Color customData)
    {
        if (instance >= 0 && instance < _custom.Length) _custom[instance] = customData;
    }
    public void SetInstanceTransform(int instance, Transform3D transform)
    {
        if (instance >= 0 && instance < _transforms.Length) _transforms[instance] = transform;
    }
    /// <summary>The mesh's box through every visible instance's transform.</summary>
    public Aabb GetAabb()
    {
        if (Mesh == null) return new Aabb();
        var box = Mesh.GetAabb();
        int count = VisibleInstanceCount < 0 ? InstanceCount : Math.Min(VisibleInstanceCount, InstanceCount);
        Aabb? all = null;
        for (int i = 0; i < count; i++)
        {
            var b = _transforms[i] * box;
            all = all?.Merge(b) ?? b;
        }
        return all ?? new Aabb();
    }
    public int InstanceCount
    {
        get => _transforms.Length;
        set
        {
            int n = Math.Max(value, 0);
            _transforms = new Transform3D[n];
            _colors = new Color[n];
            _custom = new Color[n];
        }
    }
    public Mesh Mesh { get; set; }
    public MultiMesh.TransformFormatEnum TransformFormat { get; set; }
    public bool UseColors { get; set; }
    public bool UseCustomData { get; set; }
    public int VisibleInstanceCount { get; set; } = -1;
}
public partial class MultiMeshInstance3D : GeometryInstance3D
{
    public MultiMeshInstance3D() { }
    internal override Aabb Extent() => Multimesh?.GetAabb() ?? new Aabb();
    public MultiMesh Multimesh { get; set; }
}
/// <summary>A node placed in 3D: its transform is relative to its parent when the parent is a Node3D (and it is not
/// top level); rotation (Euler, YXZ) and scale are read from and written into the basis.</summary>
public partial class Node3D : Node
{
    public new partial class SignalName : Node.SignalName
    {
    }
    public new partial class MethodName : Node.MethodName
    {
        public static readonly StringName SetVisible = "set_visible";
    }
    private Transform3D _local = Transform3D.Identity;
    private Vector3 _rotation;
    private Vector3 _scale = Vector3.One;
    private bool _rotationScaleDirty;
    private bool _topLevel;

    public Node3D() { }

    private Node3D ParentSpace => _topLevel ? null : GetParent() as Node3D;
    private void ReadRotationScale()
    {
        if (!_rotationScaleDirty) return;
        _scale = _local.Basis.Scale;
        var b = _local.Basis.Orthonormalized();
        if (b.Determinant() < 0) b = b * Basis.FromScale(-Vector3.One);
        _rotation = b.GetEuler();
        _rotationScaleDirty = false;
    }

    public World3D GetWorld3D() => World3D.Of(GetViewport());
    public bool IsVisibleInTree()
    {
        for (var n = this; n != null; n = n.GetParent() as Node3D)
            if (!n.Visible) return false;
        return true;
    }
    public void Show() => Visible = true;
    public void Hide() => Visible = false;
    public void LookAt(Vector3 target, Vector3? up = null, bool useModelFront = false) =>
        LookAtFromPosition(GlobalTransform.Origin, target, up, useModelFront);
    public void LookAtFromPosition(Vector3 position, Vector3 target, Vector3? up = null, bool useModelFront = false)
    {
        var u = up ?? Vector3.Up;
        var forward = target - position;
        // as the engine refuses: no direction, no up, or an up along the direction
        if (position.IsEqualApprox(target) || u.LengthSquared() == 0 || u.Cross(forward).LengthSquared() < 1e-10f) return;
        var scale = Scale;
        var basis = Basis.LookingAt(useModelFront ? -forward : forward, u);
        GlobalTransform = new Transform3D(basis, position);
        Scale = scale;
    }
    public void Rotate(Vector3 axis, float angle) => Basis = new Basis(axis, angle) * Basis;
    public void RotateX(float angle) => Rotate(Vector3.Right, angle);
    public void RotateY(float angle) => Rotate(Vector3.Up, angle);
    public void RotateZ(float angle) => Rotate(Vector3.Back, angle);
    public void Translate(Vector3 offset) => Position += _local.Basis * offset;
    public Vector3 ToGlobal(Vector3 localPoint) => GlobalTransform * localPoint;
    public Vector3 ToLocal(Vector3 globalPoint) => GlobalTransform.AffineInverse() * globalPoint;

    // the global ones first: a copy (Duplicate) that sets its properties in this order ends with the local ones
    public Transform3D GlobalTransform
    {
        get => ParentSpace is { } p ? p.GlobalTransform * _local : _local;
        set => Transform = ParentSpace is { } p ? p.GlobalTransform.AffineInverse() * value : value;
    }
    public Vector3 GlobalPosition
    {
        get => GlobalTransform.Origin;
        set { var t = GlobalTransform; t.Origin = value; GlobalTransform = t; }
    }
    public Vector3 GlobalRotation
    {
        get
        {
            var b = GlobalTransform.Basis.Orthonormalized();
            if (b.Determinant() < 0) b = b * Basis.FromScale(-Vector3.One);
            return b.GetEuler();
        }
        set { var t = GlobalTransform; t.Basis = Basis.FromEuler(value) * Basis.FromScale(t.Basis.Scale); GlobalTransform = t; }
    }
    public Vector3 Rotation
    {
        get { ReadRotationScale(); return _rotation; }
        set
        {
            ReadRotationScale();
            _rotation = value;
            _local.Basis = Basis.FromEuler(_rotation) * Basis.FromScale(_scale);
        }
    }
    public Vector3 RotationDegrees
    {
        get { var r = Rotation; return new Vector3(Mathf.RadToDeg(r.X), Mathf.RadToDeg(r.Y), Mathf.RadToDeg(r.Z)); }
        set => Rotation = new Vector3(Mathf.DegToRad(value.X), Mathf.DegToRad(value.Y), Mathf.DegToRad(value.Z));
    }
    public Vector3 Scale
    {
        get { ReadRotationScale(); return _scale; }
        set
        {
            ReadRotationScale();
            _scale = value;
            _local.Basis = Basis.FromEuler(_rotation) * Basis.FromScale(_scale);
        }
    }
    public Basis Basis
    {
        get => _local.Basis;
        set { _local.Basis = value; _rotationScaleDirty = true; }
    }
    public Vector3 Position
    {
        get => _local.Origin;
        set => _local.Origin = value;
    }
    public Transform3D Transform
    {
        get => _local;
        set { _local = value; _rotationScaleDirty = true; }
    }
    /// <summary>Top level: placed in the world, not in the parent; switching it in the tree keeps where it is.</summary>
    public bool TopLevel
    {
        get => _topLevel;
        set
        {
            if (_topLevel == value) return;
            var global = IsInsideTree() ? GlobalTransform : (Transform3D?)null;
            _topLevel = value;
            if (global is { } g) GlobalTransform = g;
        }
    }
    /// <summary>
    /// Setting it emits no visibility_changed signal and notifies no children, unlike Godot's
    /// Node3D; IsVisibleInTree reads the flag up the chain of Node3D parents on each call.
    /// </summary>
    public bool Visible { get; set; } = true;
}
public partial class PhysicsBody3D : CollisionObject3D
{
}
/// <summary>There is no physics world: no ray hits anything.</summary>
public partial class PhysicsDirectSpaceState3D : GodotObject
{
    public Collections.Dictionary IntersectRay(PhysicsRayQueryParameters3D parameters) => new();
}
public partial class PhysicsRayQueryParameters3D : RefCounted
{
    public static PhysicsRayQueryParameters3D Create(Vector3 from, Vector3 to, uint collisionMask = 4294967295) =>
        new() { From = from, To = to, CollisionMask = collisionMask };
    public uint CollisionMask { get; set; } = 4294967295;
    public Vector3 From { get; set; }
    public Vector3 To { get; set; }
}
/// <summary>A flat rectangle of Size around CenterOffset, facing +Y (or +X/+Z by Orientation).</summary>
public partial class PlaneMesh : PrimitiveMesh
{
    public enum OrientationEnum : long
    {
        FaceX = 0,
        FaceY = 1,
        FaceZ = 2,
    }
    public PlaneMesh() { }
    public Vector3 CenterOffset { get; set; }
    public PlaneMesh.OrientationEnum Orientation { get; set; } = OrientationEnum.FaceY;
    public Vector2 Size { get; set; } = new Vector2(2, 2);
    /// <summary>
    /// As with the box, no UVs, tangents or subdivisions are built, where Godot's PlaneMesh gives
    /// UVs and tangents and splits the plane by its subdivide counts.
    /// </summary>
    internal override void Build(List<Vector3> verts, List<Vector3> normals, List<int> index)
    {
        var (n, u, v) = Orientation switch
        {
            OrientationEnum.FaceX => (Vector3.Right, Vector3.Back, Vector3.Up),
            OrientationEnum.FaceZ => (Vector3.Back, Vector3.Right, Vector3.Up),
            _ => (Vector3.Up, Vector3.Right, Vector3.Back),
        };
        var du = u * (Size.X / 2);
        var dv = v * (Size.Y / 2);
        var c = CenterOffset;
        Quad(verts, normals, index, c - du - dv, c + du - dv, c + du + dv, c - du + dv, n);
    }
}
/// <summary>A mesh built from a few properties: one surface of triangles with vertices, normals and an index.</summary>
public partial class PrimitiveMesh : Mesh
{
    internal virtual void Build(List<Vector3> verts, List<Vector3> normals, List<int> index) { }   // no geometry of its own

    /// <summary>A quad of four corners as two triangles that face along the normal.</summary>
    internal static void Quad(List<Vector3> verts, List<Vector3> normals, List<int> index, Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 normal)
    {
        int i = verts.Count;
        verts.AddRange(new[] { a, b, c, d });
        normals.AddRange(new[] { normal, normal, normal, normal });
        // the engine's front face winds clockwise: (v0 - v2) x (v0 - v1) points along the normal
        bool keep = (a - c).Cross(a - b).Dot(normal) > 0;
        index.AddRange(keep ? new[] { i, i + 1, i + 2, i, i + 2, i + 3 } : new[] { i, i + 2, i + 1, i, i + 3, i + 2 });
    }
    internal override int SurfaceCount => 1;
    internal override Collections.Array SurfaceArrays(int surface)
    {
        var verts = new List<Vector3>();
        var normals = new List<Vector3>();
        var index = new List<int>();
        Build(verts, normals, index);
        var arrays = new Collections.Array();
        arrays.Resize((int)ArrayType.Max);
        arrays[(int)ArrayType.Vertex] = verts.ToArray();
        arrays[(int)ArrayType.Normal] = normals.ToArray();
        arrays[(int)ArrayType.Index] = index.ToArray();
        return arrays;
    }
}
public partial class QuadMesh : PlaneMesh
{
    public QuadMesh()
    {
        Orientation = OrientationEnum.FaceZ;
        Size = new Vector2(1, 1);
    }
}
/// <summary>Nothing is drawn; a frame still ends, and frame_post_draw is emitted as the next one begins.</summary>
public static partial class RenderingServer
{
    public static partial class SignalName
    {
        public static readonly StringName FramePostDraw = "frame_post_draw";
    }
    private static readonly RenderingServerInstance _singleton = new();
    private static SceneTree _hooked;
    public static RenderingServerInstance Singleton
    {
        get
        {
            if (SceneTree.Current is { } tree && tree != _hooked)
            {
                _hooked = tree;
                tree.ProcessFrame += () => _singleton.EmitSignal(SignalName.FramePostDraw);
            }
            return _singleton;
        }
    }
}
public partial class RenderingServerInstance : GodotObject
{
}
public partial class Shader : Resource
{
    public Shader() { }
    /// <summary>
    /// The code is kept as plain text and never compiled, so a shader with errors reports none,
    /// where Godot compiles it and reports its errors.
    /// </summary>
    public string Code { get; set; } = "";
}
public partial class ShaderMaterial : Material
{
    private readonly Dictionary<string, Variant> _parameters = new();
    public ShaderMaterial() { }
    public Variant GetShaderParameter(StringName param) => _parameters.TryGetValue(param, out var v) ? v : default;
    public void SetShaderParameter(StringName param, Variant value)
    {
        if (value.VariantType == Variant.Type.Nil) _parameters.Remove(param);
        else _parameters[param] = value;
    }
    public Shader Shader { get; set; }
}
public partial class Shape3D : Resource
{
}
/// <summary>Bones kept by index with their names, parents and poses; a global pose is the poses up the chain. It
/// emits skeleton_updated in the frame after a pose changed, and every frame while a modifier works on it.</summary>
public partial class Skeleton3D : Node3D
{
    public new partial class SignalName : Node3D.SignalName
    {
        public static readonly StringName SkeletonUpdated = "skeleton_updated";
    }
    public event System.Action SkeletonUpdated { add => AddSignalHandler(SignalName.SkeletonUpdated, value); remove => RemoveSignalHandler(SignalName.SkeletonUpdated, value); }
    private sealed class Bone
    {
        public string Name;
        public int Parent = -1;
        public Transform3D Pose = Transform3D.Identity;
    }
    private readonly List<Bone> _bones = new();
    private bool _dirty;

    public int AddBone(string name)
    {
        _bones.Add(new Bone { Name = name });
        _dirty = true;
        return _bones.Count - 1;
    }
    public int FindBone(string name) => _bones.FindIndex(b => b.Name == name);
    public int GetBoneCount() => _bones.Count;
    public Transform3D GetBoneGlobalPose(int boneIdx)
    {
        if (boneIdx < 0 || boneIdx >= _bones.Count) return Transform3D.Identity;
        var pose = _bones[boneIdx].Pose;
        for (int p = _bones[boneIdx].Parent, guard = 0; p >= 0 && p < _bones.Count && guard < _bones.Count; p = _bones[p].Parent, guard++)
            pose = _bones[p].Pose * pose;
        return pose;
    }
    public string GetBoneName(int boneIdx) => boneIdx >= 0 && boneIdx < _bones.Count ? _bones[boneIdx].Name : "";
    public int GetBoneParent(int boneIdx) => boneIdx >= 0 && boneIdx < _bones.Count ? _bones[boneIdx].Parent : -1;
    public Transform3D GetBonePose(int boneIdx) => boneIdx >= 0 && boneIdx < _bones.Count ? _bones[boneIdx].Pose : Transform3D.Identity;
    public void SetBoneParent(int boneIdx, int parentIdx)
    {
        if (boneIdx < 0 || boneIdx >= _bones.Count || parentIdx < -1 || parentIdx == boneIdx) return;
        _bones[boneIdx].Parent = parentIdx;
        _dirty = true;
    }
    public void SetBonePose(int boneIdx, Transform3D pose)
    {
        if (boneIdx < 0 || boneIdx >= _bones.Count) return;
        _bones[boneIdx].Pose = pose;
        _dirty = true;
    }
    public override void _Process(double delta)
    {
        bool modified = false;
        for (int i = 0; i < GetChildCount() && !modified; i++)
            modified = GetChild(i) is SkeletonModifier3D { Active: true };
        if (!_dirty && !modified) return;
        _dirty = false;
        EmitSignal(SignalName.SkeletonUpdated);
    }
}
public partial class SkeletonModifier3D : Node3D
{
    public enum BoneAxis : long
    {
        MinusY = 3,
        PlusZ = 4,
    }
    public bool Active { get; set; } = true;
    public float Influence { get; set; } = 1f;
}
public partial class Sprite3D : SpriteBase3D
{
    public Sprite3D() { }
    /// <summary>The texture's rectangle, centred on Offset, PixelSize a pixel, in the plane across Axis.</summary>
    internal override Aabb Extent()
    {
        if (Texture == null) return new Aabb();
        var size = Texture.GetSize();
        var min = (Offset - size / 2) * PixelSize;
        var max = (Offset + size / 2) * PixelSize;
        Vector3 At(float x, float y) => Axis switch
        {
            Vector3.Axis.X => new Vector3(0, y, x),
            Vector3.Axis.Y => new Vector3(x, 0, y),
            _ => new Vector3(x, y, 0),
        };
        return new Aabb(At(min.X, min.Y), Vector3.Zero).Expand(At(max.X, max.Y));
    }
    public Texture2D Texture { get; set; }
}
public partial class SpriteBase3D : GeometryInstance3D
{
    public Vector3.Axis Axis { get; set; } = Vector3.Axis.Z;
    public BaseMaterial3D.BillboardModeEnum Billboard { get; set; }
    public bool FixedSize { get; set; }
    public Color Modulate { get; set; } = new Color(1, 1, 1);
    public bool NoDepthTest { get; set; }
    public Vector2 Offset { get; set; }
    public float PixelSize { get; set; } = 0.01f;
    public int RenderPriority { get; set; }
    public bool Shaded { get; set; }
    public BaseMaterial3D.TextureFilterEnum TextureFilter { get; set; } = BaseMaterial3D.TextureFilterEnum.LinearWithMipmaps;
}
public partial class StandardMaterial3D : BaseMaterial3D
{
    public StandardMaterial3D() { }
}
public partial class StaticBody3D : PhysicsBody3D
{
    public StaticBody3D() { }
}
/// <summary>Gathers vertices with the normal and UV set before each; Commit makes them a surface of an ArrayMesh.</summary>
public partial class SurfaceTool : RefCounted
{
    private Mesh.PrimitiveType _primitive = Mesh.PrimitiveType.Triangles;
    private bool _begun;
    private readonly List<Vector3> _vertices = new();
    private readonly List<Vector3> _normals = new();
    private readonly List<Vector2> _uvs = new();
    private bool _useNormals, _useUVs;
    private Vector3 _normal;
    private Vector2 _uv;
    public SurfaceTool() { }
    public void AddVertex(Vector3 vertex)
    {
        if (!_begun) return;
        _vertices.Add(vertex);
        _normals.Add(_normal);
        _uvs.Add(_uv);
    }
    public void Begin(Mesh.PrimitiveType primitive)
    {
        _primitive = primitive;
        _begun = true;
        _vertices.Clear();
        _normals.Clear();
        _uvs.Clear();
        _useNormals = _useUVs = false;
    }
    public ArrayMesh Commit(ArrayMesh existing = null, ulong flags = 0)
    {
        var mesh = existing ?? new ArrayMesh();
        if (_vertices.Count == 0) return mesh;
        var arrays = new Collections.Array();
        arrays.Resize((int)Mesh.ArrayType.Max);
        arrays[(int)Mesh.ArrayType.Vertex] = _vertices.ToArray();
        if (_useNormals) arrays[(int)Mesh.ArrayType.Normal] = _normals.ToArray();
        if (_useUVs) arrays[(int)Mesh.ArrayType.TexUV] = _uvs.ToArray();
        mesh.AddSurfaceFromArrays(_primitive, arrays);
        return mesh;
    }
    public void SetNormal(Vector3 normal)
    {
        if (_vertices.Count > 0 && !_useNormals) return;   // normals must start with the first vertex
        _useNormals = true;
        _normal = normal;
    }
    public void SetUV(Vector2 uV)
    {
        if (_vertices.Count > 0 && !_useUVs) return;   // UVs must start with the first vertex
        _useUVs = true;
        _uv = uV;
    }
}
/// <summary>Triangles to cast rays at: the faces are three corners each.</summary>
public partial class TriangleMesh : RefCounted
{
    private Vector3[] _faces = System.Array.Empty<Vector3>();
    public bool CreateFromFaces(Vector3[] faces)
    {
        if (faces == null || faces.Length % 3 != 0) return false;
        _faces = (Vector3[])faces.Clone();
        return true;
    }
    public Vector3[] GetFaces() => (Vector3[])_faces.Clone();
    /// <summary>The nearest triangle the ray from begin along dir meets, either side: "position", "normal" (the
    /// face's front, clockwise) and "face_index"; empty when it meets none.</summary>
    public Collections.Dictionary IntersectRay(Vector3 begin, Vector3 dir)
    {
        var hit = new Collections.Dictionary();
        float best = float.MaxValue;
        for (int f = 0; f + 2 < _faces.Length; f += 3)
        {
            Vector3 v0 = _faces[f], v1 = _faces[f + 1], v2 = _faces[f + 2];
            Vector3 e1 = v1 - v0, e2 = v2 - v0;
            Vector3 h = dir.Cross(e2);
            float a = e1.Dot(h);
            if (Mathf.IsZeroApprox(a)) continue;   // the ray runs along the face
            float inv = 1f / a;
            Vector3 s = begin - v0;
            float u = inv * s.Dot(h);
            if (u < 0f || u > 1f) continue;
            Vector3 q = s.Cross(e1);
            float v = inv * dir.Dot(q);
            if (v < 0f || u + v > 1f) continue;
            float t = inv * e2.Dot(q);
            if (t <= 0.00001f || t >= best) continue;
            best = t;
            hit["position"] = begin + dir * t;
            hit["normal"] = (v0 - v2).Cross(v0 - v1).Normalized();
            hit["face_index"] = f / 3;
        }
        return hit;
    }
}
public partial class VisualInstance3D : Node3D
{
    /// <summary>The node's own box in its space; one with no geometry of its own answers an empty box.</summary>
    internal virtual Aabb Extent() => new Aabb();
    public Aabb GetAabb() => Extent();
    public uint Layers { get; set; } = 1;
}
/// <summary>The world a viewport shows: its environment and its (empty) physics space. A viewport has its own
/// when it is the root or asks for one (OwnWorld3D), else it shows the world of the viewport around it.</summary>
public partial class World3D : Resource
{
    private static readonly ConditionalWeakTable<Viewport, World3D> _worlds = new();
    internal static World3D Of(Viewport viewport)
    {
        if (viewport == null) return null;
        if (!viewport.OwnWorld3D && viewport.GetParent()?.GetViewport() is { } outer) return Of(outer);
        return _worlds.GetValue(viewport, _ => new World3D());
    }
    public PhysicsDirectSpaceState3D DirectSpaceState { get; } = new();
    public Environment Environment { get; set; }
}
