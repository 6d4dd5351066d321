// Stand-in for the Godot 4 engine's C# API (GodotSharp): the object model: objects, signals, the node tree, the
// scene tree and its frames, timers, tweens, variants, files, settings, input and the OS.
// Written from the calls that the project's code makes; it does not render. The host (stubs/Host) drives the
// frames with SceneTree.Iteration, as the engine's main loop would.
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace Godot;

// ---------------------------------------------------------------- names, variants, callables

public sealed class StringName : IEquatable<StringName>
{
    private readonly string _name;
    public StringName() : this("") { }
    public StringName(string name) => _name = name ?? "";
    public bool IsEmpty => _name.Length == 0;
    public static implicit operator StringName(string from) => from == null ? null : new StringName(from);
    public static implicit operator string(StringName from) => from?._name;
    public static bool operator ==(StringName left, StringName right) => left?._name == right?._name;
    public static bool operator !=(StringName left, StringName right) => !(left == right);
    public bool Equals(StringName other) => other is not null && other._name == _name;
    public override bool Equals(object obj) => obj is StringName s ? Equals(s) : obj is string t && t == _name;
    public override int GetHashCode() => _name.GetHashCode();
    public override string ToString() => _name;
}

public sealed class NodePath : IEquatable<NodePath>
{
    private readonly string _path;
    public NodePath() : this("") { }
    public NodePath(string path) => _path = path ?? "";
    public bool IsEmpty => _path.Length == 0;
    public static implicit operator NodePath(string from) => from == null ? null : new NodePath(from);
    public static implicit operator string(NodePath from) => from?._path;
    public bool Equals(NodePath other) => other is not null && other._path == _path;
    public override bool Equals(object obj) => obj is NodePath p && Equals(p);
    public override int GetHashCode() => _path.GetHashCode();
    public override string ToString() => _path;
}

/// <summary>Any value the engine passes around: a boxed .NET value, with integers kept as long and reals as
/// double the way Godot keeps them.</summary>
public partial struct Variant : IEquatable<Variant>, IDisposable
{
    public enum Type : long
    {
        Nil = 0,
        Bool = 1,
        Int = 2,
        Float = 3,
        String = 4,
        Vector2 = 5,
        Vector2I = 6,
        Rect2 = 7,
        Vector3 = 9,
        Vector4 = 12,
        Color = 20,
        StringName = 21,
        NodePath = 22,
        Object = 24,
        Callable = 25,
        Dictionary = 27,
        Array = 28,
        PackedByteArray = 29,
        PackedInt32Array = 30,
        PackedInt64Array = 31,
        PackedFloat32Array = 32,
        PackedFloat64Array = 33,
        PackedStringArray = 34,
        PackedVector2Array = 35,
        PackedVector3Array = 36,
    }

    private readonly object _value;
    private Variant(object value) => _value = value;

    /// <summary>The value as .NET holds it (long, double, string, a Godot struct, a collection, an object).</summary>
    public object Obj => _value;

    public static Variant From<T>(T value) => CreateFrom(value);

    public static Variant CreateFrom(object value) => value switch
    {
        null => default,
        Variant v => v,
        int i => new Variant((long)i),
        uint u => new Variant((long)u),
        short s => new Variant((long)s),
        ushort us => new Variant((long)us),
        byte b => new Variant((long)b),
        sbyte sb => new Variant((long)sb),
        ulong ul => new Variant(unchecked((long)ul)),
        float f => new Variant((double)f),
        Enum e => new Variant(Convert.ToInt64(e, CultureInfo.InvariantCulture)),
        GodotObject o when !GodotObject.IsInstanceValid(o) => default,
        _ => new Variant(value),
    };

    /// <summary>
    /// Types the enum above leaves out, such as Rect2I, Transform3D or a typed Array&lt;T&gt;, fall
    /// to the last arm and report Object, where the engine reports each as its own type.
    /// </summary>
    public Type VariantType => _value switch
    {
        null => Type.Nil,
        bool => Type.Bool,
        long => Type.Int,
        double => Type.Float,
        string => Type.String,
        Vector2 => Type.Vector2,
        Vector2I => Type.Vector2I,
        Rect2 => Type.Rect2,
        Vector3 => Type.Vector3,
        Vector4 => Type.Vector4,
        Color => Type.Color,
        StringName => Type.StringName,
        NodePath => Type.NodePath,
        GodotObject => Type.Object,
        Callable => Type.Callable,
        Collections.Dictionary => Type.Dictionary,
        Collections.Array => Type.Array,
        byte[] => Type.PackedByteArray,
        int[] => Type.PackedInt32Array,
        long[] => Type.PackedInt64Array,
        float[] => Type.PackedFloat32Array,
        double[] => Type.PackedFloat64Array,
        string[] => Type.PackedStringArray,
        Vector2[] => Type.PackedVector2Array,
        Vector3[] => Type.PackedVector3Array,
        _ => Type.Object,
    };

    public T As<T>() => (T)ToObject(typeof(T));
    public bool AsBool() => _value switch { bool b => b, long l => l != 0, double d => d != 0, string s => s.Length > 0, null => false, _ => true };
    public long AsInt64() => _value switch
    {
        long l => l,
        double d => (long)d,
        bool b => b ? 1 : 0,
        string s => long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? l
            : double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (long)d : 0,
        _ => 0,
    };
    public int AsInt32() => unchecked((int)AsInt64());
    public double AsDouble() => _value switch
    {
        double d => d,
        long l => l,
        bool b => b ? 1 : 0,
        string s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0,
        _ => 0,
    };
    public float AsSingle() => (float)AsDouble();
    public string AsString() => _value switch
    {
        null => "<null>",
        string s => s,
        bool b => b ? "true" : "false",
        double d => FormatReal(d),
        long l => l.ToString(CultureInfo.InvariantCulture),
        _ => _value.ToString(),
    };
    public StringName AsStringName() => _value as StringName ?? new StringName(AsString());
    public Vector2 AsVector2() => _value is Vector2 v ? v : _value is Vector2I i ? new Vector2(i.X, i.Y) : default;
    public Vector3 AsVector3() => _value is Vector3 v ? v : default;
    public Color AsColor() => _value is Color c ? c : _value is string s ? new Color(s) : default;
    public Rect2 AsRect2() => _value is Rect2 r ? r : default;
    public GodotObject AsGodotObject() => _value as GodotObject;
    /// <summary>The array held (a packed array as its elements), or an empty one for any other value.</summary>
    public Collections.Array AsGodotArray() => _value as Collections.Array ?? (_value is System.Collections.IEnumerable e && _value is not string && _value is not Collections.Dictionary
        ? new Collections.Array(e.Cast<object>().Select(CreateFrom)) : new Collections.Array());
    /// <summary>The dictionary held, or an empty one for any other value, as the engine converts.</summary>
    public Collections.Dictionary AsGodotDictionary() => _value as Collections.Dictionary ?? new Collections.Dictionary();
    public float[] AsFloat32Array() => _value as float[] ?? Numbers().Select(v => (float)v.AsDouble()).ToArray();
    public int[] AsInt32Array() => _value as int[] ?? Numbers().Select(v => v.AsInt32()).ToArray();
    public string[] AsStringArray() => _value as string[] ?? Numbers().Select(v => v.AsString()).ToArray();
    public Vector2[] AsVector2Array() => _value as Vector2[] ?? Numbers().Select(v => v.AsVector2()).ToArray();
    public Vector3[] AsVector3Array() => _value as Vector3[] ?? Numbers().Select(v => v.AsVector3()).ToArray();
    private IEnumerable<Variant> Numbers() => _value switch
    {
        Collections.Array a => a,
        System.Collections.IEnumerable e when _value is not string && _value is not Collections.Dictionary => e.Cast<object>().Select(CreateFrom),
        _ => Enumerable.Empty<Variant>(),
    };

    public void Dispose() { }   // nothing native to free

    /// <summary>The value converted to a .NET type, as a C# signal handler or a property wants it.</summary>
    public object ToObject(System.Type t)
    {
        if (t == typeof(Variant)) return this;
        if (t == typeof(object)) return _value;
        var u = Nullable.GetUnderlyingType(t);
        if (u != null) return _value == null ? null : ToObject(u);
        if (t.IsEnum) return Enum.ToObject(t, AsInt64());
        if (t == typeof(bool)) return AsBool();
        if (t == typeof(int)) return AsInt32();
        if (t == typeof(long)) return AsInt64();
        if (t == typeof(uint)) return (uint)AsInt64();
        if (t == typeof(ulong)) return (ulong)AsInt64();
        if (t == typeof(short)) return (short)AsInt64();
        if (t == typeof(byte)) return (byte)AsInt64();
        if (t == typeof(float)) return AsSingle();
        if (t == typeof(double)) return AsDouble();
        if (t == typeof(string)) return _value == null ? null : AsString();
        if (t == typeof(StringName)) return _value == null ? null : AsStringName();
        if (t == typeof(NodePath)) return _value == null ? null : _value as NodePath ?? new NodePath(AsString());
        if (t == typeof(Vector2)) return AsVector2();
        if (t == typeof(Vector3)) return AsVector3();
        if (t == typeof(Color)) return AsColor();
        if (t == typeof(Rect2)) return AsRect2();
        if (t == typeof(Collections.Array)) return _value == null ? null : AsGodotArray();
        if (t == typeof(Collections.Dictionary)) return _value == null ? null : AsGodotDictionary();
        if (t == typeof(float[])) return AsFloat32Array();
        if (t == typeof(int[])) return AsInt32Array();
        if (t == typeof(string[])) return AsStringArray();
        if (t == typeof(Vector2[])) return AsVector2Array();
        if (t == typeof(Vector3[])) return AsVector3Array();
        if (_value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t.IsInstanceOfType(_value)) return _value;
        throw new InvalidCastException($"Variant of type {VariantType} cannot be converted to {t.Name}");
    }

    internal static string FormatReal(double d) =>
        d == Math.Floor(d) && Math.Abs(d) < 1e15 ? d.ToString("0.0", CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);

    public bool Equals(Variant other) => Equals(_value, other._value) || (_value is StringName a && other._value is string b && a == b)
        || (_value is string c && other._value is StringName d && c == d);
    public override bool Equals(object obj) => obj is Variant v && Equals(v);
    public override int GetHashCode() => _value is StringName s ? ((string)s).GetHashCode() : _value?.GetHashCode() ?? 0;
    public static bool operator ==(Variant left, Variant right) => left.Equals(right);
    public static bool operator !=(Variant left, Variant right) => !left.Equals(right);
    public override string ToString() => AsString();

