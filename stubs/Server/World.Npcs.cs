// Stand-in for the game's login and world servers: NPCs. Talking opens an NPC's dialog with its menu
// buttons; each button answers with what the client opens for it (quests, shop, Kafra, smith, supply,
// travel, PvP ranking). Quests are accepted, counted by kills and handed in for their rewards; the
// Kafra keeps a storage, a save point and a price list of places; the warp NPC and the supply exchange too.
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>An NPC standing in the world under its entity id.</summary>
internal sealed class Npc
{
    public uint Id;
    public NpcDef Def;
}

internal sealed partial class World
{
    private const float TalkReach = 1000f;
    private const int MenuTalk = 1, MenuLeave = 2, MenuQuests = 3, MenuShop = 10, MenuKafra = 11, MenuJobs = 13, MenuSmith = 35,
        MenuSupply = 42, MenuTravel = 46, MenuPvpRanking = 50;

    private readonly List<Npc> _npcs = new();

    private void SetUpMaps()
    {
        foreach (var def in Data.NpcList) _npcs.Add(new Npc { Id = ++_lastId, Def = def });
        SetUpMobs();
    }

    private static Spawned SpawnOf(Npc n) => new()
    {
        Id = n.Id, Name = n.Def.Name, Model = n.Def.Model, Pos = n.Def.Pos.Clone(), Yaw = n.Def.Yaw, Kind = EntityKind.Npc,
        Hp = 1, MaxHp = 1, Radius = 40f,
    };

    /// <summary>The NPC when it stands on the link's map within talking reach; otherwise null (and a notice when it is too far).</summary>
    private Npc NpcNear(Link link, uint id)
    {
        var n = _npcs.FirstOrDefault(x => x.Id == id && x.Def.Map == link.Character.Map);
        if (n == null) return null;
        if (Flat(n.Def.Pos, link.Character.Pos) <= TalkReach) return n;
        Notice(link, "You are too far away.");
        return null;
    }

    private Npc NpcNamed(string name) => _npcs.FirstOrDefault(n => n.Def.Name == name);

    private void OnTalk(Link link, uint target)
    {
        if (link.Dead) return;
        var npc = NpcNear(link, target);
        if (npc == null) return;
        Stand(link);
        if (npc.Def.Model.Contains("postbox")) { Dialog(link, npc, npc.Def.Greeting); SendMailBox(link); return; }
        if (npc.Def.Model.Contains("board")) { OpenBoard(link, npc); return; }
        Dialog(link, npc, npc.Def.Greeting);
    }

    private static void Dialog(Link link, Npc npc, string text, int dialog = 0)
    {
        var m = new NpcDialog { Npc = npc.Id, Dialog = dialog, Text = text };
        m.Menu.AddRange(npc.Def.Menu);
        link.Send(new ServerMsg { NpcDialog = m });
    }

    private void OnNpcMenu(Link link, uint id, int menu)
    {
        var npc = NpcNear(link, id);
        if (npc == null || !npc.Def.Menu.Contains(menu)) return;
        switch (menu)
        {
            case MenuLeave: break;
            case MenuQuests: SendQuestOptions(link, npc); break;
            case MenuShop: OpenShop(link, npc); break;
            case MenuKafra: OpenKafra(link, npc); break;
            case MenuSmith: OpenSmith(link, npc); break;
            case MenuSupply: OpenSupply(link, npc); break;
            case MenuTravel: OpenWarps(link, npc, menu); break;
            case MenuPvpRanking: SendPvpRanking(link); break;
            case MenuTalk:
            default: Dialog(link, npc, npc.Def.Chat); break;   // talk, and anything the NPC has no window for
        }
    }

    // A choice on a dialog page leads to the dialog it names (its pages are the client's own texts).
    private void OnNpcChoice(Link link, uint id, int dialog)
    {
        var npc = NpcNear(link, id);
        if (npc != null) Dialog(link, npc, "", dialog);
    }

