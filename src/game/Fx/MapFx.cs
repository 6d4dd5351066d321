/*
 * Keeps map-placed effects spawned only near the viewer. Open must come first: it clears earlier
 * entries, loads the effect library, registers the map's emitters and keeps the loader's JSON,
 * which AddActor reads for the map name. AddActor turns qualifying actors into entries that hold a
 * resolved class and transform. ActorChanged drops an entry and its live effect, then re-adds it
 * if shown. Tick runs at most every half second, freeing or creating each entry's effect by its
 * horizontal distance from the given centre and recounting Active.
 */
using System.Collections.Generic;
using Godot;
using Godot.Collections;

namespace RO2.Fx;

/// <summary>
/// Map-placed effects: actors carrying "actor" metadata are matched to an effect class and
/// listed; every half second effects within Near of the viewer are spawned and those beyond
/// Far are freed.
/// </summary>
public partial class MapFx : RefCounted
{
    /// <summary>Restrict to one actor class.</summary>
    public string Only = "";
    /// <summary>
    /// Number of entries with a live effect after the last completed check.
    /// </summary>
    public int Active { get; private set; }
    public int Listed => _entries.Count;
    /// <summary>Origin of the first listed entry.</summary>
    public Vector3 FirstAt => _entries.Count > 0 ? _entries[0].Xf.Origin : Vector3.Zero;

    /// <summary>
    /// Returns false if the library fails to load; entries are already cleared by then and _json
    /// keeps its previous value.
    /// </summary>
    public bool Open(Node3D mapRoot, GodotObject loader)
    {
        _entries.Clear();
        _root = mapRoot;
        _check = 0;
        Active = 0;
        if (!FxLibrary.Load(loader.Get("data_dir").AsString()))
            return false;
        _json = loader.Get("_json").AsGodotDictionary();
        FxLibrary.RegisterMapEmitters(_json.TryGetValue("emitters", out var e) ? e.AsGodotDictionary() : null,
            _json.TryGetValue("fx_materials", out var m) ? m.AsGodotDictionary() : null);
        return true;
    }

    /// <summary>
    /// Fx stays null until Tick spawns the effect and goes back to null when it is freed.
    /// </summary>
    private sealed class Entry
    {
        public Node? Actor;
        public string Cls = "";
        public Transform3D Xf;
        public FxEffect? Fx;
    }

    private readonly List<Entry> _entries = new();
    private Node3D? _root;
    private float _check;
    /// <summary>
    /// The gap between Near and Far keeps an effect between 6000 and 7500 units as it is, so
    /// crossing a single edge does not spawn and free it repeatedly.
    /// </summary>
    private const float Near = 6000f;
    private const float Far = 7500f;
    private Dictionary _json = new();

    /// <summary>
    /// Expects "class", "location" and "rotation" in the metadata, with three floats for each
    /// vector. Emitters resolve their class by map name, actor name and props, while any other kind
    /// must exist as "EffectC." plus the kind.
    /// </summary>
    public void AddActor(Node actor)
    {
        if (!actor.HasMeta("actor")) return;
        if (actor.GetMeta("actor").AsGodotDictionary() is not { } em) return;
        string kind = em["class"].AsString();
        if (Only != "" && kind != Only) return;
        string? cls;
        if (kind == "Emitter")
        {
            string map = _json.GetValueOrDefault("map", "").AsString();
            cls = FxLibrary.MapEmitterClass(map + "." + em["name"].AsString(),
                em.TryGetValue("props", out var p) ? p.AsString() : "");
        }
        else
            cls = FxLibrary.HasClass("EffectC." + kind) ? "EffectC." + kind : null;
        if (cls is null) return;
        var loc = em["location"].AsFloat32Array();
        var rot = em["rotation"].AsFloat32Array();
        _entries.Add(new Entry
        {
            Actor = actor,
            Cls = cls,
            Xf = new Transform3D(Fx.RotBasis(new Vector3(rot[0], rot[1], rot[2])),
                                 new Vector3(loc[0], loc[1], loc[2])),
        });
    }

    /// <summary>
    /// Resetting the timer makes the next Tick recheck at once.
    /// </summary>
    public void ActorChanged(Node actor, bool shown)
    {
        var e = _entries.Find(e => e.Actor == actor);
        if (e is not null)
        {
            if (e.Fx is not null && GodotObject.IsInstanceValid(e.Fx))
                e.Fx.QueueFree();
            _entries.Remove(e);
        }
        if (shown) AddActor(actor);
        _check = 0;
    }

    public void Tick(Vector3 center, float dt)
    {
        // With no entries it returns before resetting the timer, so Active keeps its old value.
        if ((_check -= dt) > 0 || _entries.Count == 0) return;
        _check = .5f;
        int n = 0;
        foreach (var e in _entries)
        {
            bool alive = e.Fx is not null && GodotObject.IsInstanceValid(e.Fx);
            // Only X and Y count, so height is ignored: an origin at (3000, 4000, z) with the
            // centre at zero gives 5000, inside Near.
            float d = Mathf.Sqrt(Mathf.Pow(e.Xf.Origin.X - center.X, 2) + Mathf.Pow(e.Xf.Origin.Y - center.Y, 2));
            if (alive && d > Far)
            {
                e.Fx!.QueueFree();
                e.Fx = null;
            }
            else if (!alive && d < Near)
            {
                // Uses the root stored by Open, so Tick must not run before Open.
                var fx = FxEffect.Create(e.Cls, _root!, e.Xf.Origin, 0);
                fx.Basis = e.Xf.Basis;
                fx.PlacedOnMap = true;
                e.Fx = fx;
                n++;
            }
            else if (alive)
                n++;
        }
        Active = n;
    }
}