    public static explicit operator string(Variant from) => from.AsString();
    public static explicit operator int(Variant from) => from.AsInt32();
    public static explicit operator long(Variant from) => from.AsInt64();
    public static explicit operator bool(Variant from) => from.AsBool();
    public static explicit operator float(Variant from) => from.AsSingle();
    public static explicit operator double(Variant from) => from.AsDouble();
    public static explicit operator Collections.Array(Variant from) => from.AsGodotArray();
    public static explicit operator Collections.Dictionary(Variant from) => from.AsGodotDictionary();
    public static explicit operator Vector3[](Variant from) => from.AsVector3Array();
    public static explicit operator Vector2[](Variant from) => from.AsVector2Array();
    public static explicit operator int[](Variant from) => from.AsInt32Array();
    public static explicit operator Vector3(Variant from) => from.AsVector3();
    public static implicit operator Variant(float from) => new((double)from);
    public static implicit operator Variant(double from) => new(from);
    public static implicit operator Variant(bool from) => new(from);
    public static implicit operator Variant(int from) => new((long)from);
    public static implicit operator Variant(long from) => new(from);
    public static implicit operator Variant(ulong from) => new(unchecked((long)from));
    public static implicit operator Variant(StringName from) => new(from);
    public static implicit operator Variant(NodePath from) => new(from);
    public static implicit operator Variant(string from) => new(from);
    public static implicit operator Variant(Collections.Array from) => new(from);
    public static implicit operator Variant(Collections.Dictionary from) => new(from);
    public static implicit operator Variant(Vector2 from) => new(from);
    public static implicit operator Variant(Vector2I from) => new(from);
    public static implicit operator Variant(Vector3 from) => new(from);
    public static implicit operator Variant(Vector4 from) => new(from);
    public static implicit operator Variant(Rect2 from) => new(from);
    public static implicit operator Variant(Color from) => new(from);
    public static implicit operator Variant(GodotObject from) => CreateFrom(from);
    public static implicit operator Variant(string[] from) => new(from);
    public static implicit operator Variant(float[] from) => new(from);
    public static implicit operator Variant(int[] from) => new(from);
    public static implicit operator Variant(byte[] from) => new(from);
    public static implicit operator Variant(Vector2[] from) => new(from);
    public static implicit operator Variant(Vector3[] from) => new(from);
}

public readonly partial struct Callable
{
    internal Delegate Delegate { get; }
    private Callable(Delegate d) => Delegate = d;

    public static Callable From(Action action) => new(action);
    public static Callable From<T0>(Action<T0> action) => new(action);
    public static Callable From<TResult>(Func<TResult> func) => new(func);

    public Variant Call(params Variant[] args) => Delegate == null ? default : GodotObject.Invoke(Delegate, args);
    public void CallDeferred(params Variant[] args)
    {
        var self = this;
        SceneTree.Defer(() => self.Call(args), Delegate?.Target as GodotObject);
    }
}

// ---------------------------------------------------------------- objects and signals

public partial class GodotObject : IDisposable
{
    public partial class MethodName { }
    public partial class SignalName { }

    private readonly Dictionary<string, List<Delegate>> _signals = new();
    private Dictionary<string, Variant> _meta;
    private bool _freed;

    public virtual void _Notification(int what) { }

    public void AddSignalHandler(StringName signal, Delegate handler)
    {
        if (handler == null) return;
        if (!_signals.TryGetValue(signal, out var list)) _signals[signal] = list = new();
        list.Add(handler);
    }

    public void RemoveSignalHandler(StringName signal, Delegate handler)
    {
        if (handler != null && _signals.TryGetValue(signal, out var list)) list.Remove(handler);
    }

    /// <summary>
    /// The flags are ignored here, so a one-shot or deferred connection behaves like a plain one. A
    /// signal name the object never declares is accepted, and so is a callable that is already
    /// connected, which adds a second handler; the engine reports an error in both cases.
    /// </summary>
    public Error Connect(StringName signal, Callable callable, uint flags = 0)
    {
        AddSignalHandler(signal, callable.Delegate);
        return Error.Ok;
    }

    public bool IsConnected(StringName signal, Callable callable) =>
        _signals.TryGetValue(signal, out var list) && list.Contains(callable.Delegate);

    /// <summary>Calls every handler of the signal, in the order they connected; a handler that throws is
    /// reported and the others still run, and a handler of a freed object is dropped, as in the engine.</summary>
    public Error EmitSignal(StringName signal, params Variant[] args)
    {
        if (!_signals.TryGetValue(signal, out var list) || list.Count == 0) return Error.Unavailable;
        foreach (var handler in list.ToArray())
        {
            if (handler.Target is GodotObject { _freed: true }) { list.Remove(handler); continue; }
            if (handler is OneShot once) list.Remove(handler);
            try { Invoke(handler, args); }
            catch (Exception e) { GD.PrintErr($"signal '{signal}': {(e is TargetInvocationException t ? t.InnerException : e)}"); }
        }
        return Error.Ok;
    }

    /// <summary>A handler that takes the signal's arguments as they are and runs once (ToSignal's).</summary>
    internal delegate void OneShot(Variant[] args);

    internal static Variant Invoke(Delegate handler, Variant[] args)
    {
        if (handler is OneShot raw) { raw(args); return default; }
        var ps = handler.Method.GetParameters();
        var call = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
            call[i] = i < args.Length ? args[i].ToObject(ps[i].ParameterType) : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
        try { return Variant.CreateFrom(handler.DynamicInvoke(call)); }
        catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatch(e.InnerException); throw; }
    }

    private static void ExceptionDispatch(Exception e) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();

    public SignalAwaiter ToSignal(GodotObject source, StringName signal) => new(source, signal);

    /// <summary>Calls a method of the object by name (its C# name, or the engine's snake_case one).</summary>
    public Variant Call(StringName method, params Variant[] args)
    {
        var m = FindMethod(GetType(), method, args.Length);
        string name = method;
        if (m == null && name.StartsWith("set_") && args.Length == 1) { Set(name[4..], args[0]); return default; }
        if (m == null && name.StartsWith("Set") && args.Length == 1 && FindMember(GetType(), name[3..]) != null) { Set(name[3..], args[0]); return default; }
        if (m == null && name.StartsWith("get_") && args.Length == 0) return Get(name[4..]);
        if (m == null) { GD.PrintErr($"{GetType().Name}.call: no method '{method}'"); return default; }
        var ps = m.GetParameters();
        var call = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
            call[i] = i < args.Length ? args[i].ToObject(ps[i].ParameterType) : ps[i].DefaultValue;
        try { return Variant.CreateFrom(m.Invoke(this, call)); }
        catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatch(e.InnerException); throw; }
    }

    public Variant CallDeferred(StringName method, params Variant[] args)
    {
        SceneTree.Defer(() => { if (IsInstanceValid(this)) Call(method, args); }, this);
        return default;
    }

    internal static string Pascal(string name) => name.Contains('_') || (name.Length > 0 && char.IsLower(name[0]))
        ? string.Concat(name.Split('_', StringSplitOptions.RemoveEmptyEntries).Select(p => char.ToUpperInvariant(p[0]) + p[1..]))
          + (name.StartsWith('_') ? "" : "")
        : name;

    private static MethodInfo FindMethod(System.Type t, string name, int argc)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
        var names = new[] { name, Pascal(name), name.StartsWith('_') ? "_" + Pascal(name) : null };
        return t.GetMethods(all).Where(m => names.Contains(m.Name) && !m.IsGenericMethodDefinition)
            .OrderBy(m => Math.Abs(m.GetParameters().Length - argc)).FirstOrDefault();
    }

    private static MemberInfo FindMember(System.Type t, string name)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (var ty = t; ty != null; ty = ty.BaseType)
            foreach (var n in new[] { name, Pascal(name) })
            {
                if (ty.GetProperty(n, all | BindingFlags.DeclaredOnly) is { } p && p.GetIndexParameters().Length == 0) return p;
                if (ty.GetField(n, all | BindingFlags.DeclaredOnly) is { } f) return f;
            }
        return null;
    }

    /// <summary>A property's value by name; "a:b" reads the component b of the property a.</summary>
    public Variant Get(StringName property)
    {
        var parts = ((string)property).Split(':');
        object v = FindMember(GetType(), parts[0]) switch { PropertyInfo p => p.GetValue(this), FieldInfo f => f.GetValue(this), _ => null };
        for (int i = 1; i < parts.Length && v != null; i++)
            v = FindMember(v.GetType(), parts[i]) switch { PropertyInfo p => p.GetValue(v), FieldInfo f => f.GetValue(v), _ => null };
        return Variant.CreateFrom(v);
    }

    public void Set(StringName property, Variant value)
    {
        var parts = ((string)property).Split(':');
        SetPath(this, parts, 0, value);
    }

    private static object SetPath(object target, string[] parts, int i, Variant value)
    {
        var m = FindMember(target.GetType(), parts[i]);
        var type = m switch { PropertyInfo p => p.PropertyType, FieldInfo f => f.FieldType, _ => null };
        if (type == null) return target;
        object v;
        if (i == parts.Length - 1) v = value.ToObject(type);
        else
        {
            var inner = m is PropertyInfo pi ? pi.GetValue(target) : ((FieldInfo)m).GetValue(target);
            v = inner == null ? null : SetPath(inner, parts, i + 1, value);   // a struct comes back changed
        }
        if (m is PropertyInfo p2 && p2.CanWrite) p2.SetValue(target, v);
        else if (m is FieldInfo f2) f2.SetValue(target, v);
        return target;
    }

    /// <summary>
    /// A missing name with no default gives nil silently here, where the engine also prints an
    /// error when no default was passed.
    /// </summary>
    public Variant GetMeta(StringName name, Variant @default = default) =>
        _meta != null && _meta.TryGetValue(name, out var v) ? v : @default;
    public bool HasMeta(StringName name) => _meta != null && _meta.ContainsKey(name);
    /// <summary>
    /// Setting nil stores it, so HasMeta stays true afterwards; the engine removes the entry when
    /// the value is nil.
    /// </summary>
    public void SetMeta(StringName name, Variant value) => (_meta ??= new())[name] = value;
    public void RemoveMeta(StringName name) => _meta?.Remove(name);

    public static bool IsInstanceValid(GodotObject instance) => instance != null && !instance._freed;

    public virtual void Free()
    {
        _freed = true;
        _signals.Clear();
    }

    public bool IsQueuedForDeletion() => this is Node n && n.QueuedForDeletion;

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>Lets go of what the object holds (a file, for FileAccess); nothing native to free.</summary>
    protected virtual void Dispose(bool disposing) { }
}

/// <summary>What `await ToSignal(...)` waits on: done when the source emits the signal; the result is the
/// signal's arguments. The continuation runs where the signal is emitted, on the main loop.</summary>
public sealed class SignalAwaiter : INotifyCompletion
{
    private Action _continuation;
    private Variant[] _result;

    public SignalAwaiter(GodotObject source, StringName signal)
    {
        GodotObject.OneShot once = null;
        once = args =>
        {
            _result = args;
            IsCompleted = true;
            var c = _continuation;
            _continuation = null;
            c?.Invoke();
        };
        source.AddSignalHandler(signal, once);
    }

    public bool IsCompleted { get; private set; }
    public SignalAwaiter GetAwaiter() => this;
    public Variant[] GetResult() => _result;
    public void OnCompleted(Action continuation)
    {
        if (IsCompleted) continuation();
        else _continuation += continuation;
    }
}

public partial class RefCounted : GodotObject
{
    public new partial class SignalName : GodotObject.SignalName { }
}

public partial class Resource : RefCounted
{
    public string ResourcePath { get; set; } = "";

