using Godot;
using RO2.Net;
using RO2.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RO2;

public partial class PlayMode : Node
{
    /////////////////// testes de animação ///////////////////
    // Leves e claro conforme o NEW_MOVEMENT.md §11: ficam parados e do lado, sem
    // reaproveitar a aba do jogo, e testam a fórmula da animação (sem servidor). A
    // leitura de frame por frame é sempre policiada com o animador de verdade.

    public async void TestActionView(string shot)
    {
        _tFails = 0;
        // com tempo de sobra: entre uma foto e outra a cabeca de outro teste anda em
        // linha reta e cruza o cenario, depois dele (pular na caixa do Sair/Fechar)
        await TWait(3);
        // 1. mouse preso, cursor invisivel, mira grande e no centro
        string n = "1 mouse preso";
        TReport("view", n, _actionCaptured && _crosshair is { Visible: true },
            $"preso={_actionCaptured}, mira={_crosshair?.Visible} (modo do mouse real no teste: {Input.MouseMode})");
        // 2. o mouse gira a camera, sem largar o mouse
        float yaw = _orbitYaw, pitch = _orbitPitch;
        ActionMouse(new InputEventMouseMotion { ScreenRelative = new Vector2(120, 40), Relative = new Vector2(120, 40) });
        TReport("view", "2 mouse gira a camera", !Mathf.IsEqualApprox(yaw, _orbitYaw) && !Mathf.IsEqualApprox(pitch, _orbitPitch),
            $"yaw {yaw:0.00} -> {_orbitYaw:0.00}, pitch {pitch:0.00} -> {_orbitPitch:0.00}");
        _orbitYaw = yaw;
        _orbitPitch = pitch;
        // 3. janela aberta solta o mouse e fechada prende de novo, uma por uma
        foreach (var (name, open, shut) in new (string, Action, Action)[]
        {
            ("inventario", ToggleInventory, ToggleInventory),
            ("menu do sistema (Esc)", () => _systemMenu.Visible = true, () => _systemMenu.Visible = false),
            ("opcoes", () => _optGame.Visible = true, () => _optGame.Visible = false),
        })
        {
            open();
            await TWait(0.2);
            bool released = !_actionCaptured && _crosshair is { Visible: false };
            shut();
            await TWait(0.2);
            TReport("view", "3 janela " + name, released && _actionCaptured,
                $"solto com ela aberta={released}, preso de novo ao fechar={_actionCaptured}");
        }
        // 4. modo foto esconde tudo e a foto sai sem isso
        TogglePhotoMode();
        await TFrame();
        bool hidden = !_uiLayer.Visible && (Camera.CullMask & EntityView.OverlayLayer) == 0 && _crosshair?.GetParent() is CanvasLayer { Visible: false };
        if (shot != "") await SaveShot(shot.Replace(".png", "_photo.png"));
        TogglePhotoMode();
        await TFrame();
        bool back = _uiLayer.Visible && (Camera.CullMask & EntityView.OverlayLayer) != 0 && _crosshair?.GetParent() is CanvasLayer { Visible: true };
        TReport("view", "modo foto", hidden && back, $"escondeu tudo={hidden}, voltou tudo={back}");
        // 5. PrintScreen grava em prints/
        LastShotPath = "";
        Screenshot();
        await TUntil(() => LastShotPath != "", 3);
        bool printed = LastShotPath != "" && FileAccess.FileExists(LastShotPath);
        TReport("view", "PrintScreen", printed && LastShotPath.Replace('\\', '/').Contains("/prints/"), "salva em " + LastShotPath);
        if (shot != "") await SaveShot(shot.Replace(".png", "_chat.png"));
        GD.Print($"[teste] view fim: {_tFails} falha(s)");
    }

