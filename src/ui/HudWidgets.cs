using Godot;

namespace RO2.UI;

/// <summary>Small red gem for the quest arrow tip — crisp in pixel art, reads
/// as a waypoint marker rather than another coin.</summary>
public partial class HudDot : Control
{
	public override void _Draw()
	{
		// The gem is a dark rim 1.5 px wide around a red fill, plus a highlight up and to the
		// left. For 12×12, r = 6, the fill radius is 4.5 and the highlight radius is 1.8.
		Vector2 c = Size / 2;
		float r = Mathf.Min(Size.X, Size.Y) / 2;
		DrawCircle(c, r, HudGold.Dark);
		DrawCircle(c, r - 1.5f, new(0.90f, 0.12f, 0.10f));
		DrawCircle(c + new Vector2(-r * 0.25f, -r * 0.30f), r * 0.30f, new(1f, .6f, .55f, .8f));
	}
}

/// <summary>The one nicheBg+border look for HUD panels (quest log, prompts, the
/// action wheel, shop): dark glass, thin gold hairline, rounded corners.</summary>
public static class HudBox
{
	/// <summary>
	/// The same lift is added to all three RGB channels, brightening the glass without tinting it.
	/// The border width, radius and margin apply equally to every side.
	/// </summary>
	public static StyleBoxFlat Gold(float bgAlpha = .82f, int radius = 8, int border = 2, int margin = 8,
		float borderAlpha = 1, float lift = 0)
	{
		var b = new StyleBoxFlat
		{
			BgColor = new(.03f + lift, .04f + lift, .08f + lift, bgAlpha),
			BorderColor = new(HudGold.Mid, borderAlpha),
			BorderWidthLeft = border, BorderWidthTop = border, BorderWidthRight = border,
			BorderWidthBottom = border,
			CornerRadiusTopLeft = radius, CornerRadiusTopRight = radius,
			CornerRadiusBottomLeft = radius, CornerRadiusBottomRight = radius,
			ContentMarginLeft = margin, ContentMarginRight = margin,
			ContentMarginTop = margin, ContentMarginBottom = margin,
			AntiAliasing = true,
		};
		return b;
	}
}

/// <summary>The swipe/wheel HUD's one chip: a dark-glass pill with a thin gold
/// ring (the WoW-addon move), drawn via _Draw and laid out as a Control.
/// Tap-only — the wheel already owns the gestures.</summary>
public partial class HudButton : Control, IClickable
{
	/// <summary>Tab = bottom wheel strip; Square = right wheel button / hatch tile;
	/// Round = fly bubble.</summary>
	public enum Shape { Tab, Square, Round }
	/// <summary>Drawn-vector glyphs — no SDF range to fight (same lesson as the
	/// fly tokens and the pin: tiny MSDF chars render blobby/clipped).</summary>
	public enum Mark { None, ChevronUp, ChevronDown, DoubleUp, DoubleDown, Send, Dots }

	public Shape Kind = Shape.Square;
	public Mark Glyph;
	public Texture2D Icon;
	public string Text = "";
	public int FontSize = 14;
	public Color? TextColor;
	public bool Selected;
	bool _hover;

	/// <summary>The node is the capability, not the flag — whoever adds a
	/// Pressed handler makes it tappable (the old public-field flag could
	/// silently go stale; the falsehood is now unrepresentable).</summary>
	public bool Clickable => Pressed != null;

	public event System.Action Pressed;
	/// <summary>Same button, double-tap — a quest hatch opens its book page.</summary>
	public event System.Action DoublePressed;
	public event System.Action RightPressed;

	public override void _Ready()
	{
		// Stop keeps clicks on the chip from reaching the wheel underneath.
		MouseFilter = MouseFilterEnum.Stop;
		MouseEntered += () => { _hover = true; QueueRedraw(); };
		MouseExited += () => { _hover = false; QueueRedraw(); };
	}