    // The job changer's pages are the client's own; the change itself is asked of the NPC that has them.
    private void OnJobChanger(Link link, uint id, int job)
    {
        if (NpcNear(link, id) is { } npc && npc.Def.Menu.Contains(MenuJobs)) OnChangeJob(link, job, true);
    }

    // A line an NPC says to the character (its speech bubble).
    private static void SayTo(Link link, Npc npc, string text)
        => link.Send(new ServerMsg { Said = new Said { Id = npc.Id, To = link.Id, Text = text } });

    // ---- quests ----

    private bool CanTake(Character c, QuestDef q) => !c.Quests.ContainsKey(q.Id) && q.Level <= c.Clv;

    /// <summary>The NPC's quests: those it offers (not taken, level reached) and those ready to hand in to it.</summary>
    private void SendQuestOptions(Link link, Npc npc)
    {
        var c = link.Character;
        var m = new NpcOptions { Npc = npc.Id };
        foreach (var q in Data.QuestList)
        {
            if (q.Giver == npc.Def.Name && CanTake(c, q))
                m.Options.Add(new NpcOption { Quest = q.Id, Title = q.Name, Description = q.Description });
            else if (q.FinishedBy == npc.Def.Name && c.Quests.TryGetValue(q.Id, out var p) && p.State == 1)
                m.Options.Add(new NpcOption { Quest = q.Id, Title = q.Name, Complete = true, Description = q.Description });
        }
        link.Send(new ServerMsg { NpcOptions = m });
    }

    private void OpenBoard(Link link, Npc npc)
    {
        var m = new BoardOpened { Npc = npc.Id };
        m.Quests.AddRange(Data.QuestList.Where(q => q.Board && q.Giver == npc.Def.Name && CanTake(link.Character, q)).Select(q => QuestOf(link.Character, q)));
        link.Send(new ServerMsg { BoardOpened = m });
    }

    private void OnAcceptQuest(Link link, uint npcId, int id)
    {
        var c = link.Character;
        var npc = NpcNear(link, npcId);
        if (npc == null || !Data.Quests.TryGetValue(id, out var q) || q.Giver != npc.Def.Name) { Notice(link, "That quest is not offered here."); return; }
        if (c.Quests.ContainsKey(id)) { Notice(link, "You already have that quest."); return; }
        if (q.Level > c.Clv) { Notice(link, $"That quest needs base level {q.Level}."); return; }
        c.Quests[id] = new QuestProgress();
        SendQuest(link, id);
        SendMarks(link);
        SayTo(link, npc, $"Good luck with {q.Name}, {c.Name}!");
        if (q.Scene != "") link.Send(new ServerMsg { Scene = new Scene { Name = q.Scene } });
    }

    /// <summary>Kills counted toward every accepted quest that asks for that monster; a quest at its count is ready to hand in.</summary>
    private void QuestCredit(Link link, string model, int kills)
    {
        var c = link.Character;
        bool ready = false;
        foreach (var (id, p) in c.Quests.Where(q => q.Value.State == 0 && Data.Quests[q.Key].Model == model))
        {
            var q = Data.Quests[id];
            p.Count = Math.Min(q.Need, p.Count + kills);
            if (p.Count >= q.Need) { p.State = 1; ready = true; }
            SendQuest(link, id);
        }
        if (ready) SendMarks(link);
    }

    private void OnCompleteQuest(Link link, CompleteQuest cq)
    {
        var c = link.Character;
        var npc = NpcNear(link, cq.Npc);
        if (npc == null || !Data.Quests.TryGetValue(cq.Quest, out var q) || q.FinishedBy != npc.Def.Name) { Notice(link, "That quest is not handed in here."); return; }
        if (!c.Quests.TryGetValue(q.Id, out var p) || p.State != 1) { Notice(link, "That quest is not finished yet."); return; }
        if (q.Choices.Length > 0 && (cq.Choice < 0 || cq.Choice >= q.Choices.Length)) { Notice(link, "Choose a reward."); return; }
        p.State = 2;
        c.Zeny += q.Zeny;
        foreach (var (item, count) in q.Items) AddItem(link, item, count);
        if (q.Choices.Length > 0) AddItem(link, q.Choices[cq.Choice].Item, q.Choices[cq.Choice].Count);
        SendQuest(link, q.Id);
        GainExp(link, q.Cxp, q.Jxp);
        SendStats(link);
        SendMarks(link);
        SayTo(link, npc, $"Well done, {c.Name}!");
        Notice(link, $"Quest complete: {q.Name}");
    }