    /// <summary>A copy with the same property values (sub-resources shared unless asked).</summary>
    public Resource Duplicate(bool subresources = false)
    {
        var copy = (Resource)Activator.CreateInstance(GetType());
        // Every public read-write property is copied, ResourcePath included, so the copy keeps the
        // source's path; the engine copies only stored properties and leaves a duplicate without a
        // path.
        foreach (var p in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || p.SetMethod?.IsPublic != true) continue;
            var v = p.GetValue(this);
            p.SetValue(copy, subresources && v is Resource r ? r.Duplicate(true) : v);
        }
        return copy;
    }
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public partial class ExportAttribute : Attribute
{
    public ExportAttribute(PropertyHint hint = PropertyHint.None, string hintString = "") { Hint = hint; HintString = hintString; }
    public PropertyHint Hint { get; }
    public string HintString { get; }
}

[AttributeUsage(AttributeTargets.Delegate)]
public partial class SignalAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Class)]
public partial class GlobalClassAttribute : Attribute { }

public enum PropertyHint : long
{
    None = 0,
}

public enum Error : long
{
    Ok = 0,
    Failed = 1,
    Unavailable = 2,
    FileNotFound = 7,
    FileCantOpen = 12,
    InvalidParameter = 31,
    AlreadyExists = 32,
    DoesNotExist = 33,
    ParseError = 43,
}

// ---------------------------------------------------------------- the node tree

public partial class Node : GodotObject
{
    public partial class MethodName { }
    public enum ProcessModeEnum : long
    {
        Inherit = 0,
        Pausable = 1,
        WhenPaused = 2,
        Always = 3,
        Disabled = 4,
    }
    public new partial class SignalName : GodotObject.SignalName
    {
        public static readonly StringName TreeEntered = "tree_entered";
        public static readonly StringName TreeExiting = "tree_exiting";
        public static readonly StringName Ready = "ready";
    }
    public event Action Ready { add => AddSignalHandler(SignalName.Ready, value); remove => RemoveSignalHandler(SignalName.Ready, value); }
    public event Action TreeEntered { add => AddSignalHandler(SignalName.TreeEntered, value); remove => RemoveSignalHandler(SignalName.TreeEntered, value); }
    public event Action TreeExiting { add => AddSignalHandler(SignalName.TreeExiting, value); remove => RemoveSignalHandler(SignalName.TreeExiting, value); }

    public const long NotificationEnterTree = 10L;
    public const long NotificationExitTree = 11L;
    public const long NotificationReady = 13L;
    public const long NotificationDragEnd = 22L;

    private static long _ids;
    private readonly List<Node> _children = new();
    private readonly HashSet<string> _groups = new();
    private Node _parent;
    private SceneTree _tree;
    private bool _readyDone;
    internal bool QueuedForDeletion;

    public StringName Name { get; set; }
    public Node.ProcessModeEnum ProcessMode { get; set; }

    public virtual void _EnterTree() { }
    public virtual void _ExitTree() { }
    public virtual void _Input(InputEvent @event) { }
    public virtual void _Process(double delta) { }
    public virtual void _PhysicsProcess(double delta) { }
    public virtual void _Ready() { }
    public virtual void _UnhandledInput(InputEvent @event) { }
    public virtual void _UnhandledKeyInput(InputEvent @event) { }

    public void AddChild(Node node, bool forceReadableName = false)
    {
        if (node == null || node == this) return;
        if (node._parent != null) { GD.PrintErr($"add_child: '{node.Name}' already has a parent"); return; }
        if (node.Name == null || node.Name.IsEmpty) node.Name = forceReadableName ? node.GetType().Name : $"@{node.GetType().Name}@{++_ids}";
        var name = (string)node.Name;
        for (int n = 2; _children.Any(c => c.Name == node.Name); n++) node.Name = name + n;
        node._parent = this;
        _children.Add(node);
        LayoutVersion.Changed();
        if (_tree != null) node.Enter(_tree);
    }

    public void RemoveChild(Node node)
    {
        if (node == null || node._parent != this) return;
        if (node._tree != null) node.Exit();
        _children.Remove(node);
        node._parent = null;
        LayoutVersion.Changed();
    }

    internal void EnterTree(SceneTree tree) => Enter(tree);

    private void Enter(SceneTree tree)
    {
        _tree = tree;
        Guard(() => { _Notification((int)NotificationEnterTree); _EnterTree(); });
        EmitSignal(SignalName.TreeEntered);
        foreach (var c in _children.ToArray()) if (c._parent == this && c._tree == null) c.Enter(tree);
        if (!_readyDone && _tree != null)
        {
            _readyDone = true;
            Guard(() => { _Notification((int)NotificationReady); _Ready(); });
            EmitSignal(SignalName.Ready);
        }
    }

    private void Exit()
    {
        EmitSignal(SignalName.TreeExiting);
        foreach (var c in _children.ToArray()) if (c._tree != null) c.Exit();
        Guard(() => { _ExitTree(); _Notification((int)NotificationExitTree); });
        _tree = null;
    }

    /// <summary>Runs an engine callback; what it throws is reported and the frame goes on, as in the engine.</summary>
    internal static void Guard(Action a)
    {
        try { a(); }
        catch (Exception e) { GD.PrintErr(e.ToString()); }
    }

    public void QueueFree()
    {
        if (QueuedForDeletion) return;
        QueuedForDeletion = true;
        SceneTree.QueueDelete(this);
    }

    public override void Free()
    {
        _parent?.RemoveChild(this);
        foreach (var c in _children.ToArray()) c.Free();
        _children.Clear();
        base.Free();
    }

    public Node GetParent() => _parent;
    /// <summary>
    /// A parent of another type gives null here, whereas the engine's GetParent&lt;T&gt; casts and
    /// throws InvalidCastException.
    /// </summary>
    public T GetParent<T>() where T : class => _parent as T;
    public SceneTree GetTree() => _tree;
    public bool IsInsideTree() => _tree != null;
    public int GetChildCount(bool includeInternal = false) => _children.Count;
    public Collections.Array<Node> GetChildren(bool includeInternal = false) => new(_children);
    public Node GetChild(int idx, bool includeInternal = false)
    {
        if (idx < 0) idx += _children.Count;
        return idx >= 0 && idx < _children.Count ? _children[idx] : null;
    }
    /// <summary>
    /// A child of another type gives null here, whereas the engine's GetChild&lt;T&gt; casts and
    /// throws InvalidCastException.
    /// </summary>
    public T GetChild<T>(int idx, bool includeInternal = false) where T : class => GetChild(idx) as T;
    public int GetIndex(bool includeInternal = false) => _parent?._children.IndexOf(this) ?? -1;

    public void MoveChild(Node childNode, int toIndex)
    {
        if (childNode?._parent != this) return;
        _children.Remove(childNode);
        if (toIndex < 0) toIndex += _children.Count + 1;
        _children.Insert(Math.Clamp(toIndex, 0, _children.Count), childNode);
        LayoutVersion.Changed();
    }

    public void Reparent(Node newParent, bool keepGlobalTransform = true)
    {
        var global3 = keepGlobalTransform && this is Node3D n3 && n3.IsInsideTree() ? n3.GlobalTransform : (Transform3D?)null;
        var global2 = keepGlobalTransform && this is Control c && c.IsInsideTree() ? c.GlobalPosition : (Vector2?)null;
        _parent?.RemoveChild(this);
        newParent.AddChild(this);
        if (global3 is { } g) ((Node3D)this).GlobalTransform = g;
        if (global2 is { } p) ((Control)this).GlobalPosition = p;
    }

    public bool IsAncestorOf(Node node)
    {
        for (var p = node?._parent; p != null; p = p._parent)
            if (p == this) return true;
        return false;
    }

    public NodePath GetPath()
    {
        var names = new List<string>();
        for (var n = this; n != null; n = n._parent) names.Add(n.Name);
        names.Reverse();
        return "/" + string.Join("/", names);
    }

    /// <summary>The relative path from this node to the other, through their common ancestor.</summary>
    public NodePath GetPathTo(Node node, bool useUniquePath = false)
    {
        var up = new List<Node>();
        for (var n = this; n != null; n = n._parent) up.Add(n);
        var down = new List<string>();
        var common = node;
        while (common != null && !up.Contains(common)) { down.Add(common.Name); common = common._parent; }
        if (common == null) return "";
        var parts = Enumerable.Repeat("..", up.IndexOf(common)).Concat(Enumerable.Reverse(down)).ToList();
        return parts.Count == 0 ? "." : string.Join("/", parts);
    }

    public Node GetNodeOrNull(NodePath path)
    {
        string p = path;
        if (string.IsNullOrEmpty(p)) return null;
        Node n = this;
        if (p.StartsWith('/'))
        {
            while (n._parent != null) n = n._parent;
            var parts = p.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0] != n.Name) return null;
            p = string.Join("/", parts.Skip(1));
        }
        foreach (var part in p.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            // Each segment is taken as a literal child name. A %Name segment is not resolved as a
            // scene-unique node, and a :property suffix is not split off, so "A:position" looks
            // for a child named that way; the engine handles both.
            n = part switch { "." => n, ".." => n._parent, _ => n._children.FirstOrDefault(c => c.Name == part) };
            if (n == null) return null;
        }
        return n;
    }
    public T GetNodeOrNull<T>(NodePath path) where T : class => GetNodeOrNull(path) as T;
    /// <summary>
    /// A missing node throws InvalidOperationException here, whereas the engine's GetNode prints an
    /// error and returns null.
    /// </summary>
    public Node GetNode(NodePath path) => GetNodeOrNull(path) ?? throw new InvalidOperationException($"Node not found: \"{path}\" (relative to \"{GetPath()}\")");
    public T GetNode<T>(NodePath path) where T : class => (T)(object)GetNode(path);
    public bool HasNode(NodePath path) => GetNodeOrNull(path) != null;

    /// <summary>The first descendant whose name matches the pattern (`*` and `?` wildcards).</summary>
    public Node FindChild(string pattern, bool recursive = true, bool owned = true)
    {
        foreach (var c in _children)
            if (Matches(c.Name, pattern)) return c;
        if (recursive)
            foreach (var c in _children)
                if (c.FindChild(pattern, true, owned) is { } found) return found;
        return null;
    }

    /// <summary>
    /// owned is ignored here, as in FindChild.
    /// </summary>
    public Collections.Array<Node> FindChildren(string pattern, string type = "", bool recursive = true, bool owned = true)
    {
        var found = new Collections.Array<Node>();
        void Walk(Node n)
        {
            foreach (var c in n._children)
            {
                if (Matches(c.Name, pattern) && (type == "" || IsClass(c, type))) found.Add(c);
                if (recursive) Walk(c);
            }
        }
        Walk(this);
        return found;
    }

    private static bool IsClass(object o, string type)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
            if (t.Name == type) return true;
        return false;
    }

    internal static bool Matches(string text, string pattern)
    {
        text ??= "";
        int t = 0, p = 0, star = -1, mark = 0;
        while (t < text.Length)
        {
            if (p < pattern.Length && (pattern[p] == '?' || pattern[p] == text[t])) { t++; p++; }
            else if (p < pattern.Length && pattern[p] == '*') { star = p++; mark = t; }
            else if (star >= 0) { p = star + 1; t = ++mark; }
            else return false;
        }
        while (p < pattern.Length && pattern[p] == '*') p++;
        return p == pattern.Length;
    }

    public void AddToGroup(StringName group, bool persistent = false) => _groups.Add(group);
    public void RemoveFromGroup(StringName group) => _groups.Remove(group);
    public bool IsInGroup(StringName group) => _groups.Contains(group);

    public Tween CreateTween()
    {
        var t = new Tween(this);
        SceneTree.AddTween(t, this);
        return t;
    }

    public double GetProcessDeltaTime() => _tree?.LastDelta ?? 0;

    public Viewport GetViewport()
    {
        for (var n = _parent; n != null; n = n._parent)
            if (n is Viewport v) return v;
        return this as Viewport;
    }

    public Window GetWindow()
    {
        for (var n = _parent; n != null; n = n._parent)
            if (n is Window w) return w;
        return this as Window;
    }

    /// <summary>A copy of the node and its children with the same property values, meta and groups.</summary>
    public Node Duplicate(int flags = 15)
    {
        var copy = (Node)Activator.CreateInstance(GetType());
        foreach (var p in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || p.SetMethod?.IsPublic != true) continue;
            if (p.DeclaringType == typeof(Node) && p.Name == nameof(Name)) continue;
            if (p.Name.StartsWith("Global")) continue;   // the local values place the copy
            try { p.SetValue(copy, p.GetValue(this)); } catch (TargetInvocationException) { }
        }
        copy.Name = Name;
        // Only the groups bit of flags is read. The bits the engine uses for signals, scripts and
        // instancing change nothing here.
        if ((flags & 2) != 0) foreach (var g in _groups) copy._groups.Add(g);
        foreach (var c in _children) copy.AddChild(c.Duplicate(flags));
        return copy;
    }

    internal IEnumerable<Node> PreOrder()
    {
        yield return this;
        foreach (var c in _children.ToArray())
            foreach (var d in c.PreOrder())
                yield return d;
    }
}

