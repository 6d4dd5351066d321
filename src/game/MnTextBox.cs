using System.Collections.Generic;
using Godot;
using static Godot.Mathf;

namespace RO2;

/// <summary>Main-menu info-panel frame. <c>_draw()</c> paints a night-woodland silhouette (pines along a rolling horizon) over a navy <c>StyleBoxFlat</c> frame, under a
/// <see cref="MarginContainer"/> holding the panel contents.</summary>
public partial class MnTextBox : MarginContainer
{
    public override void _Ready()
    {
        // per-side margins (16/12/12/14)
        foreach ((string side, int amount) in new[] { ("left", 16), ("right", 12), ("top", 12), ("bottom", 14) })
            AddThemeConstantOverride("margin_" + side, amount);
    }

    public override void _Notification(int what)
    {
        base._Notification(what);
        // Whatever the resize came from, repaint, since every shape below is placed from Size.
        if (what == NotificationResized) QueueRedraw();
    }

    public override void _Draw()
    {
        Rect2 b = new(Vector2.Zero, Size);
        // a cool slate frame
        DrawStyleBox(new StyleBoxFlat
        {
            BgColor = new Color(0.05f, 0.08f, 0.15f, 0.92f),
            BorderColor = new Color(0.45f, 0.55f, 0.75f, 0.28f),
            AntiAliasing = true,
            BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
            CornerRadiusTopLeft = 8, CornerRadiusTopRight = 8, CornerRadiusBottomLeft = 8, CornerRadiusBottomRight = 8,
        }, b);

        // Woodland: rolling horizon with trees in front of it — silhouette-only tones so
        // lines/emoji read over it.
        float by = b.End.Y - 2f;
        float w = b.Size.X;
        // The horizon polygon starts and ends on the baseline, 2px in from each side, so the fill
        // closes along the bottom edge.
        List<Vector2> horizon = new() { new Vector2(2, by) };
        for (int i = 0; i <= 12; i++)
        {
            // There are 13 samples from x=2 to w-2. With w=404 they sit about 33.3px apart.
            float x = 2 + (w - 4) * i / 12f;
            // gentle rolling line: a few points of undulation, no hilltop crown
            horizon.Add(new Vector2(x, by - 22 - 12 * Sin(i * 1.3f) - 8 * Sin(i * 0.55f + 1)));
        }
        // This mirrors the first point so the polygon closes at the right baseline corner.
        horizon.Add(new Vector2(w - 2, by));
        DrawColoredPolygon(horizon.ToArray(), new Color(0.09f, 0.13f, 0.22f, 0.8f));

        // Trees: tall, straight pines along the right part of the horizon.
        Color pine = new(0.07f, 0.11f, 0.19f, 0.95f);
        for (int i = 0; i < 16; i++)
        {
            // The pines start at 0.42·w, step 0.035·w, and shift 0, 3 or 6px in turn. With w=400
            // they run from 168 to 378.
            float tx = w * 0.42f + i * (w * 0.56f / 16f) + (i % 3) * 3;
            // The height is 18 plus a value from 0 to 22, so 18 to 40px. For example, i=1 gives
            // 18+14=32.
            float th = 18 + (i * 37) % 23;
            // narrow, tall triangular crown — a pine silhouette, not a tuft
            DrawColoredPolygon(new[]
            {
                new Vector2(tx - th * 0.28f, by),
                new Vector2(tx, by - th),
                new Vector2(tx + th * 0.28f, by),
            }, pine);
        }
    }
}
