/*
 * Scripted in-game checks that drive the player and camera on their own, then record screenshots
 * and "[teste]" log lines. Each public method is async void, so it runs fire-and-forget once
 * called. Each one waits on real-time timers (ignoreTimeScale) so the world can settle, and most
 * move the player with the server's DebugWarpAt call. They then turn the character and the orbit
 * camera and save viewport PNGs. All of them share the partial class's camera fields (_yaw,
 * _orbitYaw, _distance), AutoInput, the target and the World views, and some feed synthetic mouse
 * events through Input.ParseInputEvent. Running two at once would have both writing the same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Godot;
using RO2.Fx;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
	/// <summary>
	/// Every extra shot name is derived by replacing ".png" in shot, so "out.png" gives
	/// "out_inicio.png", "out_seta.png" and, for zone 7, "out_7.png". If shot lacks ".png", all
	/// shots land in the same file. Without tour, only the first beacon arrow is visited. With
	/// tour, the arrow is skipped and each zone from the map audio is visited in list order.
	/// </summary>
	public async void TestTraining(string shot, bool tour)
	{
		// logo depois de entrar no mundo
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// The cast assumes Server is a NetConnection; any other type throws InvalidCastException
		// here.
		var map = ((NetConnection)Server).CurrentMap;
		GD.Print($"[teste] treino: mapa {map}, em {_me.FeetPos}, direcao {Mathf.RadToDeg(_yaw):0}, aviso {ZoneShown}");
		GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_inicio.png"));
		// Arrows are FxEffect children of the map root whose node name contains "WayBeacon". The
		// logged count comes from the WayBeacons member, while the list is used only to pick the
		// warp target.
		var arrows = World.MapRoot.GetChildren().OfType<FxEffect>().Where(f => f.Name.ToString().Contains("WayBeacon")).ToList();
		GD.Print($"[teste] treino: {WayBeacons} setas azuis");
		if (!tour && arrows.Count > 0)
		{
			var seta = arrows[0].Position;
			// Lands 400 units short of the arrow on X at the same Y and Z; for example, an arrow
			// at X 1000 puts the player at X 600. Yaw 0, set below, is the heading TestLook tags
			// "px".
			Server.Call("DebugWarpAt", map, seta.X - 400f, seta.Y, seta.Z);
			await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			_yaw = 0f;
			// Rotates the character about the Vector3.Back axis by _yaw, the same pattern used by
			// every turn in this class.
			Character.Basis = new Basis(Vector3.Back, _yaw);
			TestFrontView();
			// Adding Pi turns the orbit camera half a turn from where TestFrontView left it. A
			// pitch of -1.1 rad is about 63 degrees.
			_orbitYaw += Mathf.Pi;
			_orbitPitch = -1.1f;
			// Writing both the distance and its goal puts the zoom at 9 at once instead of leaving
			// a gap to close.
			_distance = _distanceGoal = 9f;
			await ToSignal(GetTree().CreateTimer(1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GD.Print($"[teste] treino: seta em {seta}, eu em {_me.FeetPos}");
			GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_seta.png"));
		}
		if (!tour) return;

		// passo a passo de cada aviso do mapa, na ordem em que sao ditos
		if (((Node)GetParent()).Get("map_audio").AsGodotObject() is not { } audio) return;
		// zone_list is read as an array of dictionaries, each with an "id" and a "center" Vector3.
		var zonas = audio.Call("zone_list").AsGodotArray();
		var feitos = new HashSet<int>();
		foreach (var item in zonas)
		{
			var z = item.AsGodotDictionary();
			var id = z["id"].AsInt32();
			// Add returns false for an id already seen, so a zone listed twice is visited once, at
			// its first center.
			if (!feitos.Add(id)) continue;
			var c = z["center"].AsVector3();
			// Warp height is the center Z plus 150, or 400 when Z is exactly 0; a center Z of 200
			// gives 350.
			Server.Call("DebugWarpAt", map, c.X, c.Y, (c.Z != 0f ? c.Z + 150f : 400f));
			await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GD.Print($"[teste] treino: zona {id} em ({c.X:0},{c.Y:0}), aviso {ZoneShown}");
			GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{id}.png"));
		}
	}
	/// <summary>
	/// Warping and the sizes.png shot happen only on rag2startzone_01; on any other map this only
	/// prints heights.
	/// </summary>
	public async void TestSizes()
	{
		// os tamanhos dos personagens na tela
		await ToSignal(GetTree().CreateTimer(3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// no rag2startzone_01: encarar o personagem de frente
		if (((NetConnection)Server).CurrentMap == "rag2startzone_01")
		{
			// Fixed coordinates on that map, followed by a 3 s wait so the warp can arrive before
			// the style change and camera turn.
			Server.Call("DebugWarpAt", "rag2startzone_01", 1473f, -300f, 300f);
			await ToSignal(GetTree().CreateTimer(3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GetParent().Call("set_style", 1);
			TestFrontView();
			_orbitYaw += Mathf.Pi;
			await ToSignal(GetTree().CreateTimer(1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GetViewport().GetTexture().GetImage().SavePng("user://sizes.png");
		}
		// Height is HeadHeight minus FootHeight, printed rounded to whole units.
		GD.Print($"[teste] tamanho: voce {_me.HeadHeight - _me.FootHeight:0}");
		// One line per model: scale, radius and height come from the first view of each group
		// only.
		foreach (var grupo in World.Views.GroupBy(v => v.Model))
		{
			var ch = grupo.First().Character;
			GD.Print($"[teste] tamanho: {grupo.Key} {ch.HeadHeight - ch.FootHeight:0} (escala {ch.Node.Scale.X:0.00}, raio {grupo.First().Radius:0})");
		}
	}
	/// <summary>
	/// at is "x,y" or "x,y,z". float.Parse uses the current culture and throws if there are fewer
	/// than two parts or the text is malformed. Z defaults to 300, so "1600,7450" warps to (1600,
	/// 7450, 300).
	/// </summary>
	public async void TestLook(string at)
	{
		// o cenário nos quatro rumos
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		var p = at.Split(',');
		Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, float.Parse(p[0]), float.Parse(p[1]), p.Length > 2 ? float.Parse(p[2]) : 300f);
		await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		foreach (var (deg, tag) in new[] { (0, "px"), (90, "py"), (180, "nx"), (270, "ny") })
		{
			_yaw = Mathf.DegToRad(deg);
			Character.Basis = new Basis(Vector3.Back, _yaw);
			TestFrontView();
			_orbitYaw += Mathf.Pi;
			// Zoom is set to 6 on every pass because TestFrontView runs again each time.
			_distance = _distanceGoal = 6f;
			await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GetViewport().GetTexture().GetImage().SavePng("user://look_" + tag + ".png");
			GD.Print($"[teste] olhar {tag}: efeitos do mapa ativos {WayBeacons}, FPS {Engine.GetFramesPerSecond()}");
		}
	}
	public async void TestTutorialQuest(string shot)
	{
		// roteiro do Tutorial Quest: quadro de pedidos -> Dein -> caixa -> investigar
		// (barra de progresso) -> entregar ao Rein
		var map = ((NetConnection)Server).CurrentMap;
		// Stages run in quest order (board, Dein, box, Rein), and each one depends on the one
		// before it having advanced the quest on the server.
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// perto do quadro de pedidos
		await WarpAndFront(1600f, 7450f, 90f);
		Step("quadro");
		await NpcSay("Tutorial Quest Board");
		GD.Print($"[teste] treino: quadro {(_reqList.Visible ? "aberto" : "fechado")}, {string.Join(", ", _boardQuests.Select(q => q.Name))}");
		// The detail button is pressed only if the panel has it; a null lookup skips the press.
		_reqDetail.Get<BaseButton>("button_quest_detail")?.EmitSignal(BaseButton.SignalName.Pressed);
		await ToSignal(GetTree().CreateTimer(1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		CloseBoard();
		Fato("aceitou no quadro");
		// o Dein
		await WarpAndFront(8900f, 7584f, 0f);
		await NpcSay("Dein");
		Step("dein");
		// Step is printed before the menu choice so it can be compared with the step after. It
		// prints empty when no quest is named "Quest Basics".
		GD.Print($"[teste] treino: Dein botoes {string.Join(",", _npcMenu)}; passo antes de Quests: {World.Quests.Values.FirstOrDefault(q => q.Name == "Quest Basics")?.Step}");
		await ChooseNpcMenu();
		Step("dein_quests");
		GD.Print($"[teste] treino: Dein fala \"{_npcText.GetParsedText()}\" (pagina {_npcPage + 1}/{_npcPages.Length})");
		CloseNpcBox();
		Fato("falou com o Dein");
		// a caixa
		await WarpAndFront(8913f, 650f, 270f);
		Step("caixa");
		var caixa = CharNamed("Small Box");
		if (caixa != null)
		{
			// Aim point is the box origin raised by half its head height on local Z, projected to
			// screen space.
			var p = Camera.UnprojectPosition(caixa.GlobalTransform * new Vector3(0, 0, new CharacterRef(caixa).HeadHeight * 0.5f));
			GetViewport().WarpMouse(p);
			await ToSignal(GetTree().CreateTimer(0.3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			var b = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true };
			b.Position = p; b.GlobalPosition = p;
			Input.ParseInputEvent(b);
			// Waiting one process frame between press and release keeps them from being handled as
			// a single event, so it behaves as a real click.
			await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
			var u = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false };
			u.Position = p; u.GlobalPosition = p;
			Input.ParseInputEvent(u);
			GD.Print($"[teste] treino: clique esquerdo na caixa em {p}, pe {new CharacterRef(caixa).FootHeight:0} cabeca {new CharacterRef(caixa).HeadHeight:0}");
		}
		// esperar a barra de progresso começar
		var lastMsec = 0;
		// lastMsec counts 0.1 s ticks, not milliseconds, so this waits at most about 5 s for
		// _castEnd to turn positive. It continues even if the cast never starts.
		while (lastMsec < 50 && _castEnd <= 0) { await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout); lastMsec++; }
		_orbitYaw += Mathf.Pi / 2f; // um quarto de volta na câmera
		await ToSignal(GetTree().CreateTimer(0.3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Step("usar_inicio");
		await ToSignal(GetTree().CreateTimer(0.9, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Step("investigando");
		// _castEnd is in seconds, matching ticks divided by 1000. With _castEnd 12.0, the loop
		// stops once the clock reaches 11.95, or at once if the cast was cleared.
		while (_castEnd > 0 && Time.GetTicksMsec() / 1000.0 < _castEnd - 0.05) { GD.Print($"[anim] {Time.GetTicksMsec() / 1000.0 - _castStart:0.00}s {_me.Player.CurrentAnimation} {_me.Player.CurrentAnimationPosition:0.00}"); await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout); } // a barra até o fim
		await ToSignal(GetTree().CreateTimer(0.3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[anim] depois da barra: {_me.Player.CurrentAnimation} {_me.Player.CurrentAnimationPosition:0.00}");
		Step("usar_fim"); // a foto do momento em que a barra chegou ao fim
		GD.Print($"[teste] treino: no fim da barra a animacao e {_me.Player.CurrentAnimation}");
		// a caixa aberta e o item que aparece
		lastMsec = 0;
		// Up to 60 ticks, about 6 s, waiting for any drop to appear.
		while (lastMsec < 60 && !World.Drops.Any()) { await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout); lastMsec++; }
		await ToSignal(GetTree().CreateTimer(0.45, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Step("caixa_aberta");
		await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Step("caixa_item");
		var itemCaixa = World.Drops.FirstOrDefault();
		GD.Print($"[teste] treino: caixa soltou {(itemCaixa == null ? "nada" : $"item {itemCaixa.DropId}")}");
		if (itemCaixa != null)
		{
			// Targeting the first drop, then 3 s for the player to reach and take it.
			SetTarget(itemCaixa);
			await ToSignal(GetTree().CreateTimer(3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		}
		Fato("pegou o pergaminho");
		// entregar ao Rein
		await WarpAndFront(9248f, -5900f, 270f);
		await NpcSay("Rein");
		await ChooseNpcMenu();
		Step("rein_lista");
		GD.Print($"[teste] treino: Rein lista {(_npcSelect.Visible ? "a mostra" : "escondida")}: {string.Join(", ", _npcOptions.Select(o => o.Title + (o.Complete ? " (entregar)" : "")))}");
		// Only the first option is picked, and only when the selection list is showing.
		if (_npcSelect.Visible) { PickNpcChoice(0); }
		await ToSignal(GetTree().CreateTimer(2.0, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Step("rein_fim");
		CloseNpcBox();
		Fato("entregou para a Rein");
	}
	public async void TestFreeLook()
	{
		// andar com o botao esquerdo preso e arrastar o rato: olhar em volta
		var mid = GetViewport().GetVisibleRect().Size / 2f;
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// AutoInput (0,1) keeps the player walking forward for the whole sweep until it is
		// cleared.
		AutoInput = new Vector2(0, 1);
		await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		float camBefore = Mathf.RadToDeg(_orbitYaw), before = Mathf.RadToDeg(_me.Yaw);
		var press = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true };
		press.Position = mid; press.GlobalPosition = mid;
		Input.ParseInputEvent(press);
		await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
		// Mirrors the game's sensitivity mapping: setting 0 gives 0.0015 rad per pixel and 1 gives
		// 0.0075. If that mapping changes, the sweep no longer totals half a turn.
		float sens = Mathf.Lerp(0.0015f, 0.0075f, GameSettings.Current.MouseSensitivity); // a do jogo (GameSettings.cs)
		// This local constant hides the Step method inside this method, so Step() cannot be called
		// here.
		const float Step = Mathf.Pi / 40f;
		for (var i = 0; i < 40; i++) // varrer a visão, um passo de 4,5 graus por quadro
		{
			// Pixels per event give Pi/40 of turn each, and 40 events give 180 degrees. At setting
			// 0.5, sens is 0.0045 and dx is about -17.45 px.
			var dx = -Step / sens;
			var motion = new InputEventMouseMotion();
			motion.Position = mid + new Vector2(30 + i, 0); // a posição acompanha o arrasto, como o rato real
			motion.Relative = new Vector2(dx, 0);
			motion.ScreenRelative = new Vector2(dx, 0);
			Input.ParseInputEvent(motion);
			await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
		}
		await ToSignal(GetTree().CreateTimer(1.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// holding is the character yaw after the sweep while still walking. camFwd is the heading
		// that forward input maps to under the camera as it is now. The final log compares the
		// two.
		float holding = Mathf.RadToDeg(_me.Yaw), camFwd = ForwardYawOf(InputDirUe(new Vector2(0, 1)));
		AutoInput = Vector2.Zero;
		await ToSignal(GetTree().CreateTimer(0.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GetViewport().GetTexture().GetImage().SavePng("user://freelook_frente.png");
		// Strafing right while the left button is still held, to see which heading the character
		// takes.
		AutoInput = new Vector2(1, 0); // e continuar a andar, mesmo com o esquerdo preso
		await ToSignal(GetTree().CreateTimer(1.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GetViewport().GetTexture().GetImage().SavePng("user://freelook_d.png");
		var after = Mathf.RadToDeg(_me.Yaw);
		var strafe = ForwardYawOf(InputDirUe(new Vector2(1, 0))); // para onde a camara aponta enquanto anda de lado
		AutoInput = Vector2.Zero;
		var rel = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false };
		rel.Position = mid; rel.GlobalPosition = mid;
		Input.ParseInputEvent(rel); // largar o botao
		GD.Print($"[teste] olhar em volta: camera girou {Mathf.RadToDeg(_orbitYaw) - camBefore:0} graus; W rumo {before:0}; segurando o esquerdo e W, depois de girar {holding:0} (camera aponta {camFwd:0}); parou e D (ainda com o esquerdo) {after:0}, a direita da camera e {strafe:0}");
	}
	/// <summary>
	/// Only the first two parts of at are read and Z is fixed at 300. Four jumps are made while
	/// walking forward. Round 1 waits 0.3 s to catch the mid-air shot, then 0.5 s more, and the
	/// other rounds wait 0.8 s.
	/// </summary>
	public async void TestJumpAt(string at, float face)
	{
		// postar-se, encarar e saltar, sempre no mesmo sítio
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		var p = at.Split(',');
		Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, float.Parse(p[0]), float.Parse(p[1]), 300f);
		await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		_yaw = Mathf.DegToRad(face);
		Character.Basis = new Basis(Vector3.Back, _yaw);
		TestFrontView();
		_orbitYaw += Mathf.Pi;
		await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// _corrections is sampled before the jumps, and again before each one, so both per-jump
		// and total server corrections are logged.
		var before = _corrections;
		AutoInput = new Vector2(0, 1);
		for (var round = 0; round < 4; round++)
		{
			await ToSignal(GetTree().CreateTimer(0.4, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			var from = _me.FeetPos;
			var c0 = _corrections;
			Jump();
			await ToSignal(GetTree().CreateTimer(round == 1 ? 0.3 : 0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			if (round == 1)
			{
				GetViewport().GetTexture().GetImage().SavePng("user://jumpat.png");
				await ToSignal(GetTree().CreateTimer(0.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			}
			GD.Print($"[teste] pulo {round}: de {from.X:0},{from.Y:0},{from.Z:0} ate {_me.FeetPos.X:0},{_me.FeetPos.Y:0},{_me.FeetPos.Z:0}, no ar {_airborne}, correcoes {_corrections - c0}");
		}
		AutoInput = Vector2.Zero;
		await ToSignal(GetTree().CreateTimer(0.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[teste] pulo no ponto: correcoes do servidor = {_corrections - before}");
	}
	public async void TestWatchOthers(float face, float secs)
	{
		// parado, a olhar as animacoes dos outros jogadores
		await ToSignal(GetTree().CreateTimer(2, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		_yaw = Mathf.DegToRad(face);
		Character.Basis = new Basis(Vector3.Back, _yaw);
		TestFrontView();
		_orbitYaw += Mathf.Pi;
		var last = new Dictionary<int, string>();
		var shots = new HashSet<string>();
		// t advances 0.1 per pass next to a 0.1 s timer, so secs 5 gives 50 polls. Frame overhead
		// makes the real time a little longer.
		for (var t = 0.0; t < secs; t += 0.1)
		{
			// Only other players are watched; the player's own view is skipped by its id.
			foreach (var v in World.Views.Where(v => v.Kind == EntityKind.Player && v.Id != World.OwnId))
			{
				var anim = (string)v.Character.Player.CurrentAnimation;
				// A player not yet seen yields null, which differs from any animation name, so the
				// first sighting is always logged.
				if (last.GetValueOrDefault(v.Id) != anim)
				{
					last[v.Id] = anim;
					GD.Print($"[teste] olhando {((Node)v.Character.Node).GetMeta("display_name", "")}: {t:0.0}s {anim}");
					// Each part name is shot once across all players, because shots.Add fails
					// after the first match.
					foreach (var part in new[] { "UseLoop", "UseEnd", "PickUp" })
						if (anim.Contains(part) && shots.Add(part))
							GetViewport().GetTexture().GetImage().SavePng("user://watch_" + part + ".png");
				}
			}
			await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		}
		GD.Print("[teste] olhando: fim");
	}
	/// <summary>
	/// Hovers one of each clickable kind. All mobs share the "monstro" key and other entities are
	/// keyed by model. The player's own view and anything off-screen are skipped. Fixed screen
	/// points for ground, bar and first quick button come after.
	/// </summary>
	public async void TestCursors()
	{
		// os cursores de cada coisa que o jogador pode clicar
		await ToSignal(GetTree().CreateTimer(3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		Camera3D cam = Camera;
		Vector2 size = GetViewport().GetVisibleRect().Size;
		var ja = new HashSet<string>();
		foreach (var v in World.Views)
		{
			if (v.Id == World.OwnId) continue;
			CharacterRef ch = v.Character;
			// Aim point is midway between the foot and head heights on the node's local Z.
			var p = ch.Node.GlobalTransform * new Vector3(0, 0, (ch.FootHeight + ch.HeadHeight) / 2f);
			if (!OnScreen(p)) continue;
			var kind = v.Kind == EntityKind.Mob ? "monstro" : v.Model;
			if (ja.Add(kind)) await Hover(cam.UnprojectPosition(p), $"{v.Kind} {v.Model}");
		}
		await Hover(new Vector2(size.X / 2, size.Y * 0.9f), "chao/barra");
		// Hovers the first BaseButton found under _quick, if any exists, at the center of its
		// global rect.
		if (_quick.FindChildren("*", "BaseButton").Count > 0 && _quick.FindChildren("*", "BaseButton")[0] is Control btn) await Hover(btn.GetGlobalRect().GetCenter(), $"botao {btn.Name}");
		await Hover(new Vector2(size.X * 0.15f, size.Y * 0.75f), "chao");
	}
	public async void TestTips()
	{
		await ToSignal(GetTree().CreateTimer(3, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// as dicas do inventario, do mesmo jeito que o jogador as ve: a janela aberta, o rato a passar
		OpenInventory();
		await ToSignal(GetTree().CreateTimer(0.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		var feitos = 0;
		// At most six tooltips, scanning no further than one page of slots.
		for (var i = 0; i < InvPageSize && feitos < 6; i++)
		{
			// Index to grid name: column i%5+1 and row i/5+1, so i=7 reads "slot_3x2". Empty slots
			// (Id 0 or less) are skipped.
			var slot = _inven.Get<UiSlot>($"slot_{i % 5 + 1}x{i / 5 + 1}");
			if (slot == null || slot.Id <= 0) continue;
			await HoverTip(slot, $"tip_item_{feitos}");
			// Item1 of the ItemInfo entry is printed, or "sem detalhes" when the id has no entry.
			GD.Print($"[teste] dica do item {slot.Id}: {(World.ItemInfo.TryGetValue(slot.Id, out var d) ? d.Item1 : "sem detalhes")}");
			feitos++;
		}
		// a vista em lista: as dicas saem iguais
		var toggle = _inven.Get<BaseButton>("change_list");
		if (toggle != null)
		{
			toggle.EmitSignal(BaseButton.SignalName.Pressed);
			await ToSignal(GetTree().CreateTimer(0.6, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			GetViewport().GetTexture().GetImage().SavePng("user://tip_list.png");
			// Only the first slot of the list view is hovered; the break ends the loop after it.
			foreach (var s in InvenSlots(_inven))
			{
				await HoverTip(s, "tip_list_item");
				break;
			}
			GD.Print($"[teste] inventario em lista: {_invAsList}");
		}
		((Control)_inven).Visible = false;
		// uma habilidade onde o jogador a consegue ler
		if (_quickSlots.Find(s => s.Id > 0 && Array.Exists(World.Skills, k => k.Skill == s.Id)) is UiSlot sk)
			await HoverTip(sk, "tip_skill");
		// jogadores escondidos: o selo no canto e a sua dica
		SetOthersHidden(true);
		// Cursor goes to the top-left corner so the badge hover starts away from the last tooltip
		// target.
		GetViewport().WarpMouse(Vector2.Zero);
		await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		// Uses the badge's last child; a null _hiddenBadge makes the pattern fail and skips the
		// hover.
		if (((Node)_hiddenBadge)?.GetChild(((Node)_hiddenBadge).GetChildCount() - 1) is Control badge)
			await HoverTip(badge, "tip_hidden");
		GD.Print($"[teste] jogadores escondidos: {_othersHidden}");
		// a batata: usar cura e gasta uma unidade
		if (World.Inventory.ContainsKey(51500002))
		{
			Server.Call("DebugHitPlayer", 60); // a vida cai antes, para a batata ter o que curar
			await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			// Item3 of the inventory entry is the stack count, read before use for the comparison.
			var hp = World.OwnHp; var n = World.Inventory[51500002].Item3;
			_server.Send(new UseItemIntent(51500002, 0));
			await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			// A count of 0 is shown when the entry is gone because the last unit was used.
			GD.Print($"[teste] batata: vida {hp} -> {World.OwnHp}, batatas {n} -> {(World.Inventory.TryGetValue(51500002, out var q) ? q.Item3 : 0)}");
		}
	}
	/// <summary>
	/// Targets the nearest living mob in the "pickable" group by distance to the character. If none
	/// is found, SetTarget gets null and the capture item is used anyway.
	/// </summary>
	public async void TestPetCapture(string shot = "")
	{
		// capturar o monstro mais perto com a rede de captura
		Node3D mob = null;
		var best = float.MaxValue;
		foreach (Node node in GetTree().GetNodesInGroup("pickable"))
		{
			var v = World.ViewOf(node);
			if (v == null || v.Kind != EntityKind.Mob || !v.Alive) continue;
			var d = v.Character.Node.Position.DistanceTo(Character.Position);
			if (d < best) { best = d; mob = v.Character.Node; }
		}
		SetTarget(mob);
		var prey = World.ViewOf(_target);
		if (prey != null && prey.Kind == EntityKind.Mob && prey.Alive)
		{
			GD.Print($"[teste] pet: enfraquecendo {prey.Model} antes de capturar...");
			Act(_target);
			// até a vida do alvo cair a 25%
			for (var i = 0; i < 150; i++)
			{
				var v = World.ViewOf(_target);
				// Stops attacking at 25% health or below; 30 of 120 is exactly 0.25 and stops.
				// Max(MaxHp,1) keeps a zero MaxHp from dividing by zero. The limit is 150 ticks,
				// about 15 s.
				if (v == null || !v.Alive || (float)v.Hp / Mathf.Max(v.MaxHp, 1) <= 0.25f) break;
				await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
			}
			StopPursuit(); // para de perseguir
		}
		GD.Print($"[teste] pet: alvo {World.ViewOf(_target)?.Model ?? "(nenhum monstro por perto)"}, usando a rede de captura...");
		UseItem(90000010);
		// _pendingCapture stays nonzero while the capture result is outstanding.
		for (var i = 0; i < 100 && _pendingCapture != 0; i++) await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout); // espera o resultado, até 10 s
		await ToSignal(GetTree().CreateTimer(1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		EntityView pet = null;
		foreach (Node node in GetTree().GetNodesInGroup("pickable")) // o pet novo do jogador
		{
			var v = World.ViewOf(node);
			// If several pets belong to the player, the last one found in the group wins.
			if (v != null && v.Kind == EntityKind.Pet && v.OwnerId == World.OwnId) pet = v;
		}
		GD.Print("[teste] resultado: " + (pet != null ? $"capturou {pet.Model} (segue o jogador)" : "nao capturou (fugiu, ou nenhum monstro por perto)"));
		GD.Print($"[teste] pet info (WorldView.OwnPet): " + (World.OwnPet != null ? $"nome={World.OwnPet.Name}, nivel={World.OwnPet.Level}, xp={World.OwnPet.Cxp}/{World.OwnPet.CxpNext}, dividir={World.OwnPet.SplitXp}" : "nulo"));
		if (shot != "") GetViewport().GetTexture().GetImage().SavePng(shot);
		// a janela do pet: o campo do nome e a opção de dividir XP
		if (pet != null) await TestPetWindow(shot.Replace(".png", "_janela.png"));
	}
	public async void TestPetWindowOnly(string shot)
	{
		// o mesmo painel, sem caçar
		for (var i = 0; i < 100 && World.OwnPet == null; i++) await ToSignal(GetTree().CreateTimer(0.1, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[teste] pet info: " + (World.OwnPet != null ? $"nome={World.OwnPet.Name}, nivel={World.OwnPet.Level}, dividir={World.OwnPet.SplitXp}" : "nulo"));
		if (World.OwnPet != null) await TestPetWindow(shot);
	}
	/// <summary>
	/// Opens the pet window, saves the shot when a path is given, sets the name to "Rex" and
	/// unchecks split XP, then saves and waits 0.5 s for the pet data to change. The second toggle
	/// closes the window only if the first one opened it.
	/// </summary>
	private async Task TestPetWindow(string shot)
	{
		TogglePetWindow();
		await ToSignal(GetTree().CreateTimer(1.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[teste] janela do pet aberta: {_petWindow?.Visible}");
		if (shot != "") GetViewport().GetTexture().GetImage().SavePng(shot);
		_petNameEdit.Text = "Rex"; _petSplitXpCheck.ButtonPressed = false;
		SavePetWindow();
		await ToSignal(GetTree().CreateTimer(0.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[teste] depois de salvar: " + (World.OwnPet != null ? $"nome={World.OwnPet.Name}, dividir={World.OwnPet.SplitXp}" : "nulo"));
		TogglePetWindow();
		GD.Print($"[teste] janela do pet fechada: {_petWindow?.Visible == false}");
	}
}
