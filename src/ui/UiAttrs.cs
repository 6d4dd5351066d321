using System;
using System.Collections.Generic;
using System.Text.Json;
using Godot;

namespace RO2.UI;

/// One element as its JSON left it: its tag, its attributes as strings and its children.
public sealed class XNode
{
    public string Tag = "";
    /// <summary>
    /// Keys match case-insensitively, so a later key differing only in case overwrites an earlier
    /// one.
    /// </summary>
    public readonly Dictionary<string, string> A = new(StringComparer.OrdinalIgnoreCase);
    public readonly List<XNode> C = new();

    public static XNode From(Godot.Collections.Dictionary d)
    {
        var n = new XNode { Tag = d["t"].AsString() };
        if (d.TryGetValue("a", out var attrs)) foreach (var (k, v) in attrs.AsGodotDictionary())
            n.A[k.AsString()] = v.AsString();
        if (d.TryGetValue("c", out var c)) foreach (var ch in c.AsGodotArray())
            n.C.Add(From(ch.AsGodotDictionary()));
        return n;
    }

    /// <summary>
    /// Missing and empty values both read as null, so the ?? fallbacks in Def and the search in Get
    /// skip empty attributes just as they skip absent ones.
    /// </summary>
    public string this[string attr] => A.TryGetValue(attr, out var v) && v != "" ? v : null;

    /// <summary>
    /// Children are cloned too, so editing the copy never touches this node's tree.
    /// </summary>
    public XNode Clone()
    {
        var n = new XNode { Tag = Tag };
        foreach (var (k, v) in A) n.A[k] = v;
        foreach (var c in C) n.C.Add(c.Clone());
        return n;
    }
}

/// An element's own node over its style node: the element's own attributes win, and the
/// style's are only used where the element's own are missing or empty.
internal sealed class Def
{
    public readonly XNode Own, Style;
    public Def(XNode own, XNode style) { Own = own; Style = style; }

    /// The element's class name: its own class, else the style's, else "container".
    public string Class => Own["class"] ?? Style?["class"] ?? "container";

    public string Get(string tag, string attr)
    {
        // Own matches come before style matches in All, so the first non-empty value is the
        // element's own where it has one.
        foreach (var n in All(tag)) if (n[attr] is { } v) return v;
        return null;
    }

    /// Every `tag` element nested anywhere in the element's own node, then in its style.
    /// <Control> children are elements of their own and are not searched.
    public List<XNode> All(string tag)
    {
        var a = new List<XNode>();
        Collect(Own, tag, a);
        if (Style != null) Collect(Style, tag, a);
        return a;
    }

    private static void Collect(XNode n, string tag, List<XNode> list)
    {
        foreach (var c in n.C)
        {
            // A skipped Control child is not descended into either, so nothing under it is
            // collected.
            if (c.Tag == "Control") continue;
            if (string.Equals(c.Tag, tag, StringComparison.OrdinalIgnoreCase)) list.Add(c);
            Collect(c, tag, list);
        }
    }

    /// The element's own direct <tag> child, from its own node only.
    public XNode Direct(string tag) => Own.C.Find(k => string.Equals(k.Tag, tag, StringComparison.OrdinalIgnoreCase));
}
