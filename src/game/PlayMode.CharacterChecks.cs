/*
 * Scripted in-game checks drive the player character, camera and UI through fixed scenarios, and
 * report results through GD.Print lines or PNG screenshots of the viewport. Most are async void,
 * so the caller does not wait for them: each step awaits a SceneTree timer or the next
 * ProcessFrame before going on. They act through the same routes normal play uses: intents sent
 * with _server.Send, PlayMode's automatic input fields (AutoInput, AutoWalkTo, AutoDive),
 * targeting and the camera orbit fields. They then read back shared state such as _airborne,
 * World.OwnHp and _corrections. Several take a baseline of _corrections at the start and print
 * only the difference, and some quit the tree after their last shot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Godot;
using RO2;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    // teste: clica num NPC pelo nome e percorre as páginas dele — m o primeiro botão,
    // p a próxima página, c escolhe o primeiro item da lista e s reabre o diálogo
    public async void TestNpcTalk(string steps)
    {
        // Every node in the "pickable" group is checked, and TalkTo is called for each NPC view
        // whose display_name meta equals TestNpcName.
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(node as Node3D);
            if (v != null && v.Kind == EntityKind.Npc
                && v.Character.Node.GetMeta("display_name", "").AsString() == TestNpcName)
                TalkTo(v.Character.Node);
        }
        // espera o texto do NPC chegar depois do clique
        for (int w = 0; w < 150 && _npcPages.Length == 0; w++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        // The wait above polls every 0.1 s for at most 150 rounds, about 15 s, and the steps still
        // run if no page arrived. Each step character first waits 0.5 s so the previous action's
        // reply can land, and unknown characters only spend that delay; "mpc" presses the first
        // button, turns a page, then picks the first choice.
        foreach (char s in steps)
        {
            await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
            // 's' replays OnNpcDialog with the last sender and the current button list, so it
            // reopens the same NPC's menu.
            if (s == 'm') PickNpcButton(0);
            else if (s == 'p') ShowNpcPage(_npcPage + 1);
            else if (s == 'c') PickNpcChoice(0);
            else if (s == 's')
                OnNpcDialog(_npcDialogFrom, 955, _npcMenu, "");
        }
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        // The page is printed 1-based, so _npcPage 0 with three pages shows "pagina 1/3".
        GD.Print($"[teste] npc: pagina {_npcPage + 1}/{_npcPages.Length}, botoes {string.Join(",", _npcMenu)}, texto: {_npcText.Text}");
    }

    // teste: usa o item e depois abre o mapa do mundo
    public async void TestLearnMap(int item)
    {
        // The item is used through a server intent, and the 0.5 s wait gives the reply time to
        // arrive before the world map opens.
        _server.Send(new UseItemIntent(item));
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        TestWorldMap();
    }

    // espera o botão 3 aparecer no diálogo, aperta e espera as opções chegarem
    private async Task WaitNpcOptions()
    {
        // Options are cleared first so that the last wait ends only on options received after this
        // call, not on ones left from an earlier dialog.
        _npcOptions = System.Array.Empty<NpcOption>();
        // Each wait polls every 0.1 s for at most 150 rounds, about 15 s. On timeout the method
        // just returns, so callers must check _npcOptions themselves.
        for (int w = 0; w < 150 && !System.Array.Exists(_npcMenu, b => b == MenuQuests); w++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        // The button is pressed by its position in _npcMenu; if MenuQuests sits at index 2,
        // PickNpcButton(2) is called.
        if (System.Array.Exists(_npcMenu, b => b == MenuQuests))
            PickNpcButton(System.Array.IndexOf(_npcMenu, MenuQuests));
        // as opções podem chegar depois: o teste espera elas caírem
        for (int w = 0; w < 150 && _npcOptions.Length == 0; w++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
    }

    // abre a janela dos emotes e usa um deles
    public void TestEmote()
    {
        // The emote window is made visible before the skill is used, so its state shows while the
        // emote plays.
        _emoteWin.Visible = true;
        UseSkill(5001);
    }

    // teste do pulo: parado, dois correndo e um parado soltando para trás
    public async void TestJump()
    {
        // Baseline for the server correction counter; only the growth during the test is printed.
        int before = _corrections;
        float peak = 0f;
        // The arc is the ballistic flight time 2·JumpSpeed/Gravity, rise plus fall under constant
        // gravity.
        GD.Print($"[teste] pulo: duracao Jump01 = {_me.AnimLength(AnimJump):0.00} s, " +
                 $"Land01 = {_me.AnimLength(AnimLand):0.00} s, FallDown01 = {_me.AnimLength(AnimFall):0.00} s, " +
                 $"arco = {2f * JumpSpeed / Gravity:0.00} s");
        var flights = new System.Collections.Generic.List<string>();
        // Four jumps: rep 0 with whatever input is already set, rep 1 starts running forward and
        // waits 0.3 s to get moving, rep 2 still runs, and rep 3 takes off with zero input.
        for (int rep = 0; rep < 4; rep++)
        {
            if (rep == 1) { AutoInput = new Vector2(0, 1); await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout); }
            if (rep == 3) AutoInput = Vector2.Zero;        // pulo parado
            float ground = _me.FeetPos.Z;
            Vector3 from = _me.FeetPos;
            Jump();
            // Backward input is set right after Jump, so only the airborne part of the last jump
            // sees it; it is cleared again at the end of that rep.
            if (rep == 3) AutoInput = new Vector2(0, -1);  // e aí soltando para trás
            float flown = 0f;
            // Each jump is watched for 1.3 s of process time, one awaited frame per iteration.
            for (float t = 0f; t < 1.3f; t += (float)GetProcessDeltaTime())
            {
                // peak is the largest rise over all four jumps, each measured from that jump's own
                // takeoff Z.
                peak = Mathf.Max(peak, _me.FeetPos.Z - ground);
                // flown only updates while airborne, so it keeps the XY distance from takeoff at
                // the last airborne frame and ignores any slide after landing.
                if (_airborne) flown = new Vector2(_me.FeetPos.X - from.X, _me.FeetPos.Y - from.Y).Length();
                await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            }
            flights.Add(flown.ToString("0"));
            if (rep == 3) AutoInput = Vector2.Zero;
        }
        AutoInput = Vector2.Zero;
        // The half-second pause lets the last landing settle before _airborne is printed; the
        // expected running distance is RunSpeed times the arc time.
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        // distância do pulo parado, correndo e soltando/voltando
        GD.Print($"[teste] pulo: altura maxima = {peak:0} (esperado ~206), distancia no ar = {string.Join(" ", flights)} " +
                 $"(parado ~0, correndo ~{2f * RunSpeed * JumpSpeed / Gravity:0}, o ultimo soltando/voltando quase o mesmo), " +
                 $"no ar = {_airborne}, correcoes do servidor = {_corrections - before}");
    }

    /// <summary>
    /// The test finds nearby living mobs in the sea, logs their depth and movement, then targets
    /// the nearest one and logs the fight once a second, with screenshots along the way.
    /// </summary>
    public async void TestSeaFight()
    {
        string snap = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap="))?["--snap=".Length..]
                      ?? "user://seafight.png";
        await ToSignal(GetTree().CreateTimer(10), SceneTreeTimer.SignalName.Timeout);
        // At most six living mobs are taken, nearest first; fewer if fewer exist.
        var near = World.Views.Where(v => v.Kind == EntityKind.Mob && v.Alive)
                      .OrderBy(v => v.Character.FeetPos.DistanceTo(_me.FeetPos)).Take(6).ToList();
        GD.Print($"[teste] mar luta: eu em {_me.FeetPos.Round()} nadando {_swimming} fundura {SeaBed(_me.FeetPos):0}; {near.Count} monstros perto");
        foreach (var v in near)
            GD.Print($"[teste] mar monstro {v.Id} {v.DisplayName}: em {v.Character.FeetPos.Round()}, a {v.Character.FeetPos.DistanceTo(_me.FeetPos):0}, fundura {SeaBed(v.Character.FeetPos):0}, vida {v.Hp}/{v.MaxHp}");
        // confere se algum deles está andando
        var first = near.ToDictionary(v => v.Id, v => v.Character.FeetPos);
        // All three dictionaries are keyed by view Id, and ToDictionary throws if two of the
        // chosen views share an Id.
        var maxStep = near.ToDictionary(v => v.Id, _ => 0f);
        var last = new Dictionary<int, Vector3>(first);
        // Twelve samples 0.5 s apart cover 6 s; maxStep keeps the largest move between two
        // consecutive samples.
        for (int i = 0; i < 12; i++)
        {
            await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
            // Views freed in the meantime are skipped, so their entries keep the last position
            // seen.
            foreach (var v in near.Where(v => GodotObject.IsInstanceValid(v)))
            {
                var now = v.Character.FeetPos;
                maxStep[v.Id] = Mathf.Max(maxStep[v.Id], now.DistanceTo(last[v.Id]));
                last[v.Id] = now;
            }
        }
        foreach (var v in near.Where(v => GodotObject.IsInstanceValid(v)))
            GD.Print($"[teste] mar movimento {v.DisplayName} {v.Id}: andou {first[v.Id].DistanceTo(last[v.Id]):0} (z {first[v.Id].Z:0} -> {last[v.Id].Z:0}), maior passo em 0,5 s {maxStep[v.Id]:0}, fundura agora {SeaBed(last[v.Id]):0}");
        ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(snap.Replace(".png", "_monstros.png"));
        // Because near is sorted by distance, this is the closest mob still valid and alive.
        var target = near.FirstOrDefault(v => GodotObject.IsInstanceValid(v) && v.Alive);
        if (target == null) { GD.Print("[teste] mar luta: nenhum monstro"); return; }
        int before = _corrections;
        int hp0 = target.Hp;
        SetTarget(target.Character.Node);
        _talkTo = true;
        int shots = 0;
        // The fight is followed for at most 75 one-second ticks.
        for (float t = 0f; t < 75f; t += 1f)
        {
            await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
            // A freed target view ends the loop before any of its fields are read.
            if (!GodotObject.IsInstanceValid(target)) break;
            GD.Print($"[teste] mar luta {t:0}s: alvo vida {target.Hp}/{target.MaxHp} vivo {target.Alive}, " +
                     $"distancia {target.Character.FeetPos.DistanceTo(_me.FeetPos):0}, alvo fundura {SeaBed(target.Character.FeetPos):0}, " +
                     $"eu fundura {SeaBed(_me.FeetPos):0} nadando {_swimming}, minha vida {World.OwnHp}, anim {_me.Player.CurrentAnimation}, cabeca {_headLook?.Influence ?? 0:0.0}, " +
                     $"correcoes {_corrections - before}");
            // t grows in whole steps from 0, so it equals 3, 10 and 20 exactly and writes _luta0,
            // _luta1 and _luta2.
            if (t is 3 or 10 or 20 && shots < 3)
                ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(snap.Replace(".png", $"_luta{shots++}.png"));
            // The loop stops when either the target or the player dies.
            if (!target.Alive || World.OwnHp <= 0) break;
            // If the target changed during the fight, it is set again along with _talkTo.
            if (_target != target.Character.Node) { SetTarget(target.Character.Node); _talkTo = true; }
        }
        ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(snap.Replace(".png", "_fim.png"));
        // A target freed by the end is printed with hp -1 and counted as dead.
        GD.Print($"[teste] mar luta fim: {target.DisplayName} vida {hp0} -> {(GodotObject.IsInstanceValid(target) ? target.Hp : -1)}, morreu {(GodotObject.IsInstanceValid(target) ? !target.Alive : true)}, " +
                 $"minha vida {World.OwnHp}, correcoes do servidor {_corrections - before}");
    }


    /// <summary>
    /// The test moves the camera and dives step by step to photograph the sea from the surface, the
    /// horizon, under water and the bottom.
    /// </summary>
    public async void TestSeaView()
    {
        string snap = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap="))?["--snap=".Length..]
                      ?? "user://sea.png";
        await ToSignal(GetTree().CreateTimer(10), SceneTreeTimer.SignalName.Timeout);
        // Setting distance and its goal together leaves no other goal for the camera to move
        // toward.
        _distanceGoal = _distance = 9;
        _orbitPitch = -0.45f;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        // The local helper turns a suffix into a file beside the snap path, e.g. "cima" gives
        // sea_cima.png.
        void Snap(string suf) => ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(snap.Replace(".png", "_" + suf + ".png"));
        Snap("tona");
        _orbitPitch = -0.12f;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        Snap("horizonte");
        AutoDive = -1;                                   // vai afundando
        await ToSignal(GetTree().CreateTimer(1.2), SceneTreeTimer.SignalName.Timeout);
        AutoDive = 0;                                    // para e olha em volta
        _orbitPitch = -0.3f;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        Snap("embaixo");
        _orbitPitch = 0.45f;                             // olha para cima
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        Snap("cima");
        AutoDive = -1;                                   // afunda de novo
        // The second dive lasts 4 s so the last shot comes from deeper water.
        await ToSignal(GetTree().CreateTimer(4), SceneTreeTimer.SignalName.Timeout);
        AutoDive = 0;
        _orbitPitch = -0.25f;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        Snap("fundo");
        // The method returns with AutoDive still 1, so the rise continues after it ends.
        AutoDive = 1;                                   // e volta do fundo para a superfície
    }

    /// <summary>
    /// toward is an XY offset from the current feet position; the player walks that way and should
    /// fall.
    /// </summary>
    public async void TestFall(Vector2 toward)
    {
        int before = _corrections;
        int hp = World.OwnHp;
        float startZ = _me.FeetPos.Z;
        float lowest = startZ;
        // o maior passo dos pés e da câmera num quadro mostra se houve teleporte
        float maxStep = 0f, maxCamStep = 0f;
        // The camera is tracked on its Y axis, the feet on Z.
        float lastZ = startZ, lastCam = Camera.GlobalPosition.Y;
        bool fell = false;
        // The walk target is placed at Z 0.
        WalkTo(new Vector3(_me.FeetPos.X + toward.X, _me.FeetPos.Y + toward.Y, 0));
        // Sampling goes frame by frame for at most 8 s.
        for (float t = 0f; t < 8f; t += (float)GetProcessDeltaTime())
        {
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            float z = _me.FeetPos.Z;
            maxStep = Mathf.Max(maxStep, Mathf.Abs(z - lastZ));
            // The camera step is scaled by 50, unlike the raw feet step above.
            maxCamStep = Mathf.Max(maxCamStep, Mathf.Abs(Camera.GlobalPosition.Y - lastCam) * 50f);
            lastZ = z; lastCam = Camera.GlobalPosition.Y;
            lowest = Mathf.Min(lowest, z);
            // fell latches once the player has been airborne, so the exit below needs a landing
            // after a real fall.
            fell |= _airborne;
            // qualquer queda de mais de 500 serve
            if (fell && !_airborne && startZ - z > 500f) break;
        }
        // Clearing AutoWalkTo stops the walk whether or not the loop broke early.
        AutoWalkTo = null;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        // The drop is read after a one-second settle, so it includes any movement after landing.
        GD.Print($"[teste] queda: caiu {startZ - _me.FeetPos.Z:0} (de {startZ:0} a {_me.FeetPos.Z:0}), vida {hp} -> {World.OwnHp}, " +
                 $"maior salto num quadro = {maxStep:0} (sem teleporte), maior passo da camera = {maxCamStep:0}, " +
                 $"correcoes do servidor = {_corrections - before}");
    }

    public async void TestEscape()
    {
        int before = _corrections;
        float bottom = _me.FeetPos.Z;
        Vector3 start = _me.FeetPos;
        // anda em oito direções e pula até sair do buraco
        for (int i = 0; i < 16 && _me.FeetPos.Z < bottom + 100f; i++)
        {
            // Direction i is Right rotated by i eighths of a turn, 600 units long; i=2 gives (0,
            // 600). Rounds 8 to 15 repeat the same eight directions.
            var dir = Vector2.Right.Rotated(i * Mathf.Tau / 8) * 600f;
            WalkTo(new Vector3(_me.FeetPos.X + dir.X, _me.FeetPos.Y + dir.Y, 0));
            await ToSignal(GetTree().CreateTimer(0.7), SceneTreeTimer.SignalName.Timeout);
            Jump();
            await ToSignal(GetTree().CreateTimer(1.2), SceneTreeTimer.SignalName.Timeout);
            // The walk goal is dropped before the next try, so each try starts from rest.
            AutoWalkTo = null;
            // i*45 keeps growing in the second round, so i=9 prints 405.
            GD.Print($"[teste] saida: direcao {i * 45}, pe em {_me.FeetPos:F0}");
        }
        // "saiu" means the feet rose at least 100 above the starting bottom; otherwise "PRESO".
        GD.Print($"[teste] saida: {(_me.FeetPos.Z >= bottom + 100f ? "saiu" : "PRESO")}, de {start:F0} a {_me.FeetPos:F0}, " +
                 $"correcoes do servidor = {_corrections - before}");
    }

    /// <summary>
    /// The test runs forward for 4 s, saves the screen to shot and quits.
    /// </summary>
    public async void TestRunFace(string shot)
    {
        AutoInput = new Vector2(0, 1);
        await ToSignal(GetTree().CreateTimer(4), SceneTreeTimer.SignalName.Timeout);
        ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(shot);
        GetTree().Quit();
    }

    public async void TestAskCount(string shot)
    {
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        // The count prompt uses a maximum of 3 and an empty callback, so only its look is
        // captured.
        AskCount(Loc.F("How many will you sell? (1-{0})", 3), 3, _ => { });
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        ((Texture2D)GetViewport().GetTexture()).GetImage().SavePng(shot);
        GetTree().Quit();
    }

    public async void TestWeapon(int slot, bool attack)
    {
        // The slot is selected on the server, and 0.3 s passes before optional auto-targeting.
        _server.Send(new SelectWeaponIntent(slot));
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        if (attack) AutoTarget(true);
        _equip.Visible = true;
        // If the equipment window has no "equip_weapon" tab, the ?. skips the selection.
        _equip.Get<UiTab>("equip_weapon")?.Select(1);
    }

    // como a espada sai da bainha para a mão (NM_S_SST_NsCmn01)
    public async void TestSwordStickDraw()
    {
        _server.Send(new SelectWeaponIntent(2));
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        TestFrontView();
        // Without that animation the test stops after the front view is set.
        if (!_me.HasAnim("NM_S_SST_NsCmn01")) { GD.PrintErr("[teste] sem a animacao NM_S_SST_NsCmn01"); return; }
        _me.Player.Play("NM_S_SST_NsCmn01", 0.1);
        // Seek with update true applies frame 0 at once, so the first read shows the starting
        // bone.
        _me.Player.Seek(0, true);
        float len = _me.AnimLength("NM_S_SST_NsCmn01");
        // The scripted action runs for the animation's length.
        _act.Begin(AnimAct.Scripted, len); // feito à mão, não UseSkill
        // If no "Weapon" attachment exists, weapon is null and the loop below never runs.
        var weapon = _me.Node.Get("skeleton").As<Skeleton3D>().GetNodeOrNull<BoneAttachment3D>("Weapon");
        string last = "";
        for (float t = 0f; t < len && weapon != null; t += (float)GetProcessDeltaTime())
        {
            // registra cada troca do osso da arma durante a animação
            string now = $"{weapon.GetMeta("alias", "")} ({weapon.BoneName})";
            // The time is printed as a fraction of the length; t=0.3 with len=1.2 prints 0.25.
            if (now != last) GD.Print($"[teste] {t / len:0.00} da animacao: arma em {now}");
            last = now;
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
        }
    }

    // usa os itens, escolhe a arma, liga a postura da habilidade e registra as animações
    public async void TestStance(int slot, int skill)
    {
        // The loop runs over a copy of the inventory keys, so any changes to the inventory during
        // it don't touch the enumeration.
        foreach (int item in new System.Collections.Generic.List<int>(World.Inventory.Keys)) UseItem(item);
        _server.Send(new SelectWeaponIntent(slot));
        await ToSignal(GetTree().CreateTimer(1.2), SceneTreeTimer.SignalName.Timeout);
        UseSkill(skill);
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        // The toast is printed to explain a skill that didn't take effect.
        GD.Print($"[teste] postura {World.OwnStance}, prefixo \"{StancePrefix}\", armas {World.Weapons.Length} ativa {World.ActiveWeaponSlot}, " +
                 $"sabe {System.Array.Exists(World.Skills, s => s.Skill == skill)}, ultimo aviso {_lastToast}");
        AutoTarget(true);
        var skel = _me.Node.Get("skeleton").As<Skeleton3D>();
        var weapon = skel.GetNodeOrNull<BoneAttachment3D>("Weapon");
        string last = "";
        // About 120 samples 0.05 s apart over 6 s, printing only when the animation or weapon
        // alias changes.
        for (float t = 0f; t < 6f; t += 0.05f)
        {
            // A missing weapon attachment leaves the alias part blank.
            string now = $"{_me.Player.CurrentAnimation} / arma em {weapon?.GetMeta("alias", "")}";
            if (now != last) GD.Print($"[teste] {t:0.00} s: {now}");
            last = now;
            await ToSignal(GetTree().CreateTimer(0.05), SceneTreeTimer.SignalName.Timeout);
        }
        UseSkill(skill); // usar de novo desliga o modo
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        // The weapon alias is printed again so the stance change is visible on the bone.
        GD.Print($"[teste] desligou: postura {World.OwnStance}, arma em {weapon?.GetMeta("alias", "")}");
    }

    // os dois sets de armas: equipa um escudo em cada e troca entre eles
    public async void TestWeaponSet(int shieldA, int shieldB)
    {
        // Each step waits for idle before its screenshot, so every picture shows a settled state.
        UseItem(shieldA);
        await WaitIdle(1.2);
        ShotIf("SET 1 com escudo A");
        SwapWeaponSet();
        await WaitIdle(1.2);
        ShotIf("trocou para o SET 2");
        // Slot 3 is selected in set 2 before shield B is used.
        _server.Send(new SelectWeaponIntent(3));
        UseItem(shieldB);
        await WaitIdle(1.2);
        ShotIf("SET 2 com flinte e escudo B");
        SwapWeaponSet();
        await WaitIdle(1.2);
        ShotIf("voltou ao SET 1");
    }

    // o retrato do personagem na janela do equipamento
    public void TestPortrait(float spin)
    {
        _equip.Visible = true;
        // _portraitSpin is set while the equipment window is open so the portrait turns at that
        // rate.
        _portraitSpin = spin;
    }

    public async void TestSystemMenu()
    {
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        // The target is cleared before OnEscape, then the first screenshots are taken.
        SetTarget(null);
        OnEscape();
        await ShootScreens("system");
        // clica no Audio pelo caminho real do mouse e tira uma foto de cada página
        var at = _systemMenu.Get<Control>("button_view_audio").GetGlobalTransformWithCanvas() * new Vector2(100, 15);
        // A move, then a press and a release 0.2 s apart, go through Input like a real mouse, so
        // hover and click handling run as in play.
        Input.ParseInputEvent(new InputEventMouseMotion { Position = at, GlobalPosition = at });
        await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);
        foreach (bool pressed in new[] { true, false })
        {
            Input.ParseInputEvent(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = pressed, Position = at, GlobalPosition = at });
            await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);
        }
        GD.Print($"[teste] menu: audio aberto {_optAudio.Visible}; efeitos do mapa ativos " +
                 $"{WayBeacons} de {_mapFx.Listed}, personagem em {_me.FeetPos:F0}");
        // os efeitos do mapa perto do primeiro ponto
        _mapFx.Tick(_mapFx.FirstAt, 1f);
        GD.Print($"[teste] efeitos perto do primeiro: {_mapFx.Active}; mapa {World.MapRoot?.Name}");
        await ShootScreens("audio");
        // Each options page is hidden before the next opens, so every screenshot shows one page.
        _optAudio.Visible = false;
        OpenOptions(_optVideo);
        await ShootScreens("video");
        _optVideo.Visible = false;
        OpenOptions(_optGame);
        await ShootScreens("game");
        _optGame.Visible = false;
        OpenKeyConfig();
        await ShootScreens("keys");
        // The tree quits after the key configuration shot.
        GetTree().Quit();
    }

    // o retrato do personagem: compara a foto parada com a correndo, com dano e depois
    public async void TestStillFace()
    {
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        // Four snapshots taken still, running, just after a hit and two seconds later are each
        // compared with the still one.
        var still = Snap("still");
        Vector3 from = _me.Node.Position;
        AutoInput = new Vector2(0, 1);
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        var running = Snap("running");
        GD.Print($"[teste] correu {from.DistanceTo(_me.Node.Position):F0}, animacao {_me.Player.CurrentAnimation}");
        AutoInput = Vector2.Zero;
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        // o servidor local aplica um golpe no personagem
        ((GodotObject)Server).Call("DebugHitPlayer", 10);
        await ToSignal(GetTree().CreateTimer(0.15), SceneTreeTimer.SignalName.Timeout);
        var hurt = Snap("hurt");
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        var after = Snap("after");
        GD.Print($"[teste] retrato: correndo {Difference(still, running):F4}, dano {Difference(still, hurt):F4}, " +
                 $"depois {Difference(still, after):F4} ({ProjectSettings.GlobalizePath("user://")})");
        GetTree().Quit();
    }

    // pausa cada animação no ponto pedido e tira a foto
    public async void TestAnims(string shot, string names, float at, string weapon = "", float view = 0f, float dist = 2.2f)
    {
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        // weapon must be "alias,type" with an integer type; "x,3" loads alias x with type 3, and
        // any other string leaves the current weapon.
        if (weapon.Split(',') is { Length: 2 } w && int.TryParse(w[1], out int t))
        {
            GearView.Weapon(_me, World.Loader, (RO2.Net.WeaponType)t, w[0]);
            _me.WeaponBone(GearView.WeaponAlias((RO2.Net.WeaponType)t));
            GearView.ShowWeapon(_me, true);
            _combatMode = true;
        }
        TestFrontView();
        _distance = _distanceGoal = dist;
        // view in degrees is added to the front view's yaw.
        _orbitYaw += Mathf.DegToRad(view); // 0 de frente, 180 pelas costas
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);
        // Empty names are dropped, so "a,,b" gives a and b.
        foreach (string n in names.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
        {
            AnimationPlayer player = _me.Player;
            if (!player.HasAnimation(n)) { GD.Print($"[teste] anims: {n} nao existe neste personagem"); continue; }
            _act.Begin(AnimAct.Scripted, 99f); // o auto-revert não interrompe a anim
            player.Play(n, -1, 1, false);
            // at is a fraction of the length; at 0.5 on a 1.2 s animation seeks to 0.6 s before
            // pausing.
            player.Seek(player.GetAnimation(n).Length * at, true);
            player.Pause();
            // The 0.3 s wait gives the paused pose time to be drawn before the viewport is read.
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] anims: {n} ({player.GetAnimation(n).Length:0.00} s)");
            var img = ((Texture2D)GetViewport().GetTexture()).GetImage();
            // Each animation gets its own file, with its name added before ".png".
            img.SavePng(shot.Replace(".png", $"_{n}.png"));
        }
        // Clearing the scripted action after the last pose gives control back to normal animation.
        _act.Clear();
    }

    // põe a câmera de frente para o personagem
    public void TestFrontView()
    {
        // Half a turn past the character's heading puts the camera in front of its face.
        _orbitYaw = GodotHeading() + Mathf.Pi;
        _orbitPitch = 0.25f;
        // Distance and goal are set together, so no other goal is left.
        _distance = _distanceGoal = 3.2f;
    }

    /// <summary>
    /// The text goes to the server unchanged as a chat intent.
    /// </summary>
    public void TestChat(string text) => _server.Send(new ChatIntent(text));
}