	public override void _GuiInput(InputEvent e)
	{
		if (e is InputEventMouseButton mb && mb.Pressed)
		{
			// On a double click Pressed fires again before DoublePressed, so a double tap raises
			// Pressed twice and DoublePressed once.
			if (mb.ButtonIndex == MouseButton.Left) { Pressed?.Invoke(); if (mb.DoubleClick) DoublePressed?.Invoke(); AcceptEvent(); }
			else if (mb.ButtonIndex == MouseButton.Right && RightPressed != null) { RightPressed(); AcceptEvent(); }
		}
	}

	/// <summary>
	/// A left press is always consumed, even with no Pressed handler; a right press is consumed
	/// only when RightPressed has one, so otherwise it passes to the parent. Only presses act;
	/// releases are ignored.
	/// </summary>
	public override void _Draw()
	{
		Rect2 r = new(Vector2.Zero, Size);
		Vector2 c = Size / 2;
		Color gold = _hover || Selected ? HudGold.Light : HudGold.Mid;
		if (Kind == Shape.Round)
		{
			// The gem bubble — reads as a token, not a chip (WoW hud-gem lore;
			// the old amber donut was the one control that broke the set).
			float rr = Mathf.Min(Size.X, Size.Y) / 2 - 2.5f;
			DrawCircle(c, rr, _hover ? new Color(0.10f, 0.13f, 0.20f, .95f) : HudGold.Disc);
			HudGold.Ring(this, c, rr, 2.5f);
		}
		else if (Kind == Shape.Tab)
		{
			// A selected tab is more opaque (.95 against .6), has a thicker (2 against 1), fully
			// opaque border, and a brighter fill.
			var tab = HudBox.Gold(Selected ? .95f : .6f, 6, Selected ? 2 : 1, 0,
				Selected ? 1 : .35f, lift: Selected ? .07f : .02f); // the tab is the only bg in the wheel
			// Hover lightens only unselected tabs; a selected tab already uses its brightest fill.
			if (_hover && !Selected) tab.BgColor = tab.BgColor.Lightened(.08f);
			DrawStyleBox(tab, r);
		}
		else if (!_hover) DrawStyleBox(HudBox.Gold(.85f, 5, 2, 0), r);
		else DrawStyleBox(HudBox.Gold(.95f, 5, 2, 0, lift: .05f), r);

		if (Icon != null)
		{
			// The icon is centred and takes 62% of the shorter side. For 40×30 that is an 18.6 px
			// square.
			float side = Mathf.Min(Size.X, Size.Y) * .62f;
			Rect2 dst = new(c - new Vector2(side, side) / 2, new Vector2(side, side));
			// Channels above 1 brighten the texture rather than tint it.
			var tint = _hover ? new Color(1.20f, 1.15f, 1f) : Colors.White; // hover/select cozy-sepia pop
			DrawTextureRect(Icon, dst, false, tint);
		}
		// All glyph geometry scales with k, 20% of the shorter side. For 30×30, k = 6 and
		// ChevronUp runs from (±6, 3) to an apex at (0, −3) around the centre.
		float k = Mathf.Min(Size.X, Size.Y) * .20f;
		// With dir = 1 the middle point sits k/2 above y (screen y grows downward), so the chevron
		// points up; −1 flips it.
		void Chevron(float y, float dir) =>
			DrawPolyline(new[] {
				c + new Vector2(-k, y + dir * k * .5f),
				c + new Vector2(0,  y - dir * k * .5f),
				c + new Vector2(k,  y + dir * k * .5f) }, gold, 2.2f, true);
		switch (Glyph)
		{
			case Mark.ChevronUp: Chevron(0, 1); break;
			case Mark.ChevronDown: Chevron(0, -1); break;
			// double = two stacked chevrons ("more") — WoW-style, no font dependency.
			case Mark.DoubleUp: Chevron(-k * .45f, 1); Chevron(k * .55f, 1); break;
			case Mark.DoubleDown: Chevron(-k * .55f, -1); Chevron(k * .45f, -1); break;
			case Mark.Dots:
				// The dot radius never drops below 1.6 px, so tiny buttons still show three dots.
				for (int i = -1; i <= 1; i++) DrawCircle(c + new Vector2(0, i * k * .9f), Mathf.Max(1.6f, k * .28f), gold);
				break;
			case Mark.Send:
				DrawColoredPolygon(new[] {
					c + new Vector2(-k * 1.1f, -k * 1.1f), c + new Vector2(k * 1.3f, 0),
					c + new Vector2(-k * 1.1f, k * 1.1f), c + new Vector2(-k * 0.5f, 0) }, gold);
				break;
		}
		// An explicit TextColor overrides the selected/hover white.
		if (Text != "") HudGold.Text(this, GetThemeDefaultFont(), r, Text, FontSize,
			TextColor ?? (Selected || _hover ? Colors.White : new Color(.8f, .8f, .82f)));
	}
}

