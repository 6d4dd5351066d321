using Godot;
using RO2.Net;

namespace RO2;

/// <summary>A ground-dropped item: shop/ETC icon, bobbing above its tile.</summary>
public partial class DropView : Node3D
{
	public int DropId { get; private set; }
	/// <summary>Ground position in map space (feet).</summary>
	public Vector3 FeetPos { get; private set; }

	private Node3D _mapRoot;
	private Sprite3D _icon;
	private float _phase;

	public static DropView Create(ItemDropped d, Node3D mapRoot, bool mine)
	{
		var view = new DropView
		{
			DropId = d.DropId, FeetPos = d.Pos, _mapRoot = mapRoot,
			Name = $"Drop_{d.DropId}",
			// Top level: the drifting arc (FlyFrom) lives in world space, not in
			// the map node's frame.
			TopLevel = true, _phase = GD.Randf() * Mathf.Tau,
		};
		view.AddToGroup("drops");
		view._icon = new Sprite3D
		{
			Texture = ItemIcons.Load(d.Icon),
			Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
			PixelSize = 0.012f, Shaded = false,
			TextureFilter = BaseMaterial3D.TextureFilterEnum.Nearest,
		};
		view.AddChild(view._icon);
		var label = new Label3D
		{
			Text = d.Count > 1 ? $"{d.Name} x{d.Count}" : d.Name,
			Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
			FixedSize = true, PixelSize = 0.0012f, FontSize = 24, OutlineSize = 6,
			Position = new Vector3(0, 0.45f, 0),
		};
		label.Layers = 1u << 19;
		// An owner id of 0 means nobody holds the grab, so the label stays full white.
		label.Modulate = (mine || d.OwnerId == 0)
			? new Color(1, 1, 1, 1)
			: new Color(0.7f, 0.7f, 0.7f, 1f);   // muted while another has the grab
		view.AddChild(label);
		mapRoot.AddChild(view);
		// Set after AddChild, because the global position needs the node in the tree; the drop
		// floats 0.35 above its tile.
		view.GlobalPosition = mapRoot.GlobalTransform * d.Pos + new Vector3(0, 0.35f, 0);
		return view;
	}

	/// <summary>The fresh-drop flight: a parabolic drift from the monster's
	/// mouth to the tile, hidden until its delay.</summary>
	public void FlyFrom(Vector3 mouth, float delay)
	{
		// The landing point is the position set by Create, so call this after Create.
		var target = GlobalPosition;
		Visible = false;
		GlobalPosition = mouth;
		var tw = CreateTween();
		tw.TweenInterval(delay);
		tw.TweenCallback(Callable.From(() => Visible = true));
		// 4t(1-t) peaks at 1 when t is 0.5, so the arc tops out rise above the straight path. A
		// 5-unit flight peaks 3 units up; short flights still rise at least 0.8.
		float rise = Mathf.Max(0.8f, (target - mouth).Length() * 0.6f);
		tw.TweenMethod(Callable.From((float t) =>
		{
			var p = mouth.Lerp(target, t);
			p.Y += rise * 4f * t * (1f - t);
			GlobalPosition = p;
		}), 0f, 1f, 0.6);
	}

	public override void _Process(double delta)
	{
		_phase += (float)delta * 2.5f;
		// Only the icon bobs (±0.06); the name label stays put.
		_icon.Position = new Vector3(0, Mathf.Sin(_phase) * 0.06f, 0);   // gentle float
	}
}
