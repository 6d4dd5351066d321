/*
 * Math helpers and a property reader for effects. The helpers cover uniform random ranges, random
 * unit vectors, keyframe curves, gamma-to-linear colour, and rotations counted in 65536 units per
 * turn that become a basis. FxProps parses its whole text once, in the constructor, into
 * case-insensitive dictionaries whose values are strings or nested dictionaries. The typed
 * accessors then walk those dictionaries and fall back to the given default wherever a key is
 * missing or a value will not parse. FxRange3 holds the per-axis ranges that R3 and Range3
 * produce, and draws from them through Fx.Rand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Godot;
using G = Godot.GD;

namespace RO2.Fx;

public static class Fx
{
    /// <summary>
    /// Interpolates from Item1 towards Item2 by a random fraction, so (2, 6) with a draw of 0.25
    /// gives 3; a reversed range still works.
    /// </summary>
    public static float Rand((float, float) r) => r.Item1 + G.Randf() * (r.Item2 - r.Item1);

    /// <summary>
    /// Subtracts the floor, so negatives wrap upward: -1.25 gives 0.75.
    /// </summary>
    public static float Fract(float x) => x - Mathf.Floor(x);

    /// <summary>
    /// Rejection sampling: points in the cube outside the unit sphere are redrawn so directions
    /// stay uniform, and points shorter than 0.1 are redrawn to avoid dividing by a near-zero
    /// length.
    /// </summary>
    public static Vector3 RandomNormal()
    {
        Vector3 v;
        float l;
        do { v = new(1 - 2*G.Randf(), 1 - 2*G.Randf(), 1 - 2*G.Randf()); l = v.Length(); }
        while (l > 1 || l < .1f);
        return v / l;
    }

    /// <summary>
    /// For a unit vector that is not nearly along Z this returns the Z axis, otherwise the X axis,
    /// so a cross product with v never collapses to zero.
    /// </summary>
    public static Vector3 NonParallel(Vector3 v) =>
        Mathf.Abs(v.Z) < .999f ? new(0, 0, 1) : new(1, 0, 0);

    /// <summary>
    /// Keys must be sorted by ascending time; the first key at or after t is blended with the key
    /// before it, or with an implied (0, 1) start. With keys (0.5, 2) and (1, 0), t = 0.75 gives 1
    /// and t = 0.25 gives 1.5; past the last key, start is returned unchanged.
    /// </summary>
    public static float Curve(List<(float t, float v)> keys, float t, float start)
    {
        for (int i = 0; i < keys.Count; i++)
            if (keys[i].t >= t)
            {
                float prevT, prevV;
                if (i <= 0) { prevT = 0; prevV = 1; }
                else (prevT, prevV) = keys[i - 1];
                // A key at time zero yields its own value outright rather than dividing by zero.
                float f = keys[i].t == 0 ? 1 : (t - prevT) / (keys[i].t - prevT);
                return Mathf.Lerp(prevV, keys[i].v, f);
            }
        return start;
    }

    /// <summary>
    /// Same lookup as the float curve, with Vector3.One as the implied value at time zero.
    /// </summary>
    public static Vector3 Curve(List<(float t, Vector3 v)> keys, float t, Vector3 current)
    {
        for (int i = 0; i < keys.Count; i++)
            if (keys[i].t >= t)
            {
                float prevT; Vector3 prev;
                if (i <= 0) { prevT = 0; prev = Vector3.One; }
                else (prevT, prev) = keys[i - 1];
                float f = keys[i].t == 0 ? 1 : (t - prevT) / (keys[i].t - prevT);
                return prev.Lerp(keys[i].v, f);
            }
        return current;
    }

    /// <summary>
    /// A full turn is 65536 units, so 16384 is a quarter turn.
    /// </summary>
    public const float RotUnit = Mathf.Tau / 65536f;

    /// <summary>
    /// Pitch is the elevation out of the XY plane and yaw the angle around Z from the X axis, both
    /// in RotUnit; for example (0, 1, 0) gives (0, 16384, 0).
    /// </summary>
    public static Vector3 Rotation(Vector3 dir) => new(
        Mathf.Atan2(dir.Z, new Vector2(dir.X, dir.Y).Length()) / RotUnit,
        Mathf.Atan2(dir.Y, dir.X) / RotUnit,
        0);

    /// <summary>
    /// The X column is the direction Rotation would map back to the same pitch and yaw, so
    /// RotBasis(Rotation(d)).X points along d; roll then turns the Y and Z columns about that axis.
    /// </summary>
    public static Basis RotBasis(Vector3 pyr)
    {
        float p = pyr.X * RotUnit, y = pyr.Y * RotUnit, r = pyr.Z * RotUnit;
        var X = new Vector3(Mathf.Cos(p) * Mathf.Cos(y), Mathf.Cos(p) * Mathf.Sin(y), Mathf.Sin(p));
        var Y = new Vector3(
            Mathf.Sin(r) * Mathf.Sin(p) * Mathf.Cos(y) - Mathf.Cos(r) * Mathf.Sin(y),
            Mathf.Sin(r) * Mathf.Sin(p) * Mathf.Sin(y) + Mathf.Cos(r) * Mathf.Cos(y),
            -Mathf.Sin(r) * Mathf.Cos(p));
        var Z = new Vector3(
            -(Mathf.Cos(r) * Mathf.Sin(p) * Mathf.Cos(y) + Mathf.Sin(r) * Mathf.Sin(y)),
            Mathf.Sin(r) * Mathf.Cos(y) - Mathf.Cos(r) * Mathf.Sin(p) * Mathf.Sin(y),
            Mathf.Cos(r) * Mathf.Cos(p));
        return new Basis(X, Y, Z);
    }

    /// <summary>
    /// Negative channels are clamped first because a fractional power of a negative gives NaN; 0.5
    /// becomes about 0.218 and alpha passes through.
    /// </summary>
    public static Color Linear(Color c) => new(
        Mathf.Pow(Mathf.Max(c.R, 0), 2.2f), Mathf.Pow(Mathf.Max(c.G, 0), 2.2f),
        Mathf.Pow(Mathf.Max(c.B, 0), 2.2f), c.A);
}

/// <summary>
/// Each axis is drawn independently; Max is the upper corner of the box.
/// </summary>
public readonly record struct FxRange3((float Min, float Max) X, (float Min, float Max) Y, (float Min, float Max) Z)
{
    public Vector3 Rand() => new(Fx.Rand(X), Fx.Rand(Y), Fx.Rand(Z));
    public Vector3 Max => new(X.Max, Y.Max, Z.Max);
}

/// <summary>Parses "NAME=(FIELD=...,...)" struct property lines.</summary>
public sealed class FxProps
{
    /// <summary>
    /// Values are either a trimmed string or a nested dictionary built from a parenthesised group.
    /// </summary>
    private readonly Dictionary<string, object> _v = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Lines without '=' or starting with it are skipped, a repeated key keeps its last value, and
    /// Trim drops any trailing carriage return.
    /// </summary>
    public FxProps(string text)
    {
        foreach (string raw in text.Split('\n'))
        {
            int eq = raw.IndexOf('=');
            if (eq <= 0) continue;
            string key = raw[..eq].Trim();
            int i = 0;
            _v[key] = Parse(raw[(eq + 1)..].Trim(), ref i);
        }
    }

    /// <summary>
    /// A parenthesised group becomes a dictionary of name=value pairs, recursing for nested groups;
    /// anything else is a scalar read up to an unquoted comma or ')'. For example
    /// "(X=1,Y=(Min=0,Max=2))" gives X "1" and Y as a group with Min "0" and Max "2".
    /// </summary>
    private static object Parse(string s, ref int i)
    {
        if (i < s.Length && s[i] == '(')
        {
            i++;
            var d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (i < s.Length && s[i] != ')')
            {
                int eq = s.IndexOf('=', i);
                if (eq < 0) break;
                string name = s[i..eq].Trim();
                i = eq + 1;
                d[name] = Parse(s, ref i);
                if (i < s.Length && s[i] == ',') i++;
            }
            // Steps over the closing parenthesis; at the end of text it only moves i past the
            // length, which every loop here tests for.
            i++; // ')'
            return d;
        }
        int start = i;
        bool inQ = false;
        while (i < s.Length)
        {
            char c = s[i];
            // Either quote character toggles quoting, so commas inside quotes stay in the scalar
            // and the quotes themselves are kept.
            if (c == '\'' || c == '"') inQ = !inQ;
            else if (!inQ && (c == ',' || c == ')')) break;
            i++;
        }
        return s[start..i].Trim();
    }

    public bool Has(string key) => _v.ContainsKey(key);
    /// <summary>
    /// Invariant culture makes '.' the decimal separator; groups, nulls and unparsable text give
    /// def.
    /// </summary>
    private static float Num(object? o, float def = 0) =>
        o is string s && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : def;
    /// <summary>
    /// Returns null for anything that is not a group, so chained lookups on absent paths end in the
    /// default.
    /// </summary>
    private static object? Get(object? o, string k) =>
        o is Dictionary<string, object> d && d.TryGetValue(k, out object? v) ? v : null;

    public float F(string key, float def = 0) => _v.TryGetValue(key, out object? o) ? Num(o, def) : def;
    /// <summary>
    /// A present key is true only for "True" in any case; any other value, a group included, gives
    /// false rather than def.
    /// </summary>
    public bool B(string key, bool def = false) => _v.TryGetValue(key, out object? o)
        ? string.Equals(o as string, "True", StringComparison.OrdinalIgnoreCase) : def;
    public string E(string key, string def = "") => _v.TryGetValue(key, out object? o) && o is string s ? s : def;

    /// <summary>
    /// Returns the text between the first and last single quote, so "X'a.b'" gives "a.b"; no quoted
    /// part gives "".
    /// </summary>
    public string Ref(string key)
    {
        if (!_v.TryGetValue(key, out object? o) || o is not string s) return "";
        int a = s.IndexOf('\''), b = s.LastIndexOf('\'');
        return a >= 0 && b > a ? s[(a + 1)..b] : "";
    }

    /// <summary>
    /// Each missing or unparsable component falls back to the matching component of def; a scalar
    /// value yields def entirely.
    /// </summary>
    public Vector3 V(string key, Vector3 def = default)
    {
        if (!_v.TryGetValue(key, out object? o)) return def;
        return new Vector3(Num(Get(o, "X"), def.X), Num(Get(o, "Y"), def.Y), Num(Get(o, "Z"), def.Z));
    }

    public Vector4 V4(string key, Vector4 def)
    {
        if (!_v.TryGetValue(key, out object? o)) return def;
        return new Vector4(Num(Get(o, "X"), def.X), Num(Get(o, "Y"), def.Y),
            Num(Get(o, "Z"), def.Z), Num(Get(o, "W"), def.W));
    }

    /// <summary>
    /// Reads a Min/Max group; each missing bound falls back to def separately.
    /// </summary>
    public (float Min, float Max) R(string key, float def = 0) =>
        _v.TryGetValue(key, out object? o) ? RangeOf(o, def) : (def, def);

    public FxRange3 R3(string key, float def = 0) => _v.TryGetValue(key, out object? o)
        ? new FxRange3(RangeOf(Get(o, "X"), def), RangeOf(Get(o, "Y"), def), RangeOf(Get(o, "Z"), def))
        : new FxRange3((def, def), (def, def), (def, def));

    private static (float, float) RangeOf(object? o, float def) =>
        o is null ? (def, def) : (Num(Get(o, "Min"), def), Num(Get(o, "Max"), def));

    /// <summary>
    /// Packs Pitch, Yaw and Roll into X, Y and Z, the order RotBasis reads; missing parts are 0.
    /// </summary>
    public Vector3 Rot(string key) => _v.TryGetValue(key, out object? o)
        ? new Vector3(Num(Get(o, "Pitch")), Num(Get(o, "Yaw")), Num(Get(o, "Roll")))
        : Vector3.Zero;

    /// <summary>Elements KEY(0)..KEY(n-1) of an array property, until the first gap.</summary>
    public List<Dictionary<string, object>> List(string key)
    {
        var result = new List<Dictionary<string, object>>();
        // Indices are looked up as "key(0)", "key(1)" and so on until one is absent; an element
        // that is not a group becomes an empty dictionary so positions stay aligned.
        for (int i = 0; _v.TryGetValue($"{key}({i})", out object? o); i++)
            result.Add(o as Dictionary<string, object> ?? new());
        return result;
    }

    /// <summary>
    /// These static readers work on elements returned by List, with missing fields reading as 0.
    /// </summary>
    public static float Field(Dictionary<string, object> d, string k, float def = 0) => Num(Get(d, k), def);
    public static FxRange3 Range3(Dictionary<string, object> d, string k)
    {
        var o = Get(d, k);
        return new FxRange3(RangeOf(Get(o, "X"), 0), RangeOf(Get(o, "Y"), 0), RangeOf(Get(o, "Z"), 0));
    }
    public static Vector3 Vec(Dictionary<string, object> d, string k)
    {
        var o = Get(d, k);
        return o is null ? Vector3.Zero : new Vector3(Num(Get(o, "X")), Num(Get(o, "Y")), Num(Get(o, "Z")));
    }
    public static Color Col(Dictionary<string, object> d, string k)
    {
        var o = Get(d, k);
        // Channels are divided from the 0-255 scale, and an omitted channel reads as 0, so a
        // colour without A is fully transparent.
        return new Color(Num(Get(o, "R")) / 255, Num(Get(o, "G")) / 255, Num(Get(o, "B")) / 255, Num(Get(o, "A")) / 255);
    }
}
