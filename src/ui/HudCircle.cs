using System.Collections.Generic;
using Godot;

namespace RO2.UI;

// Round HUD decoration: a dark gold disc with a gold ring and an optional centered label.
public partial class HudCircle : Control, IClickable {
    /// <summary>
    /// Either handler makes the circle clickable, and also enables its hover lightening.
    /// </summary>
    public bool Clickable => Pressed != null || PressedAt != null;
    public enum Mark { None, UpDown, Plus, Minus }

    public Color Fill = HudGold.Disc;
    public float RingWidth = 2.5f;
    public Texture2D Icon;
    public float IconScale = 0.78f;
    public bool IconTrim;
    /// <summary>
    /// This cache is shared by all circles and keyed by texture, so each image's used rect is
    /// computed once. The full-canvas fallback is cached too.
    /// </summary>
    private static readonly Dictionary<Texture2D, Rect2> Trims = new();
    public string Text = "";
    public int FontSize = 13;
    public Mark Glyph = Mark.None;
    private bool _hover;

    public event System.Action<MouseButton> Pressed;
    public event System.Action<MouseButton, Vector2> PressedAt;

    public override void _Ready()
    {
        MouseEntered += () => { _hover = true; QueueRedraw(); };
        MouseExited += () => { _hover = false; QueueRedraw(); };
    }

    public override void _GuiInput(InputEvent e)
    {
        // Like the buttons: press fires (not release) and the click is consumed so the
        // HUD behind it doesn't also see it. The position variant also passes the exact
        // point inside the circle.
        if (e is InputEventMouseButton m && m.Pressed
            && PressedAt != null && m.ButtonIndex is MouseButton.Left or MouseButton.Right
                                 or MouseButton.WheelUp or MouseButton.WheelDown) {
            PressedAt(m.ButtonIndex, m.Position);
            AcceptEvent();
        } else if (e is InputEventMouseButton m2 && m2.Pressed && Pressed != null
            && m2.ButtonIndex is MouseButton.Left or MouseButton.Right) {
            Pressed(m2.ButtonIndex);
            AcceptEvent();
        }
    }

    public override void _Draw()
    {
        var c = Size / 2f;
        // The radius leaves room for the ring and a 1.5 px margin inside the control. A 40x40
        // control with a 2.5 ring gives 20 - 1.25 - 1.5 = 17.25.
        var r = Mathf.Min(Size.X, Size.Y) / 2f - RingWidth / 2f - 1.5f;
        // A fully transparent Fill skips the disc, leaving the icon and ring over whatever lies
        // behind.
        if (Fill.A > 0)
            DrawCircle(c, r, _hover && (Pressed != null || PressedAt != null) ? Fill.Lightened(0.15f) : Fill, true, -1f, true);
        // The illustration fills the whole disc; IconScale sizes it inside the ring.
        if (Icon != null) {
            // IconTrim = fit the visible content (transparent margins cut off) instead of the
            // whole canvas - for icons that occupy only part of their image.
            var src = new Rect2(Vector2.Zero, Icon.GetSize());
            if (IconTrim && !Trims.TryGetValue(Icon, out src))
                Trims[Icon] = src = Icon.GetImage()?.GetUsedRect() is Rect2I u && u.Size.X > 0
                    ? (Rect2)u : new Rect2(Vector2.Zero, Icon.GetSize());
            // Scales the longer side of the source to IconScale times the diameter, which keeps
            // the trimmed icon's aspect ratio.
            var s = r * 2f * IconScale / Mathf.Max(src.Size.X, src.Size.Y);
            var sz = IconTrim ? src.Size * s : new Vector2(r, r) * 2f * IconScale;
            DrawTextureRectRegion(Icon, new Rect2(c - sz / 2f, sz), src);
        }
        // The indicator glyphs (expand arrows, zoom +/-) share one colour: mid gold
        // at rest, lit when the circle is hovered and clickable.
        var lit = _hover && (Pressed != null || PressedAt != null) ? HudGold.Light : HudGold.Mid;
        if (Glyph == Mark.UpDown) {
            // The arrows spread further apart when there is text, so they clear it.
            var a = r * 0.36f; var gap = Text != "" ? r * 0.36f : r * 0.12f;
            DrawColoredPolygon(HudGold.Triangle(c + new Vector2(-a, -gap), c + new Vector2(a, -gap), c + new Vector2(0, -gap - a * 1.1f)), lit);
            DrawColoredPolygon(HudGold.Triangle(c + new Vector2(-a, gap), c + new Vector2(a, gap), c + new Vector2(0, gap + a * 1.1f)), lit);
        } else if (Glyph == Mark.Plus) {
            // The stroke is at least 2 px wide, so small circles still show the glyph.
            var a = r * 0.55f; var w = Mathf.Max(2f, r * 0.26f);
            DrawLine(c - new Vector2(a, 0), c + new Vector2(a, 0), lit, w, true);
            DrawLine(c - new Vector2(0, a), c + new Vector2(0, a), lit, w, true);
        } else if (Glyph == Mark.Minus) {
            var a = r * 0.55f; var w = Mathf.Max(2f, r * 0.26f);
            DrawLine(c - new Vector2(a, 0), c + new Vector2(a, 0), lit, w, true);
        }
        if (Text != "")
            HudGold.Text(this, GetThemeDefaultFont(), new Rect2(Vector2.Zero, Size), Text,
                FontSize);
        // The ring is drawn last so it covers the edges of the disc, icon and glyphs.
        if (RingWidth > 0)
            HudGold.Ring(this, c, r, RingWidth);
    }
}