public partial class MainLoop : GodotObject
{
    public new partial class SignalName : GodotObject.SignalName { }
    public virtual void _Initialize() { }
    public virtual void _Finalize() { }
}

/// <summary>The engine's main loop over a tree of nodes under the root window. The host calls Iteration once
/// a frame; it runs timers, awaiters of process_frame, every node's _Process, tweens, deferred calls and
/// queued frees, in that order.</summary>
public partial class SceneTree : MainLoop
{
    public new partial class SignalName : MainLoop.SignalName
    {
        public static readonly StringName ProcessFrame = "process_frame";
    }
    public event Action ProcessFrame { add => AddSignalHandler(SignalName.ProcessFrame, value); remove => RemoveSignalHandler(SignalName.ProcessFrame, value); }

    internal static SceneTree Current;
    // each tree keeps its own deferred calls, queued frees and tweens
    private readonly List<Action> _deferred = new();
    private readonly List<Node> _toDelete = new();
    private readonly List<Tween> _tweens = new();
    private readonly List<SceneTreeTimer> _timers = new();

    public SceneTree()
    {
        Current = this;
        Root = new Window { Name = "root" };
        Root.EnterTree(this);
    }

    public Window Root { get; internal set; }
    public bool Paused { get; set; }
    public bool Quitting { get; private set; }
    public int ExitCode { get; private set; }
    public ulong Frames { get; private set; }
    internal double LastDelta { get; private set; }

    public void Quit(int exitCode = 0)
    {
        Quitting = true;
        ExitCode = exitCode;
    }

    /// <summary>
    /// processAlways, processInPhysics and ignoreTimeScale are ignored: each timer counts down by
    /// the frame's delta as given, even while Paused. In the engine a timer can stop during pause,
    /// count physics ticks and scale by Engine.TimeScale.
    /// </summary>
    public SceneTreeTimer CreateTimer(double timeSec, bool processAlways = true, bool processInPhysics = false, bool ignoreTimeScale = false)
    {
        var t = new SceneTreeTimer { TimeLeft = timeSec };
        _timers.Add(t);
        return t;
    }

    public Collections.Array<Node> GetNodesInGroup(StringName group) => new(Root.PreOrder().Where(n => n.IsInGroup(group)));
    public Node GetFirstNodeInGroup(StringName group) => Root.PreOrder().FirstOrDefault(n => n.IsInGroup(group));

    public void CallGroup(StringName group, StringName method, params Variant[] args)
    {
        foreach (var n in GetNodesInGroup(group)) n.Call(method, args);
    }

    /// <summary>The tree an object's deferred work belongs to: a node's own, else the main loop's.</summary>
    internal static SceneTree Of(GodotObject o) => (o as Node)?.GetTree() ?? Current;

    internal static void Defer(Action a, GodotObject owner = null)
    {
        var tree = Of(owner);
        if (tree == null) return;
        lock (tree._deferred) tree._deferred.Add(a);
    }

    internal static void QueueDelete(Node n)
    {
        var tree = Of(n);
        if (tree == null) return;
        lock (tree._toDelete) tree._toDelete.Add(n);
    }

    internal static void AddTween(Tween t, Node bound)
    {
        var tree = Of(bound);
        if (tree == null) return;
        lock (tree._tweens) tree._tweens.Add(t);
    }

    /// <summary>The engine's synchronization context: what awaits in a frame goes on among the deferred calls,
    /// and what an async void method throws is reported there and the game goes on.</summary>
    private sealed class FrameContext : System.Threading.SynchronizationContext
    {
        private readonly SceneTree _tree;
        public FrameContext(SceneTree tree) => _tree = tree;
        public override void Post(System.Threading.SendOrPostCallback d, object state) { lock (_tree._deferred) _tree._deferred.Add(() => d(state)); }
        public override System.Threading.SynchronizationContext CreateCopy() => this;
    }
    private FrameContext _context;

    /// <summary>One frame of delta seconds. Answers true when the game asked to quit.</summary>
    public bool Iteration(double delta)
    {
        var was = System.Threading.SynchronizationContext.Current;
        System.Threading.SynchronizationContext.SetSynchronizationContext(_context ??= new FrameContext(this));
        try { return Frame(delta); }
        finally { System.Threading.SynchronizationContext.SetSynchronizationContext(was); }
    }

    private bool Frame(double delta)
    {
        Frames++;
        LastDelta = delta;
        Engine.FrameDone(delta);
        EmitSignal(SignalName.ProcessFrame);
        foreach (var t in _timers.ToArray())
        {
            t.TimeLeft -= delta;
            if (t.TimeLeft > 0) continue;
            t.TimeLeft = 0;
            _timers.Remove(t);
            t.EmitSignal(SceneTreeTimer.SignalName.Timeout);
        }
        // Only a node's own ProcessMode is checked here. Inherit is not resolved from the parent,
        // and Paused stops nothing, so every node that is not itself Disabled gets _Process each
        // frame, and _PhysicsProcess is never called. The engine resolves Inherit up the tree,
        // skips Pausable nodes while paused and runs physics at its own tick.
        foreach (var n in Root.PreOrder().ToArray())
            if (n.IsInsideTree() && n.ProcessMode != Node.ProcessModeEnum.Disabled && !n.QueuedForDeletion)
                Node.Guard(() => n._Process(delta));
        Tween[] tweens;
        lock (_tweens) tweens = _tweens.ToArray();
        foreach (var t in tweens)
            if (!t.Step(delta)) lock (_tweens) _tweens.Remove(t);
        FlushDeferred();
        return Quitting;
    }

    internal void FlushDeferred()
    {
        for (int round = 0; round < 64; round++)
        {
            Action[] calls;
            lock (_deferred) { calls = _deferred.ToArray(); _deferred.Clear(); }
            Node[] dead;
            lock (_toDelete) { dead = _toDelete.ToArray(); _toDelete.Clear(); }
            if (calls.Length == 0 && dead.Length == 0) return;
            foreach (var c in calls) Node.Guard(c);
            foreach (var n in dead) if (IsInstanceValid(n)) n.Free();
        }
    }

    /// <summary>An input event through the tree as the engine routes it: _Input from the last node up, then the
    /// GUI (the root viewport's controls), then _UnhandledInput and _UnhandledKeyInput; a node that sets the
    /// event handled stops it.</summary>
    public void PushInput(InputEvent ev)
    {
        Root.InputHandled = false;
        var nodes = Root.PreOrder().Reverse().ToArray();
        foreach (var n in nodes)
        {
            if (Root.InputHandled) return;
            if (n.IsInsideTree()) Node.Guard(() => n._Input(ev));
        }
        if (Root.InputHandled) return;
        Root.PushGuiInput(ev);
        if (ev is InputEventKey)
            foreach (var n in nodes)
            {
                if (Root.InputHandled) return;
                if (n.IsInsideTree()) Node.Guard(() => n._UnhandledKeyInput(ev));
            }
        foreach (var n in nodes)
        {
            if (Root.InputHandled) return;
            if (n.IsInsideTree()) Node.Guard(() => n._UnhandledInput(ev));
        }
    }
}

public partial class SceneTreeTimer : RefCounted
{
    public new partial class SignalName : RefCounted.SignalName
    {
        public static readonly StringName Timeout = "timeout";
    }
    public event Action Timeout { add => AddSignalHandler(SignalName.Timeout, value); remove => RemoveSignalHandler(SignalName.Timeout, value); }
    public double TimeLeft { get; set; }
}

/// <summary>The input routing of a viewport: whether the event at hand was handled, where the mouse is, and the
/// GUI's part (Ui.cs: the control under the mouse, or the focused one for keys).</summary>
public partial class Viewport
{
    internal bool InputHandled;
    internal Vector2 MousePosition;

    internal void PushGuiInput(InputEvent ev) => GuiInputEvent(ev);
}

// ---------------------------------------------------------------- tweens

public partial class Tweener : RefCounted
{
    internal double Delay;
    internal double Elapsed;
    internal virtual double Duration => 0;
    /// <summary>Advances by delta; true while not done.</summary>
    internal virtual bool Step(double delta)
    {
        Elapsed += delta;
        return Elapsed < Delay + Duration;
    }
}

public partial class IntervalTweener : Tweener
{
    private readonly double _time;
    internal IntervalTweener(double time) => _time = time;
    internal override double Duration => _time;
}

public partial class CallbackTweener : Tweener
{
    private readonly Callable _callback;
    private bool _done;
    internal CallbackTweener(Callable callback) => _callback = callback;
    public CallbackTweener SetDelay(double delay) { Delay = delay; return this; }
    internal override bool Step(double delta)
    {
        Elapsed += delta;
        if (Elapsed < Delay) return true;
        if (!_done) { _done = true; Node.Guard(() => _callback.Call()); }
        return false;
    }
}

/// <summary>Shared easing of the property and method tweeners.</summary>
public abstract partial class EasedTweener : Tweener
{
    protected Tween.TransitionType Trans;
    protected Tween.EaseType Ease = Tween.EaseType.InOut;
    private readonly double _duration;
    protected EasedTweener(double duration) => _duration = duration;
    internal override double Duration => _duration;

