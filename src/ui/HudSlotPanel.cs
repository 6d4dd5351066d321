/*
 * Draws a rounded backdrop over the whole control, then a framed cell for each rectangle in Slots,
 * using local coordinates. Keys pairs with Slots by index: extra keys are ignored, and slots
 * without a key get no label. The fields are read only in _Draw, so changing them shows nothing
 * until a redraw is queued.
 */
using Godot;

namespace RO2.UI;

// A run of slot frames with a key label under each.
public partial class HudSlotPanel : Control
{
    public Rect2[] Slots = System.Array.Empty<Rect2>();
    public string[] Keys = System.Array.Empty<string>();
    public Color Highlight = new(0, 0, 0, 0);     // outline on every slot when visible
    public float KeysAt = -1;                     // key row level; <0 = below frame

    public override void _Draw()
    {
        // This one-element loop draws the panel backdrop once, over the full size.
        foreach (var r in new[] { new Rect2(Vector2.Zero, Size) })
            DrawStyleBox(new StyleBoxFlat
            {
                BgColor = new Color(0.04f, 0.05f, 0.08f, 0.72f),
                BorderColor = new Color(HudGold.Mid, 0.85f),
                BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
                CornerRadiusTopLeft = 6, CornerRadiusTopRight = 6,
                CornerRadiusBottomLeft = 6, CornerRadiusBottomRight = 6, AntiAliasing = true,
            }, r);
        var slot = new StyleBoxFlat
        {
            BgColor = new Color(0.07f, 0.09f, 0.13f, 0.95f),
            BorderColor = new Color(0.36f, 0.42f, 0.52f, 0.9f),
            BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
            CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3,
            CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
        };
        Font font = GetThemeDefaultFont();
        for (int i = 0; i < Slots.Length; i++)
        {
            DrawStyleBox(slot, Slots[i]);
            // The default alpha of zero skips the outline. Any visible colour outlines every slot
            // at 2 px.
            if (Highlight.A > 0)
                DrawRect(Slots[i], Highlight, false, 2);
            // Each label is 12 tall and aligned to its slot. A negative KeysAt puts it 1 px past
            // the bottom, so Size.Y 40 gives y 41.
            if (i < Keys.Length)
                HudGold.Text(this, font, new Rect2(Slots[i].Position.X,
                    KeysAt >= 0 ? KeysAt : Size.Y + 1, Slots[i].Size.X, 12),
                    Keys[i], 11, null);
        }
    }
}
