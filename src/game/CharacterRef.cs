using System;
using Godot;
using RO2.Fx;
using RO2.Net;

namespace RO2;

/// <summary>
/// A remote/foreign character rendered as a single node: deployed
/// SMD rigs and 3D NPCs are one mesh + one AnimationPlayer; dressed players
/// and assembled NPC mobs are a character.gd node. This wrapper gives the
/// uniform surface (NM_M head height, feet, yaw, placement).
/// </summary>
public sealed class CharacterRef
{
	public Node3D Node { get; }
	public CharacterRef(Node3D node) => Node = node;

	/// <summary>Character model string: "NM_M" dressed NPC,
	/// "NM_M.ef_fox|Idle,Walk" assembled mob, "Mesh:Tree" a lone mesh.</summary>
	static GDScript _script;

	public static CharacterRef Create(GodotObject loader, string model, string[] animFilter = null)
	{
		// Loaded once and shared by Create and CreatePlayer.
		_script ??= GD.Load<GDScript>("res://character.gd");
		var node = (Node3D)_script.New().AsGodotObject();
		if (model.StartsWith("Mesh:"))
			node.Call("build_static", loader, model["Mesh:".Length..]).Dispose();
		else if (model.StartsWith("Custom."))
			node.Call("build_glb", "res://assets/npcs/" +
				model["Custom.".Length..].ToLowerInvariant() + ".glb").Dispose();
		else
			node.Call("build", loader, model.Split('.')[0],
				new[] { model }, animFilter ?? Array.Empty<string>()).Dispose();
		return new CharacterRef(node);
	}
	public static CharacterRef CreatePlayer(GodotObject loader)
	{
		_script ??= GD.Load<GDScript>("res://character.gd");
		using var v = _script.Call("make_player", loader);
		return new CharacterRef((Node3D)v.AsGodotObject());
	}

	private static readonly Color CxpColor = Color.FromHtml("#EBC97C");
	private static readonly Color JxpColor = Color.FromHtml("#E5A68A");

	public string Prefix
	{
		get
		{
			using var v = Node.Get("body_prefix");
			string p = v.AsString();
			// A null or empty body_prefix falls back to "NM_M".
			return p is { Length: > 0 } ? p : "NM_M";
		}
	}
	public void ApplyLook(GodotObject loader, Look look)
	{
		// An out-of-range colour index falls back to entry 0.
		static int I(int i) => i >= 0 && i < Look.Palette.Length ? i : 0;
		// The body must be set before the look; the body swap rebuilds the animation player, so
		// the cached one is dropped.
		using (Node.Call("set_body", loader, look.Prefix)) { }
		_player = null;   // rebuilt after the body swap
		using var _ = Node.Call("set_look", loader, look.Hair,
			Look.Palette[I(look.HairColor)], Look.Swatches[I(look.EyeColor)],
			look.Brow, look.Eye);
	}
	public float FootHeight => Get("foot_height");

	/// <summary>Shallow dip of the mesh on entering a swimming map (restored with
	/// the false call).</summary>
	const float SwimSink = 40f;
	public void SetSwimSink(bool on)
	{
		var mesh = Node.GetNodeOrNull<Node3D>("Mesh");
		// Z is up for these models. Each call shifts by 40, so on and off calls must be paired;
		// two "on" calls in a row sink 80.
		if (mesh != null) mesh.Position += new Vector3(0, 0, on ? -SwimSink : SwimSink);
	}
	private float Get(string prop) { using var v = Node.Get(prop); return v.AsSingle(); }
	public float HeadHeight => Get("head_height");

	/// <summary>The character's own animation player (lazily re-fetched - the
	/// dressed node rebuilds it on every body swap).</summary>
	private AnimationPlayer _player;
	public AnimationPlayer Player
	{
		get
		{
			// IsInstanceValid catches a player freed by a body swap after the cache was filled.
			if (_player == null || !GodotObject.IsInstanceValid(_player))
			{
				using var v = Node.Get("player");
				_player = v.As<AnimationPlayer>();
			}
			return _player;
		}
	}
	public string FindAnim(params string[] words)
	{
		using var v = Node.Call("find_anim", words); return v.AsString();
	}
	/// <summary>
	/// An empty name means "not found", as returned by FindAnim and AnimNamed.
	/// </summary>
	public bool HasAnim(string anim) => anim != "" && Player.HasAnimation(anim);
	public void WeaponBone(string alias)
	{
		using (Node.Call("weapon_bone", alias)) { }
	}