    // Aviso repetido seguido vira um so (com a quantidade); um diferente sai depois
    // dele, e a pilha nunca passa do tanto que cabe na tela.
    public async void TestToasts(string shot)
    {
        await TWait(3);
        for (int i = 0; i < 5; i++) Toast(Loc.T("You have no stance skill."));
        await TFrame();
        GD.Print($"[teste] avisos: 5 iguais -> {_toasts.GetChildCount()} linha(s): {ToastText()}");
        if (shot != "") await SaveShot(shot.Replace(".png", "_repetido.png"));

        Toast("B"); Toast("C"); Toast("D");
        await TFrame();
        GD.Print($"[teste] avisos: mais 3 diferentes -> {_toasts.GetChildCount()} linha(s): {ToastText()}");

        await TWait(4.3);
        GD.Print($"[teste] avisos: depois do tempo -> {_toasts.GetChildCount()} linha(s)");
    }

    // O checkbox da opcao, o jeito de mexer nela continuar bom, e o efeito do liga/desliga.
    public async void TestActionToggle(string shot)
    {
        _tFails = 0;
        await TWait(3);
        bool before = GameSettings.Current.ActionControls;
        _optGame.Visible = true;
        FillOptions();
        await TWait(0.5);                              // tranca a janela na posicao dela
        if (shot != "") await SaveShot(shot);
        var box = _optGame.Get<BaseButton>("action_controls");
        TReport("toggle", "opcao na janela", box != null && box.ButtonPressed == before, $"caixa achada={box != null}, marcada={box?.ButtonPressed}");
        if (box == null) return;
        // desliga: volta o clique que desce o menu, solta o mouse, some com a mira
        box.ButtonPressed = false;
        _optGame.Visible = false;
        await TWait(0.3);
        TReport("toggle", "desligar", !ActionMode && !_actionCaptured && _crosshair is not { Visible: true },
            $"modo acao={ActionMode}, mouse preso={_actionCaptured}, mira={_crosshair?.Visible}");
        box.ButtonPressed = true;
        await TWait(0.3);
        TReport("toggle", "ligar de novo", ActionMode && _actionCaptured && _crosshair is { Visible: true },
            $"modo acao={ActionMode}, mouse preso={_actionCaptured}, mira={_crosshair?.Visible}");
        GameSettings.Current.ActionControls = before;
        GD.Print($"[teste] toggle fim: {_tFails} falha(s)");
    }

    private async Task TFrame() => await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
    private async Task TWait(double s)
    {
        double end = TNow() + s;
        while (TNow() < end) await TFrame();
    }
    // Tempo ate cond dar verdade; -1 se o limite passa antes.
    private async Task<double> TUntil(Func<bool> cond, double max)
    {
        double t0 = TNow();
        while (TNow() - t0 < max)
        {
            if (cond()) return TNow() - t0;
            await TFrame();
        }
        return -1;
    }
    private void TReport(string test, string name, bool good, string detail)
    {
        if (!good) _tFails++;
        GD.Print($"[teste] {test} {name}: {(good ? "OK" : "FALHOU")} - {detail}");
    }

