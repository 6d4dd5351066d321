using Godot;

namespace RO2;

public partial class BoxOpen : Node3D
{
	private const float LidThickness = 7f;
	private const float OpenAngle = 115f;
	public const float OpenSeconds = 0.45f;

	private MeshInstance3D _original;  // the authored mesh, hidden while the effect runs
	private Node3D _hinge;             // rotates lid about the rim edge
	private MeshInstance3D _body;
	private MeshInstance3D _inside;
	private float _openSign = 1f;      // ±1 so the lid swings up, not into the box
	private Vector3 _hingeAxis = Vector3.Up;

	public static BoxOpen Open(Node3D boxNode, Vector3 toward)
	{
		var orig = FindMesh(boxNode);
		// Returns null for no mesh, a non-ArrayMesh or no surfaces, so callers must check.
		if (orig?.Mesh is not ArrayMesh src || src.GetSurfaceCount() == 0) return null;

		var fx = new BoxOpen { _original = orig, Name = "BoxOpen" };
		orig.GetParent().AddChild(fx);
		fx.Transform = orig.Transform;
		// The effect copies the original's local transform, so toward is mapped into the mesh
		// space Build works in.
		fx.Build(src, orig.GetActiveMaterial(0), orig.Layers, orig.GlobalTransform.AffineInverse() * toward);
		orig.Visible = false;

		var bank = GD.Load<GDScript>("res://sound_bank.gd");
		bank.Call("play_3d", boxNode, bank.Call("stream", "R2_Sound_UI.event_alarm.UI_Info_OpenChest"), 0.6f, 0f);
		fx.Animate(true);
		return fx;
	}

	private static MeshInstance3D FindMesh(Node n)
	{
		if (n is MeshInstance3D m && m.Mesh != null) return m;
		foreach (var c in n.GetChildren())
			if (FindMesh(c) is { } f) return f;
		return null;
	}

