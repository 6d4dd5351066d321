/*
 * Draws a clickable option row entirely in `_Draw` and raises `Pressed` when it is left-clicked.
 * `_Ready` sets up mouse handling and tracks hover. `_Draw` reads `Kind`, `Primary`, `Icon`,
 * `Text` and the hover flag on each redraw. It paints either a lone X (`Close`) or a full row: a
 * rounded box, a circled glyph on the left, the text, and a chevron on the right.
 */
namespace RO2
{
    using System;
    using Godot;
    using RO2.UI;

    public partial class MnOption : Control, IClickable
    {
        /// <summary>
        /// Only `Accept`, `Decline` and `Icon` have their own glyph cases; `Next`, `Plain` and an
        /// `Icon` row with no texture fall through to the default arrow, while `Close` skips the
        /// row layout entirely.
        /// </summary>
        public enum Glyph
        {
            Next,
            Accept,
            Decline,
            Icon,
            Close,
            Plain,
        }

        public Glyph Kind = Glyph.Next;
        /// <summary>
        /// Read only when `Kind` is `Icon`; a null texture falls back to the arrow glyph.
        /// </summary>
        public Texture2D Icon;
        public string Text = "";
        /// <summary>
        /// Counts as highlighted like hover, and also adds a gold fill, a full-opacity border, a
        /// glow shadow and a left-side gradient.
        /// </summary>
        public bool Primary;

        /// <summary>
        /// Written by the mouse enter/exit handlers and read only by `_Draw`.
        /// </summary>
        private bool _hover;

        public bool Clickable => true;

        public event Action Pressed;

        public override void _Ready()
        {
            // `Stop` makes the control receive mouse events, including `_GuiInput` and the
            // enter/exit signals, and keeps them from passing through.
            MouseFilter = MouseFilterEnum.Stop;
            MouseEntered += () =>
            {
                // All visuals come from `_Draw`, so each hover change must queue a redraw or the
                // look goes stale.
                _hover = true;
                QueueRedraw();
            };
            MouseExited += () =>
            {
                _hover = false;
                QueueRedraw();
            };
        }

        public override void _GuiInput(InputEvent e)
        {
            // Fires on the button-down of the left button only; releases and other buttons are
            // ignored.
            if (e is InputEventMouseButton b && b.Pressed && b.ButtonIndex == MouseButton.Left)
            {
                // Marks the click handled so parent controls do not also react to it.
                AcceptEvent();
                Pressed?.Invoke();
            }
        }