    // A pulada tranca no animador, mas a sequencia de tres e o calculo medido do
    // NEW_MOVEMENT.md §11: a segunda parte e o salto de verdade (o subiu-caiu vem
    // dele), e a terceira conta o passo no ar, apoiada na altura do personagem, e
    // avisa quando o pulo foi curto demais para dois passos inteiros no ar.
    public async void TestAnimFlow()
    {
        int corrections = 0;
        _tFails = 0;
        void OnCorr(Vector3 _, float __) => corrections++;
        World.Corrected += OnCorr;
        await Wait(3);
        // pulo de combate: mostra se o pulo e o pouso estao em laco
        _combat = 5f;
        GD.Print($"[teste] animflow pulo de combate: {AnimJump} laco={_me.Player.GetAnimation(AnimJump)?.LoopMode}, {AnimLand} laco={_me.Player.GetAnimation(AnimLand)?.LoopMode}");

        // 1. andar, correr e parar: a perna acelera na corrida e para na hora.
        // os eixos e os cliques sintéticos entram no mesmo quadro (o jogo amostra a
        // entrada uma vez por quadro, e os cliques nunca são lidos do teclado)
        Frame(true, false);
        double t = await Until(PlayerRunning, 0.5);
        await Wait(0.6);
        Frame(true, true);
        await Wait(0.4);
        float scale = _me.Player.SpeedScale;
        Frame(false, false);
        double t2 = await Until(PlayerPlanted, 0.6);
        Report("1 andar>correr>parar",
            t >= 0 && t < 0.1 && scale > 1.3f && t2 >= 0 && t2 < 0.1,
            $"correu em {t:0.00}s, perna correndo x{scale:0.00}, parou em {t2:0.00}s");
        await TTidy();

        // 2. correr, pular, cair: no ar o salto e um so e o pousar e a correr.
        //    O Anim inteiro: uma virada de frame na altitude e um salto que recomeca no ar.
        Frame(true, true);
        await Wait(0.5);
        Jump();
        string jumpAnim = PlayingAnim();
        double lastPos = 0, maxBack = 0;
        while (_airborne)
        {
            double p = _me.Player.CurrentAnimationPosition;
            if (PlayingAnim() == jumpAnim) maxBack = Math.Max(maxBack, lastPos - p);
            lastPos = p;
            await NextFrame();
        }
        t = await Until(PlayerRunning, 0.5);
        Report("2 correr>pular>pousar>correr",
            t >= 0 && t < 0.05 && maxBack < 0.05 && !PlayingAnim().Contains("Land"),
            $"pulo {jumpAnim} recomecou no ar={maxBack >= 0.05}, correndo {t:0.00}s depois de pousar ({PlayingAnim()})");
        Frame(false, false);
        await Wait(0.6);

        // 2b. pulo parado: itens 1.3.20 e 1.3.24
        Jump();
        await Until(() => !_airborne, 2);
        bool landed = PlayingAnim().Contains("Land");
        t = await Until(PlayerPlanted, 1.5f);
        Report("2b pulo parado>pouso>parado", landed && t >= 0, $"pouso tocou={landed}, parado {t:0.00}s depois");
        await TTidy();

        // 3. movimento e salto trocam por cima do ataque na hora (0.35s de golpe):
        //    atacar parado>andar, atacar parado>correr
        foreach (bool sprint in new[] { false, true })
        {
            ActionAttack();
            await Wait(0.05);
            Frame(true, sprint);
            double runAt = await Until(PlayerRunning, 1) + 0.05;
            Report(sprint ? "4 atacar parado>correr" : "3 atacar parado>andar",
                runAt > 0.05 && runAt <= 0.35f + 0.08, $"saiu do golpe para a corrida {runAt:0.00}s depois do clique (plantado ate ~{0.35f:0.00}s)");
            await TTidy();
        }
        // atacar andando>seguir andando e atacar correndo>seguir correndo: o golpe
        // toca de verdade e o personagem volta pro que ele tava fazendo
        foreach (bool sprint in new[] { false, true })
        {
            Frame(true, sprint);
            await Wait(0.5);
            ActionAttack();
            await NextFrame();
            bool hit = Swinging();
            double back = await Until(PlayerRunning, 1);
            Report(sprint ? "6 atacar correndo>seguir" : "5 atacar andando>seguir",
                hit && back > 0 && back <= 0.35f + 0.08, $"golpe tocou={hit}, voltou a correr {back:0.00}s depois, sprint={_sprinting}");
            await TTidy();
        }
        // pular e atacar: pulo e golpe esperam o outro acabar (dos dois lados);
        // pular enquanto ataca guarda o pulo ate o golpe tocar, e pula mesmo depois do alcance
        ActionAttack();
        await Wait(0.05);
        Jump();
        bool earlyAir = _airborne;
        double jumpAt = await Until(() => _airborne, 1) + 0.05;
        Report("7 atacar>pular", !earlyAir && jumpAt > 0.05 && jumpAt <= 0.35f + 0.08,
            $"pulou no meio do golpe={earlyAir}, pulou {jumpAt:0.00}s depois do clique (guardado ate o golpe sair)");
        await Until(() => !_airborne, 2);   // espera o salto acabar, maximo dois segundos
        await TTidy();

        Jump();
        await Wait(0.6);
        int before = _actionSwingCount;
        ActionAttack();
        bool airSwing = _actionSwingCount > before;
        await Until(() => !_airborne, 2);
        double t3 = await Until(() => _act.Free, 0.5);
        Report("8 pular>atacar", !airSwing && t3 >= 0 && t3 < 0.1,
            $"golpe no ar={airSwing}, saiu {t3:0.00}s depois do pouso");
        await TTidy();

        // 9 e 10: o jeito que o jogador aperta sem esperar nada - alternando na hora
        // entre andar, correr, atacar e pular (a troca por cima do ataque sai sozinha);
        // no fim fica uma janela parada para a sequencia da proxima a nao contar fumaca
        var rng = new Random(7);
        double end = NowSec() + 5;
        int stuckFrames = 0, frames = 0;
        while (NowSec() < end)
        {
            switch (rng.Next(6))
            {
                case 0: Frame(true, false); break;
                case 1: Frame(true, true); break;
                case 2: Frame(false, false); break;
                case 3: ActionAttack(); break;
                case 4: Jump(); break;
                case 5: ActionAttack(); Jump(); break;
            }
            double step = NowSec() + rng.NextDouble() * 0.25;
            while (NowSec() < step) { frames++; if (_moving && !_airborne && (Swinging() || PlayingAnim().Contains("Damage")) && !_act.Planted) stuckFrames++; await NextFrame(); }
        }
        Frame(false, false);
        await Until(() => !_airborne && !Swinging(), 2);
        t = await Until(PlayerPlanted, 2);
        Report("9/10 alternar rapido e soltar",
            stuckFrames == 0 && t >= 0, $"{frames} quadros, {stuckFrames} andando com golpe tocando, parado {t:0.00}s depois de soltar ({PlayingAnim()})");

        // levar um golpe: correndo o personagem segue correndo, parado ele toca o dano,
        // e andar corta o tranco na hora
        Frame(true, false);
        await Wait(0.4);
        OnOwnDamaged(1, World.OwnHp, World.OwnMaxHp);   // o que o servidor mandaria: acertaram
        await NextFrame();
        bool runKept = PlayerRunning();
        Frame(false, false);
        await Until(PlayerPlanted, 0.6);
        await Wait(0.3);
        OnOwnDamaged(1, World.OwnHp, World.OwnMaxHp);
        await NextFrame();                              // parado: o animador escolhe o dano
        bool flinch = PlayingAnim() == AnimDamage;
        Frame(true, false);
        t = await Until(PlayerRunning, 0.5);
        Report("dano", runKept && flinch && t >= 0 && t < 0.05,
            $"correndo seguiu={runKept}, parado tranco={flinch}, andar cortou em {t:0.00}s");

        Frame(false, false);
        World.Corrected -= OnCorr;
        GD.Print($"[teste] animflow fim: {_tFails} falha(s), correcoes do servidor {corrections}");
    }