    private void SendQuest(Link link, int id) => link.Send(new ServerMsg { QuestChanged = QuestOf(link.Character, Data.Quests[id]) });

    private QuestChanged QuestOf(Character c, QuestDef q)
    {
        var p = c.Quests.GetValueOrDefault(q.Id) ?? new QuestProgress();
        var giver = NpcNamed(q.Giver)?.Def;
        var m = new QuestChanged
        {
            Id = q.Id, Name = q.Name, Giver = q.Giver, Description = q.Description, Objective = q.Objective, Count = p.Count, Need = q.Need,
            State = p.State, Cxp = q.Cxp, Jxp = q.Jxp, Zeny = q.Zeny, GiverPos = giver?.Pos.Clone(), GiverMap = giver?.Map ?? "",
            Kind = q.Kind, Level = q.Level, Story = q.Description, Howto = q.Objective, Step = 0, Finisher = q.FinishedBy, Board = q.Board,
        };
        m.Items.AddRange(q.Items.Select(Reward));
        m.Choices.AddRange(q.Choices.Select(Reward));
        m.Steps.Add(new QuestStep { Text = $"{q.Objective} ({p.Count}/{q.Need})", Count = p.Count, Need = q.Need, Done = p.Count >= q.Need, Scene = q.Scene });
        return m;
    }

    private static QuestReward Reward((int Item, int Count) r) => new() { Item = r.Item, Name = Data.Items[r.Item].Name, Icon = r.Item, Count = r.Count };

    /// <summary>The marks over the NPCs of the link's map: 1 has a quest to give, 2 takes a finished one, 0 neither.</summary>
    private void SendMarks(Link link)
    {
        var c = link.Character;
        var m = new NpcMarks();
        foreach (var npc in _npcs.Where(n => n.Def.Map == c.Map))
        {
            int mark = Data.QuestList.Any(q => q.FinishedBy == npc.Def.Name && c.Quests.TryGetValue(q.Id, out var p) && p.State == 1) ? 2
                : Data.QuestList.Any(q => q.Giver == npc.Def.Name && CanTake(c, q)) ? 1 : 0;
            if (mark != 0 || Data.QuestList.Any(q => q.Giver == npc.Def.Name || q.FinishedBy == npc.Def.Name))
                m.Marks.Add(new NpcMark { Npc = npc.Id, Mark = mark });
        }
        link.Send(new ServerMsg { NpcMarks = m });
    }

    // ---- the Kafra: storage, save point, teleport ----

    private void OpenKafra(Link link, Npc npc)
    {
        var m = new KafraOpened { Npc = npc.Id, StorageSlots = Data.StorageSlots };
        m.Destinations.AddRange(Data.KafraDests.Select(d => new KafraDest { Map = d.Map, Name = d.Name, Price = d.Price }));
        link.Send(new ServerMsg { KafraOpened = m });
        SendStorage(link);
    }

    private static void SendStorage(Link link)
    {
        var m = new StorageChanged();
        m.Items.AddRange(link.Character.Storage.Select(s => new TradeSlot { Item = s.Key, Count = s.Value, Name = Data.Items[s.Key].Name, Icon = s.Key }));
        link.Send(new ServerMsg { StorageChanged = m });
    }