    protected double Weight()
    {
        double t = _duration <= 0 ? 1 : Math.Clamp((Elapsed - Delay) / _duration, 0, 1);
        return Tween.Interpolate(Trans, Ease, t);
    }
}

public partial class PropertyTweener : EasedTweener
{
    private readonly GodotObject _target;
    private readonly NodePath _property;
    private readonly Variant _final;
    private Variant? _from;
    private bool _relative;

    internal PropertyTweener(GodotObject target, NodePath property, Variant final, double duration) : base(duration)
    {
        _target = target;
        _property = property;
        _final = final;
    }

    public PropertyTweener SetDelay(double delay) { Delay = delay; return this; }
    public PropertyTweener SetEase(Tween.EaseType ease) { Ease = ease; return this; }
    public PropertyTweener SetTrans(Tween.TransitionType trans) { Trans = trans; return this; }
    public PropertyTweener From(Variant value) { _from = value; return this; }
    public PropertyTweener FromCurrent() { _from = _target.Get((string)_property); return this; }
    public PropertyTweener AsRelative() { _relative = true; return this; }

    internal override bool Step(double delta)
    {
        Elapsed += delta;
        if (!GodotObject.IsInstanceValid(_target)) return false;
        if (Elapsed < Delay) return true;
        _from ??= _target.Get((string)_property);
        var to = _relative ? Tween.Add(_from.Value, _final) : _final;
        _target.Set((string)_property, Tween.Lerp(_from.Value, to, Weight()));
        return Elapsed < Delay + Duration;
    }
}

public partial class MethodTweener : EasedTweener
{
    private readonly Callable _method;
    private readonly Variant _from, _to;
    internal MethodTweener(Callable method, Variant from, Variant to, double duration) : base(duration)
    {
        _method = method;
        _from = from;
        _to = to;
    }
    public MethodTweener SetDelay(double delay) { Delay = delay; return this; }
    public MethodTweener SetEase(Tween.EaseType ease) { Ease = ease; return this; }
    public MethodTweener SetTrans(Tween.TransitionType trans) { Trans = trans; return this; }

    internal override bool Step(double delta)
    {
        Elapsed += delta;
        if (Elapsed < Delay) return true;
        var w = Weight();
        Node.Guard(() => _method.Call(Tween.Lerp(_from, _to, w)));
        return Elapsed < Delay + Duration;
    }
}

/// <summary>Steps of tweeners run one after another (or together, when parallel), bound to the node that made
/// it: the tween ends when that node is freed.</summary>
public partial class Tween : RefCounted
{
    public enum EaseType : long
    {
        In = 0,
        Out = 1,
        InOut = 2,
        OutIn = 3,
    }
    public enum TransitionType : long
    {
        Linear = 0,
        Sine = 1,
        Quint = 2,
        Quart = 3,
        Quad = 4,
        Expo = 5,
        Elastic = 6,
        Cubic = 7,
        Circ = 8,
        Bounce = 9,
        Back = 10,
    }
    public new partial class SignalName : RefCounted.SignalName
    {
        public static readonly StringName Finished = "finished";
    }
    public event Action Finished { add => AddSignalHandler(SignalName.Finished, value); remove => RemoveSignalHandler(SignalName.Finished, value); }

    private readonly Node _bound;
    private readonly List<List<Tweener>> _steps = new();
    private int _current;
    private bool _parallelAll, _parallelNext, _killed;
    private int _loops = 1, _loopsDone;
    private TransitionType _trans;
    private EaseType _ease = EaseType.InOut;

    internal Tween(Node bound) => _bound = bound;

    private T Append<T>(T t) where T : Tweener
    {
        if (t is EasedTweener e) e.SetDefaults(_trans, _ease);
        if ((_parallelAll || _parallelNext) && _steps.Count > 0) _steps[^1].Add(t);
        else _steps.Add(new List<Tweener> { t });
        _parallelNext = false;
        return t;
    }

    public PropertyTweener TweenProperty(GodotObject @object, NodePath property, Variant finalVal, double duration) =>
        Append(new PropertyTweener(@object, property, finalVal, duration));
    public IntervalTweener TweenInterval(double time) => Append(new IntervalTweener(time));
    public CallbackTweener TweenCallback(Callable callback) => Append(new CallbackTweener(callback));
    public MethodTweener TweenMethod(Callable method, Variant from, Variant to, double duration) =>
        Append(new MethodTweener(method, from, to, duration));

    public Tween Parallel() { _parallelNext = true; return this; }
    public Tween SetParallel(bool parallel = true) { _parallelAll = parallel; return this; }
    public Tween Chain() { _parallelNext = false; _steps.Add(new List<Tweener>()); return this; }
    public Tween SetLoops(int loops = 0) { _loops = loops; return this; }
    public Tween SetTrans(TransitionType trans) { _trans = trans; return this; }
    public Tween SetEase(EaseType ease) { _ease = ease; return this; }
    public void Kill() => _killed = true;
    public bool IsValid() => !_killed;
    public bool IsRunning() => !_killed && _current < _steps.Count;

    /// <summary>Advances by delta; false once finished or killed.</summary>
    internal bool Step(double delta)
    {
        if (_killed || (_bound != null && !IsInstanceValid(_bound))) return false;
        while (_current < _steps.Count)
        {
            var step = _steps[_current];
            bool running = false;
            foreach (var t in step) running |= t.Step(delta);
            if (running) return true;
            // A finished step passes no leftover time on. The next step runs at zero within this
            // frame, so a callback with no delay fires and a property is set to its start value,
            // and it advances only from the next frame. The engine hands the unused part of delta
            // to the next step instead.
            delta = 0;
            _current++;
            if (_current < _steps.Count) continue;
            _loopsDone++;
            if (_loops != 0 && _loopsDone >= _loops) break;
            if (_steps.All(s => s.All(t => t.Duration + t.Delay <= 0))) break;   // an endless loop of nothing
            _current = 0;
            foreach (var t in _steps.SelectMany(s => s)) t.Elapsed = 0;
            return true;
        }
        _killed = true;
        EmitSignal(SignalName.Finished);
        return false;
    }

    internal static double Interpolate(TransitionType trans, EaseType ease, double t)
    {
        // Elastic and Bounce have no arm here and fall back to x, so with any ease type they come
        // out linear, unlike the engine's own elastic and bounce curves.
        double In(double x) => trans switch
        {
            TransitionType.Sine => 1 - Math.Cos(x * Math.PI / 2),
            TransitionType.Quad => x * x,
            TransitionType.Cubic => x * x * x,
            TransitionType.Quart => x * x * x * x,
            TransitionType.Quint => x * x * x * x * x,
            TransitionType.Expo => x == 0 ? 0 : Math.Pow(2, 10 * (x - 1)),
            TransitionType.Circ => 1 - Math.Sqrt(1 - x * x),
            TransitionType.Back => x * x * (2.70158 * x - 1.70158),
            _ => x,
        };
        if (trans == TransitionType.Linear) return t;
        return ease switch
        {
            EaseType.In => In(t),
            EaseType.Out => 1 - In(1 - t),
            EaseType.InOut => t < 0.5 ? In(2 * t) / 2 : 1 - In(2 - 2 * t) / 2,
            _ => t < 0.5 ? (1 - In(1 - 2 * t)) / 2 : (1 + In(2 * t - 1)) / 2,
        };
    }

    internal static Variant Lerp(Variant a, Variant b, double w) => (a.Obj, b.Obj) switch
    {
        (double x, double y) => x + (y - x) * w,
        (long x, long y) => (double)(x + (y - x) * w),
        (long x, double y) => x + (y - x) * w,
        (double x, long y) => x + (y - x) * w,
        (Vector2 x, Vector2 y) => x.Lerp(y, (float)w),
        (Vector3 x, Vector3 y) => x.Lerp(y, (float)w),
        (Color x, Color y) => x.Lerp(y, (float)w),
        _ => w >= 1 ? b : a,
    };

    internal static Variant Add(Variant a, Variant b) => (a.Obj, b.Obj) switch
    {
        (double x, double y) => x + y,
        (long x, long y) => x + y,
        (Vector2 x, Vector2 y) => x + y,
        (Vector3 x, Vector3 y) => x + y,
        _ => b,
    };
}

public abstract partial class EasedTweener
{
    internal void SetDefaults(Tween.TransitionType trans, Tween.EaseType ease) { Trans = trans; Ease = ease; }
}

// ---------------------------------------------------------------- the engine, the OS, time

public static partial class Engine
{
    private static readonly Stopwatch _clock = Stopwatch.StartNew();
    private static double _fps;
    private static ulong _frames;

    public static int MaxFps { get; set; }
    /// <summary>
    /// Nothing in this file reads TimeScale, so frame deltas, timers and tweens run unscaled unless
    /// the host scales the delta it passes.
    /// </summary>
    public static double TimeScale { get; set; } = 1.0;
    public static MainLoop GetMainLoop() => SceneTree.Current;
    public static double GetFramesPerSecond() => _fps;
    public static ulong GetProcessFrames() => _frames;
    public static bool IsEditorHint() => false;

    internal static void FrameDone(double delta)
    {
        _frames++;
        // The rate is a running mix of 90% old and 10% new. For example, deltas of 0.02 and then
        // 0.01 give 50, then 45 + 10 = 55. The engine reports the count of frames in the last
        // second instead.
        if (delta > 0) _fps = _fps == 0 ? 1 / delta : _fps * 0.9 + 0.1 / delta;
    }
}

public static partial class Time
{
    private static readonly Stopwatch _clock = Stopwatch.StartNew();
    /// <summary>
    /// Ticks count from when this class's clock starts, no later than its first use, not from
    /// engine start as in the engine.
    /// </summary>
    public static ulong GetTicksMsec() => (ulong)_clock.ElapsedMilliseconds;
    public static ulong GetTicksUsec() => (ulong)(_clock.ElapsedTicks * 1_000_000 / Stopwatch.Frequency);
    public static double GetUnixTimeFromSystem() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
}

public static partial class OS
{
    /// <summary>The process's arguments, as the engine saw them; the host may hand them on here.</summary>
    public static string[] Arguments { get; set; } = System.Environment.GetCommandLineArgs().Skip(1).ToArray();

    public static string[] GetCmdlineArgs() => Arguments.TakeWhile(a => a != "--" && a != "++").ToArray();
    /// <summary>The arguments after "--" (or "++"): the game's own.</summary>
    public static string[] GetCmdlineUserArgs() => Arguments.SkipWhile(a => a != "--" && a != "++").Skip(1).ToArray();
    public static string GetExecutablePath() => System.Environment.ProcessPath ?? "";
    public static string GetUserDataDir() => ProjectSettings.UserDir;
    public static bool IsDebugBuild() => false;   // the stand-in runs the game as an exported release would

    /// <summary>Feature tags of this run: a release build on this platform, headless; never the editor.</summary>
    public static bool HasFeature(string tagName) => tagName switch
    {
        "release" or "template" or "template_release" or "pc" or "headless" => true,
        "linux" => OperatingSystem.IsLinux(),
        "windows" => OperatingSystem.IsWindows(),
        "macos" => OperatingSystem.IsMacOS(),
        "64" => System.Environment.Is64BitProcess,
        _ => false,
    };