    /////////////////// auge no cliente ///////////////////

    // Comeca o uso de um auge: abre a aba de armas da equip e espera o clique numa arma.
    private void BeginAuge(int itemId, int kind)
    {
        int slot = Array.FindIndex(World.Weapons, w => (int)w.Type == kind);
        if (slot < 0)
        {
            Toast(Loc.T("You have no weapon for this auge."));
            return;
        }
        _pendingAuge = itemId;
        if (!_equip.Visible) ShowWeaponsTab();
        _equip.MoveToFront();       // acima da barra
        Toast(Loc.T("Click the weapon that will receive the auge."));
        RefreshWeaponTab();
    }

    // Esperado pela aba de armas da equip durante o uso de um auge; consome o modo.
    private bool AugeClick(int slot)
    {
        int augeId = _pendingAuge;
        if (augeId == 0) return false;
        CancelAuge();           // o modo nao pode seguir depois da pergunta abaixo
        if (slot >= World.Weapons.Length || !World.ItemInfo.TryGetValue(augeId, out var auge)) return true;
        WeaponInfo w = World.Weapons[slot];
        if ((int)w.Type != auge.Item3.Auge)
        {
            Toast(Loc.T("This auge does not fit this weapon."));
            return true;
        }
        AskYesNo(Loc.F("Use {0} on {1}? The auge will be used up.", auge.Item1, Loc.T(w.Name)), yes =>
        {
            if (yes) _server.Send(new ApplyAugeIntent(augeId, slot));   // a resposta volta como Notice
        });
        return true;
    }

