/*
 * Draws a bar filled to Value times its width, with a stretched middle and fixed-width ends.
 */
using Godot;

namespace RO2.UI;

/// <summary>HP/SP/EXP 바. 0~1 에 따라 채워지며, 양쪽 끝은 Start/End 텍스처로 그린다.</summary>
public partial class UiGage : Control
{
    public Texture2D? Background, Start, Middle, End;
    float _value = 1f;
    public float Value
    {
        get => _value;
        // Setting Value clamps it to 0..1 and queues a redraw.
        set { _value = Mathf.Clamp(value, 0f, 1f); QueueRedraw(); }
    }

    public override void _Draw()
    {
        if (Background != null)
            DrawTextureRect(Background, new Rect2(Vector2.Zero, Size), false);
        float w = Size.X * _value;
        if (w <= 0) return;
        float a = Start?.GetWidth() ?? 0, b = End?.GetWidth() ?? 0;
        if (Start != null) DrawTextureRect(Start, new Rect2(0, 0, Mathf.Min(a, w), Size.Y), false);
        // For example, width 100 and Value 0.5 give w 50; with 8-pixel ends, Middle spans 8..42
        // and End is drawn at 42. When w is 16 or less, only Start is drawn, clipped to w.
        if (Middle != null && w > a + b) DrawTextureRect(Middle, new Rect2(a, 0, w - a - b, Size.Y), false);
        if (End != null && w > a + b) DrawTextureRect(End, new Rect2(w - b, 0, b, Size.Y), false);
    }
}
