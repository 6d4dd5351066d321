// Stand-in for the game's login and world servers: things. The bag, drops and picking them up, using,
// wearing and taking off, the weapons and their two sets, auges, pets caught with a net, shops (buy,
// sell, buy back, the book shop) and the smith (repair, upgrade, retype, rename).
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>Something lying on a map: for its first seconds only its owner (and the owner's party, when the party shares loot) may take it.</summary>
internal sealed class Drop
{
    public uint Id, From;
    public string Map;
    public int Item, Count;
    public Vec3 Pos;
    public Character Owner;
    public DateTime OwnerUntil, Expires;
}

internal sealed partial class World
{
    private const float OwnerSecs = 10f, DropSecs = 60f, PickUpReach = 400f;
    private const int SellPercent = 50;

    // the item's part (the client's PartNames) -> the EquipSlot it is worn in
    private static readonly Dictionary<int, int> PartSlot = new()
    {
        [2] = 6, [6] = 14, [7] = 7, [8] = 12, [9] = 9, [10] = 0, [11] = 5, [12] = 5, [13] = 1, [14] = 11, [15] = 4, [16] = 8, [17] = 3, [18] = 10,
    };
    private const int FingerL = 11, FingerR = 13, Shield = 14, Shield2 = 15;

    private readonly List<Drop> _drops = new();

    /// <summary>A new character's start: zeny, a save point, its own weapon in hand, the Novice skills, a few potions and a shirt.</summary>
    private static void SetUpCharacter(Character c)
    {
        c.Ready = true;
        c.Zeny = Data.StartZeny;
        c.SaveMap = Data.Start;
        c.SavePos = Accounts.StartPos.Clone();
        if (c.Weapon >= 1 && c.Weapon <= 6)
        {
            c.Weapons.Add(new Weapon
            {
                Type = c.Weapon, Base = string.IsNullOrWhiteSpace(c.WeaponBase) ? Data.WeaponKinds[c.Weapon] : c.WeaponBase,
                Title = c.WeaponTitle, Mesh = Weapon.MeshOf(c.Weapon),
            });
            c.ActiveWeapon = c.Sets[0] = 0;
        }
        TeachJob(c);
        c.Inventory[1] = 5;
        c.Inventory[20] = 1;
        c.MaxHp = c.MaxHpNow;
        c.Sp = c.MaxSp;
    }

    /// <summary>Everything the character carries and knows, to its own client, after a Welcome.</summary>
    private void SendCarried(Link link)
    {
        var c = link.Character;
        link.Send(new ServerMsg { Clock = Clock() });
        SendStats(link);
        foreach (var (item, count) in c.Inventory) link.Send(new ServerMsg { InventoryChanged = ItemOf(item, count, 0, true) });
        foreach (var (slot, item) in c.Equipment)
            link.Send(new ServerMsg { EquipChanged = new EquipChanged { Slot = slot, Item = item, Name = Data.Items[item].Name, Icon = item } });
        SendWear(link);
        SendWeapons(link);
        SendSkills(link);
        foreach (int q in c.Quests.Keys) SendQuest(link, q);
        SendMaps(link);
        SendBuffs(link);
        link.Send(new ServerMsg { Stamina = new Stamina { Value = c.Stamina, Max = Character.MaxStamina } });
        if (c.Pet != null) SendPet(link);
        SendFriends(link);
        SendBlocks(link);
        link.Send(new ServerMsg { MailNew = new MailNew { Unread = c.Inbox.Count(m => !m.Read) } });
    }

    // ---- the bag ----

    private static InventoryChanged ItemOf(int item, int count, int delta, bool silent)
    {
        var d = Data.Items[item];
        var m = new InventoryChanged
        {
            Item = item, Name = d.Name, Icon = item, Count = count, Delta = delta, Silent = silent, Type = d.Type, Part = d.Part,
            ReqClv = d.ReqClv, Desc = d.Desc, MaxDur = d.MaxDur, NoTrade = d.NoTrade, Cooldown = d.Cooldown,
            Capture = d.Type == 3, Auge = d.Auge,
            Stats = string.Join("\n", new[] { d.Atk > 0 ? $"ATK +{d.Atk}" : "", d.Def > 0 ? $"DEF +{d.Def}" : "", d.Str > 0 ? $"STR +{d.Str}" : "" }.Where(t => t != "")),
        };
        if (d.Jobs != null) m.Jobs.AddRange(d.Jobs);
        return m;
    }

    private static void AddItem(Link link, int item, int count, bool silent = false)
    {
        var c = link.Character;
        if (count <= 0 || !Data.Items.ContainsKey(item)) return;
        c.Inventory[item] = c.Inventory.GetValueOrDefault(item) + count;
        link.Send(new ServerMsg { InventoryChanged = ItemOf(item, c.Inventory[item], count, silent) });
    }

    /// <summary>Takes count of the item out of the bag; false (and nothing taken) when there are fewer.</summary>
    private static bool TakeItem(Link link, int item, int count)
    {
        var c = link.Character;
        int have = c.Inventory.GetValueOrDefault(item);
        if (count <= 0 || have < count) return false;
        if (have == count) c.Inventory.Remove(item); else c.Inventory[item] = have - count;
        link.Send(new ServerMsg { InventoryChanged = ItemOf(item, have - count, -count, true) });
        return true;
    }

    // ---- drops ----

    private Vec3 Near(Vec3 p) => new() { X = p.X + _rng.Next(-40, 41), Y = p.Y + _rng.Next(-40, 41), Z = p.Z };

    private void AddDrop(string map, int item, int count, Vec3 pos, Character owner, uint from)
    {
        var now = DateTime.UtcNow;
        var d = new Drop
        {
            Id = ++_lastId, Map = map, Item = item, Count = count, Pos = pos, Owner = owner, From = from,
            OwnerUntil = now.AddSeconds(OwnerSecs), Expires = now.AddSeconds(DropSecs),
        };
        _drops.Add(d);
        ToMap(map, new ServerMsg { ItemDropped = DropOf(d) });
    }

    private ItemDropped DropOf(Drop d) => new()
    {
        Drop = d.Id, Item = d.Item, Name = Data.Items[d.Item].Name, Icon = d.Item, Count = d.Count, Pos = d.Pos.Clone(),
        Owner = LinkOf(d.Owner)?.Id ?? 0, From = d.From,
        OwnerFor = (float)Math.Max(0, (d.OwnerUntil - DateTime.UtcNow).TotalSeconds),
    };

    private void OnPickUp(Link link, uint id)
    {
        var c = link.Character;
        var d = _drops.FirstOrDefault(x => x.Id == id && x.Map == c.Map);
        if (d == null || link.Dead) return;
        if (Flat(c.Pos, d.Pos) > PickUpReach) { Notice(link, "It is too far away."); return; }
        bool mine = d.Owner == null || d.Owner == c || DateTime.UtcNow >= d.OwnerUntil
                    || (c.Party != null && c.Party == d.Owner.Party && c.Party.Loot == 1);
        if (!mine) { Notice(link, "That item is not yours yet."); return; }
        _drops.Remove(d);
        ToMap(c.Map, new ServerMsg { DropRemoved = new DropRemoved { Drop = d.Id, PickedBy = link.Id } });
        AddItem(link, d.Item, d.Count);
    }

    private void TickDrops(DateTime now)
    {
        foreach (var d in _drops.Where(d => now >= d.Expires).ToList())
        {
            _drops.Remove(d);
            ToMap(d.Map, new ServerMsg { DropRemoved = new DropRemoved { Drop = d.Id } });
        }
    }

    // ---- using and wearing ----

    private void OnUseItem(Link link, int item, uint target)
    {
        var c = link.Character;
        var now = DateTime.UtcNow;
        if (link.Dead) return;
        if (c.Inventory.GetValueOrDefault(item) <= 0 || !Data.Items.TryGetValue(item, out var d)) { Notice(link, "You don't have that item."); return; }
        switch (d.Type)
        {
            case 2: Equip(link, item); return;
            case 3: Capture(link, item, target); return;
            case 1: break;
            default: Notice(link, "That item cannot be used."); return;
        }
        if (link.Cooldowns.GetValueOrDefault(-item) > now) { Notice(link, "You cannot use that again yet."); return; }
        if (d.Skill != 0 && !c.JobDef.Skills.Contains(d.Skill)) { Notice(link, "Your job cannot learn from this book."); return; }
        TakeItem(link, item, 1);
        link.Cooldowns[-item] = now.AddSeconds(d.Cooldown);
        ToMap(c.Map, new ServerMsg { ItemUsed = new ItemUsed { Id = link.Id, Item = item } });
        if (d.Heal > 0) HealBy(link, link, d.Heal);
        if (d.HealSp > 0) { c.Sp = Math.Min(c.MaxSp, c.Sp + d.HealSp); SendStats(link); }
        if (d.Buff != 0) AddBuff(link, d.Buff);
        if (d.Piece != 0) { c.MapPieces.Add(d.Piece); SendMaps(link); }
        if (d.Skill != 0)
        {
            c.SkillLevels[d.Skill] = c.SkillLevel(d.Skill) + 1;
            SendSkills(link);
            Notice(link, $"{Data.Skills[d.Skill].Name} is now level {c.SkillLevels[d.Skill]}.");
        }
    }

    private void SendMaps(Link link)
    {
        var m = new MapsChanged();
        m.Pieces.AddRange(link.Character.MapPieces.OrderBy(p => p));
        link.Send(new ServerMsg { MapsChanged = m });
    }

    private int SlotFor(Character c, ItemDef d)
    {
        if (!PartSlot.TryGetValue(d.Part, out int slot)) return -1;
        if (slot == Shield && c.WeaponSet == 1) return Shield2;
        if (slot == FingerL && c.Equipment.ContainsKey(FingerL) && !c.Equipment.ContainsKey(FingerR)) return FingerR;
        return slot;
    }

    private void Equip(Link link, int item)
    {
        var c = link.Character;
        var d = Data.Items[item];
        if (d.ReqClv > c.Clv) { Notice(link, $"You need base level {d.ReqClv} to wear that."); return; }
        int slot = SlotFor(c, d);
        if (slot < 0) { Notice(link, "That cannot be worn."); return; }
        if (c.Equipment.ContainsKey(slot)) Unworn(link, slot);
        TakeItem(link, item, 1);
        c.Equipment[slot] = item;
        link.Send(new ServerMsg { EquipChanged = new EquipChanged { Slot = slot, Item = item, Name = d.Name, Icon = item } });
        ToMap(c.Map, new ServerMsg { GearChanged = new GearChanged { Id = link.Id, Slot = slot, Icon = item } }, link);
        MaxHpChanged(link);
        SendStats(link);
    }

    private void OnUnequip(Link link, int slot)
    {
        if (!link.Character.Equipment.ContainsKey(slot)) return;
        Unworn(link, slot);
        MaxHpChanged(link);
        SendStats(link);
    }

    // back into the bag, off the body as everyone sees it
    private void Unworn(Link link, int slot)
    {
        var c = link.Character;
        int item = c.Equipment[slot];
        c.Equipment.Remove(slot);
        AddItem(link, item, 1, silent: true);
        link.Send(new ServerMsg { EquipChanged = new EquipChanged { Slot = slot } });
        ToMap(c.Map, new ServerMsg { GearChanged = new GearChanged { Id = link.Id, Slot = slot, Icon = 0 } }, link);
    }

    /// <summary>What is worn below its full durability (and so can be repaired).</summary>
    private void SendWear(Link link)
    {
        var c = link.Character;
        var m = new Wear();
        m.Items.AddRange(c.Wear.Where(w => w.Value < Data.Items[w.Key].MaxDur).Select(w => new ItemWear { Item = w.Key, Dur = w.Value }));
        link.Send(new ServerMsg { Wear = m });
    }

    // ---- weapons ----

    private void SendWeapons(Link link)
    {
        var c = link.Character;
        var m = new WeaponsChanged { Active = c.ActiveWeapon, Set = c.WeaponSet };
        m.Weapons.AddRange(c.Weapons.Select(w => w.Info()));
        m.Sets.AddRange(c.Sets);
        link.Send(new ServerMsg { WeaponsChanged = m });
    }

    // the others see what the character holds now
    private void ShowHeld(Link link)
    {
        var w = link.Character.Held;
        ToMap(link.Character.Map, new ServerMsg { WeaponShown = new WeaponShown
            { Id = link.Id, Held = w == null ? new HeldWeapon() : new HeldWeapon { Type = w.Type, Mesh = w.Mesh } } }, link);
    }

    /// <summary>Takes the weapon in that slot in hand (-1 puts it away); the current set keeps it.</summary>
    private void OnSelectWeapon(Link link, int slot)
    {
        var c = link.Character;
        if (slot >= c.Weapons.Count) { Notice(link, "There is no weapon in that slot."); return; }
        c.ActiveWeapon = Math.Max(-1, slot);
        c.Sets[c.WeaponSet] = c.ActiveWeapon;
        link.NextSwing = DateTime.UtcNow;
        SendWeapons(link);
        ShowHeld(link);
        SendStats(link);
    }

    private void OnSwapWeaponSet(Link link)
    {
        var c = link.Character;
        c.WeaponSet ^= 1;
        c.ActiveWeapon = c.Sets[c.WeaponSet] < c.Weapons.Count ? c.Sets[c.WeaponSet] : -1;
        SendWeapons(link);
        ShowHeld(link);
        SendStats(link);
    }

    private void OnApplyAuge(Link link, int item, int slot)
    {
        var c = link.Character;
        if (!Data.Items.TryGetValue(item, out var d) || d.Type != 5 || c.Inventory.GetValueOrDefault(item) <= 0) { Notice(link, "You don't have that auge."); return; }
        if (slot < 0 || slot >= c.Weapons.Count || c.Weapons[slot].Type != d.Auge) { Notice(link, "This auge does not fit this weapon."); return; }
        TakeItem(link, item, 1);
        var w = c.Weapons[slot];
        w.Mesh = d.Mesh;
        SendWeapons(link);
        if (slot == c.ActiveWeapon) ShowHeld(link);
        Notice(link, $"{d.Name} reshaped {w.Name}.");
    }

    // ---- pets ----

    /// <summary>A capture net thrown at a monster at half its HP or less: it becomes the character's pet.</summary>
    private void Capture(Link link, int item, uint target)
    {
        var c = link.Character;
        var mob = MobById(target);
        if (mob == null || mob.Dead || mob.Map != c.Map) { Notice(link, "Select a target first."); return; }
        if (c.Pet != null) { Notice(link, "You already have a pet."); return; }
        if (mob.Hp * 2 > mob.Def.Hp) { Notice(link, "It is too strong to capture. Weaken it first."); return; }
        TakeItem(link, item, 1);
        ToMap(c.Map, new ServerMsg { ItemUsed = new ItemUsed { Id = link.Id, Item = item } });
        mob.Hp = 0;
        mob.Foe = null;
        mob.RespawnAt = DateTime.UtcNow.AddSeconds(mob.Def.RespawnSecs);
        foreach (var l in _links.Where(l => l.Target == mob.Id)) l.Target = 0;
        ToMap(mob.Map, new ServerMsg { Despawned = new Despawned { Id = mob.Id } });
        c.Pet = new PetState { Name = mob.Def.Name, Model = mob.Def.Model };
        link.PetId = ++_lastId;
        ToMap(c.Map, new ServerMsg { Spawned = PetSpawn(link) });
        SendPet(link);
        Notice(link, $"You caught a {mob.Def.Name}!");
    }

    private Spawned PetSpawn(Link link)
    {
        var c = link.Character;
        var p = c.Pet;
        int hp = 50 + 10 * p.Level;
        return new Spawned
        {
            Id = link.PetId, Name = p.Name, Model = p.Model, Pos = Behind(c.Pos, c.Yaw), Yaw = c.Yaw, Kind = EntityKind.Pet,
            Hp = hp, MaxHp = hp, Radius = Data.Mobs.GetValueOrDefault(p.Model)?.Radius ?? 30f, Level = p.Level, Owner = link.Id,
        };
    }

    private static void SendPet(Link link)
    {
        var p = link.Character.Pet;
        link.Send(new ServerMsg { PetInfo = p == null ? new PetInfo()
            : new PetInfo { Name = p.Name, Level = p.Level, Cxp = p.Cxp, CxpNext = p.CxpNext, SplitXp = p.SplitXp } });
    }

    private void OnUpdatePet(Link link, UpdatePet u)
    {
        var p = link.Character.Pet;
        if (p == null) { Notice(link, "You have no pet."); return; }
        string name = u.Name.Trim();
        bool renamed = name != "" && name != p.Name;
        if (renamed) p.Name = name;
        p.SplitXp = u.SplitXp;
        SendPet(link);
        if (renamed && link.PetId != 0) ToMap(link.Character.Map, new ServerMsg { Spawned = PetSpawn(link) });
    }

    private void OnReleasePet(Link link)
    {
        var c = link.Character;
        if (c.Pet == null) return;
        if (link.PetId != 0) ToMap(c.Map, new ServerMsg { Despawned = new Despawned { Id = link.PetId } });
        Notice(link, $"{c.Pet.Name} went back to the wild.");
        c.Pet = null;
        link.PetId = 0;
        SendPet(link);
    }

    // ---- shops ----

    private static long SellPrice(int item) => Math.Max(1, Data.Items[item].Price * SellPercent / 100);

    private void OpenShop(Link link, Npc npc)
    {
        var c = link.Character;
        var m = new ShopOpened { Npc = npc.Id, SellPercent = SellPercent, Books = npc.Def.Books };
        foreach (int item in npc.Def.Shop)
        {
            var d = Data.Items[item];
            var si = new ShopItem { Item = item, Name = d.Name, Icon = item, Price = d.Price };
            if (d.Jobs != null) si.Jobs.AddRange(d.Jobs);
            m.Items.Add(si);
        }
        m.Sell.AddRange(c.Inventory.Keys.Select(i => new ShopPrice { Item = i, Price = SellPrice(i) }));
        link.Send(new ServerMsg { ShopOpened = m });
        SendBuyBack(link);
    }

    private static void SendBuyBack(Link link)
    {
        var m = new ShopBuyBack();
        m.Items.AddRange(link.Character.BuyBack.Select(b => new ShopItem
            { Item = b.Item, Name = Data.Items[b.Item].Name, Icon = b.Item, Price = b.Price, Count = b.Count }));
        link.Send(new ServerMsg { ShopBuyBack = m });
    }

    private void OnShopBuy(Link link, ShopBuy b)
    {
        var c = link.Character;
        var npc = NpcNear(link, b.Npc);
        if (npc?.Def.Shop == null || b.Count <= 0) return;
        long cost;
        int back = -1;
        if (b.BuyBack)
        {
            back = c.BuyBack.FindIndex(x => x.Item == b.Item);
            if (back < 0 || c.BuyBack[back].Count < b.Count) { Notice(link, "That is no longer for sale."); return; }
            cost = c.BuyBack[back].Price * b.Count;
        }
        else
        {
            if (!npc.Def.Shop.Contains(b.Item)) { Notice(link, "That is not for sale here."); return; }
            cost = Data.Items[b.Item].Price * b.Count;
        }
        if (c.Zeny < cost) { Notice(link, "You don't have enough Zeny."); return; }
        c.Zeny -= cost;
        if (back >= 0)
        {
            var e = c.BuyBack[back];
            if (e.Count == b.Count) c.BuyBack.RemoveAt(back); else c.BuyBack[back] = (e.Item, e.Count - b.Count, e.Price);
            SendBuyBack(link);
        }
        AddItem(link, b.Item, b.Count);
        SendStats(link);
    }

    private void OnShopSell(Link link, ShopSell s)
    {
        var c = link.Character;
        var npc = NpcNear(link, s.Npc);
        if (npc?.Def.Shop == null || npc.Def.Books) return;
        if (Data.Items.TryGetValue(s.Item, out var d) && d.NoTrade) { Notice(link, "That cannot be sold."); return; }
        if (!TakeItem(link, s.Item, s.Count)) { Notice(link, "You don't have that many."); return; }
        long price = SellPrice(s.Item);
        c.Zeny += price * s.Count;
        int i = c.BuyBack.FindIndex(x => x.Item == s.Item);
        if (i >= 0) c.BuyBack[i] = (s.Item, c.BuyBack[i].Count + s.Count, price);
        else c.BuyBack.Add((s.Item, s.Count, price));
        if (c.BuyBack.Count > 10) c.BuyBack.RemoveAt(0);   // the shop remembers the last ten sales
        SendBuyBack(link);
        SendStats(link);
    }

    // ---- the smith ----

    private const long RetypeFee = 300;

    private void OpenSmith(Link link, Npc npc)
    {
        SendRepairCosts(link, npc.Id);
        var t = new SmithTitles { Npc = npc.Id };
        for (int type = 1; type <= 6; type++)
        {
            for (int i = 1; i < StandIn.WeaponTitles.Length; i++)
                t.Titles.Add(new SmithTitle { Id = i, Type = type, Wlv = i, Cost = 100L * i, Text = StandIn.WeaponTitles[i].Replace("###", "") });
            t.Kinds.Add(new WeaponKind { Type = type, Name = Data.WeaponKinds[type], Mesh = Weapon.MeshOf(type) });
        }
        link.Send(new ServerMsg { SmithTitles = t });
    }

    /// <summary>Repair costs: 2 zeny a point for worn gear, 1 zeny for 5 points of a weapon (listed as -(slot + 1)).</summary>
    private Dictionary<int, long> RepairCosts(Character c)
    {
        var costs = new Dictionary<int, long>();
        foreach (var (item, dur) in c.Wear.Where(w => w.Value < Data.Items[w.Key].MaxDur))
            costs[item] = (Data.Items[item].MaxDur - dur) * 2L;
        for (int i = 0; i < c.Weapons.Count; i++)
            if (c.Weapons[i].Dur < Weapon.FullDur) costs[-(i + 1)] = Math.Max(1, (Weapon.FullDur - c.Weapons[i].Dur) / 5);
        return costs;
    }

    private void SendRepairCosts(Link link, uint npc)
    {
        var m = new RepairOpened { Npc = npc };
        m.Items.AddRange(RepairCosts(link.Character).Select(k => new RepairCost { Item = k.Key, Cost = k.Value }));
        link.Send(new ServerMsg { RepairOpened = m });
    }

    private void OnRepair(Link link, Repair r)
    {
        var c = link.Character;
        if (NpcNear(link, r.Npc) == null) return;
        var costs = RepairCosts(c);
        var items = r.Items.Where(costs.ContainsKey).Distinct().ToList();
        long total = items.Sum(i => costs[i]);
        if (items.Count == 0) { Notice(link, "Nothing to repair."); return; }
        if (c.Zeny < total) { Notice(link, "You don't have enough Zeny."); return; }
        c.Zeny -= total;
        foreach (int i in items)
            if (i < 0) c.Weapons[-i - 1].Dur = Weapon.FullDur;
            else c.Wear.Remove(i);
        SendWear(link);
        SendWeapons(link);
        SendStats(link);
        SendRepairCosts(link, r.Npc);
        Notice(link, $"Repaired for {total} Zeny.");
    }

    private Weapon SmithWeapon(Link link, uint npc, int slot)
    {
        if (NpcNear(link, npc) == null) return null;
        if (slot >= 0 && slot < link.Character.Weapons.Count) return link.Character.Weapons[slot];
        Notice(link, "You have no weapon in that slot.");
        return null;
    }

    private bool Pay(Link link, long zeny)
    {
        if (link.Character.Zeny < zeny) { Notice(link, "You don't have enough Zeny."); return false; }
        link.Character.Zeny -= zeny;
        return true;
    }

    /// <summary>A weapon whose experience reached its next level goes up one level, for its upgrade cost.</summary>
    private void OnWeaponUpgrade(Link link, uint npc, int slot)
    {
        var w = SmithWeapon(link, npc, slot);
        if (w == null) return;
        if (w.Xp < w.XpNext) { Notice(link, "This weapon has not gathered enough experience yet."); return; }
        if (!Pay(link, w.UpgradeCost)) return;
        w.Xp -= w.XpNext;
        w.Level++;
        AfterSmith(link, slot, $"{w.Name} is now level {w.Level}.");
    }

    /// <summary>Another weapon type (and title), for the title's cost and the retype fee; the level stays.</summary>
    private void OnWeaponRetype(Link link, WeaponRetype r)
    {
        var w = SmithWeapon(link, r.Npc, r.Slot);
        if (w == null) return;
        if (r.Type < 1 || r.Type > 6) { Notice(link, "There is no such weapon type."); return; }
        if (!TitleFits(link, w, r.AddName)) return;
        if (!Pay(link, RetypeFee + 100L * r.AddName)) return;
        w.Type = r.Type;
        w.Mesh = Weapon.MeshOf(r.Type);
        w.Title = r.AddName;
        AfterSmith(link, r.Slot, $"Your weapon is now a {Data.WeaponKinds[r.Type]}: {w.Name}.");
    }

    private void OnWeaponRename(Link link, WeaponRename r)
    {
        var w = SmithWeapon(link, r.Npc, r.Slot);
        if (w == null || !TitleFits(link, w, r.AddName)) return;
        if (!Pay(link, 100L * r.AddName)) return;
        w.Title = r.AddName;
        AfterSmith(link, r.Slot, $"Your weapon is now called {w.Name}.");
    }

    // a title needs a weapon of at least its own number in level
    private static bool TitleFits(Link link, Weapon w, int title)
    {
        if (title < 1 || title >= StandIn.WeaponTitles.Length) { Notice(link, "There is no such name."); return false; }
        if (w.Level < title) { Notice(link, "The weapon's level is too low for that name."); return false; }
        return true;
    }

    private void AfterSmith(Link link, int slot, string text)
    {
        SendWeapons(link);
        if (slot == link.Character.ActiveWeapon) ShowHeld(link);
        SendStats(link);
        Notice(link, text);
    }
}