    private void CancelAuge()
    {
        _pendingAuge = 0;
        RefreshWeaponTab();
    }

    // Armas que nao recebem o auge pendente.
    private bool AugeDims(WeaponInfo w)
    {
        return _pendingAuge != 0 && World.ItemInfo.TryGetValue(_pendingAuge, out var auge) && (int)w.Type != auge.Item3.Auge;
    }

    // Os testes exercitam a tela inteira de verdade - abrem o inventario, clicam na
    // arma e respondem as caixas - e policiam o que esta na tela, em vez de fixar
    // slot, quantidade ou indice.
    // Uso: `--test-auge` (ou com nome de arquivo que termina em .png), `--test-auge=DIR` anda o passo a passo.
    public async void TestAuge(string dir)
    {
        double pace = dir == "" ? 2.5 : 1.0;     // o passo a passo tem que dar tempo de olhar
        // as combinacoes de auge, uma arma por classe; cada candidata so entra se for
        // OUTRA malha que nao a que a arma ja usa
        var candidates = new List<(WeaponType kind, int auge, string mesh)>
        {
            (WeaponType.ShortSword, 487, "NM_U_WP_N_1002"), (WeaponType.ShortSword, 488, "NM_U_WP_N_1003"), (WeaponType.ShortSword, 489, "NM_U_WP_N_1004"),
            (WeaponType.LongSword,  501, "NM_U_WP_N_2002"), (WeaponType.LongSword,  502, "NM_U_WP_N_2003"), (WeaponType.LongSword,  503, "NM_U_WP_N_2004"),
            (WeaponType.SwordStick, 516, "NM_U_WP_N_3003"), (WeaponType.SwordStick, 517, "NM_U_WP_N_3004"), (WeaponType.SwordStick, 518, "NM_U_WP_N_3005"),
            (WeaponType.DampFlinte, 529, "NM_U_WP_N_4002"), (WeaponType.DampFlinte, 530, "NM_U_WP_N_4003"), (WeaponType.DampFlinte, 531, "NM_U_WP_N_4004"),
        };
        // abertura: o papo das primeiras tarefas (aperta Enter toda vez que ele aparece,
        // para de vez quando o script acaba e a sala monta)
        await Wait(2);
        for (int i = 0; i < 400 && _scene != null; i++) { _scene.Advance(); await Wait(0.05); }
        Server.Call("DebugAllWeapons");
        await Wait(1.5);

        // as auges necessarias de uma vez so, uma por arma
        var auges = new List<(WeaponType kind, int auge, string mesh)>();
        foreach (WeaponType kind in new[] { WeaponType.ShortSword, WeaponType.LongSword, WeaponType.SwordStick, WeaponType.DampFlinte })
        {
            string now = Array.Find(World.Weapons, w => w.Type == kind)?.Mesh ?? "";
            var pick = candidates.Find(c => c.kind == kind && c.mesh != now);
            if (pick.auge > 0) { auges.Add(pick); Server.Call("DebugGivePlayer", pick.auge, 1); }
        }
        await Wait(1.5);

        int ok = 0;
        foreach (var (kind, augeId, mesh) in auges)
        {
            int slot = Array.FindIndex(World.Weapons, w => w.Type == kind);
            if (slot < 0 || !World.Inventory.ContainsKey(augeId))
            {
                GD.Print($"[teste] auge {kind}: FALHOU (arma {slot}, tem a auge {World.Inventory.ContainsKey(augeId)})");
                continue;
            }
            UseItem(augeId);                                    // a equip abre sozinha
            await Pause(0.6);
            Shot($"auge_{kind}_1_escolha");
            AugeClick(slot);                                    // a arma: a pergunta cai
            await Pause(0.6);
            Shot($"auge_{kind}_2_pergunta");
            ConfirmCount();
            for (int t = 0; t < 30 && World.Weapons[slot].Mesh != mesh; t++) await Wait(0.1);
            bool swapped = World.Weapons[slot].Mesh == mesh;
            bool consumed = !World.Inventory.ContainsKey(augeId);
            GD.Print($"[teste] auge {kind}: malha {World.Weapons[slot].Mesh} (esperada {mesh}), auge gasta {consumed}: {(swapped && consumed ? "OK" : "FALHOU")}");
            if (swapped && consumed) ok++;
            // troca a arma na mao para ver a malha nova
            _server.Send(new SelectWeaponIntent(slot));
            await Pause(1.2);
            if (_combat <= 0) ToggleCombatMode();              // volta ao estado inicial
            await Pause(1.2);
            Shot($"auge_{kind}_3_na_mao");
        }
        GD.Print($"[teste] auges: {ok}/{auges.Count} OK");
    }