    /// <summary>Opens a URI with the system's handler; headless, it says what it would open.</summary>
    public static Error ShellOpen(string uri)
    {
        Console.WriteLine($"OS.shell_open: {uri}");
        return Error.Ok;
    }

    public static string GetKeycodeString(Key code)
    {
        if (code >= Key.A && code <= Key.Z || code >= Key.Key0 && code <= Key.Key9) return ((char)(long)code).ToString();
        // Names come from this enum's member names, so Pageup and Pagedown read that way, where
        // the engine writes PageUp and PageDown.
        var name = code.ToString();
        return name.StartsWith("Kp") && name.Length > 2 ? "Kp " + name[2..] : name;
    }
}

public static partial class ProjectSettings
{
    /// <summary>
    /// Settings start empty: project.godot is not read, so GetSetting gives the default unless
    /// SetSetting ran earlier in this run.
    /// </summary>
    private static readonly Dictionary<string, Variant> _settings = new();
    private static string _res;

    /// <summary>res:// is the checkout (the folder that holds RO2.csproj); user:// a folder under the user's data.</summary>
    internal static string ResDir => _res ??= FindRes();
    /// <summary>
    /// The same folder under .NET's ApplicationData on every system. On Linux and macOS the engine
    /// uses the platform's data folder instead, and a custom user directory setting is not read
    /// here.
    /// </summary>
    internal static string UserDir => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Godot", "app_userdata", "RO2");

    private static string FindRes()
    {
        foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "RO2.csproj"))) return d.FullName;
        return Directory.GetCurrentDirectory();
    }

    public static string GlobalizePath(string path)
    {
        if (path == null) return "";
        if (path.StartsWith("res://")) return Path.Combine(ResDir, path[6..]);
        if (path.StartsWith("user://"))
        {
            Directory.CreateDirectory(UserDir);
            return Path.Combine(UserDir, path[7..]);
        }
        return path;
    }

    public static Variant GetSetting(string name, Variant defaultValue = default) =>
        _settings.TryGetValue(name, out var v) ? v : defaultValue;
    public static void SetSetting(string name, Variant value) => _settings[name] = value;
    public static bool HasSetting(string name) => _settings.ContainsKey(name);
}

public static partial class DisplayServer
{
    public enum WindowFlags : long
    {
        ResizeDisabled = 0,
        Borderless = 1,
    }
    public enum WindowMode : long
    {
        Windowed = 0,
        Minimized = 1,
        Maximized = 2,
        Fullscreen = 3,
        ExclusiveFullscreen = 4,
    }

    private static readonly HashSet<WindowFlags> _flags = new();
    private static WindowMode _mode;
    private static Vector2I _position;

    /// <summary>The clipboard's text (kept in memory: there is no desktop).</summary>
    public static string Clipboard { get; private set; } = "";
    public static void ClipboardSet(string clipboard) => Clipboard = clipboard ?? "";
    public static string ClipboardGet() => Clipboard;
    public static string GetName() => "headless";
    /// <summary>A headless display cannot tell a refresh rate: -1, as the engine answers.</summary>
    public static float ScreenGetRefreshRate() => -1f;
    /// <summary>The one screen of this stand-in: 1920x1080.</summary>
    public static Vector2I ScreenGetSize() => new(1920, 1080);
    public static Rect2I ScreenGetUsableRect() => new(0, 0, 1920, 1080);
    public static bool WindowGetFlag(WindowFlags flag) => _flags.Contains(flag);
    public static void WindowSetFlag(WindowFlags flag, bool enabled) { if (enabled) _flags.Add(flag); else _flags.Remove(flag); }
    public static WindowMode WindowGetMode() => _mode;
    public static void WindowSetMode(WindowMode mode) => _mode = mode;
    public static Vector2I WindowGetPosition() => _position;
    public static void WindowSetPosition(Vector2I position) => _position = position;
    public static Vector2I WindowGetSize() => SceneTree.Current?.Root is { } r ? r.Size : new Vector2I(1600, 900);
    public static void WindowSetSize(Vector2I size) { if (SceneTree.Current?.Root is { } r) r.Size = size; }
}

// ---------------------------------------------------------------- files

public partial class FileAccess : RefCounted
{
    [Flags]
    public enum ModeFlags : long
    {
        Read = 1,
        Write = 2,
        ReadWrite = 3,
        WriteRead = 7,
    }

    private static Error _openError;
    private readonly FileStream _stream;

    private FileAccess(FileStream stream) => _stream = stream;

    public static Error GetOpenError() => _openError;

    public static FileAccess Open(string path, ModeFlags flags)
    {
        var real = ProjectSettings.GlobalizePath(path);
        try
        {
            var stream = flags switch
            {
                ModeFlags.Read => new FileStream(real, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite),
                ModeFlags.Write => new FileStream(real, FileMode.Create, System.IO.FileAccess.Write),
                ModeFlags.ReadWrite => new FileStream(real, FileMode.Open, System.IO.FileAccess.ReadWrite),
                _ => new FileStream(real, FileMode.Create, System.IO.FileAccess.ReadWrite),
            };
            _openError = Error.Ok;
            return new FileAccess(stream);
        }
        catch (FileNotFoundException) { _openError = Error.FileNotFound; }
        catch (DirectoryNotFoundException) { _openError = Error.FileNotFound; }
        catch (IOException) { _openError = Error.FileCantOpen; }
        catch (UnauthorizedAccessException) { _openError = Error.FileCantOpen; }
        return null;
    }

    public static bool FileExists(string path) => File.Exists(ProjectSettings.GlobalizePath(path));
    public static string GetFileAsString(string path) => FileExists(path) ? File.ReadAllText(ProjectSettings.GlobalizePath(path)) : "";
    public static byte[] GetFileAsBytes(string path) => FileExists(path) ? File.ReadAllBytes(ProjectSettings.GlobalizePath(path)) : System.Array.Empty<byte>();

    public ulong GetLength() => (ulong)_stream.Length;
    public ulong GetPosition() => (ulong)_stream.Position;
    /// <summary>
    /// True as soon as the position reaches the end. The engine turns true only after a read has
    /// gone past the end, so a read loop on it runs one step fewer here.
    /// </summary>
    public bool EofReached() => _stream.Position >= _stream.Length;

    public string GetAsText()
    {
        _stream.Position = 0;
        return new StreamReader(_stream, Encoding.UTF8, true, 4096, leaveOpen: true).ReadToEnd();
    }

    public string GetLine()
    {
        var bytes = new List<byte>();
        int b;
        while ((b = _stream.ReadByte()) >= 0 && b != '\n') bytes.Add((byte)b);
        return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
    }

    public byte[] GetBuffer(long length)
    {
        var buf = new byte[Math.Max(0, Math.Min(length, _stream.Length - _stream.Position))];
        _stream.ReadExactly(buf);
        return buf;
    }

    public bool StoreString(string @string)
    {
        var bytes = Encoding.UTF8.GetBytes(@string ?? "");
        _stream.Write(bytes);
        return true;
    }

    public bool StoreLine(string line) => StoreString(line + "\n");
    public bool StoreBuffer(byte[] buffer) { _stream.Write(buffer); return true; }
    public void Flush() => _stream.Flush();
    public void Close() => _stream.Dispose();
    protected override void Dispose(bool disposing) => _stream.Dispose();
}

public partial class DirAccess : RefCounted
{
    private readonly string _dir;
    private DirAccess(string dir) => _dir = dir;

    public static DirAccess Open(string path)
    {
        var real = ProjectSettings.GlobalizePath(path);
        return Directory.Exists(real) ? new DirAccess(real) : null;
    }

    /// <summary>
    /// Hidden files are listed too, whereas the engine's DirAccess skips them unless include_hidden
    /// is set.
    /// </summary>
    public string[] GetFiles() => Directory.GetFiles(_dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    public string[] GetDirectories() => Directory.GetDirectories(_dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    public static string[] GetFilesAt(string path) => Open(path)?.GetFiles() ?? System.Array.Empty<string>();
    public static bool DirExistsAbsolute(string path) => Directory.Exists(ProjectSettings.GlobalizePath(path));

    public static Error MakeDirRecursiveAbsolute(string path)
    {
        try { Directory.CreateDirectory(ProjectSettings.GlobalizePath(path)); return Error.Ok; }
        catch (IOException) { return Error.Failed; }
        catch (UnauthorizedAccessException) { return Error.Failed; }
    }

    public static Error RenameAbsolute(string from, string to)
    {
        var a = ProjectSettings.GlobalizePath(from);
        var b = ProjectSettings.GlobalizePath(to);
        try
        {
            if (Directory.Exists(a)) Directory.Move(a, b);
            else File.Move(a, b, overwrite: true);
            return Error.Ok;
        }
        catch (IOException) { return Error.Failed; }
    }

    public static Error RemoveAbsolute(string path)
    {
        var p = ProjectSettings.GlobalizePath(path);
        if (File.Exists(p)) File.Delete(p);
        else if (Directory.Exists(p)) Directory.Delete(p);
        else return Error.DoesNotExist;
        return Error.Ok;
    }
}

/// <summary>Sections of key=value lines, values written as the engine writes them ("text", 1, 1.5, true,
/// Color(r, g, b, a), Vector2(x, y), [..], {..}).</summary>
public partial class ConfigFile : RefCounted
{
    private readonly List<(string Section, List<(string Key, Variant Value)> Keys)> _sections = new();

    private List<(string Key, Variant Value)> Section(string name, bool create)
    {
        var s = _sections.FirstOrDefault(x => x.Section == name);
        if (s.Keys == null && create) _sections.Add(s = (name, new()));
        return s.Keys;
    }

    public void SetValue(string section, string key, Variant value)
    {
        var keys = Section(section, true);
        int i = keys.FindIndex(k => k.Key == key);
        // Removing the last key leaves its section in place, so HasSection stays true and Save
        // writes an empty section; the engine also drops a section that becomes empty.
        if (value.VariantType == Variant.Type.Nil) { if (i >= 0) keys.RemoveAt(i); return; }
        if (i >= 0) keys[i] = (key, value); else keys.Add((key, value));
    }

    public Variant GetValue(string section, string key, Variant @default = default)
    {
        var keys = Section(section, false);
        int i = keys?.FindIndex(k => k.Key == key) ?? -1;
        return i >= 0 ? keys[i].Value : @default;
    }

    public bool HasSection(string section) => Section(section, false) != null;
    public bool HasSectionKey(string section, string key) => Section(section, false)?.Any(k => k.Key == key) == true;
    public string[] GetSections() => _sections.Select(s => s.Section).ToArray();
    public string[] GetSectionKeys(string section) => Section(section, false)?.Select(k => k.Key).ToArray() ?? System.Array.Empty<string>();
    public void Clear() => _sections.Clear();

    public Error Save(string path)
    {
        var sb = new StringBuilder();
        foreach (var (section, keys) in _sections)
        {
            if (sb.Length > 0) sb.Append('\n');
            sb.Append('[').Append(section).Append("]\n\n");
            foreach (var (key, value) in keys) sb.Append(key).Append('=').Append(VariantText.Write(value)).Append('\n');
        }
        try
        {
            File.WriteAllText(ProjectSettings.GlobalizePath(path), sb.ToString());
            return Error.Ok;
        }
        catch (IOException) { return Error.FileCantOpen; }
        catch (UnauthorizedAccessException) { return Error.FileCantOpen; }
    }

    public Error Load(string path)
    {
        var real = ProjectSettings.GlobalizePath(path);
        if (!File.Exists(real)) return Error.FileNotFound;
        _sections.Clear();
        string section = "";
        foreach (var raw in File.ReadAllLines(real))
        {
            var line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(';') || line.StartsWith('#')) continue;
            if (line.StartsWith('[') && line.EndsWith(']')) { section = line[1..^1]; Section(section, true); continue; }
            int eq = line.IndexOf('=');
            if (eq <= 0) return Error.ParseError;
            int pos = 0;
            var text = line[(eq + 1)..].Trim();
            if (!VariantText.TryRead(text, ref pos, out var v)) return Error.ParseError;
            SetValue(section, line[..eq].Trim(), v);
        }
        return Error.Ok;
    }
}

/// <summary>The engine's text form of a variant (config files).</summary>
internal static class VariantText
{
    /// <summary>
    /// Types without an arm, such as Vector2I or Rect2, are written as quoted strings and read back
    /// as strings, whereas the engine writes each with its own constructor.
    /// </summary>
    public static string Write(Variant v) => v.Obj switch
    {
        null => "null",
        bool b => b ? "true" : "false",
        long l => l.ToString(CultureInfo.InvariantCulture),
        double d => Variant.FormatReal(d),
        string s => Quote(s),
        StringName n => "&" + Quote(n),
        Vector2 p => $"Vector2({R(p.X)}, {R(p.Y)})",
        Vector3 p => $"Vector3({R(p.X)}, {R(p.Y)}, {R(p.Z)})",
        Color c => $"Color({R(c.R)}, {R(c.G)}, {R(c.B)}, {R(c.A)})",
        Collections.Array a => "[" + string.Join(", ", a.Select(Write)) + "]",
        Collections.Dictionary d => "{\n" + string.Join(",\n", d.Select(kv => Write(kv.Key) + ": " + Write(kv.Value))) + "\n}",
        string[] arr => "PackedStringArray(" + string.Join(", ", arr.Select(Quote)) + ")",
        int[] arr => "PackedInt32Array(" + string.Join(", ", arr) + ")",
        float[] arr => "PackedFloat32Array(" + string.Join(", ", arr.Select(x => R(x))) + ")",
        _ => Quote(v.AsString()),
    };

