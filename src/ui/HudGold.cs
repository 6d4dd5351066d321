/*
 * Holds the gold HUD palette and static helpers that draw on a given CanvasItem, so the helpers
 * belong inside that item's draw pass.
 */
using Godot;
#nullable enable

namespace RO2.UI;

/// <summary>HUD chrome colours: burnished gold, plus small drawing helpers shared by
/// HUD elements.</summary>
public static class HudGold
{
    public static readonly Color Dark = new(0.12f, 0.07f, 0.02f);
    public static readonly Color Mid = new(0.86f, 0.65f, 0.28f);
    public static readonly Color Light = new(1.00f, 0.93f, 0.64f);
    public static readonly Color Disc = new(0.05f, 0.07f, 0.13f, 0.94f);

    /// <summary>Triple-stroke ring: dark outline, gold body, highlight arc.</summary>
    public static void Ring(CanvasItem c, Vector2 center, float radius, float width = 2.5f)
    {
        // The dark stroke is 2.5 wider than the gold body drawn over it, leaving a 1.25-pixel
        // outline on each side.
        c.DrawArc(center, radius, 0, Mathf.Tau, 96, Dark, width + 2.5f, true);
        c.DrawArc(center, radius, 0, Mathf.Tau, 96, Mid, width, true);
        // Inset by a fifth of the width; with the default 2.5 the highlight sits 0.5 inward and is
        // clamped up to 1 pixel thick.
        c.DrawArc(center, radius - width * 0.2f, 3.3929203f, (float)(Mathf.Tau * 0.96), 48, Light, Mathf.Max(1f, width * 0.35f), true);
    }

    public static void Text(CanvasItem c, Font font, Rect2 rect, string text, int size, Color? color = null)
    {
        float ascent = font.GetAscent(size);
        float h = font.GetHeight(size);
        // Centres the font height in the rect: height 40, font height 20, ascent 16 puts the
        // baseline 26 below the top.
        Vector2 baseline = new(rect.Position.X, rect.Position.Y + (rect.Size.Y - h) / 2f + ascent);
        // The outline is drawn first so the fill covers its inner half.
        c.DrawStringOutline(font, baseline, text, HorizontalAlignment.Center, rect.Size.X, size, 4, new Color(0, 0, 0, 0.85f));
        c.DrawString(font, baseline, text, HorizontalAlignment.Center, rect.Size.X, size, color ?? Colors.White);
    }

    public static Vector2[] Triangle(Vector2 a, Vector2 b, Vector2 c) => new[] { a, b, c };
}
