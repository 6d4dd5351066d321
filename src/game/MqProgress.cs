/*
 * Draws a rounded progress bar: a dark track across the whole control, then a gold fill from the
 * left edge.
 */
namespace RO2
{
    using Godot;
    using RO2.UI;

    public partial class MqProgress : Control
    {
        public float Value;

        public override void _Draw()
        {
            DrawStyleBox(new StyleBoxFlat { BgColor = new Color(0.2f, 0.21f, 0.25f, 0.9f), CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4 }, new Rect2(Vector2.Zero, Size));
            var w = Size.X * Mathf.Clamp(Value, 0f, 1f);
            // Fills of 1 px or less are skipped; any other fill is at least 8 px wide so the 4 px
            // corners fit. For example, `Value` 0.01 on a 300 px bar gives 3 px, drawn as 8.
            if (w > 1f)
            {
                DrawStyleBox(
                    new StyleBoxFlat { BgColor = HudGold.Mid, CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4 },
                    new Rect2(0, 0, Mathf.Max(w, 8f), Size.Y));
            }
        }
    }
}