        public override void _Draw()
        {
            var rect = new Rect2(Vector2.Zero, Size);
            // Each stroke runs from `-a` to `+a` around the center, with `a` at 22% of the width;
            // a 40 px wide control gives `a` = 8.8. The early return leaves out the box, text and
            // chevron.
            if (Kind == Glyph.Close)
            {
                var center = Size / 2f;
                var a = Size.X * 0.22f;
                var col = _hover ? Colors.White : new Color(0.85f, 0.85f, 0.88f);
                DrawLine(center + new Vector2(-a, -a), center + new Vector2(a, a), col, 2.6f, true);
                DrawLine(center + new Vector2(a, -a), center + new Vector2(-a, a), col, 2.6f, true);
                return;
            }

            var highlight = Primary || _hover;
            // The background colour chooses `Primary` first, then hover, then idle.
            var bg = new StyleBoxFlat
            {
                BgColor = Primary
                    ? new Color(0.30f, 0.21f, 0.07f, 0.95f)
                    : (_hover ? new Color(0.12f, 0.15f, 0.23f, 0.95f) : new Color(0.07f, 0.09f, 0.15f, 0.92f)),
                BorderColor = highlight
                    ? new Color(HudGold.Mid, Primary ? 1f : 0.7f)
                    : new Color(0.6f, 0.62f, 0.7f, 0.35f),
                AntiAliasing = true,
                BorderWidthLeft = 1,
                BorderWidthTop = 1,
                BorderWidthRight = 1,
                BorderWidthBottom = 1,
                CornerRadiusTopLeft = 8,
                CornerRadiusTopRight = 8,
                CornerRadiusBottomLeft = 8,
                CornerRadiusBottomRight = 8,
            };
            if (Primary)
            {
                // The glow gets stronger while hovered.
                bg.ShadowColor = new Color(HudGold.Mid, _hover ? 0.45f : 0.30f);
                bg.ShadowSize = 6;
            }
            DrawStyleBox(bg, rect);

            if (Primary)
            {
                var t1 = new Color(0.75f, 0.55f, 0.18f, 0.35f);
                var t0 = new Color(0.75f, 0.55f, 0.18f, 0f);
                // Inset 2 px to stay inside the border; the left vertices get 0.35 alpha and the
                // right ones 0, so the tint fades from left to right.
                var r2 = rect.Grow(-2f);
                DrawPolygon(
                    new[]
                    {
                        r2.Position,
                        new Vector2(r2.End.X, r2.Position.Y),
                        r2.End,
                        new Vector2(r2.Position.X, r2.End.Y),
                    },
                    new[] { t1, t0, t0, t1 });
            }

            // glyph
            var glyphCenter = new Vector2(28f, Size.Y / 2f);
            // The circle is centered 28 px from the left with radius 13, spanning x 15 to 41.
            var glyphCol = highlight ? HudGold.Mid : new Color(0.75f, 0.76f, 0.80f, 0.8f);
            DrawCircle(glyphCenter, 13f, new Color(0.04f, 0.05f, 0.09f, 0.9f));
            DrawArc(glyphCenter, 13f, 0, Mathf.Tau, 40, glyphCol, 1.6f, true);
            switch (Kind)
            {
                case Glyph.Accept:
                    DrawPolyline(
                        new[]
                        {
                            glyphCenter + new Vector2(-6f, 0f),
                            glyphCenter + new Vector2(-1.5f, 4.5f),
                            glyphCenter + new Vector2(6.5f, -5f),
                        },
                        HudGold.Light,
                        2.4f,
                        true);
                    break;
                case Glyph.Decline:
                    DrawLine(glyphCenter + new Vector2(-5f, -5f), glyphCenter + new Vector2(5f, 5f), new Color(0.85f, 0.86f, 0.9f), 2.2f, true);
                    DrawLine(glyphCenter + new Vector2(5f, -5f), glyphCenter + new Vector2(-5f, 5f), new Color(0.85f, 0.86f, 0.9f), 2.2f, true);
                    break;
                case Glyph.Icon:
                    if (Icon != null)
                    {
                        // Scaled to a 20×20 square centered in the 13-radius circle.
                        DrawTextureRect(Icon, new Rect2(glyphCenter - new Vector2(10f, 10f), new Vector2(20f, 20f)), false);
                        break;
                    }
                    goto default;
                default:
                    DrawPolyline(
                        new[]
                        {
                            glyphCenter + new Vector2(-2f, -5f),
                            glyphCenter + new Vector2(3f, 0f),
                            glyphCenter + new Vector2(-2f, 5f),
                        },
                        glyphCol,
                        2f,
                        true);
                    break;
            }

            var font = GetThemeDefaultFont();
            // `DrawString` takes a baseline, so the text is shifted by half of ascent minus
            // descent to center it. For example, height 48, ascent 16 and descent 4 give 24 + 6 =
            // 30.
            var textY = Size.Y / 2f + (font.GetAscent(17) - font.GetDescent(17)) / 2f;
            // The text starts at x 56 with a width limit of `Size.X` − 90, which keeps it short of
            // the chevron; a 300 px row allows 210 px, ending at 266, before the chevron's area
            // near 278.
            DrawString(
                font,
                new Vector2(56f, textY),
                Text,
                HorizontalAlignment.Left,
                Size.X - 90f,
                17,
                highlight ? Colors.White : new Color(0.86f, 0.87f, 0.9f));

            // chevron
            var chev = new Vector2(Size.X - 22f, Size.Y / 2f);
            DrawPolyline(
                new[]
                {
                    chev + new Vector2(-3f, -6f),
                    chev + new Vector2(3f, 0f),
                    chev + new Vector2(-3f, 6f),
                },
                highlight ? HudGold.Light : new Color(0.7f, 0.72f, 0.78f),
                2f,
                true);
        }
    }
}