    /////////////////// livraria ///////////////////

    private void BuildBookshop(UiLayer layer)
    {
        _books = layer.Open("w_npc_bookshop");
        _books.Visible = false;
        if (_books.Get<BaseButton>("close") is { } cb) cb.Pressed += CloseBooks;
        for (int n = 1; n <= 8; n++)
        {
            var slot = _books.Get<UiSlot>($"npcshop_list_line_{n}");
            if (slot == null) continue;
            _bookSlots.Add(slot);
            // O arquivo tem texto de bastidor que nunca deveria aparecer.
            if (slot.Texts.TryGetValue("Rufi", out var rufi)) rufi.Visible = false;
            slot.Clicked += (button, twice) =>
            {
                if (slot.Id == 0) return;
                _bookSel = slot.Id;
                RefreshBooks();
                if (button == MouseButton.Right || twice) AskShopCount(ShopAsk.Buy, slot.Id);
            };
        }
        foreach (var (node, job) in BookTabs)
        {
            var tab = _books.Get<BaseButton>(node);
            if (tab == null) continue;
            tab.TooltipText = job == "" ? Loc.T("All") : Loc.T(job);
            tab.Pressed += () => { _bookJob = job; _bookPage = 0; RefreshBooks(); };
        }
        if (_books.FindChild("pageup_button", true, false) is BaseButton pu) pu.Pressed += () => { _bookPage--; RefreshBooks(); };
        if (_books.FindChild("pagedown_button", true, false) is BaseButton pd) pd.Pressed += () => { _bookPage++; RefreshBooks(); };
    }

    // Abre a livraria em cima do papo, ao lado das janelas de conversa.
    private void OpenBooks(ShopOpened shop)
    {
        _shopOpen = shop;
        _shopNpc = _talkNpc;
        _bookJob = "";
        _bookPage = 0;
        _bookSel = 0;
        KeepTalking();
        _books.Visible = true;
        PlaceTalkWindows(_books);
        RefreshBooks();
    }

    // Os livros que a aba mostra: o catalogo inteiro sem aba, so os da classe na outra.
    private ShopItem[] BookList()
    {
        return _shopOpen?.Items.Where(i => _bookJob == "" || (i.Jobs is { } j && j.Contains(_bookJob))).ToArray() ?? [];
    }

