using Godot;
using RO2.UI;
using System.Threading.Tasks;

namespace RO2;

public partial class PlayMode
{
	async Task Wait(double s) => await ToSignal(GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);

	public async void TestChatMany(int count)
	{
		AutoTarget(true);
		// --chatopt=N abre as opcoes no meio do teste, ja aberto na aba N, para o varredor
		// de imagem flagrar esse quadro (a mensagem de texto fica escondida por ele).
		var opt = System.Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--chatopt"));
		if (opt != null)
		{
			_chatOpt.Highlights.Add(new ChatOptions.Highlight { Word = "Message 3", Color = "95FFA6" });
			_chatOpt.HoldOn = true;                                   // segura a mensagem propria (hold on)
			_chatOpt.Hold[0] = "shout";
			_chatOpt.Hold[3] = "attack";                              // filtro em ingles, como o TRO entrega
			OpenChatOptions();
			int tab = opt.Contains('=') ? int.Parse(opt.Substring(opt.IndexOf('=') + 1)) : 0;
			_chatOptWin!.Get<UiTab>("cbox_option_tab")?.Select(tab);   // 0 principal, 1 destaque/bipe, 2 runas
		}
		for (int i = 1; i <= count; i++)
		{
			_server.Send(new Net.ChatIntent($"Message {i} of {count} - testing the original chat window and its scrollbar"));
			await ToSignal(GetTree().CreateTimer(0.25), SceneTreeTimer.SignalName.Timeout);
		}
		// channel_chat_001: o grito chega ao mapa inteiro na moldura azul e o canal aos demais mapas.
		_server.Send(new Net.ChatIntent("Shouting to the whole map!", Net.ChatKind.Shout));
		await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
		_server.Send(new Net.ChatIntent("Hello channel (all maps)", Net.ChatKind.Channel));
		FocusChat();
		_chatInput.Text = "typing...";
		// --log abre o Registro de conversa no meio do teste, para o varredor flagrar a janela.
		_logWin.Visible = System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--log") >= 0;
		TestOpenCombo();
		GD.Print($"[teste] chat: caixa {_chatWin.GetGlobalRect()}, sistema {_sysWin.GetGlobalRect()}, registro {_logWin.GetGlobalRect()}");
	}

	public void WalkTo(Vector3 ue) => AutoWalkTo = ue;

	// Anda sozinho ate o alvo e para; devolve o vetor de movimento para o personagem andar iso.
	Vector2 AutoWalk()
	{
		var dest = AutoWalkTo!.Value;
		var me = _me!.FeetPos;
		var diff = new Vector2(dest.X - me.X, dest.Y - me.Y);
		if (diff.Length() < 40f) { AutoWalkTo = null; return Vector2.Zero; }
		var condWorld = MapRoot!.GlobalTransform.Basis * new Vector3(diff.X, diff.Y, 0);
		_orbitYaw = Mathf.Atan2(-condWorld.X, -condWorld.Z);
		return new Vector2(0, 1);
	}