    private static string R(double d) => Variant.FormatReal(d);
    private static string Quote(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";

    public static bool TryRead(string t, ref int i, out Variant v)
    {
        v = default;
        Skip(t, ref i);
        if (i >= t.Length) return false;
        char c = t[i];
        if (c == '"' || (c == '&' && i + 1 < t.Length && t[i + 1] == '"'))
        {
            bool name = c == '&';
            if (name) i++;
            var sb = new StringBuilder();
            for (i++; i < t.Length && t[i] != '"'; i++)
            {
                if (t[i] == '\\' && i + 1 < t.Length) { i++; sb.Append(t[i] == 'n' ? '\n' : t[i] == 't' ? '\t' : t[i]); }
                else sb.Append(t[i]);
            }
            i++;
            v = name ? new StringName(sb.ToString()) : sb.ToString();
            return true;
        }
        if (c == '[')
        {
            var arr = new Collections.Array();
            i++;
            while (true)
            {
                Skip(t, ref i);
                if (i < t.Length && t[i] == ']') { i++; break; }
                if (!TryRead(t, ref i, out var e)) return false;
                arr.Add(e);
                Skip(t, ref i);
                if (i < t.Length && t[i] == ',') i++;
            }
            v = arr;
            return true;
        }
        if (c == '{')
        {
            var dict = new Collections.Dictionary();
            i++;
            while (true)
            {
                Skip(t, ref i);
                if (i < t.Length && t[i] == '}') { i++; break; }
                if (!TryRead(t, ref i, out var k)) return false;
                Skip(t, ref i);
                if (i >= t.Length || t[i] != ':') return false;
                i++;
                if (!TryRead(t, ref i, out var val)) return false;
                dict[k] = val;
                Skip(t, ref i);
                if (i < t.Length && t[i] == ',') i++;
            }
            v = dict;
            return true;
        }
        int start = i;
        while (i < t.Length && (char.IsLetterOrDigit(t[i]) || t[i] is '.' or '-' or '+' or '_')) i++;
        var word = t[start..i];
        if (i < t.Length && t[i] == '(')
        {
            int close = t.IndexOf(')', i);
            if (close < 0) return false;
            var parts = t[(i + 1)..close].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            i = close + 1;
            float F(int k) => k < parts.Length ? float.Parse(parts[k], CultureInfo.InvariantCulture) : 0f;
            // A constructor name not listed below, such as Vector2i, still succeeds but yields
            // nil, whereas the engine parses it as its type.
            v = word switch
            {
                "Vector2" => new Vector2(F(0), F(1)),
                "Vector3" => new Vector3(F(0), F(1), F(2)),
                "Color" => new Color(F(0), F(1), F(2), parts.Length > 3 ? F(3) : 1f),
                "PackedStringArray" => parts.Select(p => p.Trim('"')).ToArray(),
                "PackedInt32Array" => parts.Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray(),
                "PackedFloat32Array" => parts.Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray(),
                _ => default(Variant),
            };
            return true;
        }
        switch (word)
        {
            case "true": v = true; return true;
            case "false": v = false; return true;
            case "null": v = default; return true;
        }
        if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l)) { v = l; return true; }
        if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) { v = d; return true; }
        return false;
    }

    private static void Skip(string t, ref int i) { while (i < t.Length && char.IsWhiteSpace(t[i])) i++; }
}

public partial class Json : Resource
{
    public Variant Data { get; private set; }
    private string _error = "";
    private int _errorLine;

    public Error Parse(string jsonText)
    {
        try
        {
            using var doc = JsonDocument.Parse(jsonText ?? "", new JsonDocumentOptions { AllowTrailingCommas = true });
            Data = From(doc.RootElement);
            _error = "";
            return Error.Ok;
        }
        catch (JsonException e)
        {
            Data = default;
            _error = e.Message;
            _errorLine = (int)(e.LineNumber ?? 0) + 1;
            return Error.ParseError;
        }
    }

    public string GetErrorMessage() => _error;
    public int GetErrorLine() => _errorLine;

    /// <summary>The value of a JSON text (numbers as floats, as the engine reads them); nil when it does not parse.</summary>
    public static Variant ParseString(string jsonString)
    {
        var j = new Json();
        return j.Parse(jsonString) == Error.Ok ? j.Data : default;
    }

    private static Variant From(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var d = new Collections.Dictionary();
                foreach (var p in e.EnumerateObject()) d[p.Name] = From(p.Value);
                return d;
            case JsonValueKind.Array:
                return new Collections.Array(e.EnumerateArray().Select(From));
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return default;
        }
    }

    /// <summary>
    /// fullPrecision is ignored: doubles are always written in the round-trip form below.
    /// </summary>
    public static string Stringify(Variant data, string indent = "", bool sortKeys = true, bool fullPrecision = false)
    {
        var sb = new StringBuilder();
        Write(sb, data, indent, "", sortKeys);
        return sb.ToString();
    }

    private static void Write(StringBuilder sb, Variant v, string indent, string cur, bool sort)
    {
        string nl = indent == "" ? "" : "\n", inner = cur + indent, sep = indent == "" ? "," : ",";
        switch (v.Obj)
        {
            case null: sb.Append("null"); break;
            case bool b: sb.Append(b ? "true" : "false"); break;
            case long l: sb.Append(l.ToString(CultureInfo.InvariantCulture)); break;
            case double d:
                sb.Append(d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture));
                break;
            case Collections.Dictionary dict:
                var pairs = dict.Select(kv => (Key: kv.Key.AsString(), kv.Value));
                if (sort) pairs = pairs.OrderBy(p => p.Key, StringComparer.Ordinal);
                var list = pairs.ToList();
                sb.Append('{').Append(nl);
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append(inner).Append(JsonSerializer.Serialize(list[i].Key)).Append(indent == "" ? ":" : ": ");
                    Write(sb, list[i].Value, indent, inner, sort);
                    if (i < list.Count - 1) sb.Append(sep);
                    sb.Append(nl);
                }
                sb.Append(cur).Append('}');
                break;
            case System.Collections.IEnumerable e when v.Obj is not string:
                var items = v.AsGodotArray()?.ToList() ?? new List<Variant>();
                sb.Append('[').Append(nl);
                for (int i = 0; i < items.Count; i++)
                {
                    sb.Append(inner);
                    Write(sb, items[i], indent, inner, sort);
                    if (i < items.Count - 1) sb.Append(sep);
                    sb.Append(nl);
                }
                sb.Append(cur).Append(']');
                break;
            default: sb.Append(JsonSerializer.Serialize(v.AsString())); break;
        }
    }
}

public static partial class ResourceLoader
{
    public static bool Exists(string path, string typeHint = "") => FileExists(path);
    private static bool FileExists(string path) => !string.IsNullOrEmpty(path) && File.Exists(ProjectSettings.GlobalizePath(path));

    /// <summary>The stand-in loads no art, scenes or scripts: a resource it cannot build answers null.</summary>
    public static Resource Load(string path, string typeHint = "")
    {
        if (GDScripts.Find(path) is { } script) return script;   // the game's GDScript side (GDScripts.cs)
        if (!FileExists(path)) return null;
        var ext = Path.GetExtension(path).ToLowerInvariant();
        // Each call builds a new texture. The engine caches loaded resources, so loading a path
        // again gives the same instance there.
        if (ext is ".png" or ".jpg" or ".jpeg" or ".webp" && Image.LoadFromFile(ProjectSettings.GlobalizePath(path)) is { } img)
            return ImageTexture.CreateFromImage(img);
        return null;
    }

    public static T Load<T>(string path, string typeHint = "") where T : class => Load(path, typeHint) as T;
}

public partial class Script : Resource { }

/// <summary>A GDScript file. The stand-in runs no GDScript: New answers nil, but for the game's own scripts,
/// whose stand-ins (GDScripts.cs) build their nodes.</summary>
public partial class GDScript : Script
{
    public virtual Variant New(params Variant[] args) => default;
}

