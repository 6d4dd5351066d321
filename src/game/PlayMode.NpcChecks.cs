using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
    // Teste da IA: leva o personagem até o Patrol Guard e depois até o
    // Midgarts Wolf, imprimindo o que cada um faz e o que chega do servidor.
    public async void TestAI(string shot)
    {
        // The cast needs Server to be a NetConnection; any other connection type throws here.
        var map = ((NetConnection)Server).CurrentMap;
        Server.Call("DebugWarpAt", map, 0f, -400f, 100f);
        await Wait(3);
        World.ChatReceived += (id, name, text, mode)
            => GD.Print($"[teste] ia: balao de {name} ({id}): {text}");
        World.OwnDamaged += (dmg, hp, max) => GD.Print($"[teste] ia: levei {dmg} de dano ({hp}/{max})");
        if (View("Patrol Guard") is null)
        {
            GD.Print("[teste] ia: Patrol Guard nao esta no mapa " + map + " (use --warp=ai_test)");
            return;
        }
        // Acompanha o guarda por seis segundos; no meio, mira nele e tira a
        // imagem dele andando.
        for (var i = 0; i < 12; i++)
        {
            var v = View("Patrol Guard");
            var c = v.Character;
            GD.Print($"[teste] ia: guarda em {c.FeetPos.X:0},{c.FeetPos.Y:0},{c.FeetPos.Z:0} animacao {c.Player.CurrentAnimation}");
            // At the fifth pass, about 2 s in, the camera aims at the guard for the walking
            // snapshot.
            if (i == 4)
            {
                Aim(v);
                await Wait(0.3);
                Snap("guard_walk");
            }
            await Wait(0.5);
        }
        // Chega perto e cumprimenta, para aparecer a animação de fala por lá.
        var p = View("Patrol Guard").Character.FeetPos;
        // Stops 150 units from the guard along -Y.
        await NoJeito(p.X, p.Y - 150f);
        await Wait(1);
        var guard = View("Patrol Guard");
        if (guard is not null)
        {
            Aim(guard);
            await Wait(0.5);
            GD.Print($"[teste] ia: perto do guarda ({FlatDistance(guard.Character.Node):0}) em {guard.Character.FeetPos.Z:0} de altura, animacao {guard.Character.Player.CurrentAnimation}");
            Snap("guard_greet");
        }
        // Vai para a frente do Midgarts Wolf para o circuito rodar ao vivo.
        var wolf = View("Midgarts Wolf");
        if (wolf is null)
        {
            GD.Print("[teste] ia: lobo nao encontrado");
            return;
        }
        var wp = wolf.Character.FeetPos;
        // Stops 400 units from the wolf along +Y; the loop below then watches it for 4 s (8 × 0.5
        // s).
        await NoJeito(wp.X, wp.Y + 400f);
        for (var i = 0; i < 8; i++)
        {
            await Wait(0.5);
            var w = View("Midgarts Wolf");
            if (w is not null)
                GD.Print($"[teste] ia: lobo a {FlatDistance(w.Character.Node):0} animacao {w.Character.Player.CurrentAnimation}");
        }
        // Mira no lobo antes da última imagem.
        var wolfView = View("Midgarts Wolf");
        if (wolfView is not null)
        {
            Aim(wolfView);
            await Wait(0.5);
        }
        // The snapshot is taken even when the wolf is gone and no aim happened.
        Snap("wolf");
        GD.Print("[teste] ia: fim");
    }

    // Teste do warp: fala com o NPC, abre a lista de destinos e embarca num
    // deles, contando o Zeny e a posição antes e depois.
    public async void TestWarp()
    {
        await Wait(2);
        var jump = TestArg("jumpto", "");
        if (!string.IsNullOrEmpty(jump))
        {
            // Commas in the "jumpto" argument become spaces for the "!jump" chat command.
            _server.Send(new ChatIntent("!jump " + jump.Replace(",", " "), 0, ""));
            await Wait(3);
        }
        // The listener is attached before talking so a fast WarpOpened is not missed. Every exit
        // path below detaches it.
        WarpOpened got = null;
        void CatchWarp(ServerEvent e) { if (e is WarpOpened w) got = w; }
        World.AnyEvent += CatchWarp;
        // Talks to every NPC whose display name matches, so several matches mean several talks.
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var entity = World.ViewOf(node as Node3D);
            if (entity?.Kind != EntityKind.Npc) continue;
            if (entity.Character.Node.GetMeta("display_name", "").AsString() != TestNpcName) continue;
            TalkTo(entity.Character.Node);
        }
        // Waits up to 15 s for the NPC pages.
        for (var n = 0; n < 150 && _npcPages.Length == 0; n++) await Wait(0.1);
        GD.Print($"[teste] warp: {TestNpcName} botoes {string.Join(",", _npcMenu)}");
        // "warpmenu" is a menu id, not a position; IndexOf maps it to the button index. A
        // non-numeric value throws.
        var menu = int.Parse(TestArg("warpmenu", "46"));
        var button = Array.IndexOf(_npcMenu, menu);
        if (button < 0)
        {
            GD.Print($"[teste] warp: sem botao {menu}; NPCs a vista: "
                + string.Join(", ", GetTree().GetNodesInGroup("pickable").OfType<Node3D>()
                    .Select(n => World.ViewOf(n))
                    .Where(x => x != null && x.Kind == EntityKind.Npc)
                    .Select(x => x.Character.Node.GetMeta("display_name", "").AsString())));
            World.AnyEvent -= CatchWarp;
            return;
        }
        PickNpcButton(button);
        for (var n = 0; n < 50 && got == null; n++) await Wait(0.1);
        World.AnyEvent -= CatchWarp;
        if (got == null || got.Destinations.Length == 0)
        {
            GD.Print("[teste] warp: a lista nao veio");
            return;
        }
        GD.Print("[teste] warp: destinos " + string.Join(" | ", got.Destinations.Select(o => $"{o.Id} {o.Name} {o.Price}")));
        await Wait(1);
        if (OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap=")) is { } snap)
            GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
        var pick = int.Parse(TestArg("warpdest", "0"));
        // The chosen index is clamped into range; Destinations is known to be non-empty from the
        // check above.
        var dest = got.Destinations[Math.Clamp(pick, 0, got.Destinations.Length - 1)];
        var zeny0 = World.OwnStats?.Zeny ?? 0;
        var before = _me.FeetPos;
        _server.Send(new WarpToIntent(got.Npc, dest.Id));
        // The map is recorded after the first request so the retry loop can tell when the warp has
        // happened.
        var map0 = ((NetConnection)Server).CurrentMap;
        // Com --warpretry, pede de novo a cada dez segundos enquanto o mapa
        // não mudar.
        for (var n = 0; OS.GetCmdlineUserArgs().Contains("--warpretry") && n < 36
            && ((NetConnection)Server).CurrentMap == map0; n++)
        {
            await Wait(10);
            // Checked again after the wait so no request is sent once the map has changed.
            if (((NetConnection)Server).CurrentMap != map0) break;
            GD.Print($"[teste] warp: tentando embarcar de novo ({n})");
            _server.Send(new WarpToIntent(got.Npc, dest.Id));
        }
        // Gives the warp 8 s to finish before reading Zeny and position.
        await Wait(8);
        GD.Print($"[teste] warp: foi para {dest.Name} ({dest.Price} Zeny): Zeny {zeny0} -> {World.OwnStats?.Zeny}, posicao {before} -> {_me.FeetPos}");
    }

    // Teste da troca com o NPC: abre a lista, recebe os materiais da primeira
    // troca e confirma, contando os itens antes e depois.
    public async void TestSupply()
    {
        await Wait(2);
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var entity = World.ViewOf(node as Node3D);
            if (entity?.Kind != EntityKind.Npc) continue;
            if (entity.Character.Node.GetMeta("display_name", "").AsString() != TestNpcName) continue;
            TalkTo(entity.Character.Node);
        }
        for (var n = 0; n < 150 && _npcPages.Length == 0; n++) await Wait(0.1);
        // 42 is the menu id of the exchange button.
        var button = System.Array.IndexOf(_npcMenu, 42);
        GD.Print($"[teste] troca: {TestNpcName} botoes {string.Join(",", _npcMenu)}");
        if (button < 0) return;
        PickNpcButton(button);
        for (var n = 0; n < 50 && _supplyOpen == null; n++) await Wait(0.1);
        var open = _supplyOpen;
        if (open == null || open.Trades.Length == 0)
        {
            GD.Print("[teste] troca: a lista nao veio");
            return;
        }
        GD.Print($"[teste] troca: {open.Trades.Length} trocas: "
            + string.Join(" | ", open.Trades.Select(t => $"{t.Id} {t.Name} ({t.Groups.Length})")));
        // Dá ao personagem os materiais do primeiro grupo da primeira troca.
        var trade = open.Trades[0];
        var group = trade.Groups[0];
        foreach (var item in group.Give)
            _server.Send(new ChatIntent($"!item {item.ItemId} {item.Count}", 0, ""));
        await Wait(1.5f);
        // Choice 0 selects the first trade.
        PickNpcChoice(0);
        await Wait(1);
        GD.Print($"[teste] troca: janela {_supply.Visible}, entrega "
            + string.Join(", ", group.Give.Select(x => $"{x.Name} {InventoryCount(x.ItemId)}/{x.Count}"))
            + $"; recebe {string.Join(", ", group.Get.Select(x => $"{x.Name} x{x.Count}"))}; taxa {trade.Fee}");
        if (OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap=")) is { } snap)
            GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
        // The count is taken before confirming so the printout shows the change.
        var have = InventoryCount(group.Get[0].ItemId);
        ConfirmSupply();
        await Wait(1.5f);
        GD.Print($"[teste] troca: confirmada: {group.Get[0].Name} {have} -> {InventoryCount(group.Get[0].ItemId)}, materiais agora {string.Join(", ", group.Give.Select(x => $"{x.Name} {InventoryCount(x.ItemId)}"))}");
    }

    // Teste da Job List: chega no NPC e abre a janela de verdade, com a
    // classe escolhida no comando (pelo número ou pelo nome).
    public async void TestJobs(string choice)
    {
        await Wait(2);
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var entity = World.ViewOf(node as Node3D);
            if (entity?.Kind != EntityKind.Npc) continue;
            if (entity.Character.Node.GetMeta("display_name", "").AsString() != TestNpcName) continue;
            TalkTo(entity.Character.Node);
        }
        for (var n = 0; n < 150 && _npcPages.Length == 0; n++) await Wait(0.1);
        var button = System.Array.IndexOf(_npcMenu, MenuJobs);
        GD.Print($"[teste] classes: {TestNpcName} botoes {string.Join(",", _npcMenu)}, classe {World.OwnStats?.Job} JLV {World.OwnStats?.Jlv}");
        if (button < 0) return;
        PickNpcButton(button);
        await Wait(0.8);
        var jobs = JobChoices();
        // A numeric choice is used as the row index directly. An unknown name gives -1, which
        // falls through to the "Return" row.
        var pick = int.TryParse(choice, out var i) ? i : System.Array.FindIndex(jobs, j => j.name == choice);
        // "Return" é a linha depois da última classe.
        if (pick < 0) pick = jobs.Length;
        GD.Print($"[teste] classes: lista {string.Join(", ", jobs.Select(j => Loc.T(j.name)))}");
        if (OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap=")) is { } snap)
            GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
        // When no list callback is set, nothing is chosen and the printout only shows the current
        // job.
        _npcList?.Invoke(pick);
        await Wait(ToastFade * 2.5);
        GD.Print($"[teste] classes: escolheu {(pick < jobs.Length ? Loc.T(jobs[pick].name) : Loc.T("Return"))}, agora {World.OwnStats?.Job} JLV {World.OwnStats?.Jlv}, arma {World.ActiveWeapon?.Type}, armas {string.Join(", ", World.Weapons.Select(w => $"{w.Type} nv {w.Level}"))}");
    }

    // Teste dos livros: chega na livraria de verdade, folheia as estantes e
    // compra um livro.
    public async void TestBooks()
    {
        await Wait(2);
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var entity = World.ViewOf(node as Node3D);
            if (entity?.Kind != EntityKind.Npc) continue;
            if (entity.Character.Node.GetMeta("display_name", "").AsString() != TestNpcName) continue;
            TalkTo(entity.Character.Node);
        }
        for (var n = 0; n < 150 && _npcPages.Length == 0; n++) await Wait(0.1);
        // 14 is the menu id of the bookshop button.
        var button = System.Array.IndexOf(_npcMenu, 14);
        GD.Print($"[teste] livros: {TestNpcName} botoes {string.Join(",", _npcMenu)}");
        if (button < 0) return;
        PickNpcButton(button);
        for (var n = 0; n < 50 && !_books.Visible; n++) await Wait(0.1);
        var list = _shopOpen;
        if (list is null || !list.Books)
        {
            GD.Print("[teste] livros: a livraria nao abriu");
            return;
        }
        // As estantes: todas com o que cada uma oferece.
        foreach (var (_, job) in BookTabs)
        {
            // BookList reads _bookJob, so each tab is selected in turn just to count its books.
            _bookJob = job;
            GD.Print($"[teste] livros: aba '{job}': {BookList().Length} livros");
        }
        // Goes back to the first page of the Novice shelf before the snapshot and the purchase.
        _bookJob = "Novice";
        _bookPage = 0;
        RefreshBooks();
        if (System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--with-inventory") is >= 0)
            OpenInventory();
        await Wait(0.8);
        if (OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap=")) is { } snap)
            GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
        // Compra o primeiro livro da lista.
        var book = BookList().FirstOrDefault();
        if (book is null) return;
        var zeny0 = World.OwnStats?.Zeny ?? 0;
        var have0 = BookCount();
        AskShopCount(ShopAsk.Buy, book.ItemId);
        // The quantity is forced to 1 when the count box exists; otherwise ConfirmCount uses its
        // default.
        if (_countEdit is not null) _countEdit.Text = "1";
        ConfirmCount();
        await Wait(1.5f);
        GD.Print($"[teste] livros: comprou {book.Name} ({book.Price}): tem {have0} -> {BookCount()}, Zeny {zeny0} -> {World.OwnStats?.Zeny}");
    }

    // ----- Troca entre jogadores -----

    // A janela da troca, o aviso de convite e o menu do jogador.
    private void BuildTrade(UiLayer layer)
    {
        _trade = layer.Open("w_trade");
        _trade.Visible = false;
        // As células de cada lado: primeiro as minhas, depois as do outro.
        foreach (var (prefix, list, mine) in new[]
        {
            ("my_trade_slot", _tradeMine, true), ("target_trade_slot", _tradeTheirs, false)
        })
            for (var row = 1; row <= 2; row++)
                for (var column = 1; column <= 4; column++)
                    if (_trade.Get<Control>(prefix)?.FindChild($"slot_{column}x{row}", recursive: true, owned: false) is UiSlot slot)
                    {
                        list.Add(slot);
                        // Only this player's own cells accept drops and removals.
                        if (mine) WireMyTradeSlot(slot);
                    }
        if (_trade.Get<BaseButton>("button_money_divide") is { } money)
            money.Pressed += AskTradeZeny;
        if (_trade.Get<BaseButton>("button_confirm") is { } confirm)
            confirm.Pressed += () => _server.Send(new TradeConfirmIntent());
        if (_trade.Get<BaseButton>("button_cancel") is { } cancel)
            cancel.Pressed += () => _server.Send(new TradeCancelIntent());
        // Os cadeados não pegam o mouse.
        foreach (var lock_ in new[] { "my_trade_lock", "target_trade_lock" })
            if (_trade.Get<Control>(lock_) is { } l) l.MouseFilter = Control.MouseFilterEnum.Ignore;
        // O aviso de convite para troca: o confirm responde.
        _tradeAlarm = layer.Open("b_alarm_trade");
        _tradeAlarm.Visible = false;
        if (_tradeAlarm.Get<BaseButton>("confirm") is { } ok) ok.Pressed += AnswerTradeInvite;
        // O menu do jogador: troca e convite para o grupo; o resto fica
        // escondido.
        _playerMenu = layer.Open("w_menu_line3");
        GhostWhenHidden(_playerMenu);
        _playerMenu.Visible = false;
        _playerMenu.SetText("menu_button_1", Loc.T("Trade"));
        if (_playerMenu.Get<BaseButton>("menu_button_1") is { } t) t.Pressed += RequestTrade;
        _playerMenu.SetText("menu_button_2", Loc.T("Party Invite"));
        if (_playerMenu.Get<BaseButton>("menu_button_2") is { } i) i.Pressed += InviteTarget;
        // Only the two wired buttons stay visible.
        foreach (var hide in new[] { "menu_button_3", "menu_icon", "back_button" })
            if (_playerMenu.Get<Control>(hide) is { } h) h.Visible = false;
        if (_playerMenu.Get<BaseButton>("close") is { } close)
            close.Pressed += () => _playerMenu.Visible = false;
    }

    // A célula da troca: soltar um item da Inventory a põe na sua mesa.
    private void WireMyTradeSlot(UiSlot s)
    {
        // Drops are accepted only while a trade is open and only when they come from an inventory
        // drag.
        s.CanDrop = data => _tradeState != null && IsInventoryDrag(data);
        s.Dropped = data => AskTradeItem(data.AsGodotDictionary()["id"].AsInt32());
        s.Clicked += (button, twice) =>
        {
            // Botão direito ou clique duplo tira o item da mesa.
            if (s.Id != 0 && (button == MouseButton.Right || twice))
                SendTradeOffer(MyTradeItems().Where(i => i.ItemId != s.Id), _tradeState?.MyZeny ?? 0);
        };
    }

    // Clique num jogador abre este menu: o alvo fica guardado para o botão de
    // troca saber para quem mandar.
    private void OpenPlayerMenu(int id, string name)
    {
        // The target is kept in _menuPlayer for RequestTrade; 0 means there is none.
        _menuPlayer = id; _playerMenu.SetText("window_title", name);
        _playerMenu.Visible = true;
    }

    // Pede a troca ao jogador do menu.
    private void RequestTrade()
    {
        _playerMenu.Visible = false;
        if (_menuPlayer != 0) _server.Send(new TradeRequestIntent(_menuPlayer));
    }

    // O convite chega no aviso de troca.
    private void OnTradeInvited(TradeInvite ti)
    {
        // Com aceitar ou recusar sempre ligado, responde sem perguntar.
        if (!_autoTrade && (GameSettings.Current.AutoAcceptTrade || GameSettings.Current.AutoRefuseTrade))
        {
            _server.Send(new TradeAnswerIntent(ti.From, GameSettings.Current.AutoAcceptTrade));
            return;
        }
        _tradeInvite = ti; _tradeInviteLeft = TradeInviteSeconds;
        _tradeAlarm.Visible = true;
        _tradeAlarm.TooltipText = ti.Name + " wants to trade with you.";
        Toast(ti.Name + " wants to trade with you.");
        // Pelo teste: aceita direto.
        if (_autoTrade) _server.Send(new TradeAnswerIntent(ti.From, true));
    }

    private void AnswerTradeInvite()
    {
        var ti = _tradeInvite;
        // The invite is cleared before asking, so a second click on the alarm does not ask again.
        // The callback uses the captured copy.
        _tradeAlarm.Visible = false; _tradeInvite = null;
        if (ti != null) AskYesNo(ti.Name + " wants to trade with you. Accept?",
            yes => _server.Send(new TradeAnswerIntent(ti.From, yes)));
    }

    // A mesa da troca: os dois lados, o Zeny de cada um e os cadeados.
    private void OnTradeUpdated(TradeState ts)
    {
        // Must be read before _tradeState is overwritten, or the first update would never be
        // detected.
        var first = _tradeState == null;
        _tradeState = ts;
        // Na primeira atualização fecha a loja e a caixa do NPC e abre a
        // Inventory.
        if (first)
        {
            CloseShop(); CloseNpcBox();
            OpenInventory();
        }
        _trade.Visible = true;
        _trade.SetText("my_name", World.OwnName);
        _trade.SetText("target_name", ts.PartnerName);
        if (_trade.Get<Control>("my_trade_lock") is { } ml) ml.Visible = ts.MyOk;
        if (_trade.Get<Control>("target_trade_lock") is { } tl) tl.Visible = ts.TheirOk;
        FillTradeSlots(_tradeMine, ts.Mine, true);
        FillTradeSlots(_tradeTheirs, ts.Theirs, false);
        if (_trade.Get<Control>("my_moneybox")?.FindChild("zeny_parameter", true, false) is Control mz
            && mz.FindChild("text", false, false) is Label ml2) ml2.Text = ts.MyZeny.ToString("N0");
        if (_trade.Get<Control>("target_moneybox")?.FindChild("zeny_parameter", true, false) is Control tz
            && tz.FindChild("text", false, false) is Label tl2) tl2.Text = ts.TheirZeny.ToString("N0");
        // Once this player's lock is on, confirm stays disabled until an update clears it.
        if (_trade.Get<BaseButton>("button_confirm") is { } b) b.Disabled = ts.MyOk;
        RebuildInventory();          // o item posto sai da Inventory na hora
        if (_autoTrade) AutoTradeStep(ts);
    }

    private void FillTradeSlots(List<UiSlot> slots, TradeSlotInfo[] items, bool mine)
    {
        // Cells past the end of the items are cleared (id 0, no icon, count 0). Items beyond the
        // number of cells are not shown.
        for (var i = 0; i < slots.Count; i++)
        {
            var info = i < items.Length ? items[i] : null;
            slots[i].Id = info?.ItemId ?? 0;
            slots[i].Set(info != null ? ItemIcons.Load(info.Icon) : null, info?.Count ?? 0);
            slots[i].TooltipText = info == null ? "" : mine
                ? $"{info.Name} x{info.Count}\nRight-click: remove" : $"{info.Name} x{info.Count}";
        }
    }

    // A troca acabou: houve o acordo ou foi cancelada.
    private void OnTradeEnded(TradeClosed tc)
    {
        _tradeState = null;
        _trade.Visible = false;
        // Closes any count or Zeny box that was open for an offer.
        CancelCount(); _zenyBox.Visible = false;
        Toast(tc.Done ? Loc.T("Trade completed.") : Loc.T(tc.Reason));
        RebuildInventory();          // o que foi posto já voltou, ou já chegou
        if (_autoTrade) GD.Print($"[teste] troca: {(tc.Done ? "trocou" : "nao trocou: " + tc.Reason)}; inventario {string.Join(", ", World.Inventory.Select(kv => $"{kv.Value.Name} x{kv.Value.Count}"))}; Zeny {World.OwnStats?.Zeny ?? 0}");
    }

    // O que já está na própria mesa.
    private IEnumerable<TradeSlotInfo> MyTradeItems()
        => _tradeState?.Mine ?? Array.Empty<TradeSlotInfo>();

    // Pôr um item da Inventory na mesa: quantos dá para oferecer.
    private void AskTradeItem(int item)
    {
        // The item must still be in the inventory. The amount asked for ranges from 1 to the
        // amount held.
        if (_tradeState == null || !World.Inventory.TryGetValue(item, out var have)) return;
        AskCount(Loc.F("How many will you offer? (1-{0})", have.Count), have.Count,
            n => SendTradeOffer(MyTradeItems().Where(i => i.ItemId != item)
                .Append(new TradeSlotInfo(item, n, "", 0)), _tradeState?.MyZeny ?? 0));
    }

    private void AskTradeZeny()
    {
        if (_tradeState == null) return;
        // The offer is capped at the Zeny held, which is 0 when no stats have arrived yet.
        var max = World.OwnStats?.Zeny ?? 0;
        AskZeny(Loc.F("How much Zeny will you offer? (0-{0:N0})", max), max,
            _tradeState.MyZeny, z => SendTradeOffer(MyTradeItems(), z));
    }

    // Manda a mesa inteira; se passar das células, avisa e não manda.
    private void SendTradeOffer(IEnumerable<TradeSlotInfo> items, long zeny)
    {
        var offer = items.ToArray();
        // The limit is the number of own cells BuildTrade found, so a missing cell lowers it.
        if (offer.Length > _tradeMine.Count)
        {
            Toast(Loc.T("No more room in the trade."));
            return;
        }
        _server.Send(new TradeOfferIntent(offer, zeny));
    }

    // A dica dos itens durante a troca.
    private string TradeTip() => _tradeState == null ? null
        : "Right-click: offer in trade";
}