    private void OnKafraStore(Link link, KafraStore k)
    {
        var c = link.Character;
        if (NpcNear(link, k.Npc) is not { } npc || !npc.Def.Menu.Contains(MenuKafra) || k.Count <= 0) return;
        if (k.Deposit)
        {
            if (!c.Storage.ContainsKey(k.Item) && c.Storage.Count >= Data.StorageSlots) { Notice(link, "Your storage is full."); return; }
            if (!TakeItem(link, k.Item, k.Count)) { Notice(link, "You don't have that many."); return; }
            c.Storage[k.Item] = c.Storage.GetValueOrDefault(k.Item) + k.Count;
        }
        else
        {
            int have = c.Storage.GetValueOrDefault(k.Item);
            if (have < k.Count) { Notice(link, "There are not that many in storage."); return; }
            if (have == k.Count) c.Storage.Remove(k.Item); else c.Storage[k.Item] = have - k.Count;
            AddItem(link, k.Item, k.Count, silent: true);
        }
        SendStorage(link);
    }

    private void OnKafraSave(Link link, uint id)
    {
        var c = link.Character;
        if (NpcNear(link, id) is not { } npc || !npc.Def.Menu.Contains(MenuKafra)) return;
        c.SaveMap = c.Map;
        c.SavePos = c.Pos.Clone();
        Notice(link, $"Your save point is now {Data.Map(c.Map).Title}.");
    }

    private void OnKafraTeleport(Link link, uint id, int dest)
    {
        if (NpcNear(link, id) is not { } npc || !npc.Def.Menu.Contains(MenuKafra)) return;
        if (dest < 0 || dest >= Data.KafraDests.Length) { Notice(link, "There is no such destination."); return; }
        var d = Data.KafraDests[dest];
        if (!Pay(link, d.Price)) return;
        SendStats(link);
        Warp(link, d.Map, d.Pos);
    }

    // ---- the warp NPC ----

    private void OpenWarps(Link link, Npc npc, int menu)
    {
        var m = new WarpOpened { Npc = npc.Id, Menu = menu };
        m.Destinations.AddRange(Data.WarpDests.Select(d => new WarpDest { Id = d.Id, Name = d.Name, Price = d.Price }));
        link.Send(new ServerMsg { WarpOpened = m });
    }

    private void OnWarpTo(Link link, uint id, int warp)
    {
        if (NpcNear(link, id) is not { } npc || !npc.Def.Menu.Contains(MenuTravel)) return;
        var d = Data.WarpDests.FirstOrDefault(w => w.Id == warp);
        if (d == null) { Notice(link, "There is no such destination."); return; }
        if (!Pay(link, d.Price)) return;
        SendStats(link);
        Warp(link, d.Map, d.Pos);
    }

    // ---- the supply exchange ----

    private static ShopItem Supply((int Item, int Count) s) => new() { Item = s.Item, Name = Data.Items[s.Item].Name, Icon = s.Item, Count = s.Count };

    private void OpenSupply(Link link, Npc npc)
    {
        var m = new SupplyOpened { Npc = npc.Id };
        foreach (var s in Data.Supplies)
        {
            var t = new SupplyTrade { Id = s.Id, Name = s.Name, Fee = s.Fee };
            foreach (var (give, get) in s.Groups)
            {
                var g = new SupplyGroup();
                g.Give.AddRange(give.Select(Supply));
                g.Get.AddRange(get.Select(Supply));
                t.Groups.Add(g);
            }
            m.Trades.Add(t);
        }
        link.Send(new ServerMsg { SupplyOpened = m });
    }

    private void OnSupplyExchange(Link link, SupplyExchange x)
    {
        var c = link.Character;
        if (NpcNear(link, x.Npc) is not { } npc || !npc.Def.Menu.Contains(MenuSupply)) return;
        var s = Data.Supplies.FirstOrDefault(t => t.Id == x.Trade);
        if (s == null || x.Group < 0 || x.Group >= s.Groups.Length) { Notice(link, "There is no such exchange."); return; }
        var (give, get) = s.Groups[x.Group];
        if (give.Any(g => c.Inventory.GetValueOrDefault(g.Item) < g.Count)) { Notice(link, "You don't have the items for that."); return; }
        if (!Pay(link, s.Fee)) return;
        foreach (var (item, count) in give) TakeItem(link, item, count);
        foreach (var (item, count) in get) AddItem(link, item, count);
        SendStats(link);
    }
}