	/// <summary>Case-insensitive resolve of a skill clip name (the DB's
	/// casing doesn't always match the rig's - "ASPD_Heal_01"/"AM_ASPD_HEAL_05").</summary>
	public string AnimNamed(string name)
	{
		// The first case-insensitive match wins; no match or an empty name gives "".
		if (name != "") foreach (var a in Player.GetAnimationList())
			if (a.Equals(name, StringComparison.OrdinalIgnoreCase)) return a;
		return "";
	}

	/// <summary>Drive the skill actions: cast-up once, then the loop/wait
	/// (capped at the cast time), then the act once. Returns the total seconds, or
	/// -1 when the body has no skill actions (NPC/remote fallback).</summary>
	public float PlaySkill(string cast, string wait, string act, float castTime)
	{
		cast = AnimNamed(cast); wait = AnimNamed(wait); act = AnimNamed(act);
		// Without an act clip there is nothing to finish on, so -1 tells the caller to use its own
		// fallback.
		if (act == "") return -1;
		// Without a cast-up clip, the wait loop is played from the start instead.
		string prep = cast != "" ? cast : wait;
		if (castTime <= 0 || prep == "")
		{
			Play(act); return AnimLength(act);
		}
		var waitAnim = wait != "" ? Player.GetAnimation(wait) : null;
		// The wait clip is forced to loop so it can fill any cast time longer than the clip
		// itself.
		if (waitAnim != null) waitAnim.LoopMode = Animation.LoopModeEnum.Linear;
		Play(prep);
		var tree = Node.GetTree();
		// The switch to the loop happens only if the cast-up is still playing, so a clip started
		// meanwhile is not overridden.
		if (cast != "" && wait != "")   // one-shot cast-up, then the loop
			tree.CreateTimer(Math.Min(AnimLength(cast), castTime)).Timeout +=
				() => { if (GodotObject.IsInstanceValid(Node) &&
					Player.CurrentAnimation == cast) Play(wait); };
		// The act is played only if the character is still casting or waiting; anything else
		// started meanwhile keeps playing.
		tree.CreateTimer(castTime).Timeout += () =>
		{
			if (GodotObject.IsInstanceValid(Node) &&
				(Player.CurrentAnimation == cast || Player.CurrentAnimation == wait))
				Play(act);
		};
		// With castTime 1.5 and a 0.8 s act clip, this returns 2.3.
		return castTime + AnimLength(act);
	}
	/// <summary>Marks the animation during which the character's sounds are muted.</summary>
	public void SilenceSounds(string anim) => Node.Set("silent_anim", anim);

	/// <summary>Play a named clip from its start (short 0.1 s blend).</summary>
	private void Play(string anim)
	{
		Player.Play(anim, 0.1);
		// Seeking restarts the clip even if it was already the current one.
		Player.Seek(0, true);
	}

	public float AnimLength(string anim)
	{
		// A missing clip counts as 0.5 s so callers still get a usable duration.
		if (!HasAnim(anim)) return 0.5f;
		return Player.GetAnimation(anim).Length;
	}
	/// <summary>World feet position (the placement input).</summary>
	public Vector3 FeetPos => Node.Position + new Vector3(0, 0, FootHeight);

	/// <summary>Model yaw in radians (around Z).</summary>
	public float Yaw => Mathf.Atan2(Node.Transform.Basis.X.Y, Node.Transform.Basis.X.X);

