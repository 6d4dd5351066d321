using Godot;
using RO2.UI;

namespace RO2;

/// <summary>
/// The play-mode menu card: navy with a gold border and rounded corners, a blue wash
/// fading downwards from the top, and a faint inner gold line.
/// </summary>
public partial class MnPanel : Control
{
    public override void _Draw()
    {
        Rect2 r = new(Vector2.Zero, Size);
        DrawStyleBox(new StyleBoxFlat
        {
            BgColor = new Color(0.035f, 0.05f, 0.10f, 0.96f), BorderColor = HudGold.Mid, AntiAliasing = true,
            BorderWidthLeft = 2, BorderWidthTop = 2, BorderWidthRight = 2, BorderWidthBottom = 2,
            CornerRadiusTopLeft = 12, CornerRadiusTopRight = 12, CornerRadiusBottomLeft = 12, CornerRadiusBottomRight = 12,
            ShadowColor = new Color(0, 0, 0, 0.55f), ShadowSize = 14,
        }, r);
        // A blue wash across the top 90 pixels of the card, fading to clear.
        Rect2 inner = r.Grow(-4);
        var blue = new Color(0.12f, 0.17f, 0.30f, 0.55f);
        var clear = new Color(0.12f, 0.17f, 0.30f, 0);
        // The top two vertices are blue and the bottom two clear, so the colour blends down over
        // 90 px. Insetting by 4 keeps it inside the 2 px border.
        DrawPolygon(new[] { inner.Position, new Vector2(inner.End.X, inner.Position.Y), new Vector2(inner.End.X, inner.Position.Y + 90), new Vector2(inner.Position.X, inner.Position.Y + 90) },
                    new[] { blue, blue, clear, clear });
        // The 5 px inset with radius 9 keeps the faint line following the outer 12 px corners.
        DrawStyleBox(new StyleBoxFlat
        {
            BgColor = Colors.Transparent, BorderColor = new Color(HudGold.Mid, 0.30f), AntiAliasing = true,
            BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
            CornerRadiusTopLeft = 9, CornerRadiusTopRight = 9, CornerRadiusBottomLeft = 9, CornerRadiusBottomRight = 9,
        }, r.Grow(-5));
    }

    public override void _Notification(int what)
    {
        // _Draw reads Size, so a resize must trigger a redraw.
        if (what == NotificationResized) QueueRedraw();
    }
}
