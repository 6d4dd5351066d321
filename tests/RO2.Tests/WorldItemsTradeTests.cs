using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>
/// Job 12 (items), followed from the intent the game sends to what the client's NetConnection and WorldView
/// make of the answer, against the server stand-in.
/// </summary>
public sealed class WorldItemsTradeTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    private const int RedPotion = 1, OrangePotion = 2, Jellopy = 10, PoroFluff = 11, CottonShirt = 20, Guard = 25, RingOfStrength = 26;

    /// <summary>In the world, with everything carried and everything on the map shown (the NPC marks come last).</summary>
    private WorldClient Enter(string name)
    {
        var c = WorldClient.Enter(_frames, _server, name);
        c.Next<NpcMarksChanged>();
        return c;
    }

    private static void Say(WorldClient c, string command) => c.Send(new ChatIntent(command));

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

    // ---- 12: items ----

    [Fact]
    public void ALootDropPickedUpLeavesTheGroundAndLandsInTheBag()
    {
        var a = Enter("Ana");
        (string Name, int Delta, int Icon) obtained = default;
        a.World.OwnObtained += (name, delta, icon) => obtained = (name, delta, icon);
        int mob = Kill(a);
        var fluff = a.Next<ItemDropped>(d => d.ItemId == PoroFluff || d.ItemId == Jellopy);
        Assert.Equal(mob, fluff.From);
        Assert.Equal(a.World.OwnId, fluff.OwnerId);
        Assert.Contains(a.World.Drops, d => d.DropId == fluff.DropId);

        a.Send(new PickUpIntent(fluff.DropId));
        Assert.Equal(a.World.OwnId, a.Next<DropRemoved>(r => r.DropId == fluff.DropId).PickedBy);
        a.Next<InventoryChanged>(i => i.ItemId == fluff.ItemId);
        Assert.DoesNotContain(a.World.Drops, d => d.DropId == fluff.DropId);
        Assert.Equal((fluff.Name, fluff.ItemId, fluff.Count), a.World.Inventory[fluff.ItemId]);
        Assert.Equal((fluff.Name, fluff.Count, fluff.ItemId), obtained);
        Assert.Equal(4, a.World.ItemInfo[fluff.ItemId].Details.Type);   // loot, as the bag's tooltip reads it
    }

    [Fact]
    public void AFreshDropIsTheKillersAndTheOthersSeeItTaken()
    {
        var a = Enter("Bea");
        var b = Enter("Caio");
        Kill(a);
        var drop = a.Next<ItemDropped>();
        int had = b.World.Inventory.GetValueOrDefault(drop.ItemId).Count;
        var seen = b.Next<ItemDropped>(d => d.DropId == drop.DropId);
        Assert.Equal(a.World.OwnId, seen.OwnerId);
        Assert.True(seen.OwnerFor > 0);

        b.Send(new PickUpIntent(drop.DropId));                       // from the start point: out of reach
        b.Next<Notice>(n => n.Text == "It is too far away.");
        Say(b, FormattableString.Invariant($"!jump {drop.Pos.X} {drop.Pos.Y} {drop.Pos.Z}"));
        b.Next<Corrected>();
        b.Send(new PickUpIntent(drop.DropId));                       // in reach, but still the killer's
        b.Next<Notice>(n => n.Text == "That item is not yours yet.");
        Assert.Contains(b.World.Drops, d => d.DropId == drop.DropId);

        a.Send(new PickUpIntent(drop.DropId));
        Assert.Equal(a.World.OwnId, b.Next<DropRemoved>(r => r.DropId == drop.DropId).PickedBy);
        Assert.DoesNotContain(b.World.Drops, d => d.DropId == drop.DropId);
        Assert.Equal(had, b.World.Inventory.GetValueOrDefault(drop.ItemId).Count);
        a.Next<InventoryChanged>(i => i.ItemId == drop.ItemId && i.Delta == drop.Count);
    }

    [Fact]
    public void APotionHealsAndLeavesTheBag()
    {
        var a = Enter("Dora");
        int used = 0;
        a.World.OwnUsedItem += item => used = item;
        a.Net.DebugHitPlayer(60);
        a.Next<Damaged>(d => d.Target == a.World.OwnId);
        int hurt = a.World.OwnHp;
        Assert.Equal(a.World.OwnMaxHp - 60, hurt);

        a.Send(new UseItemIntent(RedPotion));
        a.Next<InventoryChanged>(i => i.ItemId == RedPotion);
        Assert.Equal(4, a.World.Inventory[RedPotion].Count);
        a.Next<ItemUsed>(u => u.Id == a.World.OwnId);
        Assert.Equal(RedPotion, used);
        Assert.Equal(50, a.Next<Healed>(h => h.Target == a.World.OwnId).Amount);
        Assert.Equal(hurt + 50, a.World.OwnHp);
    }

    [Fact]
    public void TheBagRefusesWhatIsCoolingDownUnusableOrUsedUp()
    {
        var a = Enter("Edu");
        a.Send(new UseItemIntent(RedPotion));
        a.Next<ItemUsed>();
        a.Send(new UseItemIntent(RedPotion));                        // a second at once: the cooldown
        a.Next<Notice>(n => n.Text == "You cannot use that again yet.");
        Assert.Equal(4, a.World.Inventory[RedPotion].Count);

        Say(a, $"!item {Jellopy} 1");
        a.Next<InventoryChanged>(i => i.ItemId == Jellopy);
        a.Send(new UseItemIntent(Jellopy));
        a.Next<Notice>(n => n.Text == "That item cannot be used.");
        Assert.Equal(1, a.World.Inventory[Jellopy].Count);

        Say(a, $"!item {OrangePotion} 1");
        a.Next<InventoryChanged>(i => i.ItemId == OrangePotion);
        a.Send(new UseItemIntent(OrangePotion));                     // the last one: its entry goes
        Assert.Equal(0, a.Next<InventoryChanged>(i => i.ItemId == OrangePotion).Count);
        Assert.False(a.World.Inventory.ContainsKey(OrangePotion));
        Assert.True(a.World.ItemInfo.ContainsKey(OrangePotion));    // its description stays known
        a.Send(new UseItemIntent(OrangePotion));
        a.Next<Notice>(n => n.Text == "You don't have that item.");
    }

    [Fact]
    public void WearingAndTakingOffMovesGearBetweenBagAndBody()
    {
        var a = Enter("Fabi");
        int updates = 0;
        a.World.EquipmentUpdated += () => updates++;
        int defense = a.World.OwnStats.Combat.Defense;

        a.Send(new UseItemIntent(CottonShirt));
        var on = a.Next<EquipChanged>();
        Assert.Equal(EquipSlot.Chest, on.Slot);
        Assert.Equal((CottonShirt, "Cotton Shirt", CottonShirt), a.World.Equipment[EquipSlot.Chest]);
        Assert.False(a.World.Inventory.ContainsKey(CottonShirt));
        Assert.Equal(defense + 3, a.Next<StatsChanged>().Combat.Defense);

        a.Send(new UnequipIntent(EquipSlot.Chest));
        Assert.Equal(0, a.Next<EquipChanged>().ItemId);
        Assert.False(a.World.Equipment.ContainsKey(EquipSlot.Chest));
        Assert.Equal(1, a.World.Inventory[CottonShirt].Count);
        Assert.Equal(defense, a.Next<StatsChanged>().Combat.Defense);
        Assert.Equal(2, updates);
    }

    [Fact]
    public void GearGoesToTheSlotTheClientLooksInForIt()
    {
        var a = Enter("Gil");
        Say(a, $"!item {RingOfStrength} 2");
        a.Next<InventoryChanged>(i => i.ItemId == RingOfStrength);
        a.Send(new UseItemIntent(RingOfStrength));                   // base level 1: too low for it
        a.Next<Notice>(n => n.Text == "You need base level 2 to wear that.");
        Assert.Empty(a.World.Equipment);

        Say(a, "!exp 100 0");
        a.Next<StatsChanged>(s => s.Clv == 2);
        a.Send(new UseItemIntent(RingOfStrength));
        a.Next<EquipChanged>();
        a.Send(new UseItemIntent(RingOfStrength));                   // the left hand is taken: the right one
        a.Next<EquipChanged>();
        Assert.Equal(RingOfStrength, a.World.Equipment[EquipSlot.FingerL].id);
        Assert.Equal(RingOfStrength, a.World.Equipment[EquipSlot.FingerR].id);

        Assert.Equal(EquipSlot.Shield, a.World.ShieldSlot);
        a.Send(new SwapWeaponSetIntent());
        a.Next<WeaponsChanged>();
        Assert.Equal(EquipSlot.Shield2, a.World.ShieldSlot);         // the second set's shield
        Say(a, $"!item {Guard} 1");
        a.Next<InventoryChanged>(i => i.ItemId == Guard);
        a.Send(new UseItemIntent(Guard));
        Assert.Equal(a.World.ShieldSlot, a.Next<EquipChanged>().Slot);
        Assert.Equal(Guard, a.World.Equipment[a.World.ShieldSlot].id);
    }

    [Fact]
    public void WeaponsAndTheirTwoSetsFollowTheServer()
    {
        var a = Enter("Hugo");
        Assert.Single(a.World.Weapons);
        Assert.Equal(0, a.World.ActiveWeaponSlot);
        Assert.Equal(WeaponType.ShortSword, a.World.ActiveWeapon.Type);
        Assert.Equal(new[] { 0, -1 }, a.World.WeaponSets);

        a.Net.DebugAllWeapons();
        a.Next<WeaponsChanged>(w => w.Weapons.Length == 6);
        a.Send(new SelectWeaponIntent(2));
        a.Next<WeaponsChanged>();
        Assert.Equal(WeaponType.SwordStick, a.World.ActiveWeapon.Type);
        Assert.Equal(new[] { 2, -1 }, a.World.WeaponSets);

        a.Send(new SwapWeaponSetIntent());                           // the second set holds nothing yet
        a.Next<WeaponsChanged>();
        Assert.Equal(1, a.World.WeaponSet);
        Assert.Equal(-1, a.World.ActiveWeaponSlot);
        Assert.Null(a.World.ActiveWeapon);
        a.Send(new SelectWeaponIntent(4));
        a.Next<WeaponsChanged>();
        Assert.Equal(new[] { 2, 4 }, a.World.WeaponSets);
        Assert.Equal(WeaponType.Bow, a.World.ActiveWeapon.Type);

        a.Send(new SwapWeaponSetIntent());                           // back: the first set's weapon again
        a.Next<WeaponsChanged>();
        Assert.Equal((0, 2), (a.World.WeaponSet, a.World.ActiveWeaponSlot));
        a.Send(new SelectWeaponIntent(9));
        a.Next<Notice>(n => n.Text == "There is no weapon in that slot.");
        a.Send(new SelectWeaponIntent(-1));                          // put away
        a.Next<WeaponsChanged>();
        Assert.Null(a.World.ActiveWeapon);
        Assert.Equal(new[] { -1, 4 }, a.World.WeaponSets);
    }
}
