/*
 * Draws a round status dot: a dark gold rim, filled green when `Here` is true and grey otherwise.
 */
namespace RO2
{
    using Godot;
    using RO2.UI;

    public partial class MpOnlineDot : HudDot
    {
        public bool Here = true;

        public override void _Draw()
        {
            var c = Size / 2;
            var r = Mathf.Min(Size.X, Size.Y) / 2f;
            DrawCircle(c, r, HudGold.Dark);
            DrawCircle(c, r - 1.5f, Here ? new Color(0.3f, 0.85f, 0.3f) : new Color(0.55f, 0.55f, 0.58f));
        }
    }
}
