// Stand-in for the Godot 4 engine's C# API (GodotSharp): math types, with their real math.
// Written from the calls that the project's code makes; it does not render.
using System.Globalization;

namespace Godot;

public partial struct Aabb : IEquatable<Aabb>
{
    public Aabb(Vector3 position, Vector3 size) { Position = position; Size = size; }
    public Aabb Expand(Vector3 point)
    {
        Vector3 begin = Position.Min(point), end = End.Max(point);
        return new Aabb(begin, end - begin);
    }
    public Vector3 GetCenter() => Position + Size * 0.5f;
    public Aabb Grow(float by) => new(Position - new Vector3(by, by, by), Size + new Vector3(by, by, by) * 2f);
    public bool HasPoint(Vector3 point) =>
        point.X >= Position.X && point.Y >= Position.Y && point.Z >= Position.Z
        && point.X <= Position.X + Size.X && point.Y <= Position.Y + Size.Y && point.Z <= Position.Z + Size.Z;
    public Aabb Merge(Aabb with)
    {
        Vector3 min = Position.Min(with.Position), max = End.Max(with.End);
        return new Aabb(min, max - min);
    }
    public static bool operator ==(Aabb left, Aabb right) => left.Equals(right);
    public static bool operator !=(Aabb left, Aabb right) => !left.Equals(right);
    public bool Equals(Aabb other) => Position == other.Position && Size == other.Size;
    public override bool Equals(object obj) => obj is Aabb other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(Position, Size);
    public override string ToString() => $"{Position}, {Size}";
    public Vector3 End { get => Position + Size; set => Size = value - Position; }
    public Vector3 Position { get; set; }
    public Vector3 Size { get; set; }
}
public partial struct Basis : IEquatable<Basis>
{
    // the matrix by rows; X, Y and Z are its columns
    public Vector3 Row0;
    public Vector3 Row1;
    public Vector3 Row2;
    public Basis(Vector3 column0, Vector3 column1, Vector3 column2)
    {
        Row0 = new Vector3(column0.X, column1.X, column2.X);
        Row1 = new Vector3(column0.Y, column1.Y, column2.Y);
        Row2 = new Vector3(column0.Z, column1.Z, column2.Z);
    }
    public Basis(Vector3 axis, float angle)
    {
        // rotation of angle radians around the (normalized) axis
        float c = MathF.Cos(angle), s = MathF.Sin(angle), t = 1f - c;
        Row0 = new Vector3(axis.X * axis.X * t + c, axis.X * axis.Y * t - axis.Z * s, axis.X * axis.Z * t + axis.Y * s);
        Row1 = new Vector3(axis.X * axis.Y * t + axis.Z * s, axis.Y * axis.Y * t + c, axis.Y * axis.Z * t - axis.X * s);
        Row2 = new Vector3(axis.X * axis.Z * t - axis.Y * s, axis.Y * axis.Z * t + axis.X * s, axis.Z * axis.Z * t + c);
    }
    private static Basis FromRows(Vector3 row0, Vector3 row1, Vector3 row2) => new() { Row0 = row0, Row1 = row1, Row2 = row2 };
    public static Basis FromScale(Vector3 scale) => FromRows(new(scale.X, 0, 0), new(0, scale.Y, 0), new(0, 0, scale.Z));
    // Euler angles in Godot's default order (YXZ): the rotation is Y * X * Z
    public static Basis FromEuler(Vector3 euler) =>
        new Basis(Vector3.Up, euler.Y) * new Basis(Vector3.Right, euler.X) * new Basis(Vector3.Back, euler.Z);
    /// <summary>
    /// Only the YXZ order is read back here, and FromEuler above builds only Y * X * Z. Godot's
    /// GetEuler and FromEuler also take an EulerOrder argument, with YXZ as the default.
    /// </summary>
    public Vector3 GetEuler()
    {
        float m12 = Row1.Z;
        if (m12 >= 1f - 1e-5f) return new Vector3(-Mathf.Pi * 0.5f, -MathF.Atan2(Row0.Y, Row0.X), 0);
        if (m12 <= -(1f - 1e-5f)) return new Vector3(Mathf.Pi * 0.5f, MathF.Atan2(Row0.Y, Row0.X), 0);
        if (Row1.X == 0 && Row0.Y == 0 && Row0.Z == 0 && Row2.X == 0 && Row0.X == 1) // a pure X rotation
            return new Vector3(MathF.Atan2(-m12, Row1.Y), 0, 0);
        return new Vector3(MathF.Asin(-m12), MathF.Atan2(Row0.Z, Row2.Z), MathF.Atan2(Row1.X, Row1.Y));
    }
    /// <summary>
    /// A zero target, a zero up, or an up parallel to the target makes a zero cross product here,
    /// and Normalized keeps zero as zero. The basis then comes out all zero, or with only its Z
    /// column set. Godot's debug builds throw ArgumentException for these inputs instead.
    /// </summary>
    public static Basis LookingAt(Vector3 target, Vector3? up = default)
    {
        Vector3 column2 = -target.Normalized();
        Vector3 column0 = (up ?? Vector3.Up).Cross(column2).Normalized();
        return new Basis(column0, column2.Cross(column0), column2);
    }
    public float Determinant() =>
        Row0.X * (Row1.Y * Row2.Z - Row2.Y * Row1.Z) - Row1.X * (Row0.Y * Row2.Z - Row2.Y * Row0.Z) + Row2.X * (Row0.Y * Row1.Z - Row1.Y * Row0.Z);
    public Basis Inverse()
    {
        float det = Determinant();
        if (det == 0) throw new InvalidOperationException("Matrix determinant is zero and cannot be inverted.");
        float i = 1f / det;
        return FromRows(
            new((Row1.Y * Row2.Z - Row1.Z * Row2.Y) * i, (Row0.Z * Row2.Y - Row0.Y * Row2.Z) * i, (Row0.Y * Row1.Z - Row0.Z * Row1.Y) * i),
            new((Row1.Z * Row2.X - Row1.X * Row2.Z) * i, (Row0.X * Row2.Z - Row0.Z * Row2.X) * i, (Row0.Z * Row1.X - Row0.X * Row1.Z) * i),
            new((Row1.X * Row2.Y - Row1.Y * Row2.X) * i, (Row0.Y * Row2.X - Row0.X * Row2.Y) * i, (Row0.X * Row1.Y - Row0.Y * Row1.X) * i));
    }
    public Basis Transposed() => new(Row0, Row1, Row2);
    public Basis Orthonormalized()
    {
        Vector3 x = X.Normalized();
        Vector3 y = (Y - x * x.Dot(Y)).Normalized();
        Vector3 z = (Z - x * x.Dot(Z) - y * y.Dot(Z)).Normalized();
        return new Basis(x, y, z);
    }
    public Basis Rotated(Vector3 axis, float angle) => new Basis(axis, angle) * this;
    public Vector3 Scale => Mathf.Sign(Determinant()) * new Vector3(X.Length(), Y.Length(), Z.Length());
    // the rotation part as a System.Numerics quaternion (whose matrices are the transpose of a Basis)
    internal System.Numerics.Quaternion GetRotationQuaternion()
    {
        Basis o = Orthonormalized();
        if (o.Determinant() < 0) o = o * FromScale(-Vector3.One);
        return System.Numerics.Quaternion.Normalize(System.Numerics.Quaternion.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
            o.Row0.X, o.Row1.X, o.Row2.X, 0, o.Row0.Y, o.Row1.Y, o.Row2.Y, 0, o.Row0.Z, o.Row1.Z, o.Row2.Z, 0, 0, 0, 0, 1)));
    }
    internal static Basis FromQuaternion(System.Numerics.Quaternion q)
    {
        var m = System.Numerics.Matrix4x4.CreateFromQuaternion(q);
        return new Basis(new(m.M11, m.M12, m.M13), new(m.M21, m.M22, m.M23), new(m.M31, m.M32, m.M33));
    }
    public static Vector3 operator *(Basis basis, Vector3 vector) => new(basis.Row0.Dot(vector), basis.Row1.Dot(vector), basis.Row2.Dot(vector));
    public static Basis operator *(Basis left, Basis right) => new(left * right.X, left * right.Y, left * right.Z);
    public static bool operator ==(Basis left, Basis right) => left.Equals(right);
    public static bool operator !=(Basis left, Basis right) => !left.Equals(right);
    public bool Equals(Basis other) => Row0 == other.Row0 && Row1 == other.Row1 && Row2 == other.Row2;
    public override bool Equals(object obj) => obj is Basis other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(Row0, Row1, Row2);
    public override string ToString() => $"[X: {X}, Y: {Y}, Z: {Z}]";
    public static Basis Identity => FromScale(Vector3.One);
    public Vector3 X { readonly get => new(Row0.X, Row1.X, Row2.X); set { Row0.X = value.X; Row1.X = value.Y; Row2.X = value.Z; } }
    public Vector3 Y { readonly get => new(Row0.Y, Row1.Y, Row2.Y); set { Row0.Y = value.X; Row1.Y = value.Y; Row2.Y = value.Z; } }
    public Vector3 Z { readonly get => new(Row0.Z, Row1.Z, Row2.Z); set { Row0.Z = value.X; Row1.Z = value.Y; Row2.Z = value.Z; } }
}
public partial struct Color : IEquatable<Color>
{
    public float A;
    public float B;
    public float G;
    public float R;
    public Color(float r, float g, float b, float a = 1f) { R = r; G = g; B = b; A = a; }
    public Color(Color c, float a = 1f) { R = c.R; G = c.G; B = c.B; A = a; }
    /// <summary>
    /// Only HTML hex codes parse in this stub. Godot's string constructor also accepts a color
    /// name, but here a name such as "red" throws ArgumentOutOfRangeException from FromHtml. Its
    /// length 3 passes the length check, but 'r' is not hexadecimal.
    /// </summary>
    public Color(string code) { this = FromHtml(code); }
    public static Color Color8(byte r8, byte g8, byte b8, byte a8 = 255) => new(r8 / 255f, g8 / 255f, b8 / 255f, a8 / 255f);
    public Color Darkened(float amount) => new(R * (1f - amount), G * (1f - amount), B * (1f - amount), A);
    // "#rgb", "#rgba", "#rrggbb" or "#rrggbbaa", the "#" optional
    public static Color FromHtml(System.ReadOnlySpan<char> rgba)
    {
        if (rgba.Length == 0) return new Color(0, 0, 0);
        string code = rgba.ToString();
        if (rgba[0] == '#') rgba = rgba[1..];
        if (rgba.Length is not (3 or 4 or 6 or 8))
            throw new ArgumentOutOfRangeException(nameof(rgba), $"Invalid color code. Length is {rgba.Length}, but a length of 6 or 8 is expected: {code}");
        bool shorthand = rgba.Length < 5;
        int digits = shorthand ? 1 : 2;
        float max = shorthand ? 15f : 255f;
        var c = new Color(0, 0, 0);
        for (int i = 0; i < rgba.Length / digits; i++)
        {
            if (!int.TryParse(rgba.Slice(i * digits, digits), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out int v))
                throw new ArgumentOutOfRangeException(nameof(rgba), $"Invalid color code. {"RGBA"[i]} part is not valid hexadecimal: {code}");
            switch (i) { case 0: c.R = v / max; break; case 1: c.G = v / max; break; case 2: c.B = v / max; break; default: c.A = v / max; break; }
        }
        return c;
    }
    public string ToHtml(bool includeAlpha = true)
    {
        static string Hex(float v) => ((byte)Mathf.RoundToInt(Math.Clamp(v * 255f, 0f, 255f))).ToString("x2");
        return Hex(R) + Hex(G) + Hex(B) + (includeAlpha ? Hex(A) : "");
    }
    public Color Lerp(Color to, float weight) =>
        new(Mathf.Lerp(R, to.R, weight), Mathf.Lerp(G, to.G, weight), Mathf.Lerp(B, to.B, weight), Mathf.Lerp(A, to.A, weight));
    public Color Lightened(float amount) => new(R + (1f - R) * amount, G + (1f - G) * amount, B + (1f - B) * amount, A);
    public static bool operator !=(Color left, Color right) => !left.Equals(right);
    public static bool operator ==(Color left, Color right) => left.Equals(right);
    public bool Equals(Color other) => R == other.R && G == other.G && B == other.B && A == other.A;
    public override bool Equals(object obj) => obj is Color other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(R, G, B, A);
    public override string ToString() => FormattableString.Invariant($"({R}, {G}, {B}, {A})");
}
public static partial class Colors
{
    public static Color Black => new(0, 0, 0, 1);
    public static Color Transparent => new(1, 1, 1, 0);
    public static Color White => new(1, 1, 1, 1);
}
/// <summary>
/// Godot's HorizontalAlignment also has Fill = 3, which this stub lacks.
/// </summary>
public enum HorizontalAlignment : long
{
    Left = 0,
    Center = 1,
    Right = 2,
}
public static partial class Mathf
{
    public const float Pi = 3.1415927f;
    public const float Tau = 6.2831855f;
    public const float Epsilon = 1e-06f;
    public static float Abs(float s) => Math.Abs(s);
    public static int Abs(int s) => Math.Abs(s);
    public static float Acos(float s) => MathF.Acos(s);
    public static float AngleDifference(float from, float to)
    {
        float difference = (to - from) % Tau;
        return 2f * difference % Tau - difference;
    }
    public static float Atan(float s) => MathF.Atan(s);
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static int CeilToInt(float s) => (int)MathF.Ceiling(s);
    /// <summary>
    /// Math.Clamp throws ArgumentException when min is greater than max, so all three Clamp
    /// overloads here throw in that case. Godot's Mathf.Clamp only compares and never throws.
    /// Vector2.Clamp goes through these overloads and inherits the throw.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    public static double Clamp(double value, double min, double max) => Math.Clamp(value, min, max);
    public static float Cos(float s) => MathF.Cos(s);
    public static float DegToRad(float deg) => deg * (Pi / 180f);
    public static float Exp(float s) => MathF.Exp(s);
    public static float Floor(float s) => MathF.Floor(s);
    public static int FloorToInt(float s) => (int)MathF.Floor(s);
    public static bool IsEqualApprox(float a, float b)
    {
        if (a == b) return true; // infinities
        return Math.Abs(a - b) < Math.Max(Epsilon * Math.Abs(a), Epsilon);
    }
    public static bool IsZeroApprox(float s) => Math.Abs(s) < Epsilon;
    public static float Lerp(float from, float to, float weight) => from + (to - from) * weight;
    public static float LerpAngle(float from, float to, float weight) => from + AngleDifference(from, to) * weight;
    public static float LinearToDb(float linear) => MathF.Log(linear) * 8.685889638065037f;
    public static float Max(float a, float b) => Math.Max(a, b);
    public static int Max(int a, int b) => Math.Max(a, b);
    public static double Max(double a, double b) => Math.Max(a, b);
    public static float Min(float a, float b) => Math.Min(a, b);
    public static int Min(int a, int b) => Math.Min(a, b);
    public static float MoveToward(float from, float to, float delta) => Math.Abs(to - from) <= delta ? to : from + Math.Sign(to - from) * delta;
    public static float PosMod(float a, float b)
    {
        float c = a % b;
        return (c < 0 && b > 0) || (c > 0 && b < 0) ? c + b : c;
    }
    public static float Pow(float x, float y) => MathF.Pow(x, y);
    public static float RadToDeg(float rad) => rad * (180f / Pi);
    public static float Round(float s) => MathF.Round(s);
    public static int RoundToInt(float s) => (int)MathF.Round(s);
    public static int Sign(float s) => Math.Sign(s);
    public static float Sin(float s) => MathF.Sin(s);
    public static float SmoothStep(float from, float to, float weight)
    {
        if (IsEqualApprox(from, to)) return from;
        float x = Math.Clamp((weight - from) / (to - from), 0f, 1f);
        return x * x * (3f - 2f * x);
    }
    public static float Snapped(float s, float step) => step != 0f ? MathF.Floor(s / step + 0.5f) * step : s;
    public static float Sqrt(float s) => MathF.Sqrt(s);
    public static float Tan(float s) => MathF.Tan(s);
    public static int Wrap(int value, int min, int max)
    {
        int range = max - min;
        return range == 0 ? min : min + ((value - min) % range + range) % range;
    }
    public static float Wrap(float value, float min, float max)
    {
        float range = max - min;
        // Only an exactly zero range returns min here. Godot's float Wrap returns min whenever
        // IsZeroApprox(range) holds, so a range such as 1e-7 is still wrapped in this stub.
        return range == 0f ? min : min + ((value - min) % range + range) % range;
    }
}
public partial class RandomNumberGenerator : RefCounted
{
    // like Godot's, a new generator starts from a random seed
    private readonly Random _random = new(Random.Shared.Next());
    public float RandfRange(float from, float to) => from + _random.NextSingle() * (to - from);
}
public partial struct Rect2 : IEquatable<Rect2>
{
    public Rect2(Vector2 position, Vector2 size) { Position = position; Size = size; }
    public Rect2(float x, float y, float width, float height) { Position = new Vector2(x, y); Size = new Vector2(width, height); }
    public Rect2(float x, float y, Vector2 size) { Position = new Vector2(x, y); Size = size; }
    public Vector2 GetCenter() => Position + Size * 0.5f;
    public Rect2 Grow(float by) => new(Position.X - by, Position.Y - by, Size.X + by * 2f, Size.Y + by * 2f);
    public bool HasPoint(Vector2 point) =>
        point.X >= Position.X && point.Y >= Position.Y && point.X < Position.X + Size.X && point.Y < Position.Y + Size.Y;
    public Rect2 Merge(Rect2 b)
    {
        Vector2 min = b.Position.Min(Position), max = b.End.Max(End);
        return new Rect2(min, max - min);
    }
    public static bool operator ==(Rect2 left, Rect2 right) => left.Equals(right);
    public static bool operator !=(Rect2 left, Rect2 right) => !left.Equals(right);
    public bool Equals(Rect2 other) => Position == other.Position && Size == other.Size;
    public override bool Equals(object obj) => obj is Rect2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(Position, Size);
    public override string ToString() => $"{Position}, {Size}";
    public float Area => Size.X * Size.Y;
    public Vector2 End { get => Position + Size; set => Size = value - Position; }
    public Vector2 Position { get; set; }
    public Vector2 Size { get; set; }
}
public partial struct Rect2I : IEquatable<Rect2I>
{
    public Rect2I(Vector2I position, Vector2I size) { Position = position; Size = size; }
    public Rect2I(int x, int y, int width, int height) { Position = new Vector2I(x, y); Size = new Vector2I(width, height); }
    public static implicit operator Rect2(Rect2I value) => new(value.Position, value.Size);
    public static bool operator ==(Rect2I left, Rect2I right) => left.Equals(right);
    public static bool operator !=(Rect2I left, Rect2I right) => !left.Equals(right);
    public bool Equals(Rect2I other) => Position == other.Position && Size == other.Size;
    public override bool Equals(object obj) => obj is Rect2I other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(Position, Size);
    public override string ToString() => $"{Position}, {Size}";
    public Vector2I Position { get; set; }
    public Vector2I Size { get; set; }
}
public partial struct Transform2D : IEquatable<Transform2D>
{
    // the columns: X and Y axes, then the origin
    public Vector2 X;
    public Vector2 Y;
    public Vector2 Origin;
    public Transform2D(Vector2 xAxis, Vector2 yAxis, Vector2 originPos) { X = xAxis; Y = yAxis; Origin = originPos; }
    public Transform2D(float rotation, Vector2 origin) : this(rotation, Vector2.One, 0f, origin) { }
    public Transform2D(float rotation, Vector2 scale, float skew, Vector2 origin)
    {
        X = new Vector2(MathF.Cos(rotation), MathF.Sin(rotation)) * scale.X;
        Y = new Vector2(-MathF.Sin(rotation + skew), MathF.Cos(rotation + skew)) * scale.Y;
        Origin = origin;
    }
    private float BasisDeterminant() => X.X * Y.Y - X.Y * Y.X;
    private Vector2 BasisXform(Vector2 v) => X * v.X + Y * v.Y;
    public Transform2D AffineInverse()
    {
        float det = BasisDeterminant();
        if (det == 0) throw new InvalidOperationException("Matrix determinant is zero and cannot be inverted.");
        float i = 1f / det;
        var inv = new Transform2D(new Vector2(Y.Y * i, -X.Y * i), new Vector2(-Y.X * i, X.X * i), Vector2.Zero);
        inv.Origin = inv.BasisXform(-Origin);
        return inv;
    }
    public static Vector2 operator *(Transform2D transform, Vector2 vector) => transform.BasisXform(vector) + transform.Origin;
    public static Transform2D operator *(Transform2D left, Transform2D right) =>
        new(left.BasisXform(right.X), left.BasisXform(right.Y), left * right.Origin);
    public static bool operator ==(Transform2D left, Transform2D right) => left.Equals(right);
    public static bool operator !=(Transform2D left, Transform2D right) => !left.Equals(right);
    public bool Equals(Transform2D other) => X == other.X && Y == other.Y && Origin == other.Origin;
    public override bool Equals(object obj) => obj is Transform2D other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(X, Y, Origin);
    public override string ToString() => $"[X: {X}, Y: {Y}, O: {Origin}]";
    public static Transform2D Identity => new(new Vector2(1, 0), new Vector2(0, 1), Vector2.Zero);
    public Vector2 Scale => new(X.Length(), Mathf.Sign(BasisDeterminant()) * Y.Length());
}
public partial struct Transform3D : IEquatable<Transform3D>
{
    public Basis Basis;
    public Vector3 Origin;
    public Transform3D(Basis basis, Vector3 origin) { Basis = basis; Origin = origin; }
    public Transform3D AffineInverse()
    {
        Basis inv = Basis.Inverse();
        return new Transform3D(inv, inv * -Origin);
    }
    // for a basis that is only a rotation
    public Transform3D Inverse()
    {
        Basis inv = Basis.Transposed();
        return new Transform3D(inv, inv * -Origin);
    }
    public Transform3D InterpolateWith(Transform3D transform, float weight)
    {
        var rotation = System.Numerics.Quaternion.Slerp(Basis.GetRotationQuaternion(), transform.Basis.GetRotationQuaternion(), weight);
        Vector3 scale = Basis.Scale.Lerp(transform.Basis.Scale, weight);
        return new Transform3D(Basis.FromQuaternion(System.Numerics.Quaternion.Normalize(rotation)) * Basis.FromScale(scale),
            Origin.Lerp(transform.Origin, weight));
    }
    public Transform3D LookingAt(Vector3 target, Vector3? up = default) => new(Basis.LookingAt(target - Origin, up), Origin);
    public Transform3D Translated(Vector3 offset) => new(Basis, Origin + offset);
    public static Aabb operator *(Transform3D transform, Aabb aabb)
    {
        // each axis of the result spans the least and the most that the box's corners give on it
        Vector3 min = aabb.Position, max = aabb.End;
        float Extent(Vector3 row, Func<float, float, float> pick) =>
            pick(row.X * min.X, row.X * max.X) + pick(row.Y * min.Y, row.Y * max.Y) + pick(row.Z * min.Z, row.Z * max.Z);
        Vector3 Corner(Func<float, float, float> pick) => transform.Origin
            + new Vector3(Extent(transform.Basis.Row0, pick), Extent(transform.Basis.Row1, pick), Extent(transform.Basis.Row2, pick));
        Vector3 tmin = Corner(MathF.Min), tmax = Corner(MathF.Max);
        return new Aabb(tmin, tmax - tmin);
    }
    public static Transform3D operator *(Transform3D left, Transform3D right) => new(left.Basis * right.Basis, left * right.Origin);
    public static Vector3 operator *(Transform3D transform, Vector3 vector) => transform.Basis * vector + transform.Origin;
    public static bool operator ==(Transform3D left, Transform3D right) => left.Equals(right);
    public static bool operator !=(Transform3D left, Transform3D right) => !left.Equals(right);
    public bool Equals(Transform3D other) => Basis == other.Basis && Origin == other.Origin;
    public override bool Equals(object obj) => obj is Transform3D other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(Basis, Origin);
    public override string ToString() => $"[X: {Basis.X}, Y: {Basis.Y}, Z: {Basis.Z}, O: {Origin}]";
    public static Transform3D Identity => new(Basis.Identity, Vector3.Zero);
}
public partial struct Vector2 : IEquatable<Vector2>
{
    public float X;
    public float Y;
    public Vector2(float x, float y) { X = x; Y = y; }
    public float Angle() => MathF.Atan2(Y, X);
    public float AngleTo(Vector2 to) => MathF.Atan2(Cross(to), Dot(to));
    public Vector2 Clamp(Vector2 min, Vector2 max) => new(Mathf.Clamp(X, min.X, max.X), Mathf.Clamp(Y, min.Y, max.Y));
    public float Cross(Vector2 with) => X * with.Y - Y * with.X;
    public float DistanceTo(Vector2 to) => (to - this).Length();
    public float Dot(Vector2 with) => X * with.X + Y * with.Y;
    public static Vector2 FromAngle(float angle) => new(MathF.Cos(angle), MathF.Sin(angle));
    public float Length() => MathF.Sqrt(LengthSquared());
    public float LengthSquared() => X * X + Y * Y;
    public Vector2 Lerp(Vector2 to, float weight) => new(Mathf.Lerp(X, to.X, weight), Mathf.Lerp(Y, to.Y, weight));
    public Vector2 Max(Vector2 with) => new(Mathf.Max(X, with.X), Mathf.Max(Y, with.Y));
    public Vector2 Min(Vector2 with) => new(Mathf.Min(X, with.X), Mathf.Min(Y, with.Y));
    public Vector2 Normalized()
    {
        float lengthSq = LengthSquared();
        return lengthSq == 0 ? Zero : this / MathF.Sqrt(lengthSq);
    }
    public static Vector2 operator +(Vector2 left, Vector2 right) => new(left.X + right.X, left.Y + right.Y);
    public static Vector2 operator /(Vector2 vec, float divisor) => new(vec.X / divisor, vec.Y / divisor);
    public static Vector2 operator /(Vector2 vec, Vector2 divisorv) => new(vec.X / divisorv.X, vec.Y / divisorv.Y);
    public static bool operator ==(Vector2 left, Vector2 right) => left.Equals(right);
    public static bool operator !=(Vector2 left, Vector2 right) => !left.Equals(right);
    public static Vector2 operator *(Vector2 left, Vector2 right) => new(left.X * right.X, left.Y * right.Y);
    public static Vector2 operator *(Vector2 vec, float scale) => new(vec.X * scale, vec.Y * scale);
    public static Vector2 operator -(Vector2 left, Vector2 right) => new(left.X - right.X, left.Y - right.Y);
    public static Vector2 operator -(Vector2 vec) => new(-vec.X, -vec.Y);
    public Vector2 Rotated(float angle)
    {
        float sin = MathF.Sin(angle), cos = MathF.Cos(angle);
        return new Vector2(X * cos - Y * sin, X * sin + Y * cos);
    }
    public Vector2 Round() => new(Mathf.Round(X), Mathf.Round(Y));
    public bool Equals(Vector2 other) => X == other.X && Y == other.Y;
    public override bool Equals(object obj) => obj is Vector2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(X, Y);
    public override string ToString() => FormattableString.Invariant($"({X}, {Y})");
    public static Vector2 One => new(1, 1);
    public static Vector2 Right => new(1, 0);
    public static Vector2 Zero => new(0, 0);
}
public partial struct Vector2I : IEquatable<Vector2I>
{
    public int X;
    public int Y;
    public Vector2I(int x, int y) { X = x; Y = y; }
    public static Vector2I operator +(Vector2I left, Vector2I right) => new(left.X + right.X, left.Y + right.Y);
    public static Vector2I operator /(Vector2I vec, int divisor) => new(vec.X / divisor, vec.Y / divisor);
    public static explicit operator Vector2I(Vector2 value) => new((int)value.X, (int)value.Y);
    public static implicit operator Vector2(Vector2I value) => new(value.X, value.Y);
    public static bool operator !=(Vector2I left, Vector2I right) => !left.Equals(right);
    public static bool operator ==(Vector2I left, Vector2I right) => left.Equals(right);
    public static Vector2I operator -(Vector2I left, Vector2I right) => new(left.X - right.X, left.Y - right.Y);
    public bool Equals(Vector2I other) => X == other.X && Y == other.Y;
    public override bool Equals(object obj) => obj is Vector2I other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(X, Y);
    public override string ToString() => FormattableString.Invariant($"({X}, {Y})");
    public static Vector2I Zero => new(0, 0);
}
public partial struct Vector3 : IEquatable<Vector3>
{
    public enum Axis : int
    {
        X = 0,
        Y = 1,
        Z = 2,
    }
    public float X;
    public float Y;
    public float Z;
    public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
    public Vector3 Cross(Vector3 with) => new(Y * with.Z - Z * with.Y, Z * with.X - X * with.Z, X * with.Y - Y * with.X);
    public float DistanceTo(Vector3 to) => (to - this).Length();
    public float Dot(Vector3 with) => X * with.X + Y * with.Y + Z * with.Z;
    public bool IsEqualApprox(Vector3 other) => Mathf.IsEqualApprox(X, other.X) && Mathf.IsEqualApprox(Y, other.Y) && Mathf.IsEqualApprox(Z, other.Z);
    public float Length() => MathF.Sqrt(LengthSquared());
    public float LengthSquared() => X * X + Y * Y + Z * Z;
    public Vector3 Lerp(Vector3 to, float weight) => new(Mathf.Lerp(X, to.X, weight), Mathf.Lerp(Y, to.Y, weight), Mathf.Lerp(Z, to.Z, weight));
    public Vector3 Max(Vector3 with) => new(Mathf.Max(X, with.X), Mathf.Max(Y, with.Y), Mathf.Max(Z, with.Z));
    public Vector3 Min(Vector3 with) => new(Mathf.Min(X, with.X), Mathf.Min(Y, with.Y), Mathf.Min(Z, with.Z));
    public Vector3 Normalized()
    {
        float lengthSq = LengthSquared();
        return lengthSq == 0 ? Zero : this / MathF.Sqrt(lengthSq);
    }
    public static Vector3 operator +(Vector3 left, Vector3 right) => new(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
    public static Vector3 operator /(Vector3 vec, float divisor) => new(vec.X / divisor, vec.Y / divisor, vec.Z / divisor);
    public static bool operator ==(Vector3 left, Vector3 right) => left.Equals(right);
    public static bool operator !=(Vector3 left, Vector3 right) => !left.Equals(right);
    public static Vector3 operator *(Vector3 vec, float scale) => new(vec.X * scale, vec.Y * scale, vec.Z * scale);
    public static Vector3 operator *(float scale, Vector3 vec) => vec * scale;
    public static Vector3 operator *(Vector3 left, Vector3 right) => new(left.X * right.X, left.Y * right.Y, left.Z * right.Z);
    public static Vector3 operator -(Vector3 left, Vector3 right) => new(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
    public static Vector3 operator -(Vector3 vec) => new(-vec.X, -vec.Y, -vec.Z);
    /// <summary>
    /// The axis is used as given, whereas Godot's debug builds throw ArgumentException for an axis
    /// that is not normalized. With a longer axis the result is scaled as well as turned. For
    /// example, (1, 0, 0) rotated by Pi/2 around (0, 2, 0) gives (0, 0, -2), of length 2.
    /// </summary>
    public Vector3 Rotated(Vector3 axis, float angle) => new Basis(axis, angle) * this;
    public Vector3 Round() => new(Mathf.Round(X), Mathf.Round(Y), Mathf.Round(Z));
    public bool Equals(Vector3 other) => X == other.X && Y == other.Y && Z == other.Z;
    public override bool Equals(object obj) => obj is Vector3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(X, Y, Z);
    public override string ToString() => FormattableString.Invariant($"({X}, {Y}, {Z})");
    public static Vector3 Back => new(0, 0, 1);
    public static Vector3 Forward => new(0, 0, -1);
    public static Vector3 One => new(1, 1, 1);
    public static Vector3 Right => new(1, 0, 0);
    public static Vector3 Up => new(0, 1, 0);
    public static Vector3 Zero => new(0, 0, 0);
}
public partial struct Vector4 : IEquatable<Vector4>
{
    public float W;
    public float X;
    public float Y;
    public float Z;
    public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    public static bool operator ==(Vector4 left, Vector4 right) => left.Equals(right);
    public static bool operator !=(Vector4 left, Vector4 right) => !left.Equals(right);
    public bool Equals(Vector4 other) => X == other.X && Y == other.Y && Z == other.Z && W == other.W;
    public override bool Equals(object obj) => obj is Vector4 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);
    public override string ToString() => FormattableString.Invariant($"({X}, {Y}, {Z}, {W})");
    public static Vector4 One => new(1, 1, 1, 1);
}
/// <summary>
/// Godot's VerticalAlignment also has Fill = 3, which this stub lacks.
/// </summary>
public enum VerticalAlignment : long
{
    Top = 0,
    Center = 1,
    Bottom = 2,
}
