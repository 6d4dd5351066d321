using System;
using Godot;

namespace RO2.UI;

// A feature tab drawn to belong to the bar: a golden DISC with rounded corners
// and a chevron whose direction is set by Left.
public partial class HudTab : Control, IClickable
{
    public bool Left = true;            // chevron points left when set
    // Only the left end is rounded; the right edge stays a flat square.
    public bool RoundLeftOnly;

    /// <summary>
    /// Reports clickable only while something listens to Pressed.
    /// </summary>
    public bool Clickable => Pressed != null;
    public event Action Pressed;
    bool _hover;

    public override void _Ready()
    {
        MouseEntered += () => { _hover = true; QueueRedraw(); };
        MouseExited += () => { _hover = false; QueueRedraw(); };
    }
    public override void _GuiInput(InputEvent e)
    {
        // Fires on the press itself, not on release.
        if (e is InputEventMouseButton b && b.Pressed && b.ButtonIndex == MouseButton.Left)
        { Pressed?.Invoke(); AcceptEvent(); }
    }

    public override void _Draw()
    {
        // Corner radius is capped at 10 and at half the width: a 14 px wide tab gets 7.
        int r = (int)Mathf.Min(Size.X / 2, 10);
        var st = new StyleBoxFlat
        {
            BgColor = _hover ? new Color(0.12f, 0.15f, 0.22f, 0.95f) : HudGold.Disc,
            BorderColor = HudGold.Mid,
            BorderWidthLeft = 2, BorderWidthTop = 2, BorderWidthBottom = 2,
            BorderWidthRight = RoundLeftOnly ? 0 : 2,
            CornerRadiusTopLeft = r, CornerRadiusBottomLeft = r,
            CornerRadiusTopRight = RoundLeftOnly ? 0 : r,
            CornerRadiusBottomRight = RoundLeftOnly ? 0 : r,
            AntiAliasing = true,
        };
        DrawStyleBox(st, new Rect2(Vector2.Zero, Size));

        // Chevron pointing left or right, per Left.
        Vector2 c = Size / 2;
        float m = Mathf.Min(Size.X, Size.Y) * 0.22f;
        // d mirrors the chevron: with Left the tip sits m/2 left of centre and the arm ends m/2
        // right; a 20 px square gives m = 4.4.
        float d = Left ? -1 : 1;
        var col = _hover ? HudGold.Light : HudGold.Mid;
        DrawPolyline(new[] { c + new Vector2(-d * m * .5f, -m), c + new Vector2(d * m * .5f, 0),
            c + new Vector2(-d * m * .5f, m) }, col, 2.5f, true);
    }
}