	private void Build(ArrayMesh src, Material mat, uint layers, Vector3 player)
	{
		var arrays = src.SurfaceGetArrays(0);
		var verts = (Vector3[])arrays[(int)Mesh.ArrayType.Vertex];
		var normals = (Vector3[])arrays[(int)Mesh.ArrayType.Normal];
		var uvs = (Vector2[])arrays[(int)Mesh.ArrayType.TexUV];
		var idx = (int[])arrays[(int)Mesh.ArrayType.Index];
		var aabb = src.GetAabb();
		// Local +Z is treated as the lid side, so front is the top and back the bottom.
		float front = aabb.End.Z, back = aabb.Position.Z;
		float split = front - LidThickness;        // local Z of the rim seam

		var bodyST = new SurfaceTool(); bodyST.Begin(Mesh.PrimitiveType.Triangles);
		var lidST  = new SurfaceTool(); lidST.Begin(Mesh.PrimitiveType.Triangles);

		// The lid is the whole box squashed into the rim slab; the body keeps every
		// triangle except the top face, squashed below the seam.
		for (int t = 0; t + 2 < idx.Length; t += 3)
		{
			// Only triangles whose three corners sit on the top face and face up skip the body;
			// with no normals, the body keeps everything.
			bool lid = true;
			for (int k = 0; k < 3; k++)
				lid &= verts[idx[t + k]].Z > front - 0.5f && normals.Length > 0 && normals[idx[t + k]].Z > 0.5f;

			for (int k = 0; k < 3; k++)
			{
				int v = idx[t + k];
				float z = verts[v].Z;
				lidST.SetNormal(normals.Length > 0 ? normals[v] : Vector3.Up);
				lidST.SetUV(uvs.Length > 0 ? uvs[v] : Vector2.Zero);
				// With back 0 and front 40, split is 33 and z 20 lands at 36.5 inside the rim
				// slab.
				lidST.AddVertex(new Vector3(verts[v].X, verts[v].Y,
					split + (z - back) / (front - back) * LidThickness));
				if (!lid)
				{
					bodyST.SetNormal(normals.Length > 0 ? normals[v] : Vector3.Up);
					bodyST.SetUV(uvs.Length > 0 ? uvs[v] : Vector2.Zero);
					// The same z 20 lands at 16.5, below the seam.
					bodyST.AddVertex(new Vector3(verts[v].X, verts[v].Y,
						back + (z - back) / (front - back) * (split - back)));
				}
			}
		}

		// Culling is turned off on a duplicate, so the wall insides show without changing the
		// shared material.
		var bodyMat = mat?.Duplicate(false) as Material;
		if (bodyMat is BaseMaterial3D bm) bm.CullMode = BaseMaterial3D.CullModeEnum.Disabled;
		_body = new MeshInstance3D { Mesh = bodyST.Commit(), MaterialOverride = bodyMat, Layers = layers };
		AddChild(_body);

		// An empty, dim interior visible once the lid lifts.
		var inner = new BoxMesh { Size = new Vector3(aabb.Size.X - 4f, aabb.Size.Y - 4f, split - back - 4f) };
		_inside = new MeshInstance3D
		{
			Mesh = inner,
			Layers = layers,
			Position = new Vector3(aabb.GetCenter().X, aabb.GetCenter().Y, back + 2f + (split - back - 4f) / 2f),
			MaterialOverride = new StandardMaterial3D
			{
				AlbedoColor = new Color(0.09f, 0.06f, 0.04f),
				CullMode = BaseMaterial3D.CullModeEnum.Front,
			},
		};
		AddChild(_inside);

		// Hinge sits on the rim edge farthest from the player.
		var pt = new Vector2(player.X - aabb.GetCenter().X, player.Y - aabb.GetCenter().Y);
		// Ties go to X. Sign is zero when the player is level with the centre, hence the fallback.
		bool alongX = Mathf.Abs(pt.X) >= Mathf.Abs(pt.Y);
		float side = alongX ? -Mathf.Sign(pt.X) : -Mathf.Sign(pt.Y);
		if (side == 0) side = -1f;
		var seam = alongX
			? new Vector3(side > 0 ? aabb.End.X : aabb.Position.X, aabb.GetCenter().Y, front)
			: new Vector3(aabb.GetCenter().X, side > 0 ? aabb.End.Y : aabb.Position.Y, front);

		_hinge = new Node3D { Name = "Hinge", Position = seam };
		AddChild(_hinge);

		var lidMesh = new MeshInstance3D { Mesh = lidST.Commit(), MaterialOverride = mat, Layers = layers };
		lidMesh.Position = -seam;   // centre the lid triangles on the hinge
		_hinge.AddChild(lidMesh);

		_hingeAxis = alongX ? Vector3.Up : Vector3.Right;
		// Which sign of the axis tilts the free edge toward +Z (outward).
		var freeEdge = new Vector3(aabb.GetCenter().X, aabb.GetCenter().Y, front) - seam;
		// A 30° probe: if the free edge rises in Z, positive angles swing outward.
		var test = new Basis(_hingeAxis, Mathf.DegToRad(30f)) * freeEdge;
		_openSign = test.Z > 0f ? 1f : -1f;
	}

	private void SetAngle(float deg) => _hinge.Basis = new Basis(_hingeAxis, Mathf.DegToRad(deg * _openSign));

	private void Animate(bool open)
	{
		var tw = CreateTween();
		if (open)
		{
			// A short back-kick first reads as a grip breaking, then an eased swing.
			tw.TweenMethod(Callable.From((float d) => SetAngle(d)), 0f, 6f, 0.06f);
			tw.TweenMethod(Callable.From((float d) => SetAngle(d)), 6f, 0f, 0.06f);
			tw.TweenMethod(Callable.From((float d) => SetAngle(d)), 0f, OpenAngle, OpenSeconds)
			  .SetTrans(Tween.TransitionType.Back).SetEase(Tween.EaseType.Out);
		}
		else
		{
			tw.TweenMethod(Callable.From((float d) => SetAngle(d)), OpenAngle, 0f, 0.35f)
			  .SetTrans(Tween.TransitionType.Quad).SetEase(Tween.EaseType.In);
			tw.TweenCallback(Callable.From(() =>
			{
				// The original may have been freed while the lid was open.
				if (GodotObject.IsInstanceValid(_original)) _original.Visible = true;
				QueueFree();
			}));
		}
	}

	public void Close()
	{
		if (IsQueuedForDeletion()) return;   // already closing — don't pop the mesh twice
		Animate(false);
	}

	/// World-space point at the box's opening.
	public Vector3 Mouth()
	{
		var a = ((ArrayMesh)_original.Mesh).GetAabb();
		return GlobalTransform * new Vector3(a.GetCenter().X, a.GetCenter().Y, a.End.Z - LidThickness);
	}
}
