using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /////////////////// ajudantes dos testes no jogo ///////////////////
    // Os testes comecam pelos argumentos do usuario depois do "--" (--play=, --windows=,
    // --snap=, --hud-drag=...) e contam o que viram com "[teste] ...". A foto e o que a
    // textura da tela entrega, salva no caminho do --snap= (ou em user://), com o caminho no log.

    private int _shotCount;          // as fotos numeradas de um teste, na ordem

    // O valor de --NOME=valor entre os argumentos do usuario, ou o padrao.
    private static string CmdArg(string name, string def) =>
        Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith($"--{name}="))?[(name.Length + 3)..] ?? def;
    /// <summary>
    /// These names all read the same user argument as CmdArg.
    /// </summary>
    private static string TestArg(string name, string def) => CmdArg(name, def);
    private static string CloArgs(string name, string def) => CmdArg(name, def);
    private static string UserArg(string name, string def) => CmdArg(name, def);

    // --play=nome comeca a rotina Test<nome> (sem diferenca de maiusculas): cada parametro vem do
    // argumento do usuario de mesmo nome (--with=Bob, --mode=send), o "shot" do --snap=, senao do
    // padrao do proprio parametro (ou vazio/zero).
    private void StartPlay()
    {
        // Without --play nothing starts and nothing is logged.
        if (CmdArg("play", null) is not { } name) return;
        // The lookup ignores case and also finds private methods. Two overloads with the same name
        // make GetMethod throw AmbiguousMatchException.
        var m = GetType().GetMethod("Test" + name, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        if (m == null) { GD.PrintErr($"[teste] --play={name}: sem rotina Test{name}"); return; }
        // Each parameter is read from the argument with its own name, except "shot", which reads
        // --snap. A Vector2 takes items 0 and 1 of RoUi.Floats. Other types convert with the
        // invariant culture, so "1.5" needs a point. A missing argument uses the parameter's
        // default, then "" for strings, then the type's zero.
        var args = Array.ConvertAll(m.GetParameters(), p => CmdArg(p.Name == "shot" ? "snap" : p.Name, null) is { } v
            ? p.ParameterType == typeof(Vector2) ? (object)new Vector2(RoUi.At(RoUi.Floats(v), 0), RoUi.At(RoUi.Floats(v), 1))
                : Convert.ChangeType(v, p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)
            : p.HasDefaultValue ? p.DefaultValue : p.ParameterType == typeof(string) ? "" : Activator.CreateInstance(p.ParameterType));
        GD.Print($"[teste] --play={name}: {m.Name}({string.Join(", ", args)})");
        // The returned Task is not awaited, so StartPlay returns as soon as the routine reaches
        // its first await.
        m.Invoke(this, args);
    }

    // A opcao com valor: "--flag valor" (o argumento seguinte) ou "--flag=valor"; null sem ela.
    private static string Cmd(string[] args, string flag)
    {
        // The "--flag value" form wins. If the flag is the last argument, only the "--flag=value"
        // form can match; with neither form present, the result is null.
        int i = Array.IndexOf(args, flag);
        if (i >= 0 && i + 1 < args.Length) return args[i + 1];
        return Array.Find(args, a => a.StartsWith(flag + "="))?[(flag.Length + 1)..];
    }

    // ---- esperas ----

    private Task WaitSeconds(double s) => Wait(s);
    private Task WaitSec(double s) => Wait(s);
    private Task Idle(double s) => Wait(s);
    private Task Sleep(double s) => Wait(s);
    private Task Pause(double s) => Wait(s);
    private Task NextFrame() => TFrame();
    private double NowSec() => TNow();
    private Task<double> Until(Func<bool> cond, double max) => TUntil(cond, max);

    private async Task FrameWait(int frames)
    {
        // Zero or negative frames returns at once.
        for (int i = 0; i < frames; i++) await TFrame();
    }

    // O tempo pedido e depois o personagem livre (sem golpe, pose ou pulo), ate dois segundos.
    private async Task WaitIdle(double s)
    {
        await Wait(s);
        // The second wait is capped at two seconds, so it can return while the character is still
        // busy.
        await TUntil(() => _act.Free && !_airborne, 2);
    }

    // ---- o personagem, nos testes de animacao ----

    // A entrada sintetica do quadro: andar para frente ou nao, correndo ou nao.
    private void Frame(bool move, bool sprint)
    {
        // Forward is (0, 1) in the input vector.
        AutoInput = move ? new Vector2(0, 1) : Vector2.Zero;
        _testSprint = sprint;
    }

    private string PlayingAnim() => _me.Player.CurrentAnimation;
    private bool PlayerRunning() => _moving && !_airborne && PlayingAnim().Contains("Run");
    private bool PlayerPlanted() => !_moving && !_airborne && PlayingAnim().Contains("Stand");
    private bool Swinging() => _act.Active && _act.Act == AnimAct.Attack;
    private void Report(string name, bool good, string detail) => TReport("animflow", name, good, detail);

    // Entre um caso e outro: solta a entrada, espera pousar, parar e um respiro, para o
    // proximo caso nao herdar o golpe ou o pulo do anterior.
    private async Task TTidy()
    {
        Frame(false, false);
        // Order matters: land and be free, then stand still, then pause 0.3 s. Each wait has its
        // own cap, so a stuck case cannot block the next one for long.
        await TUntil(() => !_airborne && _act.Free, 2);
        await TUntil(PlayerPlanted, 1);
        await TWait(0.3);
    }

    // Um comando de chat, como o jogador digitaria (!job, !skills, !ready...).
    private void Say(string text) => _server.Send(new ChatIntent(text));

    // ---- fotos ----

    // A foto numerada na ordem, no caminho do --snap= (user://teste.png sem ele); a legenda vai no log.
    private void Shot(string caption)
    {
        // The counter is bumped before formatting, so the first photo is _01. Shoot shares the
        // counter, so both kinds form one sequence. Past 99 the number grows to three digits.
        string path = CmdArg("snap", "user://teste.png").Replace(".png", $"_{++_shotCount:00}.png");
        Error err = GetViewport().GetTexture().GetImage().SavePng(path);
        GD.Print($"[teste] foto {_shotCount:00} {caption}: {(err == Error.Ok ? path : err.ToString())}");
    }

    // A foto com nome, SHOT_NOME_NN.png: numerada porque o mesmo nome se repete num laco.
    private void Shoot(string shot, string tag)
    {
        string path = shot.Replace(".png", $"_{tag}_{++_shotCount:00}.png");
        Error err = GetViewport().GetTexture().GetImage().SavePng(path);
        GD.Print($"[teste] foto {tag}: {(err == Error.Ok ? path : err.ToString())}");
    }

    private void Shoot(string tag) => Shoot(CmdArg("snap", "user://teste.png"), tag);

    // O passo do roteiro do treino: a foto SNAP_PASSO.png.
    private void Step(string tag)
    {
        // There is no counter here, so repeating a step tag overwrites the earlier photo.
        string path = CmdArg("snap", "user://treino.png").Replace(".png", $"_{tag}.png");
        Error err = GetViewport().GetTexture().GetImage().SavePng(path);
        GD.Print($"[teste] treino: passo {tag}: {(err == Error.Ok ? path : err.ToString())}");
    }

    // A foto para comparar depois (Difference): salva em user://NOME.png e devolve a imagem.
    private Image Snap(string name)
    {
        Image image = GetViewport().GetTexture().GetImage();
        image.SavePng($"user://{name}.png");
        return image;
    }

    // Quanto duas fotos diferem: a media da diferenca de cor por pixel na area comum (0 iguais, 1 opostas).
    private static double Difference(Image a, Image b)
    {
        // Only the overlapping area is compared, and alpha is ignored. For example, red (1,0,0)
        // against black adds 1/3 for that pixel. With no overlap the result is 0.
        int w = Math.Min(a.GetWidth(), b.GetWidth()), h = Math.Min(a.GetHeight(), b.GetHeight());
        double sum = 0;
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                Color p = a.GetPixel(x, y), q = b.GetPixel(x, y);
                sum += (Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B)) / 3.0;
            }
        return w * h == 0 ? 0 : sum / ((double)w * h);
    }

    // Os sets de armas: o estado do set na hora, e a foto quando o teste tem --snap=.
    private void ShotIf(string caption)
    {
        // The shield reads "-" when the slot is empty. The set number is printed 1-based.
        string shield = World.Equipment.TryGetValue(World.ShieldSlot, out var s) ? s.name : "-";
        GD.Print($"[teste] sets: {caption}: SET {World.WeaponSet + 1}, arma {World.ActiveWeapon?.Type} ({World.ActiveWeapon?.Name}), escudo {shield}");
        // The photo is taken only when --snap is given with a value.
        if (CmdArg("snap", "") != "") Shot(caption);
    }

    // Recortes da foto: so a janela do chat, so a barra de atalhos.
    private void ShotChat(string tag) => ShotOf(_chatWin, "chat_" + tag);
    private void ShotBar(string tag) => ShotOf(_quick, "barra_" + tag);

    private void ShotOf(Control window, string tag)
    {
        Image screen = GetViewport().GetTexture().GetImage();
        Rect2 r = window.GetGlobalRect();
        // The rectangle is clamped to the screen so GetRegion stays inside the image. A window at
        // x = -20 that is 100 wide gives x = 0, w = 80; a window fully off screen gives zero size.
        int x = Math.Clamp((int)r.Position.X, 0, screen.GetWidth()), y = Math.Clamp((int)r.Position.Y, 0, screen.GetHeight());
        int w = Math.Clamp((int)r.End.X, x, screen.GetWidth()) - x, h = Math.Clamp((int)r.End.Y, y, screen.GetHeight()) - y;
        string path = CmdArg("snap", "user://teste.png").Replace(".png", $"_{tag}.png");
        Error err = screen.GetRegion(new Rect2I(x, y, w, h)).SavePng(path);
        GD.Print($"[teste] foto {tag}: {(err == Error.Ok ? path : err.ToString())}");
    }

    // A pagina do menu aberta: espera ela assentar e salva SNAP_NOME.png (user://menu.png sem --snap=).
    private async Task ShootScreens(string name)
    {
        // Waits half a second for the page to settle before the photo.
        await Wait(0.5);
        string path = CmdArg("snap", "user://menu.png").Replace(".png", $"_{name}.png");
        await SaveShot(path);
        GD.Print($"[teste] menu {name}: foto em {path}");
    }

    // ---- achar no mapa, ir ate la e mirar ----

    // A entidade pelo nome que aparece em cima dela.
    private EntityView View(string name) => World.Views.FirstOrDefault(v => v.DisplayName == name);
    private Node3D CharNamed(string name) => View(name)?.Character.Node;

    // O NPC pelo nome, entre os que se clicam.
    private Node3D Npc(string name) => GetTree().GetNodesInGroup("pickable").OfType<Node3D>().FirstOrDefault(n =>
        World.ViewOf(n) is { Kind: EntityKind.Npc } && n.GetMeta("display_name", "").AsString() == name);

    // Qualquer coisa do mapa pelo nome, ate o que nao se clica.
    private Node3D FindInMap(string name) => World.MapRoot.GetChildren().OfType<Node3D>()
        .FirstOrDefault(n => n.GetMeta("display_name", "").AsString() == name);

    // Vira a camera para a entidade, por tras do personagem: a foto pega ela e o golpe de acao mira nela.
    private void Aim(EntityView v)
    {
        // Only the horizontal feet offset counts, with height dropped. The map root's basis turns
        // it into world axes before the yaw is taken.
        Vector3 d = MapRoot.GlobalTransform.Basis * new Vector3(v.Character.FeetPos.X - _me.FeetPos.X, v.Character.FeetPos.Y - _me.FeetPos.Y, 0);
        _orbitYaw = Mathf.Atan2(-d.X, -d.Z);
    }

    private void AimAtMob(EntityView mob) => Aim(mob);

    // Anda ate o monstro, ate o alcance do golpe (dez segundos no maximo), e mira nele.
    private async Task ApproachMob(EntityView mob)
    {
        // Walking stops at reach, after ten seconds, or when the mob is freed or dead. AutoWalkTo
        // is reset every frame so it follows a mob that moves.
        float Gap() => new Vector2(mob.Character.FeetPos.X - _me.FeetPos.X, mob.Character.FeetPos.Y - _me.FeetPos.Y).Length();
        double end = TNow() + 10;
        while (TNow() < end && GodotObject.IsInstanceValid(mob) && mob.Alive && Gap() > AttackReach(mob))
        {
            AutoWalkTo = mob.Character.FeetPos;
            await TFrame();
        }
        // AutoWalkTo is cleared on every exit so the character does not keep walking after the
        // test.
        AutoWalkTo = null;
        if (GodotObject.IsInstanceValid(mob)) Aim(mob);
        await TWait(0.2);
    }

    // O warp de depuracao ao ponto (x, y) do mapa, virado para face graus, com a camera de frente.
    private async Task WarpAndFront(float x, float y, float face)
    {
        // The height is always 300. These timers ignore the time scale, so the 2.5 s and 0.8 s
        // waits are real time.
        Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, x, y, 300f);
        await ToSignal(GetTree().CreateTimer(2.5, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
        _yaw = Mathf.DegToRad(face);
        Character.Basis = new Basis(Vector3.Back, _yaw);
        TestFrontView();
        _orbitYaw += Mathf.Pi;
        await ToSignal(GetTree().CreateTimer(0.8, ignoreTimeScale: true), SceneTreeTimer.SignalName.Timeout);
    }

    // Vai ao ponto (warp de depuracao) e clica no NPC pelo nome, como o clique no mundo;
    // espera a conversa ou o quadro de pedidos abrir.
    private async Task ClickNpc(string name, float x, float y, float z)
    {
        // FindInMap also finds NPCs that cannot be clicked. The wait polls 50 × 0.1 s, up to five
        // seconds, for the talk box or the request list, then adds half a second.
        Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, x, y, z);
        await Wait(2.5);
        if (FindInMap(name) is not { } npc) { GD.Print($"[teste] {name} nao esta no mapa"); return; }
        TalkTo(npc);
        for (int i = 0; i < 50 && !_npcBox.Visible && !_reqList.Visible; i++) await Wait(0.1);
        await Wait(0.5);
    }

    // ---- a caca (TestHunt) ----

    // O acampamento da caca: o centro dos monstros vivos a vista (em UE; sem nenhum, onde o
    // personagem esta) e o raio dele, o mesmo da coleta automatica.
    private (float RangeWu, Vector3 SpawnUe) CampSpot
    {
        get
        {
            // Recomputed on every read. The range is always 3000. The centre is the plain average
            // of the live mobs' feet.
            List<Vector3> mobs = World.Views.Where(v => v.Alive && v.Kind == EntityKind.Mob).Select(v => v.Character.FeetPos).ToList();
            return (3000f, mobs.Count == 0 ? _me.FeetPos : mobs.Aggregate(Vector3.Zero, (a, b) => a + b) / mobs.Count);
        }
    }

    // Um ponto ao acaso na metade de dentro do acampamento, em volta do centro.
    private Vector3 RoamPick(Vector3 spawnUe)
    {
        // The radius is uniform over [0, 1500), not over the area, so picks gather toward the
        // centre. Height is kept from the centre.
        float angle = Random.Shared.NextSingle() * Mathf.Tau, r = Random.Shared.NextSingle() * CampSpot.RangeWu / 2;
        return spawnUe + new Vector3(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r, 0);
    }

    // O caminho da caca em passos retos de um segundo de corrida: cada passo vira um WalkTo e o
    // personagem manda a posicao a cada um; Reset esquece o que sobrou do caminho anterior.
    private sealed class CampPath
    {
        public static readonly CampPath Shared = new();
        private readonly Queue<Vector3> _steps = new();

        public void Reset() => _steps.Clear();

        public IEnumerable<Vector3> RemainingSteps(Vector3 from, Vector3 to)
        {
            // A path is built only when the queue is empty. Leftover steps are returned first
            // whatever from and to are, which is why Reset must run before a new route.
            if (_steps.Count == 0)
            {
                // One step per BaseRunSpeed of distance, at least one. A distance of 2.5 ×
                // BaseRunSpeed gives n = 3, with points at 1/3, 2/3 and the end.
                int n = Math.Max(1, Mathf.CeilToInt(from.DistanceTo(to) / BaseRunSpeed));
                for (int i = 1; i <= n; i++) _steps.Enqueue(from.Lerp(to, (float)i / n));
            }
            while (_steps.Count > 0) yield return _steps.Dequeue();
        }
    }

    // O teste da barra de atalhos: o PlayMode que ele dirige (mode) e o caminho da foto.
    private sealed partial class QuickBarCheck
    {
        public PlayMode mode;
        public string shot;
    }
}
