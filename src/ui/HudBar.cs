using Godot;

namespace RO2.UI;

// Tilted horizontal progress bar in the gold style: a lit red gradient clipped to the
// parallelogram, over a dark gold track, with a thin gold border. Value is 0..1.
public partial class HudBar : Control {
    public float Value = 1f;
    public string Label = "";
    public Color Top = new(0.95f, 0.30f, 0.30f);
    public Color Bottom = new(0.55f, 0.06f, 0.08f);
    public float TextLeft;
    public int FontSize = 13;
    public bool Plain;
    private const float Border = 2f;

    public override void _Draw()
    {
        // Blends Bottom to Top by x (0 gives Bottom, 1 gives Top), and darkens the lower-edge tone
        // by 28% to light the bar from above.
        Color Tone(float x, bool top)
        {
            var p = Bottom.Lerp(Top, x);
            return top ? p : p.Darkened(0.28f);
        }

        if (Plain) {
            // The plain style has no tilted shape, so the bar and its numerals sit over
            // a dark lacquered rectangle.
            var back = new Rect2(Vector2.Zero, Size);
            DrawRect(back, new Color(0.03f, 0.03f, 0.06f, 0.95f));
            // ...filled by the same red gradient as the tilted bar (Top at full -> Bottom
            // at empty), so the values read in the same colours on every style.
            var fillW = Size.X * Mathf.Clamp(Value, 0f, 1f);
            // Value is clamped, so a zero or negative Value draws no fill and no lip. A Value
            // above 1 fills the full width.
            if (fillW > 0) {
                var foot = Size.Y;
                // Per-vertex tone: horizontal (Bottom at empty -> Top at full), with the
                // bottom edge darkened, like the tilted bar's lighting.
                var vt = 0.08f;
                // The fraction sets the right-hand tone, so a half-full bar ends at the colour
                // halfway between Bottom and Top.
                var fill = fillW / Size.X;
                DrawPolygon([Vector2.Zero, new(fillW, 0), new(fillW, foot), new(0, foot)],
                    [Tone(0, true), Tone(fill, true), Tone(fill, false), Tone(0, false)]);
                // A thin glassy sheen strip along the top edge, then a crisp bright lip.
                var glass = new Color(1f, 1f, 1f, 0.24f);
                var none = new Color(1f, 1f, 1f, 0f);
                DrawPolygon([new(0, foot * vt), new(fillW, foot * vt),
                             new(fillW, foot * 0.48f), new(0, foot * 0.48f)], [glass, glass, none, none]);
                // Max keeps the 2 px lip inside the bar when the fill is narrower than 2 px.
                DrawRect(new Rect2(Mathf.Max(0, fillW - 2), 0, 2, foot), new Color(1, 1, 1, 0.25f));
            }
            if (Label != "")
                HudGold.Text(this, GetThemeDefaultFont(), new Rect2(TextLeft, 0, Size.X - TextLeft, Size.Y), Label, FontSize);
            return;
        }
        var w = Size.X; var h = Size.Y;
        // The slant is three quarters of the height. With h = 20 the bottom-right corner sits 15
        // px left of the top-right corner.
        var skew = h * 0.75f;
        // Gold border = one parallelogram slightly larger than the dark track.
        DrawColoredPolygon([new(0, 0), new(w, 0), new(w - skew, h), new(0, h)], HudGold.Dark);
        const float b = Border;
        var tw = w - skew;
        // The right inset is 1.4 times the border so the gold edge stays visible along the slant.
        // With b = 2 the track runs from x = 2 to w - 2.8.
        float L = b, R = w - b * 1.4f, T = b, B = h - b;
        var trackL = new Vector2(L, T);
        var trackR = new Vector2(R, T);
        var trackBR = new Vector2(tw - b * 0.6f, B);
        var trackBL = new Vector2(L, B);
        DrawColoredPolygon([trackL, trackR, trackBR, trackBL], new(0.10f, 0.06f, 0.07f, 0.95f));
        // Fill: a sub-parallelogram of the track clipped to Value along the top edge.
        var fillEnd = L + (R - L) * Mathf.Clamp(Value, 0, 1);
        if (Value > 0) {
            Vector2[] fillPoly;
            // Three cases: full track, an end left of the slant's foot (a rectangle), or an end on
            // the slant (a pentagon cut at the slanted edge).
            if (fillEnd >= R)
                fillPoly = [new(L, T), new(R, T), new(tw - b * 0.6f, B), new(L, B)];
            else if (fillEnd <= tw - b * 0.6f)
                fillPoly = [new(L, T), new(fillEnd, T), new(fillEnd, B), new(L, B)];
            else {
                var x = tw - b * 0.6f;
                // Height of the slanted edge at fillEnd. It gives T at R and B at x. With R = 100,
                // x = 85 and fillEnd = 95 it sits a third of the way down.
                var yAtEnd = T + (R - fillEnd) / (R - x) * (B - T);
                fillPoly = [new(L, T), new(fillEnd, T), new(fillEnd, yAtEnd), new(x, B), new(L, B)];
            }
            // Per-vertex color from Top (upper edge) to Bottom (lower edge).
            var cols = new Color[fillPoly.Length];
            for (var i = 0; i < fillPoly.Length; i++)
                cols[i] = Top.Lerp(Bottom, (fillPoly[i].Y - b) / (B - b));
            DrawPolygon(fillPoly, cols);
            // A thin whitish inner highlight along the top of the fill.
            DrawLine(new(L + b * 0.5f, T + b * 0.75f), new(Mathf.Min(fillEnd, R) - b * 0.5f, T + b * 0.75f),
                new(1, 1, 1, 0.35f), b * 0.75f, false);
        }
        if (Label != "")
            HudGold.Text(this, GetThemeDefaultFont(), new Rect2(TextLeft, 0, w - skew * 0.5f - TextLeft, h), Label, FontSize);
    }
}