	// Teste de ponta a ponta do reparo: o Ente fala com o ferreiro do mapa, abre o menu e manda
	// o comando. fix=true tambem confirma o conserto
	public async void TestRepair(string shot, bool fix, int option = 0)
	{
		bool perto = false;
		foreach (var n in GetTree().GetNodesInGroup("pickable"))
		{
			var ev = World.ViewOf(n as Node3D);
			if (ev == null || ev.Kind != Net.EntityKind.Npc) continue;
			if (ev.Character.Node.GetMeta("display_name", "").AsString() == "Zarko Ruzzoli")
			{ TalkTo(ev.Character.Node); perto = true; }
		}
		GD.Print($"[teste] reparo: Zarko no mapa: {perto}");
		for (int i = 0; i < 600 && _npcMenu.Length == 0; i++) await Wait(0.1);
		int button = System.Array.IndexOf(_npcMenu, MenuSmith);
		if (button < 0) { GD.Print("[teste] reparo: sem o botao Smith (" + string.Join(",", _npcMenu) + ")"); return; }
		PickNpcButton(button);
		for (int i = 0; i < 50 && !_npcSelect.Visible; i++) await Wait(0.1);
		GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_menu.png"));
		if (option == 4)                              // o alerta do icone: a dica da arma
		{
			_npcSelect.Visible = false;
			var tip = WeaponTip(World.Weapons[0]!);
			_uiLayer.Root.AddChild(tip);
			tip.Position = new Vector2(1100, 500);
			GD.Print($"[teste] dica da arma: alerta {_wpnAlarm.Visible}");
			await Wait(0.5);
			GetViewport().GetTexture().GetImage().SavePng(shot);
			return;
		}
		_npcList?.Invoke(option);                     // a opcao pedida: os tres ferreiros na ordem da lista
		await Wait(0.5);
		if (option != 0)
		{
			var w = option == 1 ? _wpnType : option == 2 ? _wpnLvUp : _wpnName!;
			if (option == 1) { w.Get<UiList>("weapon_type_list")?.Select(0); _smithTypeIndex = 0; FillTitles(w, SmithTypes()[0].Item1, 0); }
			var wrec = World.Weapons.FirstOrDefault();
			GD.Print($"[teste] ferreiro {SmithOptions[option]}: janela {w.Visible}, arma {wrec?.Name} Lv {wrec?.Level} xp {wrec?.Xp}/{wrec?.XpNext} pronta {wrec?.Ready}, Zeny {World.OwnStats?.Zeny}");
			await Wait(0.3);
			GetViewport().GetTexture().GetImage().SavePng(shot);
			if (!fix) return;
			if (option != 2)
				w.Get<UiList>("weapon_addname_list")?.Select(0);      // os nomes da casa abrem sem selecao
			(w.Get<Godot.BaseButton>("button_confirm"))?.EmitSignal(Godot.BaseButton.SignalName.Pressed);
			await Wait(1.0);
			var wrec2 = World.Weapons.FirstOrDefault();
			GD.Print($"[teste] ferreiro depois: {wrec2?.Name} {wrec2?.KindName} Lv {wrec2?.Level} xp {wrec2?.Xp}/{wrec2?.XpNext} ataque {wrec2?.MinAtk}-{wrec2?.MaxAtk} dur {wrec2?.Dur}/{wrec2?.MaxDur}, Zeny {World.OwnStats?.Zeny}");
			GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_depois.png"));
			CloseNpcBox();
			await Wait(1.0);
			GD.Print($"[teste] ferreiro: conversa fechada, alerta {_wpnAlarm?.Visible}");
			return;
		}
		GD.Print($"[teste] reparo: {_repairCosts.Count} itens gastos ({string.Join(", ", _repairCosts.Select(c => $"{c.Key}: {c.Value} Zeny"))})");
		(_repairMine.Get<Godot.BaseButton>("add_all"))?.EmitSignal(Godot.BaseButton.SignalName.Pressed);  // "Choose All"
		await Wait(0.5);
		GetViewport().GetTexture().GetImage().SavePng(shot);
		if (!fix) return;
		long zeny0 = World.OwnStats?.Zeny ?? 0;
		(_repairOrder.Get<Godot.BaseButton>("repair_all"))?.EmitSignal(Godot.BaseButton.SignalName.Pressed);
		await Wait(1.0);
		GD.Print($"[teste] reparo: Zeny {zeny0} -> {World.OwnStats?.Zeny}, gastos depois: {World.Wear.Count}, arma {World.Weapons.FirstOrDefault()?.Dur}/{World.Weapons.FirstOrDefault()?.MaxDur}");
		GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_depois.png"));
	}