/// <summary>Direction marks — crisp vector art instead of arrow *glyphs* (no
/// SDF range to fight; thresholds render '^' as a blob).</summary>
public partial class HudChevron : Control
{
	public override void _Draw()
	{
		Vector2 c = Size / 2;
		// Fixed 8×4 px and always pointing down, whatever the control's size.
		DrawPolyline(new[] { c + new Vector2(-4, -2), c + new Vector2(0, 2), c + new Vector2(4, -2) },
			HudGold.Mid, 2, true);
	}
}

/// <summary>The quest book's own marks on the visual register — a step ring,
/// a gold check, a red map pin, a crown — instead of text glyphs the WoW
/// font never had (the '*' tracker mark, the '*'/' ' done list, the crown in
/// "Completed!"). One vector widget so every book mark matches.</summary>
public partial class HudGlyph : Control
{
	public enum Mark { Step, StepDone, Pin, Alert, Crown }
	public Mark Kind;

	public override void _Draw()
	{
		Vector2 c = Size / 2;
		// The 1.5 px inset keeps the ring strokes inside the rect.
		float r = Mathf.Min(Size.X, Size.Y) / 2 - 1.5f;
		switch (Kind)
		{
			case Mark.Step: // an empty step ring — "this one is an objective"
				DrawArc(c, r, 0, Mathf.Tau, 40, new Color(.85f, .85f, .88f), 1.6f, true);
				break;
			case Mark.StepDone: // a dim ring with a gold check — the bone*/+ list mark
				DrawArc(c, r, 0, Mathf.Tau, 40, new Color(.5f, .5f, .52f), 1.4f, true);
				DrawPolyline(new[] { c + new Vector2(-r * .55f, 0), c + new Vector2(-r * .10f, r * .5f),
					c + new Vector2(r * .85f, -r * .75f) }, HudGold.Mid, 2.4f, true);
				break;
			case Mark.Pin: // the map pin the minimap marker has used since the start
				Vector2 head = c + new Vector2(0, -r * .25f);
				DrawColoredPolygon(new[] { head + new Vector2(-r * .62f, r * .15f), c + new Vector2(0, r),
					head + new Vector2(r * .62f, r * .15f) }, HudGold.Mid);
				DrawCircle(head, r * .65f, HudGold.Mid);
				DrawCircle(head, r * .27f, HudGold.Dark);
				break;
			case Mark.Crown: // the "Completed!" mark — three points, crosses the font
				// The crown uses fractions of width and height rather than r, so it stretches on
				// non-square controls.
				float w = Size.X, h = Size.Y;
				DrawColoredPolygon(new[] {
					new Vector2(w * .08f, h * .85f), new Vector2(w * .05f, h * .25f),
					new Vector2(w * .32f, h * .55f), new Vector2(w * .50f, h * .10f),
					new Vector2(w * .68f, h * .55f), new Vector2(w * .95f, h * .25f),
					new Vector2(w * .92f, h * .85f) }, HudGold.Mid);
				DrawRect(new Rect2(w * .08f, h * .78f, w * .84f, h * .14f), HudGold.Light);
				break;
			case Mark.Alert: // the world map's '!' on a gold disc — was a literal
				// text glyph in the WoW font-family
				DrawCircle(c, r, new Color(.98f, .62f, .10f));
				DrawLine(c + new Vector2(0, -r * .55f), c + new Vector2(0, r * .15f), HudGold.Dark, Mathf.Max(2, r * .28f), true);
				DrawCircle(c + new Vector2(0, r * .52f), Mathf.Max(1.2f, r * .15f), HudGold.Dark);
				break;
		}
	}
}