    // Desenha as oito linhas da pagina (com borda no selecionado), o numero da
    // pagina, o zeny e o destaque da aba.
    private void RefreshBooks()
    {
        if (_shopOpen is not { Books: true } || !_books.Visible) return;
        _books.SetText("zeny_parameter", (World.OwnStats?.Zeny ?? 0).ToString("N0"));
        var items = BookList();
        int pages = Math.Max(1, (items.Length + 8 - 1) / 8);
        _bookPage = Math.Clamp(_bookPage, 0, pages - 1);
        if (_books.FindChild("page_number", true, false) is Control pages_)
            if (pages_.FindChild("text", false, false) is Label page) page.Text = $"{_bookPage + 1}/{pages}";
        for (int n = 0; n < _bookSlots.Count; n++)
        {
            var slot = _bookSlots[n];
            int i = _bookPage * 8 + n;
            ShopItem item = i < items.Length ? items[i] : null;
            slot.Id = item?.ItemId ?? 0;
            slot.Set(item != null ? ItemIcons.Load(item.Icon) : null, 0);
            if (slot.Texts.TryGetValue("Name", out var name)) name.Text = item?.Name ?? "";
            if (slot.Texts.TryGetValue("Zeny", out var price)) price.Text = item != null ? item.Price.ToString("N0") : "";
            if (slot.FindChild("npcshop_cost", true, false) is Control cost) cost.Visible = item != null;
            if (slot.Layers.TryGetValue("Select", out var select)) select.Visible = item != null && item.ItemId == _bookSel;
            slot.TooltipText = item == null ? "" : item.Jobs is { Length: > 0 } jobs ? item.Name + "\n" + string.Join(", ", jobs.Select(Loc.T)) : item.Name;
        }
        foreach (var (node, job) in BookTabs)
        {
            var tab = _books.Get<BaseButton>(node);
            if (tab != null) tab.Modulate = job == _bookJob ? Colors.White : new Color(1, 1, 1, 0.55f);
        }
    }

    // Fecha a livraria (pelo botao, pela distancia ou pelo fim do papo).
    private void CloseBooks()
    {
        _books.Visible = false;
        CancelCount();
        _shopOpen = null;
        _shopNpc = null;
    }

    // Com o NPC longe ou o papo fechado, a livraria fecha junto.
    private void TickBooks()
    {
        if (_books.Visible && (!_npcBox.Visible || _shopNpc == null || !GodotObject.IsInstanceValid(_shopNpc) || FlatDistance(_shopNpc) > TalkCloseRange)) CloseBooks();
    }

    // A barra de buff fica no topo da tela com o tamanho que tiver.
    private void BuildBuffBar(UiLayer layer)
    {
        _buffBar = layer.Open("w_addition");
        _buffBar.MouseFilter = Control.MouseFilterEnum.Ignore;  // clique sob a janela, de tras dela
        var style = new Theme();
        style.SetStylebox("panel", "TooltipPanel", new StyleBoxEmpty());
        _buffBar.Theme = style;
        var slot02 = _buffBar.Get<Control>("addition_me_02");
        if (slot02 != null) slot02.Visible = false;
        // os slots do .xil ficam onde os icones param, com os pontos esperados depois deles
        var slots = new List<UiSlot>();
        for (int n = 0; n < 10; n++)
        {
            var slot = _buffBar.Get<UiSlot>($"addition_{n + 1:00}");
            if (slot == null) continue;
            slot.Position = new Vector2(n * BuffStep, 0);
            slot.Visible = false;
            slot.MouseFilter = Control.MouseFilterEnum.Stop;    // o hint de buff
            int k = n;
            slot.Tip = () => BuffTip(k);
            slots.Add(slot);
        }
        _buffSlots = slots.ToArray();
        _buffBar.Visible = false;                               // so com buff nos olhos
        World.OwnBuffs += OnOwnBuffs;
    }
}
