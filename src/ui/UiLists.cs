/*
 * Two clickable list controls. UiComboList is created by a UiCombo with its items and selected
 * index; the constructor reads row height, colours and an optional scrollbar from the owner's list
 * frame XML and fixes the list's box once. In _Ready the scrollbar is added to the viewport and
 * feeds scroll positions back through OnBarMotion. Clicking a row hands the index to the owner and
 * frees the list. UiList keeps one Label per item, rebuilt by SetItems, and a band marking
 * Current; a click raises Selected, and a double click then raises Activated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace RO2.UI;

/// <summary>The drop-down a combo expands into: items painted in the fallback font, a selection band,
/// and a scrollbar sliding the visible window when the items overflow. It opens below the combo, or
/// above it when there is no room below.</summary>
public partial class UiComboList : Control, IClickable
{
    private readonly UiCombo _owner;
    private readonly string[] _items;
    private readonly int _selected;
    private readonly UiScrollbar _bar;
    private readonly int _rows;
    private int _first;
    private readonly Rect2 _box;

    // defaults, overridden by the list theme's ComboBoxList/ComboBoxListItem/Font entries
    private readonly float _line = 16f, _offsetX = 1f;
    private readonly Color _bg = new(0f, 0f, 0f, 0.78f), _select = new(0.2f, 0.2f, 0.2f, 1f),
        _font = Colors.White;
    public bool Clickable => true;

    /// <summary>
    /// Expects four numbers in alpha, red, green, blue order on a 0–255 scale, so 200,255,0,0 gives
    /// Color(1, 0, 0, 0.78); any other count returns the fallback.
    /// </summary>
    static Color Argb(string s, Color fallback)
    {
        var a = RoUi.Floats(s);
        return a.Length != 4 ? fallback : new Color(a[1] / 255, a[2] / 255, a[3] / 255, a[0] / 255);
    }

    int _hover = -1;

    internal UiComboList(UiCombo owner, string[] items, int selected)
    {
        _owner = owner;
        _items = items;
        _selected = selected;
        // Starts with every item visible and shrinks only when a scrollbar is allowed and the
        // items overflow ListHeight.
        _rows = items.Length;
        var width = owner.Size.X;
        var x = RoUi.FrameXml(owner.ListFile);
        if (x != null)
        {
            var d = new Def(x, null);
            var lh = RoUi.F(d.Get("ComboBoxList", "lineheight"));
            // A missing or non-positive lineheight falls back to 16, which keeps the divisions by
            // _line in RowAt meaningful.
            _line = lh > 0 ? lh : 16f;
            _offsetX = RoUi.F(d.Get("ComboBoxList", "itemoffsetx"));
            _bg = Argb(d.Get("ComboBoxList", "bgcolor"), _bg);
            _select = Argb(d.Get("ComboBoxListItem", "selectcolor"), _select);
            var fc = RoUi.Floats(d.Get("Font", "fontcolor"));
            if (fc.Length == 3)
            {
                _font = new Color(fc[0] / 255, fc[1] / 255, fc[2] / 255);
            }

            // The list is never narrower than the combo itself.
            width = Mathf.Max(width, RoUi.F(d.Get("ComboBoxList", "itemwidth")));
            if (owner.UseScrollbar && items.Length * _line > owner.ListHeight)
            {
                // With ListHeight 100 and a line of 16 this gives 6 rows, and never fewer than 1.
                _rows = Mathf.Max((int)(owner.ListHeight / _line), 1);
                var bar = FindNode(x, "scrollbar");
                // If no scrollbar node is found, the row count stays reduced but nothing can move
                // the window away from its starting row.
                if (bar != null && RoUi.Build(bar) is UiScrollbar s)
                {
                    _bar = s;
                }
            }
        }

        // opens upward when there is no room below
        var r = owner.GetGlobalRect();
        var h = _rows * _line;
        var below = owner.GetViewportRect().Size.Y;
        // Combo bottom at 500, 6 rows of 16 (h = 96) and a viewport 560 tall give 596 > 560, so
        // the box starts 96 above the combo's top.
        var y = r.End.Y + h <= below ? r.End.Y : r.Position.Y - h;
        _box = new Rect2(r.Position.X, y, width, h);
        // Centres the selection in the window: 20 items, 6 rows and selected 10 give 10 - 3 = 7,
        // inside the allowed range 0 to 14.
        _first = Mathf.Clamp(selected - _rows / 2, 0, Mathf.Max(items.Length - _rows, 0));
    }

    // depth-first search for the first node of the given class
    static XNode FindNode(XNode n, string cls)
    {
        // Each child is tested before its own children are searched, so a shallower match in an
        // earlier branch wins.
        foreach (var c in n.C)
        {
            if (string.Equals(c["class"], cls, StringComparison.OrdinalIgnoreCase))
            {
                return c;
            }

            if (FindNode(c, cls) is { } hit)
            {
                return hit;
            }
        }

        return null;
    }

    public override void _Ready()
    {
        if (_bar != null)
        {
            _bar.Step = 1;
            // wider than the box it slides along (its file says so), hanging off to the right
            var w = RoUi.F(_bar.Attrs["sizex"]);
            // The bar's right edge is lined up with the box's right edge, then shifted right by
            // OffsetX times its width.
            _bar.Position = new Vector2(_box.Position.X + _box.Size.X - w + w * _bar.OffsetX, _box.Position.Y);

            // The bar receives the item count, the visible row count and the first shown row, then
            // reports moves through OnBarMotion.
            _bar.Set(_items.Length, _rows, _first);
            _bar.Changed += OnBarMotion;
            _owner.GetViewport().AddChild(_bar);
        }
    }

    public override void _Draw()
    {
        DrawRect(_box, _bg);
        var f = ThemeDB.FallbackFont;
        // Only rows in the visible window are painted.
        for (var i = _first; i < Mathf.Min(_first + _rows, _items.Length); i++)
        {
            var r = Row(i);
            if (i == _hover || i == _selected)
            {
                DrawRect(r, _select);
            }

            // Places the baseline so 12px text sits vertically centred in the row.
            var y = r.Position.Y + (_line + f.GetAscent(12) - f.GetDescent(12)) / 2;
            // Text starts 3px past the item offset and is limited to the row width minus the
            // offset and 4px.
            DrawString(f, new Vector2(r.Position.X + _offsetX + 3, y), _items[i],
                HorizontalAlignment.Left, r.Size.X - _offsetX - 4, 12, _font);
        }
    }

    Rect2 Row(int i)
    {
        return new Rect2(_box.Position.X, _box.Position.Y + (i - _first) * _line, _box.Size.X, _line);
    }

    int RowAt(Vector2 p)
    {
        var i = _first + (int)((p.Y - _box.Position.Y) / _line);
        // Returns -1 for points left or right of the box or below the last visible row.
        return p.X >= _box.Position.X && p.X < _box.End.X && i >= _first
               && i < Mathf.Min(_first + _rows, _items.Length) ? i : -1;
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton { ButtonIndex: MouseButton.Left, Pressed: true } m)
        {
            var i = RowAt(m.Position);
            if (i >= 0)
            {
                Pick(i);
            }

            // The click is consumed even when it misses every row.
            AcceptEvent();
        }
    }

    public void Pick(int i)
    {
        _owner.Select(i, true);
        // The owner is told about the pick before the list is queued for freeing.
        QueueFree();
    }

    private void OnBarMotion(float v)
    {
        // The scrollbar value is truncated to a whole first-row index.
        _first = (int)v;
        QueueRedraw();
    }
}

/// <summary>A single-column list of labels at 13px, vertically centred; the selected line is marked
/// by a translucent band behind it.</summary>
public partial class UiList : Control, IClickable
{
    public float LineHeight = 24f;
    private readonly List<Label> _lines = [];
    private readonly ColorRect _mark = new() { Color = new Color(0, 0, 0, 0.45f), Visible = false };
    /// <summary>
    /// Clicks matter only once something subscribes to either event.
    /// </summary>
    public bool Clickable => Selected != null || Activated != null;

    public event Action<int> Selected;

    /// <summary>Raised on a double-click, after <see cref="Selected"/>.</summary>
    public event Action<int> Activated;

    public int Current { get; private set; } = -1;

    public override void _Ready()
    {
        AddChild(_mark);
        ClipContents = true;
    }

    public IReadOnlyList<string> Items { get; private set; } = [];

    public void SetItems(IReadOnlyList<string> items)
    {
        // Copies the items so later changes to the caller's list leave Items untouched.
        Items = items.ToArray();
        foreach (var l in _lines)
        {
            // The old labels are removed before the new ones are built.
            l.QueueFree();
        }

        _lines.Clear();
        for (var i = 0; i < items.Count; i++)
        {
            // Label width comes from Size at this call and leaves a 6px margin on each side.
            var l = new Label
            {
                Text = items[i],
                Position = new Vector2(6, i * LineHeight),
                Size = new Vector2(Size.X - 12, LineHeight),
                VerticalAlignment = VerticalAlignment.Center,
                ClipText = true,
                MouseFilter = MouseFilterEnum.Ignore,
            };
            l.AddThemeFontSizeOverride("font_size", 13);
            AddChild(l);
            _lines.Add(l);
        }

        // Keeps the current selection when it is still in range; Current 5 with only 3 items
        // clears it to -1.
        Mark(Current < items.Count ? Current : -1);
    }

    /// <summary>Set the selection without firing its event (restoring a saved pick).</summary>
    public void Select(int i)
    {
        // An out-of-range index clears the selection instead of failing.
        Mark(i >= 0 && i < _lines.Count ? i : -1);
    }

    private void Mark(int i)
    {
        Current = i;
        _mark.Visible = i >= 0;
        _mark.Position = new Vector2(0, i * LineHeight);
        _mark.Size = new Vector2(Size.X, LineHeight);
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is not InputEventMouseButton { ButtonIndex: MouseButton.Left, Pressed: true } m)
        {
            return;
        }

        // There is no scroll offset, so with LineHeight 24 a click at y = 50 picks row 2.
        var i = (int)(m.Position.Y / LineHeight);
        if (i >= 0 && i < _lines.Count)
        {
            Mark(i);
            Selected?.Invoke(i);
            // Selected fires on every press; a double click also raises Activated.
            if (m.DoubleClick)
            {
                Activated?.Invoke(i);
            }
        }

        AcceptEvent();
    }
}
