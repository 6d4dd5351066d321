using System;
using Godot;

namespace RO2.UI;

/// <summary>
/// A colour-picker swatch: a small colour well that opens a palette table
/// when clicked and reports the chosen palette index through Changed.
/// </summary>
public partial class UiColor : Control, IClickable
{
    public Color[] Palette = { Colors.White };

    /// <summary>Control to sit just beside when the table opens;
    /// defaults to the enclosing frame (or topmost control) of this swatch.</summary>
    public Control TableBeside;

    public bool Clickable => Changed != null;
    public event Action<int> Changed;

    public int Selected { get; private set; }
    private UiColorTable _table;

    public void Select(int i, bool notify)
    {
        // Wraps any index into range: with 4 colours, -1 gives 3 and 5 gives 1. An empty Palette
        // makes the modulo throw.
        Selected = ((i % Palette.Length) + Palette.Length) % Palette.Length;
        QueueRedraw();
        if (notify)
            Changed?.Invoke(Selected);
    }

    public override void _Draw()
    {
        DrawRect(new Rect2(Vector2.Zero, Size), new Color(0, 0, 0, 0.6f));
        DrawRect(new Rect2(2, 2, Size.X - 4, Size.Y - 4), Palette[Selected]);
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton b && b.Pressed && b.ButtonIndex == MouseButton.Left)
        {
            OpenTable();
            AcceptEvent();
        }
    }

    /// <summary>Open the palette table unless one is already open.</summary>
    public void OpenTable()
    {
        if (Table != null)
            return;

        // Climb through Control parents, stopping at the first UiFrame; without one this ends at
        // the topmost Control.
        Node scope = this;
        while (scope.GetParent() is Control parent && scope is not UiFrame)
            scope = parent;
        var p = scope as Control ?? this;
        Rect2 rect = (TableBeside ?? p).GetGlobalRect();
        _table = new UiColorTable
        {
            Colors = Palette,
            Selected = Selected,
            At = new Vector2(rect.End.X + 8, rect.Position.Y)
        };
        _table.Picked += (i) => Select(i, true);
        // CanvasLayer roots keep overlays above the game.
        Node host = this;
        // Ends at the nearest CanvasLayer ancestor, or at the tree root if there is none.
        while (host.GetParent() != null && host is not CanvasLayer)
            host = host.GetParent();
        foreach (Node ch in host.GetChildren())
        {
            if (ch is UiColorTable)
                ch.QueueFree();   // only one table open at a time
        }
        host.AddChild(_table);
    }

    /// <summary>
    /// Null once the table is freed or queued for freeing, so OpenTable can reopen after an outside
    /// click closed it.
    /// </summary>
    public UiColorTable Table =>
        _table is { } t && GodotObject.IsInstanceValid(t) && !t.IsQueuedForDeletion() ? t : null;
}
