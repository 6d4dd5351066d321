/*
 * Turns a held left-button drag on a round grip into a stream of vertical deltas. A left press
 * sets the held state, each mouse motion while held raises Dragged with that event's Y movement,
 * and a left release raises Released. Hover and held states share one highlight look, and every
 * change queues a redraw.
 */
using System;
using Godot;

namespace RO2.UI;

// The mini-window resize grip: a golden round disc with up/down arrows.
// While held, vertical mouse motion is reported through Dragged; letting go
// raises Released.
public partial class HudGrip : Control, IClickable
{
    public bool Clickable => true;
    public event Action<float> Dragged;   // vertical delta
    public event Action Released;         // drag ended (commit the size once)
    bool _hover, _held;

    public override void _Ready()
    {
        MouseEntered += () => { _hover = true; QueueRedraw(); };
        MouseExited += () => { _hover = false; QueueRedraw(); };
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton b && b.ButtonIndex == MouseButton.Left)
        {
            // The held flag follows the button, so a press starts the drag and a release ends it.
            // AcceptEvent keeps the click from reaching controls underneath.
            _held = b.Pressed;
            if (!_held) Released?.Invoke();
            QueueRedraw();
            AcceptEvent();
        }
        else if (e is InputEventMouseMotion m && _held)
        { Dragged?.Invoke(m.Relative.Y); AcceptEvent(); }
    }

    public override void _Draw()
    {
        // A corner radius of half the height makes the box a pill or disc. For example, a height
        // of 24 gives a radius of 12.
        float rr = Size.Y / 2;
        DrawStyleBox(new StyleBoxFlat
        {
            BgColor = _hover || _held ? new Color(0.12f, 0.15f, 0.22f, 0.95f) : HudGold.Disc,
            BorderColor = HudGold.Mid,
            BorderWidthLeft = 2, BorderWidthTop = 2, BorderWidthRight = 2, BorderWidthBottom = 2,
            CornerRadiusTopLeft = (int)rr, CornerRadiusTopRight = (int)rr,
            CornerRadiusBottomLeft = (int)rr, CornerRadiusBottomRight = (int)rr,
            AntiAliasing = true,
        }, new Rect2(Vector2.Zero, Size));
        Vector2 c = Size / 2;
        // m sets the arrow half-width and height, and g is the gap from the centre. For a height
        // of 24, m is 4.8 and g is 1.92, so the upper apex sits 6.72 above the centre.
        float m = Size.Y * 0.2f, g = Size.Y * 0.08f;
        var col = _hover || _held ? HudGold.Light : HudGold.Mid;
        DrawColoredPolygon(HudGold.Triangle(c + new Vector2(-m, -g), c + new Vector2(m, -g),
            c + new Vector2(0, -g - m)), col);
        DrawColoredPolygon(HudGold.Triangle(c + new Vector2(-m, g), c + new Vector2(m, g),
            c + new Vector2(0, g + m)), col);
    }
}
