using Godot;

namespace RO2.UI;

// Stamina / carry-weight gauge: gold capsule track, rounded fill cut off at the
// current value with a darker start cap and translucent sheen, a gold ring
// badge with a glyph, and a text label.
public partial class HudGauge : Control {
	public float Value = 1f;
	public string Label = "";
	public bool Warn;
	public enum Glyph { Bolt, Bubble } // stamina | carry weight
	public Glyph Icon;
	public Color Fill = new(1f, 0.78f, 0.16f), FillTip = new(1f, 0.93f, 0.45f);
	private static readonly Color Red = new(0.85f, 0.16f, 0.10f), RedTip = new(1f, 0.42f, 0.30f);

	private const float Ring = 30f; // badge diameter

	public override void _Draw() {
		// For h = 30, inset = 15 and the track spans y 7.5 to 22.5 with radius 7; the well is then
		// 9 tall with a pill radius of 4.
		float h = Size.Y, inset = Mathf.Round(h * 0.5f); // capsule track
		var track = new Rect2(18, (h - inset) / 2, Size.X - 18, inset); // starts under the badge
		DrawStyleBox(HudBox.Gold(0.85f, (int)(inset / 2), 2), track);
		var well = track.Grow(-3);
		well.Position += new Vector2(12, 0); well.Size -= new Vector2(12, 0); // fill clears the badge
		// Value is clamped only for the width, so out-of-range values still give an empty or full
		// bar.
		float w = well.Size.X * Mathf.Clamp(Value, 0f, 1f);
		// Fills under one pixel wide are skipped, so a Value near zero shows just the empty track.
		if (w > 1) {
			Color c = Warn ? Red : Fill, tip = Warn ? RedTip : FillTip;
			int pill = (int)(well.Size.Y / 2);
			var f = new Rect2(well.Position, new Vector2(w, well.Size.Y));
			// Colour moves toward the tip colour as Value rises and reaches it at Value 1.
			DrawStyleBox(Round(c.Lerp(tip, Value), pill), f);
			// The darker start cap is at most 1.5 well-heights wide, so for short fills it covers
			// the whole fill.
			DrawStyleBox(Round(c.Darkened(0.15f), pill), new Rect2(f.Position, new Vector2(Mathf.Min(w, well.Size.Y * 1.5f), f.Size.Y)));
			DrawStyleBox(Round(new Color(1, 1, 1, 0.28f), pill), new Rect2(f.Position + new Vector2(1, 1),
				new Vector2(Mathf.Max(w - 2, 0), f.Size.Y * 0.42f)));    // rounded sheen band on the top half
		}
		if (Label != "") HudGold.Text(this, GetThemeDefaultFont(), new Rect2(well.Position.X, 0, well.Size.X, h), Label, 13);
		// Badge hangs over the track's left end: disc + stroked ring + glyph.
		Vector2 c0 = new(15, h / 2);
		DrawCircle(c0, Ring / 2 - 1, HudGold.Disc);
		HudGold.Ring(this, c0, Ring / 2 - 1.5f);
		float k = 1f;
		// The warning colour overrides the per-glyph colour.
		Color gc = Warn ? RedTip : Icon == Glyph.Bubble ? FillTip : HudGold.Light;
		if (Icon == Glyph.Bubble) {
			// Carry-weight glyph: three circles of diminishing size with flat fills.
			foreach (var (o, r) in new[] { (new Vector2(-2.5f, 3f), 4.5f), (new Vector2(3.5f, -3f), 3.0f), (new Vector2(-1f, -7.5f), 2.0f) }) {
				DrawCircle(c0 + o * k, r * k, HudGold.Dark);
				DrawCircle(c0 + o * k, (r - 1) * k, gc);
				DrawCircle(c0 + (o + new Vector2(-r * 0.30f, -r * 0.30f)) * k, r * 0.30f * k, new Color(1, 1, 1, 0.85f));
			}
		} else { // bolt: 6-point zigzag
			var bolt = new[] { c0 + new Vector2(2.5f, -9) * k, c0 + new Vector2(-5, 1.5f) * k, c0 + new Vector2(-0.5f, 1.5f) * k,
				c0 + new Vector2(-2.5f, 9) * k, c0 + new Vector2(5, -1.5f) * k, c0 + new Vector2(0.5f, -1.5f) * k };
			DrawColoredPolygon(bolt, gc);
			DrawPolyline(new[] { bolt[0], bolt[1], bolt[2], bolt[3], bolt[4], bolt[5], bolt[0] }, HudGold.Dark);
		}
	}

	static StyleBoxFlat Round(Color color, int radius) => new() {
		BgColor = color, AntiAliasing = true, CornerRadiusTopLeft = radius, CornerRadiusTopRight = radius,
		CornerRadiusBottomLeft = radius, CornerRadiusBottomRight = radius,
	};
}
