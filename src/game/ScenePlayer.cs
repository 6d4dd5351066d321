/*
 * Plays a scene script. `Parse` turns each recognized script line into a `Step`. `Play` or
 * `PlayText` loads the steps and rebuilds the whole node tree through `Build`. `_Process` then
 * calls `Run`, which executes steps until it reaches a `Line`, which waits for a click, or a
 * `Wait`, which sets a timer. `Advance` is reached from mouse input, from `HandleKey` or directly;
 * it either completes the typing tween or resumes `Run`, and the prologue adds one cleared screen
 * before `Finish` emits `Finished`. `StartAt` needs `PlayText` first, because it walks `_steps`
 * from `_at` and touches nodes that `Build` creates.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Godot;

namespace RO2;

/// <summary>
/// Leitor do roteiro original das cenas: SetSpeechType marca quem fala,
/// Image troca o fundo e os retratos, Text mostra a fala.
/// </summary>
[GlobalClass]
public partial class ScenePlayer : Control
{
	/// <summary>
	/// Emitted at most once per playback, by `Finish`, which `_done` guards.
	/// </summary>
	[Signal]
	public delegate void FinishedEventHandler();

	public enum Op { Speaker, Line, Sound, Music, StopMusic, Wait, Image, HideSpeech }
	/// <summary>
	/// `Line` is the zero-based index of the source line in the script split on '\n'. For
	/// `Speaker`, A is the name, B the side (USER/LEFT/RIGHT) and C the kind. For `Image`, A is the
	/// target, B the animation and C the file, which may be empty. `Line`, `Sound` and `Music` use
	/// only A, and only `Wait` uses `Secs`.
	/// </summary>
	public readonly record struct Step(int Line, Op Op, string A = "", string B = "", string C = "", float Secs = 0f);
	/// <summary>
	/// A script with this name gets the extra cleared end screen in `Run` before finishing.
	/// </summary>
	public const string Prologue = "00010101";
	public string PlayerName = "";
	public string DataDir = "";
	/// <summary>Pasta com imagens extraídas que têm precedência sobre as embutidas.</summary>
	public string ExtraImageDir = "";
	/// <summary>Nome da cena em reprodução ("00010101" no prólogo).</summary>
	public string ScriptName { get; private set; } = "";
	/// <summary>Passo (índice em _steps) exibido agora; -1 sem passo atual.</summary>
	public int CurrentStep { get; private set; } = -1;
	/// <summary>Quem está falando agora.</summary>
	public string CurrentSpeaker => Loc.T(_name).Replace("<USERNAME>", PlayerName);
	/// <summary>Texto da fala em exibição.</summary>
	public string CurrentText => _typed?.Text ?? "";
	/// <summary>
	/// Set by `Speaker` steps and read by `ShowLine` and `CurrentSpeaker`; a line before any
	/// `Speaker` step shows on the left with kind NORMAL.
	/// </summary>
	private string _name = "", _side = "LEFT", _kind = "NORMAL";

	/// <summary>Nome -> res://assets/scenario/&lt;nome&gt;.txt.</summary>
	public static string ScriptPath(string name) => $"res://assets/scenario/{name}.txt";

	private List<Step> _steps = new();

	/// <summary>
	/// For example, Action(LEFT_SPEECH_BG_NORMAL, "SetSpeechType", a, b, "Bob") gives side LEFT,
	/// kind NORMAL and name Bob; exactly two comma-separated arguments must sit between
	/// "SetSpeechType" and the quoted name.
	/// </summary>
	private static readonly Regex RxSpeaker = new(@"^Action\((USER|LEFT|RIGHT)_SPEECH_BG_(\w+)\s*,\s*""SetSpeechType""[^,]*,[^,]*,[^,]*,\s*""(.*)""\)");
	/// <summary>
	/// Group 2 is the first quoted word (the animation) and group 3 the next quoted string (the
	/// file); when no file is present, group 3's Value is the empty string.
	/// </summary>
	private static readonly Regex RxImage = new(@"^Action\((LEFT_IMAGE|RIGHT_IMAGE|BACK_IMAGE|EVENT_VISUAL_CONTAINER|FADE_IMAGE)\s*,\s*""(\w+)""[^""]*(?:""([^""]+)"")?");
	/// <summary>
	/// The greedy capture runs to the last quote-comma on the line, so the text may itself contain
	/// quotes.
	/// </summary>
	private static readonly Regex RxText = new(@"^Text\(\w+_SPEECH_TEXT\s*,\s*""(.*)""\s*,");
	private static readonly Regex RxSound = new(@"^PlaySound\(""([^""]+)""");
	private static readonly Regex RxMusic = new(@"^PlayBGM\(""([^""]+)""");
	private static readonly Regex RxWait = new(@"^WaitSeconds\(([\d.]+)\)");

	/// <summary>
	/// The patterns are tried in order and the first match wins; lines matching none produce no
	/// step. Trim also removes the '\r' left by splitting CRLF text on '\n'.
	/// </summary>
	public static List<Step> Parse(string script)
	{
		var steps = new List<Step>();
		var lines = script.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			// The byte order mark is stripped so the ^-anchored patterns can match on the first
			// line.
			string s = lines[i].Trim().TrimStart('\uFEFF');
			Match m;
			if ((m = RxSpeaker.Match(s)).Success)
				steps.Add(new Step(i, Op.Speaker, m.Groups[3].Value, m.Groups[1].Value, m.Groups[2].Value));
			else if ((m = RxImage.Match(s)).Success)
				steps.Add(new Step(i, Op.Image, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value));
			else if ((m = RxText.Match(s)).Success)
				steps.Add(new Step(i, Op.Line, m.Groups[1].Value));
			else if ((m = RxSound.Match(s)).Success)
				steps.Add(new Step(i, Op.Sound, m.Groups[1].Value));
			else if ((m = RxMusic.Match(s)).Success)
				steps.Add(new Step(i, Op.Music, m.Groups[1].Value));
			else if (s.StartsWith("StopBGM("))
				steps.Add(new Step(i, Op.StopMusic));
			else if (s.StartsWith("Function(\"HideSpeechAll"))
				steps.Add(new Step(i, Op.HideSpeech));
			else if ((m = RxWait.Match(s)).Success)
				steps.Add(new Step(i, Op.Wait,
					Secs: float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)));
		}
		return steps;
	}

	/// <summary>Comandos da cena como dicionários.</summary>
	public static Godot.Collections.Array<Godot.Collections.Dictionary> Commands(string script)
	{
		var result = new Godot.Collections.Array<Godot.Collections.Dictionary>();
		foreach (var st in Parse(script))
			result.Add(new Godot.Collections.Dictionary
			{
				["line"] = st.Line,
				["op"] = st.Op switch
				{
					Op.Speaker => "speaker",
					Op.Line => "line",
					Op.Image => "image",
					Op.Sound => "sound",
					Op.Music => "music",
					Op.StopMusic => "stop_music",
					Op.Wait => "wait",
					_ => "hide_speech",
				},
				["a"] = st.A,
				["b"] = st.B,
				["c"] = st.C,
				["secs"] = st.Secs,
			});
		return result;
	}

	/// <summary>
	/// Keys must be lowercase, because `ImagePath` lowercases the name before the lookup.
	/// </summary>
	private static readonly Dictionary<string, string> ImageFiles = new()
	{
		["cv_klaret_01"] = "cv_claret_01",
	};

	/// <summary>Caminho do arquivo .dds de uma imagem do roteiro.</summary>
	public static string ImagePath(string name)
	{
		// ImageFiles redireciona nomes do roteiro ao nome usado no disco
		// ("cv_klaret_01" -> "cv_claret_01").
		string key = name.ToLowerInvariant();
		key = ImageFiles.GetValueOrDefault(key, key);
		string folder = key.StartsWith("cv_") ? "char" : key.StartsWith("bgv_") ? "bg" : "event";
		return $"res://assets/scenario/{folder}/{key}.dds";
	}

	/// <summary>
	/// These forward to the static `Commands` and `ImagePath` so they can be called on a
	/// `ScenePlayer` instance.
	/// </summary>
	public Godot.Collections.Array<Godot.Collections.Dictionary> CommandsOf(string script) => Commands(script);
	public string ImagePathOf(string name) => ImagePath(name);

	/// <summary>
	/// Tries three sources in order: a .png in `ExtraImageDir`, then the imported .dds resource,
	/// then a .png beside it, returning null if none exists. For example, "cv_x" checks
	/// ExtraImageDir/char/cv_x.png first.
	/// </summary>
	private Texture2D LoadImage(string name)
	{
		string path = ImagePath(name);
		string png = path.GetBaseName() + ".png";
		// ExtraImageDir (na mesma subpasta char/bg/event) tem precedência
		// sobre a imagem embutida.
		if (ExtraImageDir != "")
		{
			string ex = ExtraImageDir.PathJoin(png.GetBaseDir().GetFile()).PathJoin(png.GetFile());
			if (FileAccess.FileExists(ex))
				return ImageTexture.CreateFromImage(Image.LoadFromFile(ex));
		}
		if (ResourceLoader.Exists(path))
			return GD.Load<Texture2D>(path);
		return FileAccess.FileExists(png) ? ImageTexture.CreateFromImage(Image.LoadFromFile(png)) : null;
	}

	/// <summary>
	/// When no script is found, it returns false and leaves the current playback untouched.
	/// </summary>
	public bool Play(string name)
	{
		// Roteiro traduzido em res://assets/scenario/<idioma>/; em inglês ou
		// sem tradução, o original.
		string path = $"res://assets/scenario/{UI.RoUi.Language}/{name}.txt";
		if (UI.RoUi.Language == "en" || !FileAccess.FileExists(path))
			path = ScriptPath(name);
		if (!FileAccess.FileExists(path))
		{
			GD.PrintErr($"cena {name}: roteiro nao encontrado");
			return false;
		}
		PlayText(name, FileAccess.GetFileAsString(path));
		return true;
	}

	/// <summary>
	/// Resets all playback state before `Build` replaces the nodes; the initial `_wait` of 0.5
	/// delays the first step by half a second. `Build` also drops any music player.
	/// </summary>
	public void PlayText(string name, string script)
	{
		ScriptName = name;
		_steps = Parse(script);
		_at = 0;
		_wait = .5f;
		_waitingClick = _ending = _done = false;
		CurrentStep = -1;
		_typed = null;
		Build();
		GD.Print($"[teste] cena {name}: {_steps.Count} passos");
	}

	/// <summary>Abre já na linha (fala) de índice lineIndex.</summary>
	public void StartAt(int lineIndex)
	{
		int line = 0;
		while (_at < _steps.Count)
		{
			var st = _steps[_at];
			if (st.Op == Op.Line)
			{
				if (line++ == lineIndex)
					break;
			}
			// `_at` is advanced only after the check, so the target `Line` step is not consumed.
			_at++;
			switch (st.Op)
			{
				case Op.Speaker:
					(_name, _side, _kind) = (st.A, st.B, st.C);
					break;
				case Op.Image:
					ImageAction(st.A, st.B, st.C, animate: false);
					break;
				case Op.HideSpeech:
					HideSpeech();
					break;
			}
		}
		// With no wait, the next frame runs immediately, and the flash starts fully transparent.
		_wait = 0;
		_flash.Color = new Color(1, 1, 1, 0);
	}

	public override void _Ready()
	{
		SetAnchorsPreset(LayoutPreset.FullRect);
		// Stop lets clicks reach `_GuiInput` instead of passing through.
		MouseFilter = MouseFilterEnum.Stop;
	}

	public override void _GuiInput(InputEvent e)
	{
		if (e is InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left or MouseButton.Right })
		{
			Advance();
			AcceptEvent();
		}
	}

	/// <summary>
	/// Returns true for every key or mouse-button event, even ones it ignores, so the caller can
	/// treat them as consumed; Escape ends the scene at once.
	/// </summary>
	public bool HandleKey(InputEvent e)
	{
		if (e is InputEventKey { Pressed: true, Echo: false } k)
		{
			if (k.Keycode == Key.Space || k.Keycode is Key.Enter or Key.KpEnter)
				Advance();
			else if (k.Keycode == Key.Escape)
				Finish();
		}
		return e is InputEventKey or InputEventMouseButton;
	}

	/// <summary>
	/// Each frame runs `Layout`, animates the next button, then holds while a click is awaited or a
	/// wait is counting down, and otherwise calls `Run`.
	/// </summary>
	public override void _Process(double delta)
	{
		// `_stage` stays null until the first `PlayText` builds the nodes.
		if (_done || _stage == null)
			return;
		float dt = (float)delta;
		Layout();
		if (_next.Visible)
		{
			_anim += dt;
			string frames = _ending ? "test_countinue_ani" : "test_next_ani";
			int count = _ending ? 6 : 11;
			// Each frame lasts 0.08 s; for example, at _anim 0.9 with 11 frames, (int)11.25 % 11 +
			// 1 = 1 loads test_next_ani01.png.
			_next.Texture = GD.Load<Texture2D>($"res://assets/ui/image/{frames}{(int)(_anim / .08f) % count + 1:00}.png");
		}
		if (_waitingClick)
			return;
		if (_wait > 0)
		{
			// Time left over when the wait ends is not carried into the next step.
			_wait -= dt;
			return;
		}
		Run();
	}

	private Control _stage;
	private ColorRect _flash;                 // ScreenEffect_00/_01: clarão
	private TextureRect _back;
	private TextureRect _event;
	private TextureRect _eventFrame;
	private TextureRect _next;
	private TextureRect _balloon;
	private Panel _band;                      // faixa escura atrás das falas
	/// <summary>
	/// `Active` selects the larger scale and full tint. `Shown` records whether the portrait should
	/// stay visible; the fade-out callback reads it, and `ShowLine` reads it to keep the band up.
	/// </summary>
	private sealed class Portrait
	{
		public TextureRect Image;
		public bool Right;
		public bool Active, Shown;
		public Label Name, Text;
	}
	private Portrait _left, _right;
	// Balão do jogador: texto escuro sobre o balão claro.
	private Label _balloonText, _typed;
	/// <summary>
	/// Index of the next step `Run` will execute.
	/// </summary>
	private int _at;
	private float _wait;                      // espera antes do próximo passo
	private float _anim;                      // animação do botão "próximo"
	private bool _waitingClick;               // clique avança para o próximo passo
	/// <summary>
	/// `_ending` marks the prologue end screen; `_done` is set by `Finish` and stops `_Process` and
	/// `Advance`.
	/// </summary>
	private bool _ending, _done;
	private Tween _typing;
	private AudioStreamPlayer _music;

	private static readonly Color NameColor = Color.FromHtml("#FFB000");
	private static readonly Color Dim = new(.5f, .5f, .5f);

	private static TextureRect Rect()
	{
		var r = new TextureRect
		{
			ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
			StretchMode = TextureRect.StretchModeEnum.Scale,
			MouseFilter = MouseFilterEnum.Ignore,
		};
		r.Visible = false;
		return r;
	}

	private static Label MakeLabel(int size, Color color, HorizontalAlignment align)
	{
		var l = new Label
		{
			HorizontalAlignment = align,
			MouseFilter = MouseFilterEnum.Ignore,
			AutowrapMode = TextServer.AutowrapMode.WordSmart,
		};
		l.AddThemeFontSizeOverride("font_size", size);
		l.AddThemeColorOverride("font_color", color);
		l.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, .8f));
		l.AddThemeConstantOverride("outline_size", 2);
		return l;
	}

	/// <summary>
	/// Children are freed with QueueFree, so the old nodes linger until the end of the frame. Add
	/// order sets draw order: black backdrop, then the stage (background, event frame, event,
	/// portraits, band, balloon, next button), then the flash on top.
	/// </summary>
	private void Build()
	{
		foreach (Node child in GetChildren()) child.QueueFree();
		_music = null;

		var black = new ColorRect { Color = Colors.Black, MouseFilter = MouseFilterEnum.Ignore };
		black.SetAnchorsPreset(LayoutPreset.FullRect);
		AddChild(black);

		_stage = new Control { MouseFilter = MouseFilterEnum.Ignore, Size = new Vector2(StageW, StageH) };
		AddChild(_stage);

		_back = Rect();
		_back.Position = new Vector2(0, 84);
		_back.Size = new Vector2(StageW, 600);
		_stage.AddChild(_back);
		_eventFrame = Rect();
		_eventFrame.Texture = GD.Load<Texture2D>("res://assets/ui/image/test_event_frame.png");
		_eventFrame.Position = new Vector2(307, 110);
		_eventFrame.Size = new Vector2(409, 309);
		_stage.AddChild(_eventFrame);
		_event = Rect();
		_event.Position = new Vector2(311.5f, 114.5f);
		_event.Size = new Vector2(400, 300);
		_stage.AddChild(_event);

		_left = PortraitView(false);
		_right = PortraitView(true);
		_band = new Panel { MouseFilter = MouseFilterEnum.Ignore, Visible = false };
		_band.AddThemeStyleboxOverride("panel", new StyleBoxFlat
		{
			BgColor = new Color(.06f, .06f, .07f, .72f),
		});
		// The band extends past both sides of the 1024-wide stage, from x -50 to 1074.
		_band.Position = new Vector2(-50, 494);
		_band.Size = new Vector2(1124, 197);
		foreach (var p in new[] { _left, _right })
		{
			_band.AddChild(p.Name);
			_band.AddChild(p.Text);
		}
		_stage.AddChild(_band);

		_balloon = Rect();
		_balloon.Position = new Vector2(117, 548);
		_balloon.Size = new Vector2(790, 212);
		_balloonText = MakeLabel(16, new Color(.12f, .1f, .1f), HorizontalAlignment.Center);
		_balloonText.RemoveThemeColorOverride("font_outline_color");
		_balloonText.AddThemeConstantOverride("outline_size", 0);
		// centralizado dentro do balão
		_balloonText.VerticalAlignment = VerticalAlignment.Center;
		_balloonText.Position = new Vector2(110, 40);
		_balloonText.Size = new Vector2(570, 120);
		_balloon.AddChild(_balloonText);
		_stage.AddChild(_balloon);
		_next = Rect();
		_next.Position = new Vector2(937, 623);
		_next.Size = new Vector2(94, 53);
		_stage.AddChild(_next);

		_flash = new ColorRect { Color = new Color(1, 1, 1, 0), MouseFilter = MouseFilterEnum.Ignore };
		_flash.SetAnchorsPreset(LayoutPreset.FullRect);
		AddChild(_flash);
		Layout();
	}

	private Portrait PortraitView(bool right)
	{
		var p = new Portrait { Right = right, Image = Rect() };
		_stage.AddChild(p.Image);
		var align = right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		p.Name = MakeLabel(21, NameColor, align);
		p.Name.Position = right ? new Vector2(754, 22) : new Vector2(127, 22);
		p.Name.Size = new Vector2(250, 30);
		p.Text = MakeLabel(14, Colors.White, align);
		p.Text.Position = right ? new Vector2(560, 60) : new Vector2(151, 60);
		p.Text.Size = new Vector2(420, 120);
		return p;
	}

	private const float StageW = 1024, StageH = 768;
	private const float Inactive = .81f, ActiveK = .865f;   // escala do retrato inativo / em destaque
	private const float Feet = 690;           // pés da imagem

	private void Layout()
	{
		// Posições no palco 1024x768; só a escala acompanha a janela
		Vector2 w = Size;
		// Scaling uses a height of 923 rather than `StageH`. For example, a 1024x923 window gives
		// k = 1 with the stage offset 77.5 px down; a 2048x1536 window gives k = min(2, 1.664) =
		// 1.664.
		float k = Mathf.Min(w.X / StageW, w.Y / 923f);
		_stage.Scale = new Vector2(k, k);
		_stage.Position = (w - new Vector2(StageW, StageH) * k) / 2;
	}

	/// <summary>
	/// Scales the texture and stands its bottom on `Feet`, with right portraits flush to the right
	/// edge. For example, an inactive 400x600 texture becomes 324x486 and sits at (0,204) on the
	/// left or (700,204) on the right. Does nothing when the texture is null.
	/// </summary>
	private void Place(Portrait p, bool animate)
	{
		var tex = p.Image.Texture;
		if (tex == null)
			return;
		Vector2 size = tex.GetSize() * (p.Active ? ActiveK : Inactive);
		var pos = new Vector2(p.Right ? StageW - size.X : 0, Feet - size.Y);
		Color tint = p.Active ? Colors.White : Dim;
		if (!animate)
		{
			p.Image.Size = size;
			p.Image.Position = pos;
			// The tint uses SelfModulate, while entrance and exit fades use Modulate, so the two
			// never overwrite each other.
			p.Image.SelfModulate = tint;
			return;
		}
		var t = p.Image.CreateTween().SetParallel();
		t.TweenProperty(p.Image, "size", size, .18);
		t.TweenProperty(p.Image, "position", pos, .18);
		t.TweenProperty(p.Image, "self_modulate", tint, .18);
	}

	// Troca de imagem: retratos (LEFT/RIGHT_IMAGE) entram deslizando, saem com
	// fade e ZoomIn/ZoomOut os destacam; fundo e evento (BACK_IMAGE /
	// EVENT_VISUAL_CONTAINER) aparecem e somem com fade; FADE_IMAGE faz o clarão.
	private void ImageAction(string target, string anim, string file, bool animate = true)
	{
		if (target is "LEFT_IMAGE" or "RIGHT_IMAGE")
		{
			var p = target == "LEFT_IMAGE" ? _left : _right;
			if (anim.Contains("MoveIn") || anim == "FadeIn_00")
			{
				// An entrance always resets the portrait to inactive and places it at once; with
				// animation, it starts 120 px outward and slides back while fading in over 0.35 s.
				p.Image.Texture = LoadImage(file);
				p.Active = false;
				p.Shown = p.Image.Texture != null;
				p.Image.Visible = p.Shown;
				Place(p, animate: false);
				p.Image.Modulate = Colors.White;
				if (animate)
				{
					float x = p.Image.Position.X;
					p.Image.Position = new Vector2(x + (p.Right ? 120 : -120), p.Image.Position.Y);
					p.Image.Modulate = new Color(1, 1, 1, 0);
					var t = p.Image.CreateTween().SetParallel();
					t.TweenProperty(p.Image, "position:x", x, .35).SetEase(Tween.EaseType.Out);
					t.TweenProperty(p.Image, "modulate:a", 1.0, .35);
				}
			}
			else if (anim.Contains("MoveOut") || anim == "FadeOut_00")
			{
				// The callback hides the image only if `Shown` is still false when the 0.3 s fade
				// ends.
				p.Shown = false;
				if (!animate)
				{
					p.Image.Visible = false;
					return;
				}
				var t = p.Image.CreateTween();
				t.TweenProperty(p.Image, "modulate:a", 0.0, .3);
				t.TweenCallback(Callable.From(() => p.Image.Visible = p.Shown));
			}
			else if (anim.StartsWith("ZoomIn") || anim.StartsWith("ZoomOut"))
			{
				p.Active = anim.StartsWith("ZoomIn");
				Place(p, animate);
			}
			return;
		}
		bool isBack = target == "BACK_IMAGE";
		if (isBack || target == "EVENT_VISUAL_CONTAINER")
		{
			var tr = isBack ? _back : _event;
			// Any animation not starting with FadeOut counts as a fade-in, and an empty file keeps
			// the current texture.
			bool fadeIn = !anim.StartsWith("FadeOut");
			if (fadeIn && file != "") tr.Texture = LoadImage(file);
			tr.Visible = fadeIn && tr.Texture != null;
			if (!isBack) _eventFrame.Visible = tr.Visible;
			// a imagem de evento leva a moldura junto
			foreach (var box in isBack ? new[] { tr } : new[] { tr, _eventFrame })
			{
				// When animating a fade-in, the box starts transparent; in every other case it
				// starts opaque.
				box.Modulate = new Color(1, 1, 1, animate & fadeIn ? 0f : 1f);
				if (animate)
					box.CreateTween().TweenProperty(box, "modulate:a", fadeIn ? 1.0 : 0.0, .5);
			}
			return;
		}
		// ScreenEffect_00 acende o clarão; ScreenEffect_01 o apaga
		if (target == "FADE_IMAGE" && animate)
		{
			// Only runs when animating, so `StartAt` skips flashes.
			if (anim == "ScreenEffect_00")
				_flash.CreateTween().TweenProperty(_flash, "color:a", 1.0, .08);
			else if (anim == "ScreenEffect_01")
				_flash.CreateTween().TweenProperty(_flash, "color:a", 0.0, .25);
		}
	}

	private void HideSpeech()
	{
		foreach (var p in new[] { _left, _right })
		{
			p.Name.Text = "";
			p.Text.Text = "";
		}
		_band.Visible = false;
		_balloon.Visible = false;
	}

	/// <summary>
	/// Clears both portrait labels, then sends USER lines to the balloon and other sides to the
	/// band with the speaker name. Typing takes max(0.15, 0.025 s per character): 40 characters
	/// take 1.0 s, 4 characters take 0.15 s. A running typing tween is killed first.
	/// </summary>
	private void ShowLine(string text)
	{
		text = Loc.T(text).Replace("<USERNAME>", PlayerName);
		Label line;
		foreach (var p in new[] { _left, _right })
		{
			p.Name.Text = "";
			p.Text.Text = "";
		}
		if (_side == "USER")
		{
			// Fala do jogador vai no balão; SHOUT usa o balão de grito
			_balloon.Texture = GD.Load<Texture2D>(_kind == "SHOUT"
				? "res://assets/ui/image/test_event_talkbox_shout02.png" : "res://assets/ui/image/test_event_talkbox.png");
			_balloon.Visible = true;
			line = _balloonText;
		}
		else
		{
			_balloon.Visible = false;
			var p = _side == "RIGHT" ? _right : _left;
			_band.Visible = true;
			p.Name.Text = CurrentSpeaker;
			line = p.Text;
		}
		// The band also stays up while any portrait is shown, even for balloon lines.
		_band.Visible = _band.Visible || _left.Shown || _right.Shown;
		// efeito de digitação: a fala vai surgindo aos poucos
		line.Text = text;
		line.VisibleRatio = 0;
		_typed = line;
		_typing?.Kill();
		_typing = line.CreateTween();
		_typing.TweenProperty(line, "visible_ratio", 1.0, Mathf.Max(.15, text.Length * .025));
	}

	/// <summary>
	/// Consumes steps until a `Line` (wait for click) or a `Wait` (timer) returns control to
	/// `_Process`. When steps run out, the prologue gets its end screen first; otherwise `Finish`
	/// is called.
	/// </summary>
	private void Run()
	{
		while (!_done && _at < _steps.Count)
		{
			var st = _steps[_at++];
			switch (st.Op)
			{
				case Op.Speaker:
					(_name, _side, _kind) = (st.A, st.B, st.C);
					break;
				case Op.Line:
					// `_at` already points past this step, so the shown index is one less.
					CurrentStep = _at - 1;
					ShowLine(st.A);
					_waitingClick = true;
					_next.Visible = true;
					return;
				case Op.Image:
					ImageAction(st.A, st.B, st.C);
					break;
				case Op.HideSpeech:
					HideSpeech();
					break;
				case Op.Sound:
					// Efeito tocado pelo sound_bank.gd
					var bank = GD.Load<GDScript>("res://sound_bank.gd");
					// The cue is resolved through the script's stream call and played only when it
					// yields an `AudioStream`.
					if (bank.Call("stream", st.A).AsGodotObject() is AudioStream s)
						bank.Call("play_ui", this, s, 0.6f);
					break;
				case Op.Music:
					PlayMusic(st.A);
					break;
				case Op.StopMusic:
					_music?.Stop();
					break;
				case Op.Wait:
					// Waits are capped, so WaitSeconds(3) pauses only 1.5 s.
					_wait = Mathf.Min(st.Secs, 1.5f);
					return;
			}
		}
		// No fim do prólogo a tela é limpa e espera um clique para continuar
		if (ScriptName == Prologue && !_ending)
		{
			_ending = true;
			foreach (var c in new Control[] { _back, _event, _eventFrame, _left.Image, _right.Image })
				c.Visible = false;
			HideSpeech();
			_next.Visible = true;
			_waitingClick = true;
			return;
		}
		Finish();
	}

	/// <summary>O clique/tecla: completa a fala em digitação ou avança ao próximo passo.</summary>
	public void Advance()
	{
		if (_done)
			return;
		if (_typed != null && _typed.VisibleRatio < 1)
		{
			_typing?.Kill();
			_typed.VisibleRatio = 1;
			return;
		}
		if (!_waitingClick)
			return;
		_waitingClick = false;
		_next.Visible = false;
		if (_ending) Finish();
		else Run();
	}

	private static readonly Dictionary<string, string> MusicFiles = new()
	{
		["BGM_Scenario.Stephan"] = "BGM_Scenario/Stefan",
		["BGM_System.New25"] = "BGM_Scenario/New25",
		["BGM_Scenario.Chess_normal"] = "BGM_Scenario/Chess",
	};

	/// <summary>
	/// Unmapped cues have dots turned into slashes; for example, "BGM_Scenario.Town" becomes
	/// DataDir/music/BGM_Scenario/Town.ogg. A missing file leaves the current music playing. One
	/// looping player is created on first use and reused after that.
	/// </summary>
	private void PlayMusic(string cue)
	{
		if (DataDir == "")
			return; // sem data local não há o que tocar
		string rel = MusicFiles.GetValueOrDefault(cue, cue.Replace('.', '/'));
		string path = DataDir.PathJoin($"music/{rel}.ogg");
		if (!FileAccess.FileExists(path))
			return;
		if (_music == null)
		{
			_music = new AudioStreamPlayer { Bus = "Music" };
			AddChild(_music);
		}
		var stream = AudioStreamOggVorbis.LoadFromFile(path);
		stream.Loop = true;
		_music.Stream = stream;
		_music.Play();
	}

	/// <summary>
	/// Repeated calls do nothing after the first.
	/// </summary>
	public void Finish()
	{
		if (_done)
			return;
		_done = true;
		_typing?.Kill();
		_music?.Stop();
		EmitSignal(SignalName.Finished);
	}
}