	// Teste de ponta a ponta do shop: o NPC fala, o servidor manda o que esta a venda e o saldo
	// do Zeny. Compra tres unidades do primeiro item, vende duas e recompra uma para conferir o
	// Zeny, o inventario e a lista de recompra.
	public async void TestShop()
	{
		foreach (var n in GetTree().GetNodesInGroup("pickable"))
		{
			var ev = World.ViewOf(n as Node3D);
			if (ev == null || ev.Kind != Net.EntityKind.Npc) continue;
			if (ev.Character.Node.GetMeta("display_name", "").AsString() == TestNpcName) TalkTo(ev.Character.Node);
		}
		for (int i = 0; i < 150 && _npcPages.Length == 0; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		Server!.Call("DebugGiveZeny", 1000L);
		await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
		int button = System.Array.IndexOf(_npcMenu, 10);            // o botao 10 = loja aberta no mapserver
		if (button < 0)
		{
			GD.Print($"[teste] loja: {TestNpcName} nao tem o botao 10 ({string.Join(",", _npcMenu)}); NPCs a vista: {string.Join(", ", GetTree().GetNodesInGroup("pickable").OfType<Node3D>().Select(n => World.ViewOf(n)).Where(x => x != null && x.Kind == Net.EntityKind.Npc).Select(x => x.Character.Node.GetMeta("display_name", "").AsString()))}");
			return;
		}
		PickNpcButton(button);
		for (int i = 0; i < 50 && _shopOpen == null; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		if (_shopOpen == null || _shopOpen.Items.Length == 0) { GD.Print("[teste] loja: nao abriu"); return; }
		var item = _shopOpen.Items[0];
		long zeny0 = World.OwnStats?.Zeny ?? 0;
		int have0 = Possui(item.ItemId);
		AskShopCount(ShopAsk.Buy, item.ItemId);
		if (_countEdit != null) _countEdit.Text = "3";
		ConfirmCount();
		await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
		long zeny1 = World.OwnStats?.Zeny ?? 0;
		int have1 = Possui(item.ItemId);
		AskShopCount(ShopAsk.Sell, item.ItemId);
		if (_countEdit != null) _countEdit.Text = "2";
		ConfirmCount();
		await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
		long zeny2 = World.OwnStats?.Zeny ?? 0;
		int back2 = _shopBack.FirstOrDefault(x => x.ItemId == item.ItemId)?.Count ?? 0;
		// recompra uma das unidades vendidas
		AskShopCount(ShopAsk.BuyBack, item.ItemId);
		if (_countEdit != null) _countEdit.Text = "1";
		ConfirmCount();
		await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
		var tabs = _shop.Get<UiTab>("npc_shop_list");
		tabs?.Select(1);
		GD.Print($"[teste] loja: {_shopOpen.Items.Length} itens a venda, {item.Name} a {item.Price}; caixa de quantidade = {_countEdit != null}; " +
			$"comprou 3: Zeny {zeny0} -> {zeny1}, tinha {have0} -> {have1}; vendeu 2: Zeny -> {zeny2}, recompra {back2}; " +
			$"recomprou 1: Zeny -> {World.OwnStats?.Zeny ?? 0}, tem {Possui(item.ItemId)}, recompra {_shopBack.FirstOrDefault(x => x.ItemId == item.ItemId)?.Count ?? 0}");
		int com = PainelDoNpcNaMao();
		CloseShop();
		GD.Print($"[teste] loja: botoes do NPC com a loja aberta {com}, depois de fechar: conversa {_npcBox.Visible}, botoes {PainelDoNpcNaMao()}");
	}

	// Teste de ponta a ponta da troca: com o nome de outro jogador, espera ele aparecer, abre o
	// menu do jogador e pede a troca; sem nome, so espera o convite. confirm liga a confirmacao
	// automatica.
	public async void TestTrade(string with, bool confirm = true)
	{
		_autoTrade = true; _autoTradeConfirm = confirm;
		GD.Print($"[teste] troca: {(with == "" ? "esperando convite" : "pedindo a " + with)}; inventario {World.Inventory.Count} tipos, Zeny {World.OwnStats?.Zeny ?? 0}");
		if (with == "") return;
		Node3D? other = null;
		for (int i = 0; i < 300 && other == null; i++)
		{
			foreach (var n in GetTree().GetNodesInGroup("pickable"))
			{
				var ev = World.ViewOf(n as Node3D);
				if (ev == null || ev.Kind != Net.EntityKind.Player) continue;
				if (ev.Character.Node.GetMeta("display_name", "").AsString() == with) other = ev.Character.Node;
			}
			if (other == null) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		}
		if (other == null) { GD.Print($"[teste] troca: {with} nao apareceu"); return; }
		TalkTo(other);                        // abre o menu do jogador
		for (int i = 0; i < 150 && !_playerMenu.Visible; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
		RequestTrade();
	}

	// Teste direto dos controles novos: a trava de alvo e a auto-batalha, sem botao nenhum.
	// Tenta travar sem alvo, pega o monstro mais perto, trava, confere o indicador e solta.
	public async void TestNewControls()
	{
		ToggleTargetLock();                                          // sem alvo nao ha o que prender
		bool lockedWithoutTarget = _targetLocked;
		SetTarget(Nearby(Net.EntityKind.Mob).FirstOrDefault());      // pega o monstro mais perto
		bool hadTarget = _target != null;
		ToggleTargetLock();
		bool lockedOn = _targetLocked;
		bool iconOn = _targetLockIcon?.Visible ?? false;
		SetTarget(null);                                             // soltar o alvo solta a trava tambem
		bool lockedAfterChange = _targetLocked;
		ToggleAutoBattle();
		await Wait(1.0);
		bool hunted = _target != null;                               // a auto-batalha sozinha pegou um alvo
		ToggleAutoBattle();
		SetTarget(null);
		GD.Print($"[teste] controles novos: trava sem alvo = {lockedWithoutTarget} (esperado false), tinha monstro por perto = {hadTarget}, " +
			$"trava ligada = {lockedOn}, icone = {iconOn}, depois de soltar o alvo = {lockedAfterChange} (esperado false); " +
			$"auto-batalha pegou alvo sozinha = {hunted}");
	}

	// Teste de ponta a ponta do kafra: fala com a atendente do mapa e abre a janela com os
	// destinos e os precos; "tp" viaja ao primeiro destino pago de outro mapa, os demais guardam
	// duas unidades no armazem, tiram uma e salvam o ponto.
	public async void TestKafra(string mode)
	{
		foreach (var n in GetTree().GetNodesInGroup("pickable"))
		{
			var ev = World.ViewOf(n as Node3D);
			if (ev == null || ev.Kind != Net.EntityKind.Npc || !ev.Model.StartsWith("Rag2Npcs.Cafra_")) continue;
			if (mode == "sel") { SetTarget(ev.Character.Node); GD.Print("[teste] kafra: selecionada"); return; }
			TalkTo(ev.Character.Node);
		}
		for (int i = 0; i < 150 && _npcMenu.Length == 0; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		int button = System.Array.IndexOf(_npcMenu, 11);
		GD.Print("[teste] kafra: fala \"" + _npcText.Text + "\", botoes " + string.Join(",", _npcMenu));
		if (button < 0) return;
		await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
		PickNpcButton(button);
		for (int i = 0; i < 50 && _kafra == null; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		if (_kafra == null) { GD.Print("[teste] kafra: nao abriu"); return; }
		if (mode == "look") return;                                  // so a janela aberta, para o varredor
		if (mode == "tp")
		{
			int i = System.Array.FindIndex(_kafra.Destinations, d => d.Map != ((Net.NetConnection)Server).CurrentMap && d.Price > 0);
			if (i < 0) return;
			var d = _kafra.Destinations[i];
			GD.Print($"[teste] kafra: viajando para {d.Name} ({d.Map}) por {d.Price}, Zeny {World.OwnStats?.Zeny ?? 0}");
			_server.Send(new Net.KafraTeleportIntent(_kafra.Npc, i));
			return;
		}
		OpenBank();                                                  // abre o armazem
		int id = World.Inventory.Keys.First();
		int inv0 = Possui(id), bank0 = Banco(id);
		AskStore(id, deposit: true);
		if (_countEdit != null) _countEdit.Text = "2";
		ConfirmCount();
		await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
		int inv1 = Possui(id), bank1 = Banco(id);
		AskStore(id, deposit: false);
		if (_countEdit != null) _countEdit.Text = "1";
		ConfirmCount();
		await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
		_server.Send(new Net.KafraSaveIntent(_kafra.Npc));
		await ToSignal(GetTree().CreateTimer(0.4), SceneTreeTimer.SignalName.Timeout);
		GD.Print($"[teste] kafra: {_kafra.Destinations.Length} destinos, armazem de {_kafra.StorageSlots}; guardou 2: inventario {inv0} -> {inv1}, " +
			$"armazem {bank0} -> {bank1}; sacou 1: inventario {Possui(id)}, armazem {Banco(id)}");
	}

	// Teste de ponta a ponta do correio: fala com a caixa do mapa e recebe a lista; "send" e
	// "write" montam uma carta com um item e Zeny anexados (so "send" a manda), "take" abre a
	// primeira carta com anexo ainda nao retirado e o retira, os demais so abrem a primeira.
	public async void TestMail(string mode)
	{
		GD.Print($"[teste] correio: nao lidas ao entrar {World.UnreadMail}, envelope {_mailAlarm?.Visible ?? false}");
		foreach (var n in GetTree().GetNodesInGroup("pickable"))
		{
			var ev = World.ViewOf(n as Node3D);
			if (ev == null || ev.Kind != Net.EntityKind.Npc || !ev.Model.Contains("postbox")) continue;
			TalkTo(ev.Character.Node);
		}
		for (int i = 0; i < 150 && !_post.Visible; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
		if (_mailBox == null) { GD.Print("[teste] correio: nao abriu"); return; }
		GD.Print($"[teste] correio: {_mailBox.Inbox.Length} recebidas, {_mailBox.Sent.Length} enviadas, taxa {_mailBox.FeeZeny} Zeny");
		await Wait(0.5);
		if (mode is "send" or "write")         // carta com item e Zeny anexados
		{
			_postTabs?.Select(2);
			_mailTo.Text = "Prologo"; _mailSubject.Text = ""; _mailText.Text = "Carta de teste com anexo."; _mailZeny.Text = "10";
			int itemId = World.Inventory.Keys.FirstOrDefault();
			if (itemId > 0) SetMailItem(itemId, 1);
			await Wait(1.0);                     // o estado da papelada precisa aparecer no quadro de prova
			if (mode == "write") return;        // carta montada, sem mandar: a prova do estado
			long zeny = World.OwnStats?.Zeny ?? 0;
			SendMail();
			for (int i = 0; i < 50 && _mailSentBefore >= 0; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
			GD.Print($"[teste] correio: enviada; zeny {zeny} -> {World.OwnStats?.Zeny ?? 0}, enviadas {_mailBox?.Sent.Length}");
			_postTabs?.Select(1);
			return;
		}
		if (_mailBox.Inbox.Length == 0) return;
		int idx = mode == "take" ? Array.FindIndex(_mailBox.Inbox, m => HasAttachment(m) && !m.Taken) : 0;   // a primeira com anexo ainda nao retirado
		if (idx < 0) return;
		OpenInboxMail(idx);
		if (mode != "take") return;
		await Wait(1.0);
		long before = World.OwnStats?.Zeny ?? 0;
		TakeMail();
		await Wait(1.5f);
		GD.Print($"[teste] correio: retirou; zeny {before} -> {World.OwnStats?.Zeny ?? 0}, nao lidas {World.UnreadMail}");
	}

	// Teste de caca: com a coleta automatica ligada, caca por secs segundos e conta os golpes de
	// cada lado, os abates, a CXP e os itens caidos e pegos. --fight pega um alvo novo sempre que
	// o atual morre, --levelup da experiencia no meio e --reset zera tudo antes.
	public async void TestHunt(int secs)
	{
		int kills = 0; long cxp = 0;
		var dropped = new Dictionary<int, string>();
		var picked = new HashSet<int>();
		string snapDir = System.Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--snapdir="))?.Substring("--snapdir=".Length) ?? "";
		var shots = new HashSet<string>();
		bool fight = System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--fight") >= 0;
		// tally[eu/monstro, 0 golpes, 1 miss, 2 critico, 3 block, 4 soma do dano dos acertos]
		var tally = new int[2, 5];
		Action<Net.ServerEvent> tape = ev =>
		{
			if (ev is Net.Damaged h && (fight || h.Amount < 200))
				GD.Print($"[luta n] {(h.Attacker == World.OwnId ? "EU ->" : "MOB ->")} {h.Amount} hp={h.Hp}/{h.MaxHp}{(h.Miss ? " miss" : "")}{(h.Crit ? " critico" : "")}{(h.Block ? " block" : "")}");
			if (ev is Net.Died d && World.Views.Any(v => v.Id == d.Id && v.Kind == Net.EntityKind.Mob)) kills++;
			if (ev is Net.ExpGained x) cxp += x.Cxp;
			if (ev is Net.ItemDropped it) dropped[it.DropId] = it.Name;
			if (ev is Net.DropRemoved dr && dr.PickedBy == World.OwnId) picked.Add(dr.DropId);
			if (ev is not Net.Damaged r) return;
			int i = r.Attacker == World.OwnId ? 0 : 1;
			tally[i, 0]++;
			if (r.Miss) tally[i, 1]++;
			else if (r.Crit) tally[i, 2]++;
			else if (r.Block) tally[i, 3]++;
			else tally[i, 4] += r.Amount;
		};
		World.AnyEvent += tape;
		bool wasCombat = false;
		SceneTreeTimer combatWatch = GetTree().CreateTimer(secs);
		async void fresh()
		{
			while (combatWatch.TimeLeft > 0)
			{
				bool empty = !World.Views.Any(e => e.Alive && e.Kind == Net.EntityKind.Mob && e.Id != World.OwnId &&
					(_me.FeetPos - e.Character.FeetPos).Length() < CampSpot.RangeWu);
				if (!empty) { await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout); continue; }
				if (Npc("Zarko Ruzzoli") is Node3D z) TalkTo(z);
				await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
				CampPath.Shared.Reset();
				if (RoamPick(CampSpot.SpawnUe) is Vector3 to)
					foreach (Vector3 step in CampPath.Shared.RemainingSteps(_me.FeetPos, to))
					{
						WalkTo(step);                                      // o personagem anda cada passo, mandando a posicao
						while (AutoWalkTo != null && combatWatch.TimeLeft > 0) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
					}
			}
		}
		fresh();
		bool reset = System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--reset") >= 0;
		if (reset) _server.Send(new Net.ChatIntent("!reset all"));
		AutoLoot = true;
		if (System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--levelup") >= 0)
		{
			await ToSignal(GetTree().CreateTimer(secs / 2d), SceneTreeTimer.SignalName.Timeout);
			_server.Send(new Net.ChatIntent("!exp 30000 0"));
			await ToSignal(GetTree().CreateTimer(4.0), SceneTreeTimer.SignalName.Timeout);
			_server.Send(new Net.ChatIntent("!exp 0 20000"));
			await ToSignal(GetTree().CreateTimer(secs / 2d), SceneTreeTimer.SignalName.Timeout);
		}
		else if (fight)
		{
			double end = Godot.Time.GetTicksMsec() / 1000d + secs;
			while (Godot.Time.GetTicksMsec() / 1000d < end)
			{
				var cur = World.ViewOf(_target);
				if (cur == null || !cur.Alive) AutoTarget(true);
				await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
			}
		}
		else
			await ToSignal(GetTree().CreateTimer(secs), SceneTreeTimer.SignalName.Timeout);
		AutoLoot = false;
		World.AnyEvent -= tape;
		for (int i = 0; i < 2; i++)
		{
			int n = tally[i, 0], h = n - tally[i, 1];
			GD.Print($"[teste] caca: golpes {(i == 0 ? "meus" : "do monstro")}: {n}, MISS {tally[i, 1]}, criticos {tally[i, 2]}, " +
				$"bloqueios {tally[i, 3]}, dano medio por acerto {(h > 0 ? tally[i, 4] / h : 0)}");
		}
		var left = dropped.Where(d => !picked.Contains(d.Key)).Select(d => $"{d.Value} ({d.Key})");
		GD.Print($"[teste] caca: {kills} abates, {cxp} CXP, {dropped.Count} itens caidos, {picked.Count} pegos; ficaram: {string.Join(", ", left)}");
	}
}
