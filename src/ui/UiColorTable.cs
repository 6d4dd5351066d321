/*
 * Draws a rounded panel of colour cells, four per row, starting at At, rings the selected and
 * hovered cells, and raises Picked with the clicked index. The control covers its whole parent
 * rect, but _HasPoint limits GUI hits to the panel box. _Input sees every press first and frees
 * the table when the press lands outside the box. Presses inside reach _GuiInput, which consumes
 * them. Box and CellRect recompute their geometry from Colors on each call.
 */
using System;
using Godot;

namespace RO2.UI;

/// <summary>
/// Palette popup for UiColor swatches: a small grid of colour cells,
/// closed by any click elsewhere. Parented to a CanvasLayer (or the root)
/// by its swatch, so it overlays the UI and the background alike.
/// </summary>
public partial class UiColorTable : Control, IClickable
{
    public Color[] Colors = { Godot.Colors.White };
    public int Selected;
    public Vector2 At;

    private const int Columns = 4;
    private const int Cell = 21;
    private const int Gap = 6;
    private const int Pad = 12;

    public bool Clickable => Picked != null;
    public event Action<int> Picked;
    private int _hover = -1;

    private Rect2 Box
    {
        get
        {
            // Ceiling division: 5 colours give (5 + 4 - 1) / 4 = 2 rows, so the box is 12 + 4*21 +
            // 3*6 + 12 = 126 wide and 12 + 2*21 + 6 + 12 = 72 tall.
            int rows = ((Colors.Length + Columns) - 1) / Columns;
            return new Rect2(At, new Vector2(
                Pad + Columns * Cell + (Columns - 1) * Gap + Pad,
                Pad + rows * Cell + (rows - 1) * Gap + Pad));
        }
    }

    /// <summary>
    /// Cell pitch is Cell + Gap = 27, so index 5 (column 1, row 1) sits at (39, 39) from the box
    /// corner.
    /// </summary>
    private Rect2 CellRect(int i) => new Rect2(Box.Position + new Vector2(
        Pad + i % Columns * (Cell + Gap), Pad + i / Columns * (Cell + Gap)),
        new Vector2(Cell, Cell));

    public override void _Ready()
    {
        SetAnchorsAndOffsetsPreset(LayoutPreset.FullRect);
        MouseFilter = MouseFilterEnum.Pass;
    }

    public override bool _HasPoint(Vector2 point) => Box.HasPoint(point);

    // any click outside the panel closes it
    public override void _Input(InputEvent e)
    {
        if (e is InputEventMouseButton b && b.Pressed)
        {
            // Box is in this control's local space, so the event position is mapped back through
            // the canvas transform before testing.
            var local = GetGlobalTransformWithCanvas().AffineInverse() * b.Position;
            if (!Box.HasPoint(local))
                QueueFree();
        }
    }

    public override void _Draw()
    {
        var panel = new StyleBoxFlat
        {
            BgColor = new Color(0.06f, 0.07f, 0.08f, 0.94f),
            BorderColor = new Color(0.28f, 0.30f, 0.32f),
            CornerRadiusTopLeft = 10, CornerRadiusTopRight = 10,
            CornerRadiusBottomLeft = 10, CornerRadiusBottomRight = 10
        };
        panel.SetBorderWidthAll(2);
        DrawStyleBox(panel, Box);
        for (int i = 0; i < Colors.Length; i++)
        {
            var cell = CellRect(i);
            DrawRect(cell.Grow(1), new Color(0, 0, 0, 0.8f));
            DrawRect(cell, Colors[i]);
            // When a cell is both selected and hovered, the selected white ring wins.
            if (i == Selected || i == _hover)
                DrawRect(cell.Grow(2), i == Selected ? Godot.Colors.White : new Color(1, 1, 1, 0.5f), false, 2);
        }
    }

    private int CellAt(Vector2 p)
    {
        for (int i = 0; i < Colors.Length; i++)
            if (CellRect(i).HasPoint(p))
                return i;
        return -1;
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseMotion m)
        {
            int h = CellAt(m.Position);
            if (h != _hover)
            {
                _hover = h;
                QueueRedraw();
            }
        }
        else if (e is InputEventMouseButton b && b.Pressed)
        {
            // Any press inside the box is consumed, including right clicks, so it never reaches
            // controls beneath.
            AcceptEvent();
            if (b.ButtonIndex == MouseButton.Left)
            {
                int hit = CellAt(b.Position);
                if (hit >= 0)
                    Pick(hit);
            }
        }
    }

    public void Pick(int i)
    {
        // Only the highlight and the callback change here; the table stays open.
        Selected = i;
        QueueRedraw();
        Picked?.Invoke(i);
    }
}
