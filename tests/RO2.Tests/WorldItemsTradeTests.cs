using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>
/// Jobs 14 (shops), 15 (smith), 16 (trade) and 17 (Kafra and warps), followed from the intent the
/// game sends to what the client's NetConnection and WorldView make of the answer, against the server stand-in.
/// </summary>
public sealed class WorldItemsTradeTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    // the NPC menu numbers of the stand-in (NpcMenuIcons): shop, Kafra, smith, supply, travel
    private const int MenuShop = 10, MenuKafra = 11, MenuSmith = 35, MenuSupply = 42, MenuTravel = 46;
    private const int RedPotion = 1, OrangePotion = 2, Jellopy = 10, CottonShirt = 20, RingOfStrength = 26;
    private const string SecondMap = "rag2startzone_02";

    /// <summary>In the world, with everything carried and everything on the map shown (the NPC marks come last).</summary>
    private WorldClient Enter(string name)
    {
        var c = WorldClient.Enter(_frames, _server, name);
        c.Next<NpcMarksChanged>();
        return c;
    }

    private static void Say(WorldClient c, string command) => c.Send(new ChatIntent(command));

    private static long Zeny(WorldClient c) => c.World.OwnStats.Zeny;

    /// <summary>The NPC's id, as its Spawned told the client (the entered map's NPCs come before its marks).</summary>
    private static int Npc(WorldClient c, string name)
        => (c.Events.OfType<Spawned>().LastOrDefault(s => s.Kind == EntityKind.Npc && s.Name == name)
            ?? throw new Xunit.Sdk.XunitException($"no Spawned for {name} among the client's events")).Id;

    /// <summary>Talks to the NPC as a click does, and presses its menu button.</summary>
    private static int OpenMenu(WorldClient c, string name, int menu)
    {
        int npc = Npc(c, name);
        c.Send(new TalkIntent(npc));
        Assert.Contains(menu, c.Next<NpcDialog>(d => d.Npc == npc).Menu);
        c.Send(new NpcMenuIntent(npc, menu));
        return npc;
    }

    /// <summary>Stands beside the living monster (as the events told the client) nearest the Poros' field and
    /// attacks it until it dies; answers its id.</summary>
    private static int Kill(WorldClient c)
    {
        var mobs = new Dictionary<int, (bool Alive, Godot.Vector3 Pos)>();
        foreach (var e in c.Events)
            switch (e)
            {
                case Spawned s when s.Kind == EntityKind.Mob: mobs[s.Id] = (true, s.Pos); break;
                case Moved m when mobs.ContainsKey(m.Id): mobs[m.Id] = (mobs[m.Id].Alive, m.Pos); break;
                case Died d when mobs.ContainsKey(d.Id): mobs[d.Id] = (false, mobs[d.Id].Pos); break;
            }
        if (!mobs.Values.Any(m => m.Alive)) throw new Xunit.Sdk.XunitException("no living monster among the client's events");
        var (mob, (_, at)) = mobs.Where(m => m.Value.Alive).MinBy(m => m.Value.Pos.DistanceTo(new Godot.Vector3(2100, -500, 300)));
        Say(c, FormattableString.Invariant($"!jump {at.X - 100} {at.Y} {at.Z}"));
        c.Next<Corrected>();
        c.Send(new AttackIntent(mob));
        c.Next<Died>(d => d.Id == mob, 30);
        return mob;
    }

    // ---- 14: shops ----

    [Fact]
    public void BuyingSellingAndBuyingBackChangeZenyAndTheBag()
    {
        var a = Enter("Ines");
        int npc = OpenMenu(a, "Merchant Tomas", MenuShop);
        var shop = a.Next<ShopOpened>();
        Assert.Equal(npc, shop.Npc);
        Assert.False(shop.Books);
        Assert.Equal(50, shop.SellPercent);
        Assert.Equal(60, shop.Items.Single(i => i.ItemId == OrangePotion).Price);
        Assert.Equal(12, shop.Sell[RedPotion]);                      // half of 25, what the bag's items fetch
        Assert.Empty(a.Next<ShopBuyBack>().Items);
        Assert.Equal(500, Zeny(a));

        a.Send(new ShopBuyIntent(npc, OrangePotion, 2));
        a.Next<InventoryChanged>(i => i.ItemId == OrangePotion);
        a.Next<StatsChanged>();
        Assert.Equal(2, a.World.Inventory[OrangePotion].Count);
        Assert.Equal(380, Zeny(a));

        a.Send(new ShopSellIntent(npc, OrangePotion, 1));
        var back = a.Next<ShopBuyBack>().Items.Single();
        Assert.Equal((OrangePotion, "Orange Potion", 30L, 1), (back.ItemId, back.Name, back.Price, back.Count));
        a.Next<StatsChanged>();
        Assert.Equal(410, Zeny(a));
        Assert.Equal(1, a.World.Inventory[OrangePotion].Count);

        a.Send(new ShopBuyIntent(npc, OrangePotion, 1, BuyBack: true));
        Assert.Empty(a.Next<ShopBuyBack>().Items);
        a.Next<StatsChanged>();
        Assert.Equal(380, Zeny(a));                                  // bought back at what it was sold for
        Assert.Equal(2, a.World.Inventory[OrangePotion].Count);
    }

    [Fact]
    public void AShopRefusesWhatCannotBePaidSoldOrReached()
    {
        var a = Enter("Joao");
        int npc = OpenMenu(a, "Merchant Tomas", MenuShop);
        a.Next<ShopBuyBack>();
        a.Send(new ShopBuyIntent(npc, 3, 5));                        // five Yellow Potions: 600 Zeny
        a.Next<Notice>(n => n.Text == "You don't have enough Zeny.");
        a.Send(new ShopBuyIntent(npc, RingOfStrength, 1));
        a.Next<Notice>(n => n.Text == "That is not for sale here.");
        a.Send(new ShopSellIntent(npc, RedPotion, 6));
        a.Next<Notice>(n => n.Text == "You don't have that many.");
        a.Send(new ShopBuyIntent(npc, RedPotion, 1, BuyBack: true));
        a.Next<Notice>(n => n.Text == "That is no longer for sale.");
        Say(a, "!jump 4000 -300");
        a.Next<Corrected>();
        a.Send(new ShopBuyIntent(npc, RedPotion, 1));
        a.Next<Notice>(n => n.Text == "You are too far away.");
        Assert.Equal(500, Zeny(a));
        Assert.Equal(5, a.World.Inventory[RedPotion].Count);
        Assert.DoesNotContain(a.Events, e => e is InventoryChanged i && !i.Silent && i.Delta != 0);
    }

    [Fact]
    public void TheBookShopSellsBooksTheJobCanLearnFromAndBuysNothing()
    {
        var a = Enter("Kai");
        int npc = OpenMenu(a, "Bookseller Ida", MenuShop);
        var shop = a.Next<ShopOpened>();
        Assert.True(shop.Books);
        Assert.Equal(new[] { "Novice" }, shop.Items.Single(i => i.ItemId == 31).Jobs);
        Assert.Equal(new[] { "Enchanter" }, shop.Items.Single(i => i.ItemId == 32).Jobs);

        a.Send(new ShopBuyIntent(npc, 31, 1));
        a.Next<InventoryChanged>(i => i.ItemId == 31);
        a.Next<StatsChanged>();
        Assert.Equal(200, Zeny(a));
        a.Send(new ShopSellIntent(npc, RedPotion, 1));               // a book shop buys nothing back
        a.Send(new UseItemIntent(31));
        int before = a.World.Skills.Single(s => s.Skill == 101).Level;
        a.Next<SkillsChanged>();
        Assert.Equal(before + 1, a.World.Skills.Single(s => s.Skill == 101).Level);
        Assert.False(a.World.Inventory.ContainsKey(31));
        Assert.Equal(5, a.World.Inventory[RedPotion].Count);
        Assert.Equal(200, Zeny(a));

        Say(a, $"!item 32 1");
        a.Next<InventoryChanged>(i => i.ItemId == 32);
        a.Send(new UseItemIntent(32));
        a.Next<Notice>(n => n.Text == "Your job cannot learn from this book.");
        Assert.Equal(1, a.World.Inventory[32].Count);
    }

    // ---- 15: smith ----

    [Fact]
    public void TheSmithRepairsWornGear()
    {
        var a = Enter("Lia");
        a.Send(new UseItemIntent(CottonShirt));
        a.Next<EquipChanged>();
        for (int i = 0; i < 3; i++) a.Net.DebugHitPlayer(1);         // each blow wears the shirt a point
        a.Next<WearChanged>(w => w.Wear.GetValueOrDefault(CottonShirt) == 97);
        Assert.Equal(97, a.World.Wear[CottonShirt]);

        int npc = OpenMenu(a, "Smith Gorm", MenuSmith);
        var costs = a.Next<RepairOpened>();
        Assert.Equal(npc, costs.Npc);
        Assert.Equal(6, costs.Costs[CottonShirt]);                   // 2 Zeny a point
        var titles = a.Next<SmithTitles>();
        Assert.Contains(titles.Kinds, k => k.Item1 == WeaponType.Bow);
        Assert.Contains(titles.Titles, t => t.Type == WeaponType.ShortSword && t.Wlv == 2);

        a.Send(new RepairIntent(npc, new[] { CottonShirt }));
        a.Next<WearChanged>(w => w.Wear.Count == 0);
        Assert.Empty(a.World.Wear);
        a.Next<StatsChanged>();
        Assert.Equal(494, Zeny(a));
        Assert.Empty(a.Next<RepairOpened>().Costs);
        a.Send(new RepairIntent(npc, new[] { CottonShirt }));
        a.Next<Notice>(n => n.Text == "Nothing to repair.");
    }

    [Fact]
    public void TheSmithUpgradesOnlyAWeaponThatGatheredItsExperience()
    {
        var a = Enter("Mel");
        int npc = OpenMenu(a, "Smith Gorm", MenuSmith);
        a.Next<SmithTitles>();
        Assert.False(a.World.ActiveWeapon.Ready);
        a.Send(new WeaponUpgradeIntent(npc, 0));
        a.Next<Notice>(n => n.Text == "This weapon has not gathered enough experience yet.");

        while (!a.World.ActiveWeapon.Ready)
        {
            Kill(a);
            a.Next<WeaponsChanged>();
        }
        var ready = a.World.ActiveWeapon;
        Say(a, "!jump 1600 100");
        a.Next<Corrected>();
        a.Send(new WeaponUpgradeIntent(npc, 0));
        a.Next<WeaponsChanged>(w => w.Weapons[0].Level == 2);
        Assert.Equal(2, a.World.ActiveWeapon.Level);
        Assert.Equal(ready.Xp - ready.XpNext, a.World.ActiveWeapon.Xp);
        Assert.True(a.World.ActiveWeapon.MaxAtk > ready.MaxAtk);
        Assert.Equal(500 - ready.UpgradeCost, a.Next<StatsChanged>().Zeny);
    }

    [Fact]
    public void RetypeAndRenameChangeTheWeaponTheClientShows()
    {
        var a = Enter("Nico");
        a.Net.DebugWeaponLevel(3);
        a.Next<WeaponsChanged>(w => w.Weapons[0].Level == 3);
        int npc = OpenMenu(a, "Smith Gorm", MenuSmith);
        a.Next<SmithTitles>();
        Assert.Equal("Shortsword", a.World.ActiveWeapon.Name);

        a.Send(new WeaponRenameIntent(npc, 0, 1));
        a.Next<WeaponsChanged>();
        Assert.Equal(("Sharp Shortsword", 1, "Shortsword"), (a.World.ActiveWeapon.Name, a.World.ActiveWeapon.AddName, a.World.ActiveWeapon.BaseName));
        Assert.Equal(400, a.Next<StatsChanged>().Zeny);

        a.Send(new WeaponRetypeIntent(npc, 0, WeaponType.Bow, 4));   // a title above the weapon's level
        a.Next<Notice>(n => n.Text == "The weapon's level is too low for that name.");
        a.Send(new WeaponRetypeIntent(npc, 0, (WeaponType)9, 1));
        a.Next<Notice>(n => n.Text == "There is no such weapon type.");
        a.Send(new WeaponRetypeIntent(npc, 0, WeaponType.Bow, 3));   // 300 + 300: more than is left
        a.Next<Notice>(n => n.Text == "You don't have enough Zeny.");
        Assert.Equal(WeaponType.ShortSword, a.World.ActiveWeapon.Type);

        a.Send(new WeaponRetypeIntent(npc, 0, WeaponType.Bow, 1));
        a.Next<WeaponsChanged>();
        var w = a.World.ActiveWeapon;
        Assert.Equal((WeaponType.Bow, "Bow", "Sharp Shortsword", 3), (w.Type, w.KindName, w.Name, w.Level));
        Assert.Equal("NM_U_WP_N_5000", w.Mesh);
        Assert.Equal(0, a.Next<StatsChanged>().Zeny);
    }

    // ---- 16: trade ----

    /// <summary>a asks b to trade and b says yes: the table opens on both sides.</summary>
    private static void OpenTrade(WorldClient a, WorldClient b)
    {
        a.Send(new TradeRequestIntent(b.World.OwnId));
        var invite = b.Next<TradeInvite>();
        Assert.Equal((a.World.OwnId, a.World.OwnName), (invite.From, invite.Name));
        b.Send(new TradeAnswerIntent(invite.From, true));
        var mine = a.Next<TradeState>();
        Assert.Equal((b.World.OwnId, b.World.OwnName), (mine.Partner, mine.PartnerName));
        b.Next<TradeState>();
    }

    [Fact]
    public void ATradeHandsItemsAndZenyOverWhenBothConfirm()
    {
        var a = Enter("Olga");
        var b = Enter("Paulo");
        TradeState shown = null;
        b.World.TradeUpdated += t => shown = t;
        OpenTrade(a, b);

        a.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(RedPotion, 2) }, 100));
        a.Next<InventoryChanged>(i => i.ItemId == RedPotion);
        Assert.Equal(3, a.World.Inventory[RedPotion].Count);        // on the table, out of the bag
        a.Next<TradeState>(t => t.Mine.Length == 1);
        var theirs = b.Next<TradeState>().Theirs.Single();
        Assert.Equal((RedPotion, 2, "Red Potion", RedPotion), (theirs.ItemId, theirs.Count, theirs.Name, theirs.Icon));
        Assert.Equal(100, shown.TheirZeny);

        b.Send(new TradeConfirmIntent());
        Assert.True(a.Next<TradeState>().TheirOk);
        a.Send(new TradeConfirmIntent());
        Assert.True(a.Next<TradeClosed>().Done);
        Assert.True(b.Next<TradeClosed>().Done);                   // what came over arrived before the close
        Assert.Equal(7, b.World.Inventory[RedPotion].Count);
        Assert.Equal(3, a.World.Inventory[RedPotion].Count);
        Assert.Equal(600, b.Next<StatsChanged>().Zeny);
        Assert.Equal(400, a.Next<StatsChanged>().Zeny);
    }

    [Fact]
    public void ADeclinedOrCancelledTradeGivesEverythingBack()
    {
        var a = Enter("Quim");
        var b = Enter("Rita");
        a.Send(new TradeRequestIntent(b.World.OwnId));
        b.Send(new TradeAnswerIntent(b.Next<TradeInvite>().From, false));
        a.Next<Notice>(n => n.Text == "Rita declined to trade.");

        OpenTrade(a, b);
        a.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(RedPotion, 5) }, 0));
        a.Next<TradeState>(t => t.Mine.Length == 1);
        Assert.False(a.World.Inventory.ContainsKey(RedPotion));     // all of them on the table
        b.Send(new TradeCancelIntent());
        var closed = a.Next<TradeClosed>();
        Assert.Equal((false, "Rita cancelled the trade."), (closed.Done, closed.Reason));
        Assert.False(b.Next<TradeClosed>().Done);
        Assert.Equal(5, a.World.Inventory[RedPotion].Count);
        Assert.Equal(5, b.World.Inventory[RedPotion].Count);
    }

    [Fact]
    public void AChangedOfferUnlocksBothSidesAndAnOfferMustBeHeld()
    {
        var a = Enter("Sara");
        var b = Enter("Tito");
        OpenTrade(a, b);
        a.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(RedPotion, 6) }, 0));
        a.Next<Notice>(n => n.Text == "You don't have that many.");
        a.Send(new TradeOfferIntent(Array.Empty<TradeSlotInfo>(), 501));
        a.Next<Notice>(n => n.Text == "You don't have enough Zeny.");

        a.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(RedPotion, 1) }, 0));
        a.Next<TradeState>(t => t.Mine.Length == 1);
        b.Send(new TradeConfirmIntent());
        Assert.True(a.Next<TradeState>().TheirOk);
        a.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(RedPotion, 2) }, 0));   // the whole offer again, changed
        var after = b.Next<TradeState>(t => t.Theirs.Length == 1 && t.Theirs[0].Count == 2);
        Assert.False(after.MyOk);
        Assert.False(after.TheirOk);
        a.Next<TradeState>(t => t.Mine.Length == 1 && t.Mine[0].Count == 2);
        Assert.Equal(3, a.World.Inventory[RedPotion].Count);        // the first one came back, two went out
    }

    // ---- 17: Kafra and warps ----

    [Fact]
    public void TheKafraKeepsItemsInStorage()
    {
        var a = Enter("Ugo");
        TradeSlotInfo[] stored = null;
        a.World.StorageUpdated += items => stored = items;
        int npc = OpenMenu(a, "Kafra Sonia", MenuKafra);
        var kafra = a.Next<KafraOpened>();
        Assert.Equal((npc, 50), (kafra.Npc, kafra.StorageSlots));
        Assert.Equal(new[] { ("Start Zone", 0L), ("Start Zone II", 100L) }, kafra.Destinations.Select(d => (d.Name, d.Price)));
        a.Next<StorageChanged>();
        Assert.Empty(stored);

        a.Send(new KafraStoreIntent(npc, RedPotion, 2, true));
        a.Next<StorageChanged>();
        Assert.Equal((RedPotion, 2, "Red Potion"), (stored.Single().ItemId, stored.Single().Count, stored.Single().Name));
        Assert.Equal(3, a.World.Inventory[RedPotion].Count);

        a.Send(new KafraStoreIntent(npc, RedPotion, 1, false));
        a.Next<StorageChanged>();
        Assert.Equal(1, stored.Single().Count);
        Assert.Equal(4, a.World.Inventory[RedPotion].Count);
        a.Send(new KafraStoreIntent(npc, RedPotion, 2, false));
        a.Next<Notice>(n => n.Text == "There are not that many in storage.");
        a.Send(new KafraStoreIntent(npc, RedPotion, 5, true));
        a.Next<Notice>(n => n.Text == "You don't have that many.");
        Assert.Equal(1, stored.Single().Count);
        Assert.Equal(4, a.World.Inventory[RedPotion].Count);
    }

    [Fact]
    public void AKafraTeleportIsAWelcomeOnTheOtherMapAfterTheLoadingScreen()
    {
        var a = Enter("Vera");
        var asked = new List<string>();
        a.Net.MapRequested += map => asked.Add(map);
        int npc = OpenMenu(a, "Kafra Sonia", MenuKafra);
        a.Next<KafraOpened>();
        a.Send(new KafraTeleportIntent(npc, 7));
        a.Next<Notice>(n => n.Text == "There is no such destination.");

        a.Send(new KafraTeleportIntent(npc, 1));
        Assert.Equal(400, a.Next<StatsChanged>().Zeny);
        var w = a.Next<Welcome>();
        Assert.Equal(SecondMap, w.Map);
        Assert.Equal(new[] { SecondMap }, asked);                    // the stage was asked for before the welcome
        Assert.Equal(SecondMap, a.Net.CurrentMap);
        Assert.True(a.Net.InWorld);
        a.Next<Spawned>(s => s.Name == "Kafra Mira");               // the other map's people
    }

    [Fact]
    public void TheSavePointIsWhereADeathSendsYouHome()
    {
        var a = Enter("Wil");
        DeathChoice choice = null;
        a.World.DeathChoiceReceived += d => choice = d;
        Say(a, "!warp " + SecondMap);
        a.Next<Welcome>(w => w.Map == SecondMap);
        a.Next<NpcMarksChanged>();
        int npc = OpenMenu(a, "Kafra Mira", MenuKafra);
        a.Next<KafraOpened>();
        a.Send(new KafraSaveIntent(npc));
        a.Next<Notice>(n => n.Text == "Your save point is now Start Zone II.");

        Say(a, "!warp");
        a.Next<Welcome>(w => w.Map == "rag2startzone_01");
        Say(a, "!die");
        a.Next<DeathChoice>();
        Assert.Equal(SecondMap, choice.HomeMap);
        a.Send(new ReviveIntent(0));
        Assert.Equal(SecondMap, a.Next<Welcome>().Map);
        Assert.Equal(a.World.OwnMaxHp, a.World.OwnHp);
    }

    [Fact]
    public void TheWarpMasterSendsYouAcrossTheMapOrToAnother()
    {
        var a = Enter("Xana");
        int npc = OpenMenu(a, "Warp Master Rolf", MenuTravel);
        var warps = a.Next<WarpOpened>();
        Assert.Equal((npc, MenuTravel), (warps.Npc, warps.Menu));
        Assert.Equal(new[] { (1, "Start Zone II", 50L), (2, "Training Arena", 20L) }, warps.Destinations.Select(d => (d.Id, d.Name, d.Price)));

        a.Send(new WarpToIntent(npc, 2));                            // on this map: a correction, no loading screen
        Assert.Equal(480, a.Next<StatsChanged>().Zeny);
        Assert.Equal(new Godot.Vector3(3300, -300, 300), a.Next<Corrected>().Pos);
        Say(a, "!jump 1800 -300");
        a.Next<Corrected>();
        a.Send(new WarpToIntent(npc, 1));
        Assert.Equal(430, a.Next<StatsChanged>().Zeny);
        Assert.Equal(SecondMap, a.Next<Welcome>().Map);
        Assert.Equal(2, a.Events.OfType<Welcome>().Count());
    }

    [Fact]
    public void TheSupplyOfficerExchangesLootForSupplies()
    {
        var a = Enter("Yuri");
        int npc = OpenMenu(a, "Supply Officer Lena", MenuSupply);
        var supply = a.Next<SupplyOpened>().Trades.Single();
        Assert.Equal((1, 10L), (supply.Id, supply.Fee));
        var give = supply.Groups[0].Give.Single();
        var get = supply.Groups[0].Get.Single();
        Assert.Equal((Jellopy, 3, RedPotion, 2), (give.ItemId, give.Count, get.ItemId, get.Count));

        a.Send(new SupplyExchangeIntent(npc, 1, 0));
        a.Next<Notice>(n => n.Text == "You don't have the items for that.");
        Say(a, $"!item {Jellopy} 3");
        a.Next<InventoryChanged>(i => i.ItemId == Jellopy);
        a.Send(new SupplyExchangeIntent(npc, 1, 0));
        a.Next<InventoryChanged>(i => i.ItemId == RedPotion);
        Assert.False(a.World.Inventory.ContainsKey(Jellopy));
        Assert.Equal(7, a.World.Inventory[RedPotion].Count);
        Assert.Equal(490, a.Next<StatsChanged>().Zeny);
    }
}
