/*
 * Draws two title-screen decorations purely from polygons and polylines in _Draw, with gold colors
 * taken from UI.HudGold. MnRule is a thin horizontal rule that fades out toward both ends and
 * queues a redraw on resize so it spans the current width. MnEmblem paints a banner and a diamond
 * around a fixed point, then either three leaves or an acorn. The Diamond and Quest flags are read
 * only while drawing.
 */
using Godot;

namespace RO2;

/// <summary>Hand-drawn widgets for the title screen — a game's decoration is code.</summary>
public partial class MnRule : Control
{
    /// <summary>
    /// Read only in _Draw, so a change after the first draw appears only once a redraw is queued.
    /// </summary>
    public bool Diamond;

    /// <summary>
    /// Lets mouse events pass through to controls underneath this purely decorative line.
    /// </summary>
    public override void _Ready() => MouseFilter = MouseFilterEnum.Ignore;

    public override void _Notification(int what)
    {
        if (what == NotificationResized) QueueRedraw();
    }

    public override void _Draw()
    {
        float cy = Size.Y / 2f;
        var gold = new Color(UI.HudGold.Mid, 0.85f);
        var gold0 = new Color(UI.HudGold.Mid, 0f);
        float mid = Size.X / 2f;
        // The left half fades from fully transparent at x=0 to 0.85 alpha at the centre, as a
        // strip 1.4 px tall around cy; a 200 px wide rule fades over x=0..100.
        DrawPolygon(new[]
        {
            new Vector2(0, cy - 0.7f), new Vector2(mid, cy - 0.7f),
            new Vector2(mid, cy + 0.7f), new Vector2(0, cy + 0.7f)
        }, new[] { gold0, gold, gold, gold0 });
        // The right half mirrors the left, fading back to transparent at the right edge.
        DrawPolygon(new[]
        {
            new Vector2(mid, cy - 0.7f), new Vector2(Size.X, cy - 0.7f),
            new Vector2(Size.X, cy + 0.7f), new Vector2(mid, cy + 0.7f)
        }, new[] { gold, gold0, gold0, gold });
        if (Diamond)
        {
            var c = new Vector2(mid, cy);
            // Gold diamond with half-diagonal 6, then a dark one with half-diagonal 3 on top,
            // leaving a gold rim.
            DrawColoredPolygon(new[]
            {
                c + new Vector2(0, -6), c + new Vector2(6, 0), c + new Vector2(0, 6), c + new Vector2(-6, 0)
            }, UI.HudGold.Mid);
            DrawColoredPolygon(new[]
            {
                c + new Vector2(0, -3), c + new Vector2(3, 0), c + new Vector2(0, 3), c + new Vector2(-3, 0)
            }, new Color(0.035f, 0.05f, 0.1f));
        }
    }
}

/// <summary>Emblem for the logo holder. <c>Quest</c> swaps the acorn for three leaves.</summary>
public partial class MnEmblem : Control
{
    public bool Quest;

    public override void _Draw()
    {
        // All shapes are placed around this fixed point: the diamond spans y 8..88 and the banner
        // runs down to y 160.
        var c = new Vector2(48, 48);
        Color pine = new(0.1f, 0.30f, 0.20f);
        Color leaf = new(0.55f, 0.85f, 0.35f);
        Color outline = new(0.06f, 0.20f, 0.14f);

        // notched banner with a gold outline and a gold diamond
        Vector2[] t0 = { c + new Vector2(-16, 4), c + new Vector2(16, 4), c + new Vector2(16, 112), c + new Vector2(0, 98), c + new Vector2(-16, 112) };
        DrawColoredPolygon(t0, pine);
        // Repeats t0[0] at the end to close the outline.
        DrawPolyline(new[] { t0[0], t0[1], t0[2], t0[3], t0[4], t0[0] }, UI.HudGold.Mid, 1.6f, true);
        var cap = c + new Vector2(0, 72);
        DrawColoredPolygon(new[] { cap + new Vector2(0, -9), cap + new Vector2(6, 0), cap + new Vector2(0, 9), cap + new Vector2(-6, 0) },
            UI.HudGold.Mid);

        // gold-rimmed diamond with a light inner outline
        Vector2[] d = { c + new Vector2(0, -40), c + new Vector2(40, 0), c + new Vector2(0, 40), c + new Vector2(-40, 0) };
        Vector2[] dIn = { c + new Vector2(0, -36), c + new Vector2(36, 0), c + new Vector2(0, 36), c + new Vector2(-36, 0) };
        DrawColoredPolygon(d, UI.HudGold.Mid);
        DrawColoredPolygon(dIn, new Color(0.06f, 0.20f, 0.14f));
        DrawPolyline(new[] { dIn[0], dIn[1], dIn[2], dIn[3], dIn[0] }, UI.HudGold.Light, 1.2f, true);

        if (Quest)
        {
            // three leaves
            Leaf(c + new Vector2(0, 10), -90, 18, leaf);
            // With y pointing down, -90 degrees points straight up, and -140 and -40 point up-left
            // and up-right.
            Leaf(c + new Vector2(-2, 11), -140, 15, leaf.Darkened(0.15f));
            Leaf(c + new Vector2(2, 11), -40, 15, leaf.Darkened(0.15f));
        }
        else
        {
            // acorn: cap over nut
            DrawCircle(c + new Vector2(0, -3), 13, leaf, true, -1f, true);
            DrawColoredPolygon(new[] { c + new Vector2(-6, 7), c + new Vector2(-12, 16), c + new Vector2(2, 9) }, leaf);
            for (int i = -1; i <= 1; i++) DrawCircle(c + new Vector2(i * 6, -3), 1.8f, outline, true, -1f, true);
        }
    }

    /// <summary>
    /// Draws a four-point kite with a midrib from the base along angleDeg; at half length it is
    /// 0.32*len wide on each side, so len 18 gives a width of about 11.5.
    /// </summary>
    private void Leaf(Vector2 from, float angleDeg, float len, Color color)
    {
        Vector2 dir = Vector2.FromAngle(Mathf.DegToRad(angleDeg));
        Vector2 perp = new(-dir.Y, dir.X);
        Vector2 tip = from + dir * len;
        Vector2 mid = from + dir * len * 0.5f;
        DrawColoredPolygon(new[] { from, mid + perp * len * 0.32f, tip, mid - perp * len * 0.32f }, color);
        DrawLine(from, tip, new Color(0.06f, 0.20f, 0.14f), 1f, true);
    }
}
