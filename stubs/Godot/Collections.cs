// Stand-in for the Godot 4 engine's C# API (GodotSharp): Godot.Collections, Array and Dictionary of variants.
// Written from the calls that the project's code makes; plain .NET lists and dictionaries underneath.
using System.Collections;

namespace Godot.Collections;

public sealed class Array : IList<Variant>, IReadOnlyList<Variant>, IDisposable
{
    private readonly List<Variant> _items = new();

    public Array() { }
    public Array(IEnumerable<Variant> items) => _items.AddRange(items);

    public Variant this[int index] { get => _items[index]; set => _items[index] = value; }
    public int Count => _items.Count;
    public bool IsReadOnly => false;

    public void Add(Variant item) => _items.Add(item);
    public void Clear() => _items.Clear();
    public bool Contains(Variant item) => _items.Contains(item);
    public void CopyTo(Variant[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
    public int IndexOf(Variant item) => _items.IndexOf(item);
    public void Insert(int index, Variant item) => _items.Insert(index, item);
    public bool Remove(Variant item) => _items.Remove(item);
    public void RemoveAt(int index) => _items.RemoveAt(index);
    public void Dispose() { }   // nothing native to free

    /// <summary>Grows with nils or shrinks to the size given.</summary>
    public Error Resize(int newSize)
    {
        if (newSize < _items.Count) _items.RemoveRange(newSize, _items.Count - newSize);
        while (_items.Count < newSize) _items.Add(default);
        return Error.Ok;
    }

    public IEnumerator<Variant> GetEnumerator() => _items.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public override string ToString() => "[" + string.Join(", ", _items) + "]";
}

/// <summary>
/// A plain list with no untyped Array behind it and no conversion to one, unlike GodotSharp, where
/// Array&lt;T&gt; wraps a Godot Array and converts to it explicitly. Put in a Variant it reports
/// Object, and AsGodotArray gives a copy, so changes to that copy never reach this list.
/// </summary>
public sealed class Array<T> : IList<T>, IReadOnlyList<T>
{
    private readonly List<T> _items = new();

    public Array() { }
    public Array(IEnumerable<T> items) => _items.AddRange(items);

    public T this[int index] { get => _items[index]; set => _items[index] = value; }
    public int Count => _items.Count;
    public bool IsReadOnly => false;

    public void Add(T item) => _items.Add(item);
    public void Clear() => _items.Clear();
    public bool Contains(T item) => _items.Contains(item);
    public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
    public int IndexOf(T item) => _items.IndexOf(item);
    public void Insert(int index, T item) => _items.Insert(index, item);
    public bool Remove(T item) => _items.Remove(item);
    public void RemoveAt(int index) => _items.RemoveAt(index);

    public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public sealed class Dictionary : IDictionary<Variant, Variant>, IReadOnlyDictionary<Variant, Variant>, IDisposable
{
    private readonly Dictionary<Variant, Variant> _items = new();
    private readonly List<Variant> _order = new();   // Godot's dictionaries keep insertion order

    public Variant this[Variant key]
    {
        get => _items.TryGetValue(key, out var v) ? v : throw new KeyNotFoundException($"Key not found: {key}");
        set { if (!_items.ContainsKey(key)) _order.Add(key); _items[key] = value; }
    }

    public ICollection<Variant> Keys => _order.ToList();
    public ICollection<Variant> Values => _order.Select(k => _items[k]).ToList();
    IEnumerable<Variant> IReadOnlyDictionary<Variant, Variant>.Keys => Keys;
    IEnumerable<Variant> IReadOnlyDictionary<Variant, Variant>.Values => Values;
    public int Count => _items.Count;
    public bool IsReadOnly => false;

    public void Add(Variant key, Variant value) { _items.Add(key, value); _order.Add(key); }
    public void Add(KeyValuePair<Variant, Variant> item) => Add(item.Key, item.Value);
    public void Clear() { _items.Clear(); _order.Clear(); }
    public bool Contains(KeyValuePair<Variant, Variant> item) => _items.TryGetValue(item.Key, out var v) && v.Equals(item.Value);
    public bool ContainsKey(Variant key) => _items.ContainsKey(key);
    public bool Remove(Variant key) => _items.Remove(key) && _order.Remove(key);
    public bool Remove(KeyValuePair<Variant, Variant> item) => Contains(item) && Remove(item.Key);
    public bool TryGetValue(Variant key, out Variant value) => _items.TryGetValue(key, out value);
    public void CopyTo(KeyValuePair<Variant, Variant>[] array, int arrayIndex) => this.ToArray().CopyTo(array, arrayIndex);
    public void Dispose() { }   // nothing native to free

    public IEnumerator<KeyValuePair<Variant, Variant>> GetEnumerator() =>
        _order.Select(k => new KeyValuePair<Variant, Variant>(k, _items[k])).ToList().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public override string ToString() => "{ " + string.Join(", ", this.Select(kv => $"{kv.Key}: {kv.Value}")) + " }";
}
