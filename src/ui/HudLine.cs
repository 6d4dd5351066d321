using Godot;

namespace RO2.UI;

// A translucent horizontal gold rule with a bright diamond at the left end. Purely decorative.
public partial class HudLine : Control {
    // Tick positions along the rule (their centers), drawn as small mid-gold triangles.
    public float[] Ticks = System.Array.Empty<float>();

    public override void _Draw()
    {
        var y = Size.Y / 2f;
        var start = new Color(HudGold.Mid, 0f);
        DrawPolyline(new[] { new Vector2(0, y), new Vector2(24, y) }, start, 1.5f, true);
        DrawLine(new Vector2(0, y), new Vector2(Size.X, y), HudGold.Mid, 1.5f, true);
        foreach (var cx in Ticks)
            DrawColoredPolygon(HudGold.Triangle(new(cx - 4, y), new(cx + 4, y), new(cx, y + 4)), HudGold.Mid);
        // The diamond is centred on x = 0, so half of it extends left of the control. It is drawn
        // last so it stays on top.
        DrawColoredPolygon([new(-6, y), new(0, y - 3), new(6, y), new(0, y + 3)], HudGold.Light);
    }
}