	/// <summary>Set world feet position + facing.</summary>
	public void Place(Vector3 feetPos, float yaw)
	{
		// The whole transform is replaced, so any scale on the node is reset.
		Node.Transform = new Transform3D(new Basis(Vector3.Back, yaw),
			feetPos - new Vector3(0, 0, FootHeight));
	}
	public Vector3 AboveHead(float extra = 25f)
		=> Node.GlobalTransform * new Vector3(0, 0, HeadHeight + extra);
	public void FloatingText(string text, Color color, int fontSize = 40)
	{
		var l = new Label3D{ Text = text, Modulate = color, OutlineSize = 10,
			FontSize = fontSize, FixedSize = true, PixelSize = 0.0015f,
			Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
			NoDepthTest = true, TopLevel = true };   // screen-locked, always in front
		// All floating labels and signs share render layer bit 19.
		l.Layers = 1u << 19;
		Node.AddChild(l);
		var p = Node.GlobalTransform * new Vector3(GD.RandRange(-20, 20),
			GD.RandRange(-20, 20), HeadHeight + 10f);
		l.GlobalPosition = p;
		// Parallel so rise and fade run together; Chain makes the free wait for both (fade ends at
		// 1.3 s).
		var tw = l.CreateTween().SetParallel();
		tw.TweenProperty(l, "global_position", p + new Vector3(0, 1.2f, 0), 1.0);
		tw.TweenProperty(l, "modulate:a", 0.0, 1.0).SetDelay(0.3);
		tw.Chain().TweenCallback(Callable.From(l.QueueFree));
	}
	/// <summary>A sprite message (heard.png / oops.png): dark shadow behind a
	/// tinted plate, scaled by the caller's factor.</summary>
	public void FloatingSign(string texture, string fallback, Color color,
		float scale = 1f)
	{
		var tex = FxLibrary.Texture(texture);
		// With no texture, the fallback text is shown instead.
		if (tex == null) { FloatingText(fallback, color); return; }
		var p = AboveHead(45f) + new Vector3((float)GD.RandRange(-0.1, 0.1), 0,
			(float)GD.RandRange(-0.1, 0.1));
		// The shadow is drawn first, offset down-right at 75% black, then the tinted plate.
		foreach (var (col, offset) in new[] { (new Color(0, 0, 0, 0.75f), new Vector2(2, -2)),
			(color, Vector2.Zero) })
		{
			var s = new Sprite3D
			{
				Texture = tex, Modulate = col, FixedSize = true,
				PixelSize = 0.0011f * scale, Offset = offset + new Vector2(0, 60),
				Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
				NoDepthTest = true, TopLevel = true,   // always in front
			};
			s.Layers = 1u << 19;
			// With depth testing off, render priority alone puts the plate over its shadow.
			s.RenderPriority = offset == Vector2.Zero ? 2 : 1;
			Node.AddChild(s);
			s.GlobalPosition = p;
			var rise = s.CreateTween().SetParallel();
			rise.TweenProperty(s, "global_position", p + new Vector3(0, 0.5f, 0), 0.9);
			rise.TweenProperty(s, "modulate:a", 0.0, 0.4).SetDelay(0.5);
			rise.Chain().TweenCallback(Callable.From(s.QueueFree));
		}
	}
	public void FloatingDamage(string text, Color color, int fontSize)
	{
		var l = new Label3D
		{
			Text = text, Modulate = color,
			OutlineModulate = new Color(0.08f, 0.08f, 0.1f, 1f), OutlineSize = 12,
			FontSize = fontSize, Offset = new Vector2(0, 40f),
			FixedSize = true, PixelSize = 0.0015f,
			Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
			NoDepthTest = true, TopLevel = true,   // always in front
		};
		l.Layers = 1u << 19;
		Node.AddChild(l);
		var p = AboveHead(45f) + new Vector3((float)GD.RandRange(-0.1, 0.1), 0,
					(float)GD.RandRange(-0.1, 0.1));   // screen space: straight up
		l.GlobalPosition = p;
		var tw = l.CreateTween().SetParallel();
		tw.TweenProperty(l, "global_position", p + new Vector3(0, 0.8f, 0), 1.0);
		tw.TweenProperty(l, "modulate:a", 0.0, 0.5).SetDelay(0.5);
		tw.Chain().TweenCallback(Callable.From(l.QueueFree));
	}

	/// <summary>Both exp gains at once (CXP + JXP): each positive amount gets its
	/// own label and hue, stacked in one screen-space column, rising and fading.</summary>
	public void FloatingExp(long cxp, long jxp)
	{
		var p = Node.GlobalTransform * new Vector3(0f, 0f, HeadHeight + 15f);
		// Counts only the labels shown, so a lone JXP label takes the first slot.
		int col = 0;
		foreach (var (v, suffix, color) in new[] { (cxp, "CXP", CxpColor), (jxp, "JXP", JxpColor) })
		{
			// Zero and negative gains get no label.
			if (v <= 0) continue;
			var l = new Label3D
			{
				Text = $"{v}{suffix}", Modulate = color,
				OutlineModulate = new Color(0.12f, 0.08f, 0.04f, 1f), OutlineSize = 8,
				FontSize = 26, FixedSize = true, PixelSize = 0.0015f,
				Offset = new Vector2(0, -col * 26), // the pair shares one screen-space column: push them apart
				Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
				NoDepthTest = true, TopLevel = true,
			};
			l.Layers = 1u << 19;
			Node.AddChild(l);
			l.GlobalPosition = p;
			var rise = l.CreateTween().SetParallel();
			rise.TweenProperty(l, "global_position",
				p + new Vector3(0f, 0.45f, 0f), 1.8)
				.SetEase(Tween.EaseType.Out).SetTrans(Tween.TransitionType.Sine);
			// The fade runs from 1.2 s to 1.8 s, ending together with the rise.
			rise.TweenProperty(l, "modulate:a", 0.0, 0.6).SetDelay(1.2);
			rise.Chain().TweenCallback(Callable.From(l.QueueFree));
			col++;
		}
	}
}