public static partial class StringExtensions
{
    public static string GetBaseDir(this string instance)
    {
        int i = instance.LastIndexOf('/');
        if (i < 0) return "";
        var dir = instance[..i];
        return dir.EndsWith(':') || dir.EndsWith(":/") ? instance[..(i + 1)] : dir;
    }
    public static string GetFile(this string instance) => instance[(instance.LastIndexOf('/') + 1)..];
    public static string GetExtension(this string instance)
    {
        var file = instance.GetFile();
        int dot = file.LastIndexOf('.');
        return dot < 0 ? "" : file[(dot + 1)..];
    }
    public static string GetBaseName(this string instance)
    {
        int dot = instance.LastIndexOf('.');
        return dot < 0 || dot < instance.LastIndexOf('/') ? instance : instance[..dot];
    }
    /// <summary>
    /// A file starting with "/" still gets a separator, so "a" and "/b" give "a//b"; the engine
    /// joins those without doubling the slash.
    /// </summary>
    public static string PathJoin(this string instance, string file) =>
        instance.Length == 0 ? file : instance.EndsWith('/') ? instance + file : instance + "/" + file;
    /// <summary>Percent-encodes the text for a URL: letters, digits and -_.~ stay, every other UTF-8 byte is %XX.</summary>
    public static string URIEncode(this string instance) => Uri.EscapeDataString(instance);
    public static string SimplifyPath(this string instance)
    {
        string prefix = "";
        var s = instance;
        int scheme = s.IndexOf("://", StringComparison.Ordinal);
        if (scheme >= 0) { prefix = s[..(scheme + 3)]; s = s[(scheme + 3)..]; }
        else if (s.StartsWith('/')) { prefix = "/"; s = s[1..]; }
        var parts = new List<string>();
        foreach (var p in s.Split('/'))
        {
            if (p == "" || p == ".") continue;
            if (p == ".." && parts.Count > 0 && parts[^1] != "..") parts.RemoveAt(parts.Count - 1);
            else parts.Add(p);
        }
        return prefix + string.Join("/", parts);
    }
}

public static partial class GD
{
    private static readonly Random _random = new();

    public static void Print(string what) => Console.WriteLine(what);
    /// <summary>
    /// A null element prints nothing here, whereas GodotSharp prints "null" for it.
    /// </summary>
    public static void Print(params object[] what) => Console.WriteLine(string.Concat(what.Select(w => w?.ToString())));
    public static void PrintErr(string what) => Console.Error.WriteLine(what);
    public static void PrintErr(params object[] what) => Console.Error.WriteLine(string.Concat(what.Select(w => w?.ToString())));
    public static void PushError(string message) => Console.Error.WriteLine("ERROR: " + message);
    public static void PushWarning(string message) => Console.Error.WriteLine("WARNING: " + message);

    public static float Randf() { lock (_random) return _random.NextSingle(); }
    public static uint Randi() { lock (_random) return (uint)_random.NextInt64(0, 1L << 32); }
    public static int RandRange(int from, int to) { lock (_random) return _random.Next(Math.Min(from, to), Math.Max(from, to) + 1); }
    public static double RandRange(double from, double to) { lock (_random) return from + _random.NextDouble() * (to - from); }
    public static void Randomize() { }   // the generator is seeded from the clock already

    public static T Load<T>(string path) where T : class => ResourceLoader.Load<T>(path);
    public static Resource Load(string path) => ResourceLoader.Load(path);

    /// <summary>Decodes the engine's binary form of a variant (the one var_to_bytes writes).</summary>
    public static Variant BytesToVar(Span<byte> bytes)
    {
        var data = bytes.ToArray();
        int pos = 0;
        try { return Decode(data, ref pos); }
        catch (ArgumentOutOfRangeException) { return default; }
        catch (IndexOutOfRangeException) { return default; }
    }

    private static Variant Decode(byte[] b, ref int p)
    {
        int header = I32(b, ref p);
        int type = header & 0xff;
        bool wide = (header & (1 << 16)) != 0;
        switch (type)
        {
            case 0: return default;
            case 1: return I32(b, ref p) != 0;
            case 2: return wide ? I64(b, ref p) : I32(b, ref p);
            case 3: return wide ? F64(b, ref p) : F32(b, ref p);
            case 4: return Str(b, ref p);
            case 5: return new Vector2(F32(b, ref p), F32(b, ref p));
            case 9: return new Vector3(F32(b, ref p), F32(b, ref p), F32(b, ref p));
            case 20: return new Color(F32(b, ref p), F32(b, ref p), F32(b, ref p), F32(b, ref p));
            case 21: return new StringName(Str(b, ref p));
            case 27:
            {
                int n = I32(b, ref p) & 0x7fffffff;
                var d = new Collections.Dictionary();
                for (int i = 0; i < n; i++) { var k = Decode(b, ref p); d[k] = Decode(b, ref p); }
                return d;
            }
            case 28:
            {
                int n = I32(b, ref p) & 0x7fffffff;
                var a = new Collections.Array();
                for (int i = 0; i < n; i++) a.Add(Decode(b, ref p));
                return a;
            }
            case 29:
            {
                int n = I32(b, ref p);
                var a = b.AsSpan(p, n).ToArray();
                p += (n + 3) & ~3;
                return a;
            }
            case 30: { int n = I32(b, ref p); var a = new int[n]; for (int i = 0; i < n; i++) a[i] = I32(b, ref p); return a; }
            case 32: { int n = I32(b, ref p); var a = new float[n]; for (int i = 0; i < n; i++) a[i] = F32(b, ref p); return a; }
            case 34: { int n = I32(b, ref p); var a = new string[n]; for (int i = 0; i < n; i++) a[i] = Str(b, ref p); return a; }
            case 36:
            {
                int n = I32(b, ref p);
                var a = new Vector3[n];
                for (int i = 0; i < n; i++) a[i] = new Vector3(F32(b, ref p), F32(b, ref p), F32(b, ref p));
                return a;
            }
            // Type codes without a case land here, and BytesToVar turns the exception into nil;
            // the engine decodes every variant type.
            default: throw new ArgumentOutOfRangeException(nameof(type), $"variant type {type} is not decoded");
        }
    }

    private static int I32(byte[] b, ref int p) { var v = BitConverter.ToInt32(b, p); p += 4; return v; }
    private static long I64(byte[] b, ref int p) { var v = BitConverter.ToInt64(b, p); p += 8; return v; }
    private static float F32(byte[] b, ref int p) { var v = BitConverter.ToSingle(b, p); p += 4; return v; }
    private static double F64(byte[] b, ref int p) { var v = BitConverter.ToDouble(b, p); p += 8; return v; }
    private static string Str(byte[] b, ref int p)
    {
        int n = I32(b, ref p);
        var s = Encoding.UTF8.GetString(b, p, n);
        p += (n + 3) & ~3;
        return s;
    }
}

// ---------------------------------------------------------------- input

public static partial class Input
{
    public enum CursorShape : long
    {
        Arrow = 0,
    }
    public enum MouseModeEnum : long
    {
        Visible = 0,
        Hidden = 1,
        Captured = 2,
    }

    private static readonly HashSet<Key> _keys = new();
    private static readonly HashSet<MouseButton> _buttons = new();

    public static Input.MouseModeEnum MouseMode { get; set; }
    public static bool IsKeyPressed(Key keycode) => _keys.Contains(keycode);
    /// <summary>
    /// The same set as IsKeyPressed, filled with the keycode and falling back to the physical one
    /// only when the keycode is None, so the two queries cannot differ here as they can in the
    /// engine.
    /// </summary>
    public static bool IsPhysicalKeyPressed(Key keycode) => _keys.Contains(keycode);
    public static bool IsMouseButtonPressed(MouseButton button) => _buttons.Contains(button);
    /// <summary>A cursor image is a thing drawn: the stand-in keeps none.</summary>
    public static void SetCustomMouseCursor(Resource image, Input.CursorShape shape = Input.CursorShape.Arrow, Vector2? hotspot = default) { }

    /// <summary>Feeds an event as if it came from the device: it updates the pressed keys and buttons and goes
    /// through the scene tree.</summary>
    public static void ParseInputEvent(InputEvent @event)
    {
        switch (@event)
        {
            case InputEventKey k:
                var code = k.Keycode != Key.None ? k.Keycode : k.PhysicalKeycode;
                if (k.Pressed) _keys.Add(code); else _keys.Remove(code);
                break;
            case InputEventMouseButton mb:
                if (mb.Pressed) _buttons.Add(mb.ButtonIndex); else _buttons.Remove(mb.ButtonIndex);
                break;
        }
        SceneTree.Current?.Root.PushInput(@event);
    }
}

public partial class InputEvent : Resource
{
    public virtual bool IsPressed() => false;
    public virtual bool IsEcho() => false;
}

public partial class InputEventFromWindow : InputEvent { }

public partial class InputEventWithModifiers : InputEventFromWindow
{
    public bool AltPressed { get; set; }
    public bool CtrlPressed { get; set; }
    public bool ShiftPressed { get; set; }
}

public partial class InputEventKey : InputEventWithModifiers
{
    public bool Echo { get; set; }
    public Key Keycode { get; set; }
    public Key PhysicalKeycode { get; set; }
    public bool Pressed { get; set; }
    public override bool IsPressed() => Pressed;
    public override bool IsEcho() => Echo;
}

public partial class InputEventMouse : InputEventWithModifiers
{
    public MouseButtonMask ButtonMask { get; set; }
    public Vector2 GlobalPosition { get; set; }
    public Vector2 Position { get; set; }
}

public partial class InputEventMouseButton : InputEventMouse
{
    public MouseButton ButtonIndex { get; set; }
    public bool DoubleClick { get; set; }
    public bool Pressed { get; set; }
    public override bool IsPressed() => Pressed;
}

public partial class InputEventMouseMotion : InputEventMouse
{
    public Vector2 Relative { get; set; }
    public Vector2 ScreenRelative { get; set; }
}

public enum Key : long
{
    None = 0,
    Space = 32,
    Apostrophe = 39,
    Comma = 44,
    Minus = 45,
    Period = 46,
    Slash = 47,
    Key0 = 48,
    Key1 = 49,
    Key2 = 50,
    Key3 = 51,
    Key4 = 52,
    Key5 = 53,
    Key6 = 54,
    Key7 = 55,
    Key8 = 56,
    Key9 = 57,
    Semicolon = 59,
    Equal = 61,
    A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    BracketLeft = 91,
    Backslash = 92,
    BracketRight = 93,
    QuoteLeft = 96,
    Escape = 4194305,
    Tab = 4194306,
    Backspace = 4194308,
    Enter = 4194309,
    KpEnter = 4194310,
    Insert = 4194311,
    Delete = 4194312,
    Pause = 4194313,
    Print = 4194314,
    Home = 4194317,
    End = 4194318,
    Left = 4194319,
    Up = 4194320,
    Right = 4194321,
    Down = 4194322,
    Pageup = 4194323,
    Pagedown = 4194324,
    Shift = 4194325,
    Ctrl = 4194326,
    Alt = 4194328,
    F1 = 4194332, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    KpMultiply = 4194433,
    KpDivide = 4194434,
    KpSubtract = 4194435,
    KpPeriod = 4194436,
    KpAdd = 4194437,
    Kp0 = 4194438, Kp1, Kp2, Kp3, Kp4, Kp5, Kp6, Kp7, Kp8, Kp9,
}

public enum MouseButton : long
{
    None = 0,
    Left = 1,
    Right = 2,
    Middle = 3,
    WheelUp = 4,
    WheelDown = 5,
}

[Flags]
public enum MouseButtonMask : long
{
    Left = 1,
    Right = 2,
    Middle = 4,
}
