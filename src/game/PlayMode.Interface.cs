/*
 * Builds and wires the in-game interface and reacts to a few server events. BuildUi creates the
 * canvas layers: an underwater layer at 0, the UI layer at 1, an overlay layer at 2 for the low-HP
 * vignette, toasts and death screen, and a debug viewer at 20 created on first use. The inventory
 * frames send double or right clicks to trade, storage, mail, shop or item use, depending on which
 * of those is open. ApplyWorldState replays stats and notices that World already holds into the
 * new widgets. Per-frame helpers expire trade invites and switch the underwater look when the
 * camera crosses the water surface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Godot;
using RO2.Fx;
using RO2.Net;
using RO2.UI;
using NetVector3 = global::System.Numerics.Vector3;

namespace RO2;

public partial class PlayMode : Node
{
	private void TickTrade(float dt) {
		// Only a pending invite has a timer; when it runs out, the invite is dropped and the alarm
		// icon is hidden.
		if (_tradeInvite is null)
		{
			return;
		}

		_tradeInviteLeft -= dt;
		if (_tradeInviteLeft <= 0)
		{
			_tradeInvite = null;
			_tradeAlarm.Visible = false;
		}
	}

	private void AutoTradeStep(TradeState ts) {
		// The first branch fires only while our side of the trade is empty, so it sends one offer
		// and then leaves the rest to the confirm branch.
		if (ts.Mine.Length == 0 && World.Inventory.Count > 0)
		{
			// Oferta minima: um item do inventario e o Zeny que voce tem (no maximo 5).
			int item = World.Inventory.Keys.First();
			// A null stats object counts as 0 Zeny, so the offer then carries no money.
			SendTradeOffer([new TradeSlotInfo(item, 1, "", 0)], Math.Min(5L, World.OwnStats?.Zeny ?? 0));
		}
		else if (_autoTradeConfirm && ts.Mine.Length > 0 && ts.Theirs.Length > 0 && !ts.MyOk)
		{
			// Confirma de novo a cada mudanca nos itens.
			_server.Send(new TradeConfirmIntent());
		}
	}

	private void BuildUi() {
		// Layer 2 draws above the UI layer (1) and the underwater layer (0), so the vignette and
		// death screen cover the whole interface.
		var layer = new CanvasLayer { Layer = 2 };
		AddChild(layer);
		BuildOriginalUi();
		BuildUnderwater();
		BuildCaustics();

		// Tela vermelha na borda com HP baixo.
		_vignette = new ColorRect { MouseFilter = Control.MouseFilterEnum.Ignore };
		_vignette.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
		// The shader measures distance from the centre scaled by 1.4, so a corner (about 0.707)
		// reaches roughly 0.99 and gets full alpha, while the centre stays clear. The alpha is
		// multiplied by the strength uniform, which starts at 0, so nothing shows until strength
		// is raised. It also pulses between 0.8 and 1.0.
		_vignette.Material = new ShaderMaterial
		{
			Shader = new Shader
			{
				Code = """
					shader_type canvas_item;
					uniform float strength = 0.0;
					void fragment() {
					    float d = distance(UV, vec2(0.5)) * 1.4;
					    COLOR = vec4(0.75, 0.0, 0.0, smoothstep(0.3, 0.95, d) * strength * (0.8 + 0.2 * sin(TIME * 4.0)));
					}
					""",
			},
		};
		layer.AddChild(_vignette);
		// Moving the vignette to index 0 makes the toasts and death screen, added later, draw on
		// top of it.
		layer.MoveChild(_vignette, 0);

		_toasts = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
		_toasts.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.CenterRight);
		// Gives a column about 404 px wide, 16 px in from the right edge; growing both ways keeps
		// the stack vertically centred as toasts are added.
		_toasts.OffsetLeft = -420;
		_toasts.OffsetRight = -16;
		_toasts.GrowVertical = Control.GrowDirection.Both;
		layer.AddChild(_toasts);

		_deathScreen = new ColorRect
		{
			Color = new Color(0.15f, 0, 0, 0.55f),
			Visible = false,
			MouseFilter = Control.MouseFilterEnum.Ignore,
		};
		_deathScreen.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
		_deathText = new Label { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
		_deathText.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
		_deathText.AddThemeFontSizeOverride("font_size", 42);
		_deathScreen.AddChild(_deathText);
		layer.AddChild(_deathScreen);
	}

	private void BuildOriginalUi() {
		var ui = new UiLayer { Layer = 1 };
		AddChild(ui);
		_uiLayer = ui;
		_basicDisplay = ui.Open("basicdisplay");
		BuildQuickslot(ui);
		BuildBreathGauge(ui);
		BuildMinimap(ui);
		BuildWorldMap(ui);

		// Jogador: barra de HP, nome, CLV (w_info_me).
		_infoMe = ui.Open("w_info_me");
		_ownHp = _infoMe.Get<UiGage>("hp_gage");
		_infoMe.SetText("chr_name", World.OwnName);
		_infoMe.SetText("clv_parameter", "1");
		_infoMe.SetText("sp_parameter", "");

		// Alvo: nome, HP, retrato, CLV, bandeira de hostil (w_info_target).
		_infoTarget = ui.Open("w_info_target");
		_infoTarget.Visible = false;
		_targetHp = _infoTarget.Get<UiGage>("hp_gage");
		// The portrait is moved to the mask's origin and made the mask's size, so it fills the
		// 65x65 mask placed at (2,2).
		var tmask = _infoTarget.Get<Control>("mask_set");
		if (tmask is not null)
		{
			var tface = _infoTarget.Get<Control>("target_face");
			if (tface is not null)
			{
				tmask.Position = new Vector2(2f, 2f);
				tmask.Size = new Vector2(65f, 65f);
				tface.Position = Vector2.Zero; // dentro da mascara
				tface.Size = tmask.Size;
			}
		}

		_infoTarget.SetText("clv_parameter", "");
		// All five hostility flags start hidden; only a target shown later turns one on.
		foreach (string flag in new[] { "target_hazard01", "target_hazard02", "target_hazard03", "target_hazard04", "target_hazard05" })
		{
			var h = _infoTarget.Get<Control>(flag);
			if (h is not null)
			{
				h.Visible = false;
			}
		}

		_targetLockIcon = _infoTarget.Get<Control>("target_lock_effect");
		if (_targetLockIcon is not null)
		{
			_targetLockIcon.Visible = false;
		}

		BuildTargetMenu();
		BuildNpcBox(ui);
		BuildDialogs(ui);
		BuildShop(ui);
		BuildBookshop(ui);
		BuildSupply(ui);
		BuildTrade(ui);
		BuildKafra(ui);
		BuildMail(ui);
		BuildDeath(ui);
		BuildRepair(ui);
		BuildSmith(ui);
		BuildStatusWindow(ui);
		BuildEquipmentWindow(ui);
		BuildChat(ui);
		ShowOwnPortraits();
		// These run after the status, equipment and chat windows have been opened above.
		BuildWeaponTab();
		RelayoutEquipment();
		RelayoutStatus();
		BuildSkillWindow(ui);
		BuildOptionWindows(ui);
		BuildKeyConfig(ui);
		BuildHelp(ui);
		BuildQuestWindow(ui);
		BuildQuestBoard(ui);
		BuildQuestTracker(ui.Root);
		BuildEmoteWindow(ui);
		BuildMenuBar(ui);
		BuildParty(ui);
		BuildHomePoint(ui);
		BuildBuffBar(ui);
		BuildDurabilityAlarm(ui);
		BuildHudLayout(ui);
		BuildModernHud(ui);
		BuildStaminaGauge(ui);
		BuildModernNpc(ui);

		// Both inventory layouts exist at once; only one is made visible, by the layout button.
		_invenTile = ui.Open("w_inven_tile");
		_invenList = ui.Open("w_inven_list");
		foreach (UiFrame frame in new[] { _invenTile, _invenList })
		{
			BuildInvenFrame(frame);
		}
	}

	/// <summary>
	/// Os slots de item da janela de inventario, na ordem de exibicao: no layout de lista, as 8
	/// linhas; no de icones, os 25 (5x5). Cada janela declara um conjunto.
	/// </summary>
	private static IEnumerable<UiSlot> InvenSlots(UiFrame frame)
	{
		// The layout is detected by whether the first list line exists. In the icon grid, index i
		// maps to column i%5+1 and row i/5+1, so i=7 gives slot_3x2. Missing slots are skipped, so
		// fewer than 8 or 25 slots may be yielded.
		bool list = frame.Get<UiSlot>("inven_list_line_1") is not null;
		for (int i = 0; i < (list ? 8 : 25); i++)
		{
			var slot = frame.Get<UiSlot>(list ? $"inven_list_line_{i + 1}" : $"slot_{i % 5 + 1}x{i / 5 + 1}");
			if (slot is not null)
			{
				yield return slot;
			}
		}
	}

	/// <summary>Liga uma janela de inventario (icones ou lista): as slots mostram o item da pagina atual, clique duplo usa, o botao inferior alterna o layout, e os da borda viram de pagina.</summary>
	private void BuildInvenFrame(UiFrame frame) {
		frame.Visible = false;
		frame.SetText("zeny_parameter", "0");
		// The inventory is redrawn every time either frame is shown or hidden, so the contents it
		// opens with are never stale.
		frame.VisibilityChanged += RebuildInventory;
		var changeList = frame.Get<BaseButton>("change_list");
		if (changeList is not null)
		{
			// Troca de layout: esconde uma, mostra a outra.
			changeList.Pressed += () =>
			{
				// The other frame takes the current frame's screen position, so switching layouts
				// looks like an in-place change. The page is reset to 0 because the two layouts
				// hold different numbers of slots.
				UiFrame other = frame == _invenTile ? _invenList : _invenTile;
				other.GlobalPosition = frame.GlobalPosition;
				_invAsList = other == _invenList;
				_invPage = 0;
				frame.Visible = false;
				other.Visible = true;
				other.MoveToFront();
			};
		}

		foreach (var slot in InvenSlots(frame))
		{
			slot.Clicked += (button, twice) =>
				{
					// Empty slots (Id 0) and single left clicks do nothing; only a double click or
					// a right click acts.
					if (slot.Id == 0 || (button != MouseButton.Right && !twice))
					{
						return;
					}

					// Trocando: o clique duplo/direito adiciona o item a oferta.
					if (_tradeState is not null)
					{
						AskTradeItem(slot.Id);
						return;
					}

					// Item do inventario pro deposito.
					if (_bank.Visible && _kafra is not null)
					{
						AskStore(slot.Id, true);
						return;
					}

					if (MailWriting)
					{
						AskMailItem(slot.Id);
						return;
					}

					// Vendendo: o clique duplo no item do inventario vende.
					if (_shopOpen is not null)
					{
						AskShopCount(ShopAsk.Sell, slot.Id);
						return;
					}

					UseItem(slot.Id);
				};
			// An empty slot returns the default drag value, so nothing can be dragged from it.
			slot.DragData = () => slot.Id != 0 ? DragInfo("item", slot.Id) : default;
		}

		var pageup = frame.Get<BaseButton>("pageup_button");
		if (pageup is not null)
		{
			pageup.Pressed += () =>
			{
				// Moves the page index back by one and hands it straight to RebuildInventory for
				// drawing.
				_invPage--;
				RebuildInventory();
			};
		}

		var pagedown = frame.Get<BaseButton>("pagedown_button");
		if (pagedown is not null)
		{
			pagedown.Pressed += () =>
			{
				_invPage++;
				RebuildInventory();
			};
		}
	}

	private void ApplyWorldState() {
		// Notices queued before this screen existed are replayed now: announcements go through
		// OnAnnounce, everything else goes to the system chat colour.
		foreach (Notice notice in World.TakeEarlyNotices())
		{
			if (notice.Announce)
			{
				OnAnnounce(notice.Text);
			}
			else
			{
				SystemMessage(notice.Text, SysColor);
			}
		}

		StatsChanged? stats = World.OwnStats;
		// Stats may not have arrived yet; in that case the displays keep the defaults set while
		// building.
		if (stats is not null)
		{
			OnOwnStats(stats);
		}

		RebuildInventory();
		RefreshEquipment();
		RefreshGear();
		OnWeaponsUpdated();
		RefreshSkills();
		RefreshEmotes();
		RefreshHotbar();
		RefreshQuests();
	}

	/// <summary>
	/// A agua da janela: las ondulacoes e a tinta, antes de subir para a tela.
	/// Usa a imagem da cena de baixo (SCREEN_TEXTURE), e nao uma textura nossa.
	/// </summary>
	private const string UnderwaterShader = """
		shader_type canvas_item;
		uniform sampler2D screen : hint_screen_texture, filter_linear_mipmap;
		uniform vec3 tint;
		void fragment() {
		    vec2 uv = SCREEN_UV;
		    // Ondulacao leve da imagem.
		    uv += vec2(sin(uv.y * 24.0 + TIME * 1.7), cos(uv.x * 19.0 + TIME * 1.3)) * 0.0025;
		    vec3 c = texture(screen, uv).rgb;
		    // Cor do mar: tira um pouco do vermelho e puxa de leve para o verde-azulado, mantendo o contraste
		    // (da para ver o fundo, os monstros e o personagem; antes ficava tudo ciano lavado).
		    float l = dot(c, vec3(0.3, 0.59, 0.11));
		    c *= vec3(0.78, 1.0, 1.0);
		    c = mix(c, tint * (0.35 + l * 1.3), 0.22);
		    // Claridade vindo da superficie: um pouco mais de luz em cima da tela.
		    c += tint * 0.12 * smoothstep(0.6, 0.0, uv.y);
		    // (a luz ondulando no fundo e de verdade, no chao: PlayMode/Caustics.cs)
		    // Um pouco mais escuro nas bordas.
		    c *= 1.0 - smoothstep(0.4, 0.9, distance(uv, vec2(0.5))) * 0.25;
		    COLOR = vec4(c, 1.0);
		}
		""";

	/// <summary>So compoe o efeito: o conteudo do jogo e desenhado na propria cena.</summary>
	private void BuildUnderwater() {
		// Layer 0 draws under the UI layer, so the water tint and ripple affect only the 3D scene,
		// not the windows.
		var layer = new CanvasLayer { Layer = 0 };
		AddChild(layer);

		// It starts hidden; UpdateUnderwater shows it.
		_underwater = new ColorRect { MouseFilter = Control.MouseFilterEnum.Ignore, Visible = false };
		_underwater.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
		_underwater.Material = new ShaderMaterial { Shader = new Shader { Code = UnderwaterShader } };
		((ShaderMaterial)_underwater.Material).SetShaderParameter("tint", WaterTint);
		layer.AddChild(_underwater);
	}

	/// <summary>Liga o efeito de agua quando a camera, nadando, esta abaixo da superficie.</summary>
	private void UpdateUnderwater() {
		// The camera position is converted into map-local space, where Z is height. The camera
		// counts as under water only while swimming, when WaterAt returns a surface height and the
		// camera's Z is below it.
		bool below = _swimming && MapRoot.GlobalTransform.AffineInverse() * Camera.GlobalPosition is var p && WaterAt(p, _waterZ - (p.Z - 10f)) is { } wz && p.Z < wz;
		// Returning early when nothing changed keeps the environment from being rebuilt every
		// frame.
		if (below == _cameraUnderwater)
		{
			return;
		}

		_cameraUnderwater = below;
		_underwater.Visible = below;

		// O ceu azul e a neblina clara da superficie nao valem debaixo d'agua.
		Camera.Environment = below ? UnderwaterEnvironment((MapRoot.GlobalTransform * new Vector3(0f, 0f, _waterZ)).Y) : null;
	}

	private Godot.Environment UnderwaterEnvironment(float surfaceY) {
		// Parte de uma copia do ambiente do mundo.
		var env = Camera.GetWorld3D().Environment?.Duplicate() as Godot.Environment ?? new Godot.Environment();

		// Cor solida: nada de ceu aqui, so a agua.
		env.BackgroundMode = Godot.Environment.BGMode.Color;
		env.BackgroundColor = new Color(0.52f, 0.8f, 0.8f);

		// Neblina exponencial na cor do fundo do mar.
		env.FogEnabled = true;
		env.FogMode = Godot.Environment.FogModeEnum.Exponential;
		env.FogLightColor = UnderwaterFog;
		env.FogLightEnergy = 1f;
		env.FogDensity = UnderwaterFogDensity;
		env.FogSunScatter = 0f;
		env.FogAerialPerspective = 0f; // senao mistura o ceu da superficie com o fundo do mar
		env.FogHeightDensity = 0f;
		env.FogSkyAffect = 0f;
		return env;
	}

	// -- Painel de animacoes e efeitos (tecla F11; so visual, o servidor nao ve).

	private void ToggleViewer() {
		// The viewer is built lazily, on the first F11 press.
		if (_viewer is null)
		{
			BuildViewer();
		}

		_viewer.Visible = !_viewer.Visible;
		if (_viewer.Visible)
		{
			// The lists are refilled each time the panel opens, so they match the current model
			// and effect library.
			FillViewer();
		}
	}

	private void BuildViewer() {
		_viewer = new CanvasLayer { Layer = 20, Visible = false };
		AddChild(_viewer);
		var panel = new PanelContainer { Size = new Vector2(440f, 600f), MouseFilter = Control.MouseFilterEnum.Stop };
		panel.AddThemeStyleboxOverride("panel", new StyleBoxFlat
		{
			BgColor = new Color(0.07f, 0.07f, 0.08f, 0.94f),
			BorderColor = new Color(0.4f, 0.4f, 0.45f, 1f),
			BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
			CornerRadiusTopLeft = 4, CornerRadiusTopRight = 4, CornerRadiusBottomLeft = 4, CornerRadiusBottomRight = 4,
			ContentMarginLeft = 10, ContentMarginRight = 10, ContentMarginTop = 8, ContentMarginBottom = 10
		});
		panel.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.TopRight);
		// These offsets give a 440x600 panel, 20 px from the right edge and 70 px from the top.
		panel.OffsetLeft = -460f;
		panel.OffsetRight = -20f;
		panel.OffsetTop = 70f;
		panel.OffsetBottom = 670f; // grande o suficiente para comportar as guias de Animações e de Efeitos
		_viewer.AddChild(panel);
		var box = new VBoxContainer();
		box.AddThemeConstantOverride("separation", 6);
		panel.AddChild(box);
		var head = new HBoxContainer();
		head.AddChild(new Label { Text = "Animações e efeitos (F11)", SizeFlagsHorizontal = Control.SizeFlags.ExpandFill });
		var close = new Button { Text = "✕", Flat = true };
		close.Pressed += () => _viewer.Visible = false;
		head.AddChild(close);
		box.AddChild(head);
		var tabs = new TabContainer { SizeFlagsVertical = Control.SizeFlags.ExpandFill };
		box.AddChild(tabs);

		var gestures = new VBoxContainer { Name = "Animações" };
		_viewerAnimFind = new LineEdit { PlaceholderText = "Buscar (ex.: _C_, Cast, UseLoop)", ClearButtonEnabled = true };
		// Typing in either search box refills both lists.
		_viewerAnimFind.TextChanged += _ => FillViewer();
		gestures.AddChild(_viewerAnimFind);
		_viewerAnims = new ItemList { SizeFlagsVertical = Control.SizeFlags.ExpandFill };
		_viewerAnims.ItemSelected += i => PreviewAnim(_viewerAnims.GetItemText((int)i));
		gestures.AddChild(_viewerAnims);
		var animButtons = new HBoxContainer();
		_viewerLoop = new CheckBox { Text = "Repetir", ButtonPressed = true };
		animButtons.AddChild(_viewerLoop);
		var animStop = new Button { Text = "Parar" };
		animStop.Pressed += StopPreviewAnim;
		animButtons.AddChild(animStop);
		gestures.AddChild(animButtons);
		tabs.AddChild(gestures);

		var effects = new VBoxContainer { Name = "Efeitos" };
		_viewerFxFind = new LineEdit { PlaceholderText = "Buscar por número ou nome (ex.: 53092, BackHome, LevelUP)", ClearButtonEnabled = true };
		_viewerFxFind.TextChanged += _ => FillViewer();
		effects.AddChild(_viewerFxFind);
		_viewerFx = new ItemList { SizeFlagsVertical = Control.SizeFlags.ExpandFill };
		// Effect items carry the id as metadata, and their text is split again in PreviewFx.
		_viewerFx.ItemSelected += i => PreviewFx(_viewerFx.GetItemMetadata((int)i).AsString(), _viewerFx.GetItemText((int)i));
		effects.AddChild(_viewerFx);
		var fxButtons = new HBoxContainer();
		_viewerFxOn = new OptionButton();
		_viewerFxOn.AddItem("Em mim");
		_viewerFxOn.AddItem("No alvo");
		fxButtons.AddChild(_viewerFxOn);
		var fxAgain = new Button { Text = "De novo" };
		fxAgain.Pressed += () =>
		{
			// Replays the first selected effect, if any is selected.
			int[] sel = _viewerFx.GetSelectedItems();
			if (sel is { Length: > 0 })
			{
				PreviewFx(_viewerFx.GetItemMetadata(sel[0]).AsString(), _viewerFx.GetItemText(sel[0]));
			}
		};

		fxButtons.AddChild(fxAgain);
		var fxStop = new Button { Text = "Parar" };
		fxStop.Pressed += StopPreviewFx;
		fxButtons.AddChild(fxStop);
		effects.AddChild(fxButtons);
		tabs.AddChild(effects);

		var pickRow = new HBoxContainer();
		_viewerPicked = new Label { Text = "Selecione uma animação ou efeito", SizeFlagsHorizontal = Control.SizeFlags.ExpandFill, ClipText = true };
		pickRow.AddChild(_viewerPicked);
		var copy = new Button { Text = "Copiar nome" };
		copy.Pressed += () => DisplayServer.ClipboardSet(_viewerPicked.Text);
		pickRow.AddChild(copy);
		box.AddChild(pickRow);
		box.AddChild(new Label { Text = "Toca só aqui (o servidor não vê). Andar ou Parar volta ao normal.", Modulate = new Color(1, 1, 1, 0.6f), AutowrapMode = TextServer.AutowrapMode.WordSmart });
	}

	private void FillViewer() {
		string filter = _viewerAnimFind.Text.Trim();
		string fxFilter = _viewerFxFind.Text.Trim();
		_viewerAnims.Clear();
		// The animation filter is a case-insensitive substring match, and the results are sorted
		// by name.
		foreach (string anim in _me.Player.GetAnimationList().Where(n => filter == "" || n.Contains(filter, StringComparison.OrdinalIgnoreCase)).Order())
		{
			_viewerAnims.AddItem(anim);
		}

		_viewerFx.Clear();
		// If the effect library fails to load, the effect list stays empty because it was already
		// cleared.
		if (!FxLibrary.Load(World.Loader.Get("data_dir").AsString()))
		{
			return;
		}

		foreach ((string id, FxInfo info) in FxLibrary.Effects.OrderBy(e => e.Key))
		{
			string className = info.Class.Replace("EffectC.", "");
			// The id is matched with a case-sensitive substring search and the class name without
			// regard to case, so either can find an effect.
			if (fxFilter != "" && !id.Contains(fxFilter) && !className.Contains(fxFilter, StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}

			// Fields are separated by two spaces; PreviewFx relies on that separator.
			int at = _viewerFx.AddItem($"{id}  {className}{(info.Loop ? "  (contínuo)" : "")}");
			_viewerFx.SetItemMetadata(at, id);
		}
	}

	private void PreviewAnim(string anim) {
		_previewAnim = anim;
		_viewerPicked.Text = anim;
		_me.Player.Play(anim, 0.15);
		// Seeking to 0 restarts the clip even when the same animation is picked again.
		_me.Player.Seek(0.0, true);
		var animFinished = Callable.From<StringName>(OnPreviewFinished);
		// The finished signal is connected only once, however many previews are started.
		if (!_me.Player.IsConnected(AnimationMixer.SignalName.AnimationFinished, animFinished))
		{
			_me.Player.Connect(AnimationMixer.SignalName.AnimationFinished, animFinished);
		}
	}

	private void OnPreviewFinished(StringName anim) {
		// Da o toque de novo, ate escolher outra coisa (ou desmarcar Repetir).
		if (_previewAnim != "" && anim == _previewAnim && _viewerLoop.ButtonPressed)
		{
			// Replays only the previewed clip and only while Repeat is ticked. StopPreviewAnim
			// clears the name, which ends the loop after the current play.
			_me.Player.Play(_previewAnim);
			_me.Player.Seek(0.0, true);
		}
	}

	/// <summary>
	/// The clip already playing is not interrupted; it simply is not repeated.
	/// </summary>
	private void StopPreviewAnim() => _previewAnim = "";

	private void PreviewFx(string id, string text) {
		// Only one previewed effect exists at a time; the old one is killed first.
		StopPreviewFx();
		// Keeps the id and class and drops the loop tag; for "id  Class  (contínuo)" the label
		// becomes "id  Class".
		_viewerPicked.Text = $"{text.Split("  ")[0]}  {text.Split("  ").ElementAtOrDefault(1)}";
		// "On target" (option 1) uses the current target's view id, and falls back to our own id
		// when there is no target view.
		int entityId = _viewerFxOn.Selected == 1 ? World.ViewOf(_target)?.Id ?? World.OwnId : World.OwnId;
		FxBody? target = World.Body(entityId);
		if (target is not null)
		{
			// If no body exists for that id, nothing is spawned.
			_previewFx = FxEffect.Spawn(id, World.MapRoot, target);
		}
	}

	private void StopPreviewFx() {
		// The effect may already have been freed, so it is checked before Kill is called.
		if (_previewFx is not null && GodotObject.IsInstanceValid(_previewFx))
		{
			_previewFx.Kill();
		}

		_previewFx = null;
	}

	// -- Teleporte.

	private void OnWarpOpened(WarpOpened w) {
		// The current NPC pages and menu are saved so that choosing Return can put the dialog back
		// as it was.
		NpcText.Page[] pages = _npcPages;
		int[] menu = _npcMenu;
		bool ship = w.Menu == MenuShip;
		// Return is always the last option, at index Destinations.Length.
		string[] options = [.. w.Destinations.Select(d => $"{d.Name}  ({d.Price:N0} Zeny)"), Loc.T("Return")];
		ShowNpcList(Loc.T(ship ? "Where would you like to sail to?" : "Where would you like to go?"), options, i =>
		{
			if (i >= w.Destinations.Length)
			{
				_npcList = null;
				_npcPages = pages;
				_npcMenu = menu;
				// With no earlier page to go back to, the NPC box is closed; otherwise the last
				// saved page is shown.
				if (pages.Length == 0)
				{
					CloseNpcBox();
				}
				else
				{
					ShowNpcPage(pages.Length - 1);
				}
				return;
			}

			WarpDestInfo d = w.Destinations[i];
			// Nothing is sent unless the player confirms; the ship menu only changes the wording.
			AskYesNo(ship ? Loc.F("Board the ship to {0} for {1:N0} Zeny?", d.Name, d.Price) : Loc.F("Travel to {0} for {1:N0} Zeny?", d.Name, d.Price), yes =>
			{
				if (yes)
				{
					// The request names the NPC and the destination id; the warp itself waits for
					// the server.
					_server.Send(new WarpToIntent(w.Npc, d.Id));
				}
			});
		});
	}

	private void OnWeaponsUpdated() {
		WeaponInfo? w = World.ActiveWeapon;
		// Without an active weapon, the bare-hand type and an empty mesh are shown.
		GearView.Weapon(_me, World.Loader, w?.Type ?? WeaponType.Hand, w?.Mesh ?? "");
		_weaponAlias = "";
		RefreshGear();
		// The attack combo restarts because it was built with the previous weapon.
		_attackCombo = 0;
		// The stand pose is changed only when no action is playing, using the combat stance while
		// the combat timer is above zero.
		if (!_act.Active)
		{
			_me.Player.Play(_combat > 0f ? AnimCombatStand : AnimStand, 0.2);
		}

		RefreshWeaponTab();
		RefreshWeaponSets();
		RefreshSmith();
		RefreshRepair();
		RefreshDurabilityAlarm();
	}

	private static Texture2D WeaponIcon(WeaponInfo? w) {
		if (w is null)
		{
			return null;
		}

		// The icon name is the last '_' segment of the mesh name, so "x_sword01" gives
		// weapon_icon/sword01_l.dds. A name without '_' is used whole.
		string path = "res://assets/ui/weapon_icon/" + w.Mesh.Split('_')[^1] + "_l.dds";
		// A missing file returns null instead of failing, as a null weapon does.
		return ResourceLoader.Exists(path) ? GD.Load<Texture2D>(path) : null;
	}
}
