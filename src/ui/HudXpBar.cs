using Godot;

namespace RO2.UI;

// XP bar frame sliced from a 2172 px wide texture. The left and right ends keep
// their texture-pixel widths at the current scale while the middle stretches,
// so this control maps each source hole to its rectangle at any size.
public partial class HudXpBar : Control {
	/// <summary>
	/// Fill fractions. Strip and Label clamp them to 0..1, so values outside that range cannot
	/// overdraw.
	/// </summary>
	public float Value, Job;
	// Gap > 0 splits the XP area into two independent blocks.
	// 0 = native single bar.
	public float Gap = 0f;
	public string CxpAmount = "", JxpAmount = "";
	public int FontSize = 10;
	public Texture2D Frame;

	private const float SrcTop = 215f, SrcBottom = 475f, LeftEnd = 230f, RightEnd = 1940f, TexW = 2172f;
	/// <summary>
	/// Must equal SrcBottom - SrcTop, or Scale and the frame rows disagree.
	/// </summary>
	public const float SrcHeight = 260f;    // frame content height at scale 1; controller derives size
	public const float FrameTopInset = 35f;
	private static readonly Rect2 CxpHole = new(175, 289, 1823, 42), JxpHole = new(177, 364, 1818, 38);
	private int _hover; // 0 none, 1 cxp, 2 jxp
	private float Scale => Size.Y / SrcHeight;
	/// <summary>
	/// Example with Size 1000×130 (Scale 0.5): tex 230 maps to 115, and the right end keeps 232×0.5
	/// = 116 px. Tex 1085, halfway through the 1710 px middle, maps to 115 + 0.5×769 = 499.5.
	/// </summary>
	private float X(float tex) => tex <= LeftEnd ? tex * Scale
		: tex >= RightEnd ? Size.X - (TexW - tex) * Scale
		: LeftEnd * Scale + (tex - LeftEnd) / (RightEnd - LeftEnd) * (Size.X - (LeftEnd + TexW - RightEnd) * Scale);
	/// <summary>
	/// Y only scales and is offset by SrcTop, because the frame is drawn starting from source row
	/// SrcTop and nothing stretches vertically.
	/// </summary>
	private Rect2 Hole(Rect2 h) => new(X(h.Position.X), (h.Position.Y - SrcTop) * Scale,
		X(h.End.X) - X(h.Position.X), h.Size.Y * Scale);
	// The whole XP area: both source holes together.
	private Rect2 Whole => Hole(CxpHole.Merge(JxpHole));

	// gap=0: the single source holes. gap>0: two halves of the whole area with
	// exactly `gap` px between them.
	public Rect2 CxpRect => Gap > 0 ? new Rect2(Whole.Position,
		new Vector2(Size.X / 2 - Gap / 2 - Whole.Position.X, Whole.Size.Y)) : Hole(CxpHole);
	/// <summary>
	/// The split is about the control's centre, not the centre of Whole.
	/// </summary>
	public Rect2 JxpRect => Gap > 0 ? new Rect2(new Vector2(Size.X / 2 + Gap / 2, Whole.Position.Y),
		new Vector2(Whole.End.X - Size.X / 2 - Gap / 2, Whole.Size.Y)) : Hole(JxpHole);

	public override void _GuiInput(InputEvent e) {
		if (e is InputEventMouseMotion mm && Gap > 0) {
			// Hit areas grow by 2 px, and CXP is tested first. Hover is tracked only when Gap > 0,
			// because labels are drawn only then.
			int h = CxpRect.Grow(2).HasPoint(mm.Position) ? 1 : JxpRect.Grow(2).HasPoint(mm.Position) ? 2 : 0;
			if (h != _hover) { _hover = h; QueueRedraw(); }
		}
	}
	public override void _Notification(int what) {
		// Once the mouse leaves, no more motion events arrive, so the hover is cleared here.
		if (what == NotificationMouseExit && _hover != 0) { _hover = 0; QueueRedraw(); }
	}

	public override void _Draw() {
		// In split mode the CXP fill is anchored at its right end and the JXP fill at its left, so
		// both grow outward from the gap.
		Strip(CxpRect, Value, new Color(0.42f, 0.16f, 0.85f), new Color(0.78f, 0.48f, 1f), Gap > 0);
		Strip(JxpRect, Job, new Color(0.06f, 0.42f, 0.92f), new Color(0.4f, 0.88f, 1f));
		// The frame covers the strips' edges, and the text goes last so it sits above the frame.
		if (Frame != null) DrawFrame();
		if (Gap > 0) {
			var font = GetThemeDefaultFont();
			HudGold.Text(this, font, CxpRect, Label(Value, _hover == 1 ? CxpAmount : ""), FontSize);
			HudGold.Text(this, font, JxpRect, Label(Job, _hover == 2 ? JxpAmount : ""), FontSize);
		}
	}

	// Hovering a panel reveals "62.4%   297/341343"; otherwise just the percent.
	static string Label(float value, string amount)
		=> $"{Mathf.Clamp(value, 0f, 1f) * 100f:0.0}%" + (amount != "" ? "   " + amount : "");

	// One slot's bar: horizontal violet (blue→cyan for JXP) gradient that
	// lightens toward the fill edge, darker at the bottom, with a translucent
	// top highlight, on a dark well.
	void Strip(Rect2 r, float value, Color a, Color b, bool fromRight = false) {
		DrawRect(r, new Color(0.04f, 0.03f, 0.08f, 0.95f));
		float w = r.Size.X * Mathf.Clamp(value, 0f, 1f);
		// An empty fill draws only the well.
		if (w <= 0f) return;
		Rect2 f = new(fromRight ? r.End.X - w : r.Position.X, r.Position.Y, w, r.Size.Y);
		// The tip colour follows the fill: at 0.5 it is halfway from a to b.
		Color tip = a.Lerp(b, Mathf.Clamp(value, 0f, 1f));
		// Swapping the colours keeps the lighter colour at the fill edge whichever side the fill
		// is anchored to.
		var (near, far) = fromRight ? (tip, a) : (a, tip);
		var corners = new[] { f.Position, f.Position + new Vector2(f.Size.X, 0), f.End,
				f.Position + new Vector2(0, f.Size.Y) };
		DrawPolygon(corners, new[] { near, far, far.Darkened(0.25f), near.Darkened(0.25f) });
		var gloss = new Color(1, 1, 1, 0.30f);
		DrawPolygon(new[] { f.Position, f.Position + new Vector2(f.Size.X, 0),
				f.Position + new Vector2(f.Size.X, f.Size.Y * 0.5f), f.Position + new Vector2(0, f.Size.Y * 0.5f) },
			new[] { gloss, gloss, new Color(1, 1, 1, 0), new Color(1, 1, 1, 0) });
	}

	// The frame in three slices of the source rows: both ends at their scaled
	// texture widths, the middle stretched between them.
	void DrawFrame() {
		// Source rows SrcTop..SrcBottom stretch to the full control height. Only the middle slice
		// stretches horizontally.
		foreach (var (a, b) in new[] { (0f, LeftEnd), (LeftEnd, RightEnd), (RightEnd, TexW) })
			DrawTextureRectRegion(Frame, new Rect2(X(a), 0, X(b) - X(a), Size.Y), new Rect2(a, SrcTop, b - a, SrcBottom - SrcTop));
	}
}
