/*
 * Scripted checks for the social, quest and HUD features. Each is an async void routine that
 * drives the game the way a player would, by pressing buttons, warping the mouse, sending server
 * intents and injecting input. Between steps it awaits SceneTreeTimer delays so that frames render
 * and server replies arrive. Results are reported as "[teste]" lines through GD.Print and as
 * viewport screenshots. Command-line user arguments from OS.GetCmdlineUserArgs switch optional
 * steps on or off, and the routines read and change PlayMode's UI fields and World state directly.
 */
using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>
    /// Party check. A mode of "wait" only sets _autoParty, while "ask:" names invite people. After
    /// that the steps run in order, each behind its own flag: wait for the party to fill, print it,
    /// take snapshots, open the member menu, check again later, set the split rules, and measure
    /// shared experience.
    /// </summary>
    public async void TestParty(string mode)
    {
        bool sameMap = OS.GetCmdlineUserArgs().Contains("--samemap");
        // "wait" fica esperando ser convidado pelo segundo personagem; "ask:Nome" convida ele.
        _autoParty = mode == "wait";
        // For example, "ask:Ann,Bob" becomes ["Ann", "Bob"]. Because empty entries are dropped,
        // "ask:Ann," gives a single name. Any mode without the prefix gives an empty array.
        var invite = mode.StartsWith("ask:") ? mode[4..].Split(',', StringSplitOptions.RemoveEmptyEntries) : [];
        if (invite.Length > 0)
        {
            // The first invite goes out after 4 s, and each later one 1 s after the previous.
            await ToSignal(GetTree().CreateTimer(4.0), SceneTreeTimer.SignalName.Timeout);
            foreach (string name in invite)
            {
                InviteByName(name);
                await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
            }
        }
        // Polls every 0.1 s, at most 300 times (about 30 s), until the party holds the local
        // character plus the invitees. Two invitees need 3 members. With none, as in wait mode,
        // Math.Max makes the target 2. Once the limit is reached the test carries on without a
        // full party.
        for (int i = 0; i < 300 && World.Party.Length < 1 + Math.Max(1, invite.Length); i++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        // Extra settle time so member stats and the party window catch up before anything is
        // printed.
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        // A janela do grupo, para os testes de ver e para o menu de acoes.
        if (!OS.GetCmdlineUserArgs().Contains("--nocommunity")) ToggleCommunity();
        // A "*" after a name marks the leader.
        GD.Print($"[teste] grupo: {World.Party.Length} membros: {string.Join(", ", World.Party.Select(m => $"{m.Name}{(m.Leader ? "*" : "")} {m.Map} vida {m.Hp}/{m.MaxHp} SP {m.Sp}/{m.MaxSp} id {m.Entity}"))}; janela {(_partyInfo.Visible ? "a mostra" : "escondida")}");
        string snap = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap="));
        // With --snap=path, the view is saved 1 s later to everything after the prefix.
        if (snap != null) { await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout); GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]); }
        if (OS.GetCmdlineUserArgs().Contains("--partymenu"))
        {
            // Antes de mexer no menu: o que estava aberto.
            GD.Print($"[teste] grupo: antes do menu: menu {_partyMenu.Visible} {_partyMenu.GetGlobalRect()}, classica {_partyInfo.Visible} {_partyInfo.GetGlobalRect()}");
            // Logs every UiFrame in the whole tree whose name contains "menu_line" or whose global
            // position is exactly (-8, 50).
            foreach (Node n in GetTree().Root.FindChildren("*"))
                if (n is UiFrame f && (f.FrameName.Contains("menu_line") || (n is UiFrame fr && fr.GetGlobalRect().Position == new Vector2(-8, 50))))
                    GD.Print($"[teste] grupo: janela {f.FrameName} visivel {f.IsVisibleInTree()} {f.GetGlobalRect()} {n.GetPath()}");
            // Making the frame transparent through Modulate keeps it in the tree and in layout,
            // and only removes it from the screenshots.
            if (OS.GetCmdlineUserArgs().Contains("--hidemenus"))
                foreach (Node n in GetTree().Root.FindChildren("*"))
                    if (n is UiFrame f && f.FrameName == "w_menu_line3") f.Modulate = Colors.Transparent;
            GetViewport().GetTexture().GetImage().SavePng("C:/Users/Public/party_before.png");
            // In the modern layout the member-options button is found inside _mpRows by its
            // localized tooltip. If no such button exists, or in the classic layout,
            // OpenPartyMenu(0) is used instead.
            if (Modern)
            {
                var btn = _mpRows.FindChildren("*").OfType<HudButton>().FirstOrDefault(b => b.TooltipText == Loc.T("Member options"));
                if (btn != null) OpenModernPartyMenu(0, btn);
                else OpenPartyMenu(0);
            }
            else OpenPartyMenu(0);
            // Half a second lets the menu lay out before its rect and scale are logged and
            // captured.
            await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] grupo: menu aberto {_partyMenu.Visible} {_partyMenu.GetGlobalRect()} escala {_partyMenu.GetGlobalTransform().Scale}");
            GetViewport().GetTexture().GetImage().SavePng("C:/Users/Public/party_menu.png");
        }
        string later = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--later="));
        if (later != null)
        {
            // The value after --later= is read with double.Parse as seconds, so "--later=5" waits
            // 5 s. Text that is not a number makes Parse throw here.
            await ToSignal(GetTree().CreateTimer(double.Parse(later["--later=".Length..])), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] grupo depois: {World.Party.Length} membros: {string.Join(", ", World.Party.Select(m => $"{m.Name} mapa '{m.Map}' id {m.Entity}"))}");
            // --snap2 is only looked at when --later is also given.
            string snap2 = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap2="));
            if (snap2 != null) GetViewport().GetTexture().GetImage().SavePng(snap2["--snap2=".Length..]);
        }
        // As regras de divisao: pedir de quem convidou, aceitar de quem recebe.
        if (OS.GetCmdlineUserArgs().Contains("--rules"))
        {
            // Only the inviting side opens the settings and submits rules. Both sides then wait 2
            // s and print World.PartyLoot and World.PartyExp, so the receiving side shows what
            // reached it.
            if (mode.StartsWith("ask:"))
            {
                (_partyPage?.FindChild("button_setting", true, false) as BaseButton)?.EmitSignal(BaseButton.SignalName.Pressed);
                await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
                _partyRules.Get<BaseButton>("loot_item_order")?.EmitSignal(BaseButton.SignalName.Pressed);
                // ButtonPressed sets the toggle state directly, in addition to the Pressed signal
                // emitted just above.
                _partyRules.Get<BaseButton>("loot_item_order").ButtonPressed = true;
                _partyRules.Get<BaseButton>("divide_exp_dmg").ButtonPressed = true;
                GetViewport().GetTexture().GetImage().SavePng("C:/Users/Public/rules.png");
                _partyRules.Get<BaseButton>("button_confirm")?.EmitSignal(BaseButton.SignalName.Pressed);
            }
            await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] grupo: regras loot {World.PartyLoot}, exp {World.PartyExp}");
        }
        // A experiencia dividida: quanta ganhou o dono do monstro e quanta cada um dos outros.
        if (!sameMap) return;
        // Baseline experience and level, taken before any kill.
        long e0 = OwnCxp(); int l0 = OwnLevel();
        long gained = 0;
        // Only the inviter targets a monster. The other members just watch their own experience
        // grow.
        if (mode.StartsWith("ask:")) AutoTarget(mob: true);
        // Fifty-six samples 0.25 s apart cover 14 s.
        for (float t = 0f; t < 14f; t += 0.25f)
        {
            await ToSignal(GetTree().CreateTimer(0.25), SceneTreeTimer.SignalName.Timeout);
            // On a level change, CxpNext minus the baseline (never below zero) is added, and the
            // baseline is reset to 0 for the new level. Trace: with e0 = 900 and CxpNext = 1000,
            // 100 is added. If OwnCxp is then 50 at the end, the total is 150.
            if (OwnLevel() != l0) { gained += Math.Max(0L, (World.OwnStats?.CxpNext ?? 0) - e0); e0 = 0; l0 = OwnLevel(); }
        }
        // Adds what was gained since the last baseline, which is either the start or the most
        // recent level-up.
        gained += OwnCxp() - e0;
        GD.Print($"[teste] grupo: experiencia ganha em 14 s = {gained} (nivel {OwnLevel()})");
    }

    // Os amigos e bloqueados: pedir o servidor, ver a lista, e o campo de escrever.
    public async void TestCommunity()
    {
        // The arguments are read once and reused by every flag check below.
        var args = OS.GetCmdlineUserArgs();
        await ToSignal(GetTree().CreateTimer(3.0), SceneTreeTimer.SignalName.Timeout);
        // Each send runs only when Cmd yields a string for that flag.
        if (Cmd(args, "--friend") is string f) _server.Send(new FriendAddIntent(f));
        if (Cmd(args, "--block") is string b) _server.Send(new BlockAddIntent(b, 1));
        ToggleCommunity();
        // --blocked switches the window to the blocked list, and LayoutCommunity rebuilds it for
        // that view.
        if (args.Contains("--blocked")) { _showBlocked = true; LayoutCommunity(); }
        // As caixas de escrever: "--via invite:Nome" pelo botao do grupo, "--via friend:Nome" pelo dos amigos.
        if (Cmd(args, "--via") is string via && via.Split(':') is [var kind, var who])
        {
            // Any kind other than "invite" goes to the friends page and its add button.
            Control page = kind == "invite" ? _partyPage : _friendPage;
            (((Node)page)?.FindChild(kind == "invite" ? "button_invite" : "new_friend_button", true, false) as BaseButton)?.EmitSignal(BaseButton.SignalName.Pressed);
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            // _countEdit may be null. In that case the report says "sem" and the name is not typed
            // in.
            GD.Print($"[teste] community: caixa {(_countBox.Visible ? "aberta" : "fechada")}, campo {(_countEdit == null ? "sem" : _countEdit.IsVisibleInTree() ? "a mostra" : "escondido")}");
            if (_countEdit != null) _countEdit.Text = who;
            // Confirming the shared input box sends whatever name is in the field.
            _countBox.Get<BaseButton>("button_confirm")?.EmitSignal(BaseButton.SignalName.Pressed);
            await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        }
        // With --ask block, the add-ignore button of the ignore page is driven twice: once through
        // Press with an empty callback, and once by emitting Pressed directly.
        if (Cmd(args, "--ask") is "block") Press(_ignorePage, "add_ignore_button", () => { });
        if (Cmd(args, "--ask") is "block") (((Node)_ignorePage)?.FindChild("add_ignore_button", true, false) as BaseButton)?.EmitSignal(BaseButton.SignalName.Pressed);
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        // The 1.5 s wait gives the server time to reply. Online friends are listed with CLV and
        // map, offline ones by name only.
        GD.Print($"[teste] community: amigos {string.Join(", ", World.Friends.Select(x => x.Name + (x.Online ? $" CLV {x.Clv} {x.Map}" : " offline")))}; bloqueados {string.Join(", ", World.Blocked.Select(x => $"{x.Name} ({x.Reason})"))}; janela {_community.Size}");
    }

    // As missoes do quadro: abrir, aceitar, avancar e entregar.
    public async void TestQuestBoard(string shot)
    {
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        // Warps through the debug call on the current map. The cast means Server must actually be
        // a NetConnection.
        Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, 2240f, -13480f, -6400f);
        await ToSignal(GetTree().CreateTimer(2.5), SceneTreeTimer.SignalName.Timeout);

        // O quadro de solicitacoes no mundo.
        var qbNode = FindInMap("Quest Board");
        if (qbNode != null)
        {
            // The board's offset from the player, rotated into world space by MapRoot's basis. The
            // yaw comes from its horizontal part; an offset of (0, 0, -10) gives Atan2(0, 10) = 0.
            Vector3 off = MapRoot.GlobalTransform.Basis * (qbNode.Position - _me.Node.Position);
            _orbitYaw = Mathf.Atan2(-off.X, -off.Z);
            _orbitPitch = -0.2f;
            // Setting the distance and its goal together places the camera at 20 right away, with
            // no zoom in between.
            _distance = _distanceGoal = 20f;
            // Girando em volta do quadro, de 90 em 90 graus.
            float baseYaw = _orbitYaw;
            // Four shots, world0 to world3, taken at 0, 90, 180 and 270 degrees past the starting
            // yaw. The yaw is restored afterwards.
            for (int k = 0; k < 4; k++)
            {
                _orbitYaw = baseYaw + k * Mathf.Pi / 2f;
                await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
                Shot($"world{k}");
            }
            _orbitYaw = baseYaw;
            // The height is CharacterRef's head height minus its foot height.
            GD.Print($"[teste] quadro no mundo: {FlatDistance(qbNode):0} do jogador, altura {new CharacterRef(qbNode).HeadHeight - new CharacterRef(qbNode).FootHeight:0}");
        }
        await ClickNpc("Quest Board", 2240f, -13620f, -6400f);
        GD.Print($"[teste] quadro: {(_reqList.Visible ? "aberto" : "fechado")}, {_boardQuests.Length} missoes: {string.Join(", ", _boardQuests.Select(q => $"{q.Name} (Lv {q.Level}, {q.Steps.Length} passos)"))}");
        Shot("board");
        // A apresentacao, pelo botao de detalhes.
        _reqDetail.Get<BaseButton>("button_quest_detail")?.EmitSignal(BaseButton.SignalName.Pressed);
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        // Aceitar a primeira.
        QuestInfo welcome = World.Quests.Values.FirstOrDefault(q => q.Board);
        GD.Print($"[teste] quadro: aceitou {welcome?.Name}, passo {welcome?.Step}: {welcome?.Objective}; quadro agora {_boardQuests.Length}");
        CloseBoard();

        // Falar na Shelphy avanca o passo.
        await ClickNpc("Shelphy Adriana", 1460f, -13500f, -6400f);
        CloseNpcBox();
        // Looked up again by Id so the print shows the entry as it stands after the NPC
        // conversation.
        welcome = welcome == null ? null : World.Quests[welcome.Id];
        GD.Print($"[teste] quadro: depois da Shelphy, passo {welcome?.Step}: {welcome?.Objective}");
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        Shot("tracker");

        // O Arolas Botolph: a opcao de entregar a missao.
        await ClickNpc("Arolas Botolph", 352f, -10720, -6500f);
        welcome = welcome == null ? null : World.Quests[welcome.Id];
        GD.Print($"[teste] quadro: no Arolas, estado {welcome?.State}; opcoes {string.Join(",", _npcOptions.Select(o => o.Title + (o.Complete ? " (entregar)" : "")))}");
        // Zeny before delivery, so the reward can be read off the final print.
        long zeny0 = World.OwnStats?.Zeny ?? 0;
        // The delivery option is the first one marked Complete. Its index in _npcOptions picks it,
        // and choice 1 is then taken in the dialog that follows.
        var deliver = _npcOptions.FirstOrDefault(o => o.Complete);
        if (deliver != null)
        {
            PickNpcOption(Array.IndexOf(_npcOptions, deliver));
            await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
            Shot("choice");
            GD.Print($"[teste] quadro: escolha na fala {(_npcSelect.Visible ? "a mostra" : "escondida")}");
            PickNpcChoice(1);
        }
        await ToSignal(GetTree().CreateTimer(1.2), SceneTreeTimer.SignalName.Timeout);
        Shot("complete");
        CloseNpcBox();
        welcome = welcome == null ? null : World.Quests[welcome.Id];
        GD.Print($"[teste] quadro: entregue = {welcome?.State}, Zeny {zeny0} -> {World.OwnStats?.Zeny}, cinto no inventario {World.Inventory.ContainsKey(13654)}");

        await ToSignal(GetTree().CreateTimer(3.0), SceneTreeTimer.SignalName.Timeout);
        // The quest log is opened by setting Visible directly, 3 s after the delivery.
        _questWin.Visible = true;
        await ToSignal(GetTree().CreateTimer(0.8), SceneTreeTimer.SignalName.Timeout);
        Shot("log");
    }

    // A conversa reservada: o comando "/w Nome mensagem", e o "/r" para responder.
    public async void TestWhisper(string mode)
    {
        // The "to:Name" side whispers after 4 s and then waits 4 s for the reply. Any other mode
        // waits to be whispered and then answers with /r.
        _logWhispers = true;
        if (mode.StartsWith("to:"))
        {
            await ToSignal(GetTree().CreateTimer(4.0), SceneTreeTimer.SignalName.Timeout);
            TryWhisper("/w " + mode[3..] + " hello from the test");
            await ToSignal(GetTree().CreateTimer(4.0), SceneTreeTimer.SignalName.Timeout);
        }
        else
        {
            // Polls every 0.1 s, at most 150 times (about 15 s), for _lastWhisper to stop being
            // empty. The /r reply is sent even if nothing arrived.
            for (int i = 0; i < 150 && _lastWhisper == ""; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
            TryWhisper("/r got it!");
        }
    }

    // A experiencia: o texto que aparece ao passar o mouse pela barra.
    public async void TestExpHover(string bar, string shot = "")
    {
        // The gauge is looked up as the bar name plus "_gage". If there is no such gauge, the test
        // does nothing.
        var g = _quick.Get<Control>(bar + "_gage");
        if (g == null) return;
        Rect2 r = g.GetGlobalRect();
        GetViewport().WarpMouse(r.GetCenter());
        // Half a second of hover gives the hover text time to show before it is logged.
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] experiencia: texto {(_expHover?.Visible ?? false ? "a mostra" : "escondido")}: {_expHover?.Text} " +
            $"em {_expHover?.GetGlobalRect()}, barra em {g.GetGlobalRect()}, mouse em {_quick.GetGlobalMousePosition()}");
        if (shot == "") return;
        // With shot "out.png" and bar "base", the file becomes "out_base.png".
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{bar}.png"));

        // O ganho que aparece por cima do personagem.
        _me.FloatingExp(9, 9);
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_abate.png"));
    }

    // Mudar o tamanho da janela, e o campo de escrever junto.
    public async void TestResize(string shot)
    {
        var win = GetTree().Root;
        // Resizes the root window, then waits 1.5 s before capturing so layout can settle.
        win.Size = new Vector2I(1920, 1080);
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        Shot("1920x1080");
        ShotChat("1080");
        // A janela sempre na frente: passar o mouse por cima dela e mandar; por cima do campo, digitar vai la.
        GetViewport().WarpMouse(_chatWin.GetGlobalRect().GetCenter());
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        ShotChat("chat_hover");
        // The mouse is moved back to the screen center before the chat is focused, so the captures
        // show hover and typing separately.
        GetViewport().WarpMouse(GetViewport().GetVisibleRect().Size / 2);
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        FocusChat();
        _chatInput.Text = "Hello Hodemimes";
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        ShotChat("chat_enter");
        // The text is cleared and focus released so that later keys do not land in the chat field.
        _chatInput.Clear();
        _chatInput.ReleaseFocus();

        // Mais tamanhos.
        foreach ((int w, int h) in new (int, int)[] { (1600, 900), (1280, 720), (1024, 768) })
        {
            win.Size = new Vector2I(w, h);
            await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
            Shot($"{w}x{h}");
            ShotChat($"{h}");
        }
    }

    // As paginas do quadro de atalhos: segurando Ctrl e Alt, e pelas setas laterais.
    public async void TestQuickPages(string shot)
    {
        // Starts from quick page 3 so paging both ways has room to move.
        _quickPage = 3;
        RefreshHotbar();
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        Shot("inicio");

        // Os atalhos Ctrl e Alt: segurar e soltar.
        foreach ((Key mod, string tag) in new[] { (Key.Ctrl, "ctrl"), (Key.Alt, "alt") })
        {
            // Holds the modifier, captures the whole screen and the bar, then releases it.
            Press(mod, true);
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            Shot($"segurando {tag}");
            ShotBar(tag);
            Press(mod, false);
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            Shot($"soltou {tag}");
        }
        // Clique de verdade, pelo mouse: a seta de cima e a de baixo, e de novo a de baixo.
        foreach ((string btn, string tag) in new[] { ("pageup_button", "seta de cima"), ("pagedown_button", "seta de baixo"), ("pagedown_button", "seta de baixo de novo") })
        {
            var b = _quick.Get<Control>(btn);
            if (b == null) continue;
            Rect2 r = b.GetGlobalRect();
            Vector2 at = r.GetCenter();
            GetViewport().WarpMouse(at);
            await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);
            Control over = GetViewport().GuiGetHoveredControl();
            var click = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true };
            click.Position = at; click.GlobalPosition = at;
            Input.ParseInputEvent(click);
            await ToSignal(GetTree().CreateTimer(0.05), SceneTreeTimer.SignalName.Timeout);
            var release = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false };
            release.Position = at; release.GlobalPosition = at;
            Input.ParseInputEvent(release);
            await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);
            Shot($"{tag} (mouse em {over?.Name} / {over?.GetType().Name})");
        }

        // Virando a pagina para frente seis vezes.
        for (int i = 0; i < 6; i++) TurnQuickPage(1);
        Shot("] seis vezes");
        // E para tras uma vez, e para frente duas.
        TurnQuickPage(-1); TurnQuickPage(1); TurnQuickPage(1);
        Shot("[ e ] ] (passa do 10)");
    }

    // A pedra de retorno: o texto ao passar o mouse, a confirmacao e a canalizacao.
    public async void TestPromise(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        // The tooltip test needs the "home" control. If it is missing, the whole routine stops.
        var home = _homePoint.Get<Control>("home");
        if (home == null) return;
        Rect2 r = home.GetGlobalRect();
        GetViewport().WarpMouse(r.GetCenter());
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] pedra: tooltip {(_promiseTip?.Visible ?? false ? "a mostra" : "escondido")} em {_promiseTip?.GetGlobalRect()}");
        Shot("tooltip");
        // The mouse is moved away so the tooltip does not cover the next captures. The start
        // position is kept to measure the teleport.
        GetViewport().WarpMouse(GetViewport().GetVisibleRect().Size / 2);
        Vector3 from = _me.Node.GlobalPosition;
        UsePromise();
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] pedra: confirmacao {(_promiseBox.Visible ? "aberta" : "fechada")}");
        // If UsePromise did not open the confirmation, the channel and teleport steps are skipped.
        if (!_promiseBox.Visible) return;
        Shot("confirma");
        _promiseBox.Get<BaseButton>("button_confirm")?.EmitSignal(BaseButton.SignalName.Pressed);
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        // The cast gauge value is printed with two decimals, 2 s after confirming.
        GD.Print($"[teste] pedra: canalizando {_castBar.Visible}, {_castBar.Get<UiGage>("cast_gage")?.Value:0.00}, animacao {_me.Player.CurrentAnimation}");
        Shot("canaliza");
        await ToSignal(GetTree().CreateTimer(4.5), SceneTreeTimer.SignalName.Timeout);
        // A distance above zero after another 4.5 s means the character was moved.
        GD.Print($"[teste] pedra: depois, andou {from.DistanceTo(_me.Node.GlobalPosition):0.0} (foi para outro lugar se > 0), barra {_castBar.Visible}");
    }

    // O visualizador: procurar uma animacao e um efeito e mostrar cada um.
    public async void TestViewer(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        // Setting a search text and then calling FillViewer rebuilds the filtered lists. The first
        // matching animation is selected and played.
        ToggleViewer();
        _viewerAnimFind.Text = "NsWait";
        FillViewer();
        GD.Print($"[teste] visualizador: {_me.Player.GetAnimationList().Length} animacoes, {_viewerAnims.ItemCount} com \"NsWait\"");
        if (_viewerAnims.ItemCount > 0) { _viewerAnims.Select(0); PreviewAnim(_viewerAnims.GetItemText(0)); }
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] visualizador: tocando {_me.Player.CurrentAnimation}");
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_anim.png"));

        _viewerFxFind.Text = "BackHome";
        FillViewer();
        GD.Print($"[teste] visualizador: {_viewerFx.ItemCount} efeitos com \"BackHome\"");
        // Each effect item carries a string in its metadata, which is passed together with its
        // text to PreviewFx.
        if (_viewerFx.ItemCount > 0) PreviewFx(_viewerFx.GetItemMetadata(0).AsString(), _viewerFx.GetItemText(0));
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_fx.png"));
    }

    // Parado, andando, sentado e deitado, cada um visto de frente.
    public async void TestPoses(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5), SceneTreeTimer.SignalName.Timeout);
        // TestFrontView is called again before every shot so each pose is seen from the front.
        TestFrontView();
        await ToSignal(GetTree().CreateTimer(0.8), SceneTreeTimer.SignalName.Timeout);
        Shot("parado");
        // Walking input (0, 1) for 0.6 s gives the walking pose, and setting it to zero stops the
        // character before it sits.
        AutoInput = new Vector2(0, 1);
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        TestFrontView();
        await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);
        Shot("andando");
        AutoInput = Vector2.Zero;
        await ToSignal(GetTree().CreateTimer(0.8), SceneTreeTimer.SignalName.Timeout);
        ToggleSit();
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        TestFrontView();
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        Shot("sentado");
        // _act is cleared before LieDown, and 2.5 s pass before the front view and the shot.
        _act.Clear();
        LieDown();
        await ToSignal(GetTree().CreateTimer(2.5), SceneTreeTimer.SignalName.Timeout);
        TestFrontView();
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        Shot("deitado");
    }
}
