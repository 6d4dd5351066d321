/*
 * These xUnit tests play the shop, smith, trade, Kafra, warp, party, friends, mail, pet and arena
 * features through a running Game connected to a StandIn server, reading results from UI frames
 * and from the client's World state. The helpers reach the world and frames the way input would:
 * Click jumps beside a target with a chat command and acts on it, Menu and Choose press talk-box
 * buttons and list lines, and Count answers the count box. Extra players join through
 * WorldClient.Enter and send intents directly. Every check polls through Wait, and each test ends
 * by asserting game.NoErrors().
 */
using System.Reflection;
using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>Jobs 14 to 21 (shops, smith, trade, Kafra and warps, party and friends, mail, pets, PvP), played
/// through PlayMode's frames against the server stand-in.</summary>
[Collection("Game")]
public sealed class GameTradeTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so this initializer gives every test
    /// its own server, which Dispose shuts down afterwards.
    /// </summary>
    private readonly StandIn _server = new StandIn(0, 0).Start();

    public void Dispose() => _server.Dispose();

    /// <summary>
    /// Covers instance members, public or not, but no static ones, so Call and the _petWindow
    /// lookup can only reach instance methods and fields.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    /// <summary>
    /// Finds the method by name alone. An overloaded name makes GetMethod throw, and a missing name
    /// yields null and fails at Invoke. Arguments are passed positionally, and a void method
    /// returns null.
    /// </summary>
    private static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

    /// <summary>Jumps beside the one named (headless the map has no ground to walk on) and clicks it as the world
    /// click does (PlayMode.Act), or only selects it.</summary>
    private static void Click(Game game, string name, float x, float y, EntityView who = null, bool attack = true)
    {
        var play = game.Play;
        // Invariant formatting keeps a '.' decimal separator in the coordinates whatever the test
        // machine's culture.
        game.Type(FormattableString.Invariant($"!jump {x} {y}"));
        // Waits until the character stands within one unit of the jump spot. Position keeps the
        // character's own Z, so only the X and Y move is measured.
        Wait(game, () => play.Character.Position.DistanceTo(Position(play, x, y)) < 1);
        // Single throws when no view or several views carry the name. Callers that target one of
        // many same-named monsters pass the view in who instead.
        var node = (who ?? play.World.Views.Single(v => v.DisplayName == name)).Character.Node;
        // Invokes PlayMode's non-public Act through reflection, the same entry the world click
        // uses.
        if (attack) Call(play, "Act", node);
        else play.SetTarget(node);                                              // a left click only selects
    }

    /// <summary>
    /// Replaces X and Y and keeps the current Z, so the distance in Click ignores height.
    /// </summary>
    private static Vector3 Position(PlayMode play, float x, float y) => play.Character.Position with { X = x, Y = y };

    /// <summary>Presses the talk box's menu button of that caption.</summary>
    private static void Menu(Game game, string caption)
    {
        var box = game.Frame("w_npc_talkbox");
        // Buttons are matched on their tooltip, not on any visible label. Waiting first gives the
        // talk box time to fill in its buttons after the click.
        Wait(game, () => Screen.All<BaseButton>(box).Any(b => b.Visible && b.TooltipText == caption));
        Press(Screen.All<BaseButton>(box).First(b => b.Visible && b.TooltipText == caption));
    }

    /// <summary>
    /// Raises Pressed directly, so handlers connected to that signal run without any mouse event
    /// reaching the button.
    /// </summary>
    private static void Press(BaseButton b) => b.EmitSignal(BaseButton.SignalName.Pressed);

    private static void Press(Game game, string frame, string button) => Press(game.Frame(frame).Get<BaseButton>(button));

    /// <summary>A left click as the engine hands it to the control (its _GuiInput and its gui_input signal).</summary>
    private static void LeftClick(Control c, bool twice = false)
    {
        // A single event stands for the whole click. With twice set, it carries DoubleClick rather
        // than being sent two times.
        var e = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, DoubleClick = twice };
        // Feeding both _GuiInput and the gui_input signal reaches a control that handles clicks
        // either by override or by connection. One that does both would see the click twice.
        c._GuiInput(e);
        c.EmitSignal(Control.SignalName.GuiInput, e);
    }

    private static void DoubleClick(UiSlot slot) => LeftClick(slot, true);

    /// <summary>Answers the open count box (w_dividebox_01) with a number (or a name) and OK.</summary>
    private static void Count(Game game, object n)
    {
        var box = game.Frame("w_dividebox_01");
        // Failing here names the missing box, instead of a later wait timing out with no reason.
        Assert.True(box.Visible, "no count box");
        // ToString lets the same box take a count (2) or a character name ("Bea"), as the party
        // and friend tests use.
        box.Get<LineEdit>("divide_parameter").Text = n.ToString();
        Press(box.Get<BaseButton>("button_confirm"));
    }

    /// <summary>
    /// Returns null when no slot matches, so waits can test for a line appearing.
    /// "npcshop_list_line_" is not a prefix of "npcshop_sell_list_line_", so buy lines and buy-back
    /// lines stay apart.
    /// </summary>
    private static UiSlot Slot(Game game, string frame, string prefix, int id) =>
        Screen.All<UiSlot>(game.Frame(frame)).FirstOrDefault(s => s.Name.ToString().StartsWith(prefix) && s.Id == id);

    /// <summary>The open frame of that name that shows (two frames may share a name).</summary>
    private static UiFrame Shown(Game game, string name) =>
        Screen.All<UiFrame>(game.Play).FirstOrDefault(f => f.FrameName == name && f.Visible);

    /// <summary>
    /// Looks only at the direct child named "text". If that child is missing or is not a Label, the
    /// cast gives null and reading Text throws.
    /// </summary>
    private static string Label(UiFrame frame, string node) => (frame.Get<Control>(node).FindChild("text", false, false) as Label).Text;

    private static bool Shows(Game game, string text) => Screen.Shows(game.Play, text);

    private static UiSlot Bag(Game game, int id) => Slot(game, "w_inven_tile", "slot_", id);

    private static void Wait(Game game, Func<bool> done) => Assert.True(game.Frames.Until(done, 20));

    private const int RedPotion = 1, OrangePotion = 2, YellowPotion = 3, Jellopy = 10, CottonShirt = 20, CaptureNet = 90000010;

    /// <summary>Buy, sell and buy back in w_npc_shop through the count box; what the Zeny no longer
    /// covers is refused with the server's reason. The talk box, still open from Kafra Sonia, names Tomas once he talks.</summary>
    [Fact]
    public void TheShopFrameBuysSellsAndBuysBackThroughTheCountBox()
    {
        using var game = new Game(_server, "Ana");
        Click(game, "Kafra Sonia", 1600, -300);
        Menu(game, "Kafra");
        Click(game, "Merchant Tomas", 1600, -100);                            // her box stays open for his words
        Menu(game, "Shop");
        // Shows that the talk box kept open since the Kafra line now names the merchant.
        Assert.Equal("Merchant Tomas", game.Text("w_npc_talkbox", "npc_name"));
        Wait(game, () => game.Frame("w_npc_shop").Visible);
        var orange = Slot(game, "w_npc_shop", "npcshop_list_line_", OrangePotion);
        Assert.Equal(("Orange Potion", "60"), (orange.Texts["Name"].Text, orange.Texts["Zeny"].Text));
        // The shop shows 500 Zeny at the start. The sums below are traced from it.
        Assert.Equal("500", game.Text("w_npc_shop", "zeny_parameter"));

        DoubleClick(orange);
        Count(game, 2);
        // Two Orange Potions at 60 each: 500 - 120 = 380.
        Wait(game, () => game.Text("w_npc_shop", "zeny_parameter") == "380");
        // A count of exactly 2 means the bag held no Orange Potion before the purchase.
        Assert.Equal(2, game.Play.World.Inventory[OrangePotion].Count);

        DoubleClick(Bag(game, OrangePotion));      // sold from the bag
        Count(game, 1);
        Wait(game, () => Slot(game, "w_npc_shop", "npcshop_sell_list_line_", OrangePotion) != null);
        var back = Slot(game, "w_npc_shop", "npcshop_sell_list_line_", OrangePotion);
        // Selling one brings back half the 60 price: 380 + 30 = 410. The sold potion then appears
        // on the buy-back list at 30.
        Assert.Equal(("Orange Potion", "30", "410"), (back.Texts["Name"].Text, back.Texts["Zeny"].Text, game.Text("w_npc_shop", "zeny_parameter")));
        Assert.Equal(1, game.Play.World.Inventory[OrangePotion].Count);

        DoubleClick(back);
        Count(game, 1);
        // Buying back costs the same 30: 410 - 30 = 380.
        Wait(game, () => game.Text("w_npc_shop", "zeny_parameter") == "380");
        Assert.Equal(2, game.Play.World.Inventory[OrangePotion].Count);
        // The same slot object is kept but emptied once its only potion is bought back, so its Id
        // falls to 0.
        Assert.Equal(0, back.Id);

        DoubleClick(Slot(game, "w_npc_shop", "npcshop_list_line_", YellowPotion));   // three could be paid when asked
        // The count box is already open at 380 Zeny. Taking 300 away leaves 80 before the count is
        // answered.
        game.Type("!zeny -300");
        Wait(game, () => game.Text("w_npc_shop", "zeny_parameter") == "80");
        Count(game, 1);
        Wait(game, () => Shows(game, "You don't have enough Zeny."));
        // The refused purchase must leave no Yellow Potion entry in the inventory.
        Assert.False(game.Play.World.Inventory.ContainsKey(YellowPotion));
        game.NoErrors();
    }

    /// <summary>The book shop (w_npc_bookshop): books listed by job tab and bought; a book shop buys nothing.</summary>
    [Fact]
    public void TheBookShopListsBooksByJobAndBuysNothing()
    {
        using var game = new Game(_server, "Ana");
        Click(game, "Bookseller Ida", 1800, 100);
        Menu(game, "Shop");
        Wait(game, () => game.Frame("w_npc_bookshop").Visible);
        // Empty list lines carry Id 0 and are filtered out, so only listed books are compared.
        string[] Books() => Screen.All<UiSlot>(game.Frame("w_npc_bookshop")).Where(s => s.Id != 0).Select(s => s.Texts["Name"].Text).ToArray();
        Assert.Equal(new[] { "Book of Bash", "Book of First Aid", "Book of Fire Bolt" }, Books());
        Press(game, "w_npc_bookshop", "by_enchanter");
        Assert.Equal(new[] { "Book of Fire Bolt" }, Books());
        Press(game, "w_npc_bookshop", "by_novice");
        Assert.Equal(new[] { "Book of Bash", "Book of First Aid" }, Books());

        DoubleClick(Slot(game, "w_npc_bookshop", "npcshop_list_line_", 31));
        Count(game, 1);
        // Item 31 costs 300 here: 500 - 300 = 200.
        Wait(game, () => game.Text("w_npc_bookshop", "zeny_parameter") == "200");
        Assert.Equal(1, game.Play.World.Inventory[31].Count);

        game.Play.OpenInventory();
        DoubleClick(Bag(game, RedPotion));       // not sold, not drunk
        // Gives a count box the chance to open before asserting that none did.
        game.Frames.Until(() => false, 0.5);
        Assert.False(game.Frame("w_dividebox_01").Visible);
        // Five Red Potions is the starting stack. An unchanged count shows nothing was sold or
        // drunk.
        Assert.Equal(5, game.Play.World.Inventory[RedPotion].Count);
        game.NoErrors();
    }

    /// <summary>Clicks a line of the NPC's choice list (w_npc_selectbox).</summary>
    private static void Choose(Game game, string item)
    {
        var list = game.Frame("w_npc_selectbox").Get<UiList>("npc_selectbox");
        // Waits for an exact match with a whole line, while Pick matches a substring. A caption
        // passed to Choose must therefore equal the line, including doubled spaces.
        Wait(game, () => list.IsVisibleInTree() && list.Items.Contains(item));
        Pick(list, item);
    }

    /// <summary>Clicks the first line of the list that holds the text.</summary>
    private static void Pick(UiList list, string text)
    {
        int i = list.Items.ToList().FindIndex(l => l.Contains(text));
        Assert.True(i >= 0, $"no {text} among {string.Join(", ", list.Items)}");
        // Clicks at a point inside line i: x = 4, y = i * LineHeight + 2. With a LineHeight of 20,
        // the third line (i = 2) is hit at y = 42.
        list._GuiInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = new Vector2(4, i * list.LineHeight + 2) });
    }

    private static bool SlotShows(UiSlot slot, string text) => Screen.All<Label>(slot).Any(l => l.Text == text);

    /// <summary>Attacks the monster nearest the Poros' field until it dies.</summary>
    private static void Hunt(Game game)
    {
        var play = game.Play;
        // Takes the living monster closest to a fixed point on the Poros' field, whatever its
        // name. Hunt can therefore be repeated on whatever is still alive.
        var mob = play.World.Views.Where(v => v.Kind == EntityKind.Mob && v.Alive).MinBy(v => v.Character.FeetPos.DistanceTo(new Vector3(2100, -500, 300)));
        // Passes the view itself, so Click does not need a unique display name, and stands 100
        // units to the monster's left.
        Click(game, mob.DisplayName, mob.Character.FeetPos.X - 100, mob.Character.FeetPos.Y, mob);
        // The view may be freed when the monster dies, so validity is checked before Alive.
        Wait(game, () => !GodotObject.IsInstanceValid(mob) || !mob.Alive);
    }

    /// <summary>Repair (w_smith_repairmylist/addlist), upgrade of the ready weapon (w_smith_wpnlvup),
    /// rename (w_smith_wpnname) and retype (w_smith_wpntype), each paid.</summary>
    [Fact]
    public void TheSmithRepairsUpgradesRenamesAndRetypesThroughItsFrames()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        play.OpenInventory();
        // Double-clicking the shirt in the bag wears it, which the next wait sees as the shirt
        // leaving the inventory.
        DoubleClick(Bag(game, CottonShirt));
        Wait(game, () => !play.World.Inventory.ContainsKey(CottonShirt));
        while (!play.World.ActiveWeapon.Ready) Hunt(game);
        // A missing Wear entry is read as a full 100.
        int hunted = play.World.Wear.GetValueOrDefault(CottonShirt, 100);       // the Poros' blows wore it too
        for (int i = 0; i < 3; i++) game.Main.server.DebugHitPlayer(1);       // each blow wears the shirt a point
        Wait(game, () => play.World.Wear.GetValueOrDefault(CottonShirt, 100) <= hunted - 3);
        // The wear after the three debug hits, which all repair sums below use.
        int dur = play.World.Wear[CottonShirt];
        game.Type("!zeny -1000");
        game.Type("!zeny 1000");                                               // 1000 Zeny to spend

        Smith(game, "Repairing");
        var worn = Slot(game, "w_smith_repairmylist", "smith_mylist_line_", CottonShirt);
        // The repair list shows the wear as current over 100.
        Assert.True(SlotShows(worn, $"{dur}/100"));
        LeftClick(worn);
        Assert.NotNull(Slot(game, "w_smith_repairaddlist", "smith_addlist_line_", CottonShirt));
        // At 2 Zeny a point, a shirt worn to 90 costs (100 - 90) * 2 = 20.
        Assert.Equal($"{(100 - dur) * 2}", game.Text("w_smith_repairaddlist", "t_zeny_parameter"));   // 2 Zeny a point
        Press(game, "w_smith_repairaddlist", "repair_all");
        long zeny = 1000 - (100 - dur) * 2;
        // An empty Wear map shows that the shirt is no longer listed as worn.
        Wait(game, () => play.World.Wear.Count == 0 && play.World.OwnStats.Zeny == zeny);

        Smith(game, "Upgrade Weapon");
        // The upgrade frame offers the next level with its 200 Zeny price.
        Assert.Equal(("Lv 2", "200"), (game.Text("w_smith_wpnlvup", "next_wlv"), game.Text("w_smith_wpnlvup", "zeny_parameter")));
        Press(game, "w_smith_wpnlvup", "button_confirm");
        Wait(game, () => play.World.ActiveWeapon.Level == 2 && play.World.OwnStats.Zeny == zeny - 200);
        Assert.False(game.Frame("w_smith_wpnlvup").Visible);

        Smith(game, "Weapon Name");
        Pick(game.Frame("w_smith_wpnname").Get<UiList>("weapon_addname_list"), "Shining");
        Assert.Equal("200", game.Text("w_smith_wpnname", "zeny_parameter"));
        Press(game, "w_smith_wpnname", "button_confirm");
        // Naming costs another 200, 400 in total since the repair.
        Wait(game, () => play.World.ActiveWeapon.Name == "Shining Shortsword" && play.World.OwnStats.Zeny == zeny - 400);

        Smith(game, "Weapon Type");
        var type = game.Frame("w_smith_wpntype");
        Pick(type.Get<UiList>("weapon_type_list"), "Bow");
        Pick(type.Get<UiList>("weapon_addname_list"), "Sharp");
        Press(type.Get<BaseButton>("button_confirm"));
        Wait(game, () => play.World.ActiveWeapon.Type == WeaponType.Bow);
        // The retype swaps the weapon type and replaces the added name: "Shining" gives way to
        // "Sharp". The total reaches zeny - 800.
        Assert.Equal(("Sharp Shortsword", zeny - 800), (play.World.ActiveWeapon.Name, play.World.OwnStats.Zeny));
        game.NoErrors();
    }


    /// <summary>
    /// Walks to the smith and opens his menu for each service, so every step in the smith test
    /// starts from a fresh talk.
    /// </summary>
    private static void Smith(Game game, string service)
    {
        Click(game, "Smith Gorm", 1600, 100);
        Menu(game, "Smith");
        Choose(game, service);
    }

    /// <summary>Bo's request (b_alarm_trade) accepted, offers and confirm in w_trade; Ana's own request
    /// from the player menu (w_menu_line3), then cancel gives the offer back.</summary>
    [Fact]
    public void ATradeIsAskedAnsweredOfferedConfirmedAndCancelledInTheTradeFrame()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        // A second client, logged in as Bo, that the test drives directly with intents.
        var bo = WorldClient.Enter(game.Frames, _server, "Bo");
        bo.Send(new TradeRequestIntent(play.World.OwnId));
        Wait(game, () => game.Frame("b_alarm_trade").Visible);
        Press(game, "b_alarm_trade", "confirm");
        Press(game, "w_dividebox_01", "button_confirm");                        // "Accept?" yes
        // Lets Bo's client take in the opened trade before the frame is checked.
        bo.Next<TradeState>();
        Wait(game, () => game.Frame("w_trade").Visible);
        Assert.Equal("Bo", game.Text("w_trade", "target_name"));

        DoubleClick(Bag(game, RedPotion));
        Count(game, 2);
        // The property pattern binds the slot only when it exists, then checks that it shows a
        // count of 2.
        Wait(game, () => Slot(game, "w_trade", "slot_", RedPotion) is { } on && SlotShows(on, "2"));
        Press(game, "w_trade", "button_money_divide");
        game.Frame("w_dividebox_02").Get<LineEdit>("divide_zeni_parameter").Text = "100";
        Press(game, "w_dividebox_02", "button_confirm");
        Wait(game, () => (game.Frame("w_trade").Get<Control>("my_moneybox").FindChild("text", true, false) as Label).Text == "100");
        // Bo's client must see Ana's 100 Zeny and her single offered line: two Red Potions.
        var theirs = bo.Next<TradeState>(t => t.TheirZeny == 100).Theirs.Single();
        Assert.Equal((RedPotion, 2), (theirs.ItemId, theirs.Count));
        bo.Send(new TradeOfferIntent(new[] { new TradeSlotInfo(CottonShirt, 1) }, 0));
        Wait(game, () => Slot(game, "w_trade", "slot_", CottonShirt) != null);
        bo.Send(new TradeConfirmIntent());
        // The lock indicator shows that Bo confirmed, which the final confirm follows.
        Wait(game, () => game.Frame("w_trade").Get<Control>("target_trade_lock").Visible);
        Press(game, "w_trade", "button_confirm");
        Wait(game, () => !game.Frame("w_trade").Visible && Shows(game, "Trade completed."));
        // After the trade: 5 - 2 = 3 Red Potions, the bag's one shirt plus Bo's makes 2, and 500 -
        // 100 = 400 Zeny.
        Assert.Equal((3, 2, 400L), (play.World.Inventory[RedPotion].Count, play.World.Inventory[CottonShirt].Count, play.World.OwnStats.Zeny));

        // Acting on another player opens the player menu rather than an attack.
        Call(play, "Act", play.World.Views.Single(v => v.DisplayName == "Bo").Character.Node);
        Wait(game, () => Shown(game, "w_menu_line3") != null);
        var menu = Shown(game, "w_menu_line3");
        Assert.Equal(("Bo", "Trade"), (Label(menu, "window_title"), Label(menu, "menu_button_1")));
        Press(menu.Get<BaseButton>("menu_button_1"));
        // Bo answers the invite using the sender id carried in the TradeInvite his client
        // received.
        bo.Send(new TradeAnswerIntent(bo.Next<TradeInvite>().From, true));
        Wait(game, () => game.Frame("w_trade").Visible);
        DoubleClick(Bag(game, RedPotion));
        Count(game, 3);
        // All three potions leave the bag while they are on offer.
        Wait(game, () => !play.World.Inventory.ContainsKey(RedPotion));
        Press(game, "w_trade", "button_cancel");
        // Cancelling returns all three potions to the bag.
        Wait(game, () => !game.Frame("w_trade").Visible && play.World.Inventory.GetValueOrDefault(RedPotion).Count == 3);
        game.NoErrors();
    }

    /// <summary>The Kafra: storage (w_bank) in and out, the paid teleport, and the save point that the
    /// death box then names as home.</summary>
    [Fact]
    public void TheKafraStoresTeleportsAndSavesTheReturnPoint()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        Click(game, "Kafra Sonia", 1600, -300);
        Menu(game, "Kafra");
        Choose(game, "Open storage");
        Wait(game, () => game.Frame("w_bank").Visible);
        DoubleClick(Bag(game, RedPotion));
        Count(game, 2);
        // Two of the five potions go into storage, which leaves 3 in the bag.
        Wait(game, () => Slot(game, "w_bank", "slot_", RedPotion) is { } s && SlotShows(s, "2"));
        Assert.Equal(3, play.World.Inventory[RedPotion].Count);
        DoubleClick(Slot(game, "w_bank", "slot_", RedPotion));
        Count(game, 1);
        // Taking one back out gives 3 + 1 = 4 in the bag.
        Wait(game, () => play.World.Inventory[RedPotion].Count == 4);
        // The storage slot remains, now no longer showing 2.
        Assert.True(Slot(game, "w_bank", "slot_", RedPotion) is { } left && !SlotShows(left, "2"));

        Choose(game, "Teleport");
        Choose(game, "Start Zone II  (100 Zeny)");
        Press(game, "w_dividebox_01", "button_confirm");                        // "Travel ... ?" yes
        Wait(game, () => game.Main.current_map == "rag2startzone_02" && play.World.Views.Any(v => v.DisplayName == "Kafra Mira"));
        // The 100 Zeny teleport: 500 - 100 = 400.
        Assert.Equal(400, play.World.OwnStats.Zeny);

        Click(game, "Kafra Mira", 100, 0);
        Menu(game, "Kafra");
        Choose(game, "Save");
        Wait(game, () => Shows(game, "Your save point is now Start Zone II."));
        game.Type("!die");
        Wait(game, () => game.Frame("w_dbox_07").Visible);
        // After death, the box names the saved map as the return point.
        Assert.Equal("rag2startzone_02", game.Text("w_dbox_07", "homepoint_name"));
        game.NoErrors();
    }

    /// <summary>The warp NPC and the supply exchange (w_supply_01), refused with the server's reason
    /// while the loot is missing.</summary>
    [Fact]
    public void TheWarpMasterAndTheSupplyOfficerServeThroughTheirLists()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        Click(game, "Warp Master Rolf", 1800, -300);
        Menu(game, "Travel");
        Choose(game, "Training Arena  (20 Zeny)");
        Press(game, "w_dividebox_01", "button_confirm");
        Wait(game, () => play.Character.Position.DistanceTo(Position(play, 3300, -300)) < 1);
        // The 20 Zeny fare: 500 - 20 = 480.
        Assert.Equal(480, play.World.OwnStats.Zeny);

        Click(game, "Supply Officer Lena", 1800, -100);
        Menu(game, "Trade");
        Choose(game, "Loot for potions  (10 Zeny)");
        Choose(game, "Red Potion x2");
        Wait(game, () => game.Frame("w_supply_01").Visible);
        var give = game.Frame("w_supply_01").Get<UiSlot>("give_slot_1");
        Assert.Equal((Jellopy, RedPotion), (give.Id, game.Frame("w_supply_01").Get<UiSlot>("receive_slot_1").Id));
        // A non-white tint marks the give slot as not covered by the bag.
        Assert.True(SlotShows(give, "3") && give.Modulate != Colors.White);      // three wanted, none carried
        Press(game, "w_supply_01", "button_confirm");
        Wait(game, () => Shows(game, "You don't have the items for that."));

        game.Type($"!item {Jellopy} 3");
        // Once three Jellopy are in the bag, the tint returns to white.
        Wait(game, () => give.Modulate == Colors.White);
        Press(game, "w_supply_01", "button_confirm");
        // The exchange adds two potions: 5 + 2 = 7.
        Wait(game, () => play.World.Inventory[RedPotion].Count == 7);
        // The Jellopy are used up, and the 10 Zeny fee gives 480 - 10 = 470.
        Assert.Equal((false, 470L), (play.World.Inventory.ContainsKey(Jellopy), play.World.OwnStats.Zeny));
        game.NoErrors();
    }

    /// <summary>
    /// Searches the shown community window recursively. A missing node or one that is not a button
    /// yields null.
    /// </summary>
    private static BaseButton Community(Game game, string button) => Shown(game, "w_community").FindChild(button, true, false) as BaseButton;

    /// <summary>The party: an invitation declined; invite from w_community, rules (w_party_option),
    /// kick, lead handed over from the dock's menu (w_info_party, w_menu_line3), leave.</summary>
    [Fact]
    public void APartyIsInvitedRuledBanishedHandedOverAndLeftThroughItsFrames()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        var bea = WorldClient.Enter(game.Frames, _server, "Bea");
        bea.Send(new PartyInviteIntent(0, "Ana"));
        Wait(game, () => game.Frame("w_dividebox_01").Visible);
        Assert.Equal("Bea invited you to a party. Join?", game.Text("w_dividebox_01", "diallog_text"));
        Press(game, "w_dividebox_01", "button_cancel");
        // Bea's client must receive the decline notice.
        bea.Next<Notice>(n => n.Text == "Ana declined your invitation.");

        Press(game, "w_menu", "mainmenu_07");
        // Invite sends Bea's name through the count box. Bea then accepts using the sender id from
        // the invitation her client received.
        void Invite()
        {
            Press(Community(game, "button_invite"));
            Count(game, "Bea");
            bea.Send(new PartyAnswerIntent(bea.Next<PartyInvited>().From, true));
            Wait(game, () => game.Frame("w_info_party").Visible);
        }
        Invite();
        Assert.Equal("Bea", game.Text("w_info_party", "chr_name"));
        // The leader's line is marked with a star.
        Assert.StartsWith("★ Ana", (Shown(game, "w_community").FindChild("party_list_line_1", true, false).GetNode("party_text") as Label).Text);

        Press(Community(game, "button_setting"));
        // The rule toggles are set through ButtonPressed, and only the confirm press sends them.
        game.Frame("w_party_option").Get<BaseButton>("loot_item_order").ButtonPressed = true;
        game.Frame("w_party_option").Get<BaseButton>("divide_exp_dmg").ButtonPressed = true;
        Press(game, "w_party_option", "button_confirm");
        // Bea's client reflects both rules as 1.
        Wait(game, () => bea.World.PartyLoot == 1 && bea.World.PartyExp == 1);

        // Selecting Bea's line first makes her the target of the banish.
        LeftClick(Shown(game, "w_community").FindChild("party_list_line_2", true, false) as Control);
        Press(Community(game, "button_banish"));
        Wait(game, () => !game.Frame("w_info_party").Visible && bea.World.Party.Length == 0);

        Invite();
        Press(game.Frame("w_info_party").Get<BaseButton>("chr_menu"));
        Press(Shown(game, "w_menu_line3").Get<BaseButton>("menu_button_1"));   // the lead to Bea
        Wait(game, () => play.World.Party.Single(m => m.Leader).Name == "Bea");
        // Once the lead has passed to Bea, banishing is disabled for Ana.
        Assert.True(Community(game, "button_banish").Disabled);
        Press(Community(game, "button_quit"));
        Wait(game, () => !game.Frame("w_info_party").Visible && play.World.Party.Length == 0);
        game.NoErrors();
    }

    /// <summary>Friends and blocks in w_community: added, refused by the server, not heard while
    /// blocked, shown offline, deleted.</summary>
    [Fact]
    public void FriendsAndBlockedNamesAreKeptInTheCommunityWindow()
    {
        using var game = new Game(_server, "Ana");
        var bea = WorldClient.Enter(game.Frames, _server, "Bea");
        Press(game, "w_menu", "mainmenu_07");
        Control Line(string name) => Shown(game, "w_community").FindChild(name, true, false) as Control;
        // The null-conditional gives null when the line has no such label, so a wait on it simply
        // goes on polling.
        string Of(string line, string label) => Line(line).GetNodeOrNull<Label>(label)?.Text;
        // Searches the chat frame's rich text labels for the message text.
        bool Says(string text) => Screen.All<RichTextLabel>(game.Frame("w_chat")).Any(l => l.Text.Contains(text));

        Press(Community(game, "new_friend_button"));
        Count(game, "Bea");
        Wait(game, () => Of("friend_list_line_1", "friend_name") == "Bea");
        Assert.Equal(("Novice", "rag2startzone_01"), (Of("friend_list_line_1", "friend_job"), Of("friend_list_line_1", "friend_map")));
        Press(Community(game, "new_friend_button"));
        Count(game, "Nobody");
        Wait(game, () => Shows(game, "There is no character named Nobody."));

        Press(Community(game, "add_ignore_button"));
        Count(game, "Bea");
        Wait(game, () => Of("ignore_list_line_1", "block_name") == "Bea");
        bea.Send(new ChatIntent("hello"));
        LeftClick(Line("ignore_list_line_1"));
        Press(Community(game, "delete_ignore_button"));
        // A deleted entry leaves an empty line with a blank name.
        Wait(game, () => Of("ignore_list_line_1", "block_name") == "");
        bea.Send(new ChatIntent("again"));
        Wait(game, () => Says("again"));
        // Checked only after the later message has arrived, so the one sent while Bea was blocked
        // had its chance to show.
        Assert.False(Says("hello"));

        bea.Net.Logout();
        // After Bea logs out, her friend line shows Offline in the job column.
        Wait(game, () => Of("friend_list_line_1", "friend_job") == "Offline");
        LeftClick(Line("friend_list_line_1"));
        Press(Community(game, "delete_friend_button"));
        Wait(game, () => Of("friend_list_line_1", "friend_name") == "");
        game.NoErrors();
    }

    /// <summary>At the Postbox (w_post) a letter is listed, read (w_post_receive), refused deletion while it
    /// carries something, taken and deleted; one is written and listed as sent (w_post_send).</summary>
    [Fact]
    public void ALetterIsListedReadTakenDeletedAndWrittenInThePostWindow()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        var bea = WorldClient.Enter(game.Frames, _server, "Bea");
        // The letter carries two Red Potions and 50 Zeny, and its title is empty. The list
        // therefore shows the item name as its title.
        bea.Send(new MailSendIntent("Ana", "", "For the road", RedPotion, 2, 50));
        Wait(game, () => play.World.UnreadMail == 1);
        Click(game, "Postbox", 1480, -500);
        Wait(game, () => game.Frame("w_post").Visible);
        var line = game.Frame("w_post").Get<UiSlot>("receive_list_line_1");
        Assert.Equal(("Bea", "Red Potion"), (line.Texts["Name"].Text, line.Texts["Title"].Text));

        LeftClick(line);
        Assert.True(game.Frame("w_post_receive").Visible);
        Assert.Equal(("Bea", "For the road", "50"), (game.Text("w_post_receive", "send_name"), game.Text("w_post_receive", "post_text"), game.Text("w_post_receive", "zeny_parameter")));
        Assert.Equal(RedPotion, game.Frame("w_post_receive").Get<UiSlot>("post_attach_item").Id);
        // Opening the letter clears the unread count.
        Wait(game, () => play.World.UnreadMail == 0);
        Press(game, "w_post_receive", "button_delete");
        Press(game, "w_dividebox_01", "button_confirm");                       // "Delete this mail?" yes
        // The server refuses to delete a letter that still carries an item or Zeny.
        Wait(game, () => Shows(game, "Take what the letter carries first."));
        LeftClick(line);
        Press(game, "w_post_receive", "button_get_money");
        // Taking the contents gives 5 + 2 = 7 potions and 500 + 50 = 550 Zeny.
        Wait(game, () => play.World.Inventory[RedPotion].Count == 7 && play.World.OwnStats.Zeny == 550);
        Wait(game, () => game.Frame("w_post_receive").Get<BaseButton>("button_get_money").Disabled);
        Press(game, "w_post_receive", "button_delete");
        Press(game, "w_dividebox_01", "button_confirm");
        // Deleting empties the list line and closes the read window.
        Wait(game, () => line.Texts["Name"].Text == "" && !game.Frame("w_post_receive").Visible);

        var post = game.Frame("w_post");
        post.Get<UiTab>("post_list").Select(2);                               // the writing tab
        post.Get<LineEdit>("edit_chrname").Text = "Bea";
        post.Get<TextEdit>("edit_post").Text = "Thanks";
        post.Get<LineEdit>("divide_zeni_parameter").Text = "20";
        DoubleClick(Bag(game, RedPotion));
        Count(game, 3);
        // Attaching the item fills in the title with its name.
        Assert.Equal(("Red Potion", RedPotion), (post.Get<LineEdit>("edit_post_title").Text, post.Get<UiSlot>("post_attach_slot").Id));
        Press(post.Get<Control>("post_write_tab").FindChild("button_confirm", true, false) as BaseButton);
        Wait(game, () => post.Get<UiSlot>("send_list_line_1").Texts["Name"].Text == "Bea");
        // 20 Zeny goes with the letter and 10 is paid to send it: 550 - 30 = 520.
        Wait(game, () => play.World.OwnStats.Zeny == 550 - 20 - 10);
        // Three potions leave with the letter: 7 - 3 = 4. The post window shows the fee of 10.
        Assert.Equal((4, "10"), (play.World.Inventory[RedPotion].Count, game.Text("w_post", "zeny_parameter")));
        Wait(game, () => bea.World.UnreadMail == 1);
        LeftClick(post.Get<UiSlot>("send_list_line_1"));
        Assert.Equal(("Bea", "Thanks", "20"), (game.Text("w_post_send", "send_name"), game.Text("w_post_send", "post_text"), game.Text("w_post_send", "zeny_parameter")));
        game.NoErrors();
    }

    /// <summary>The net is refused on a fresh Poro and catches a weakened one; the pet window renames it
    /// and splits the experience of a kill with it; the pet is released.</summary>
    [Fact]
    public void APetIsCaughtRenamedSharesExperienceAndIsReleased()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        game.Type($"!item {CaptureNet} 1");
        play.OpenInventory();
        // Picks the living Mama Poro nearest to a fixed field point, since several share the name.
        var poro = play.World.Views.Where(v => v.Model == "Rag2Monsters.Mama_Poro" && v.Alive).MinBy(v => v.Character.FeetPos.DistanceTo(new Vector3(2050, -500, 300)));
        Click(game, "Mama Poro", poro.Character.FeetPos.X - 100, poro.Character.FeetPos.Y, poro, attack: false);
        // The net granted by the chat command has to reach the bag before it can be used.
        Wait(game, () => Bag(game, CaptureNet) != null);
        DoubleClick(Bag(game, CaptureNet));
        Wait(game, () => Shows(game, "It is too strong to capture. Weaken it first."));

        Call(play, "Act", poro.Character.Node);
        // Attacks until the Poro is at half health or below: Hp * 2 <= MaxHp.
        Wait(game, () => poro.Hp * 2 <= poro.MaxHp);
        Call(play, "OnEscape");                                                 // the attack stops with the target
        // The target is selected again because stopping the attack cleared it, and the net needs a
        // target.
        play.SetTarget(poro.Character.Node);
        DoubleClick(Bag(game, CaptureNet));
        Wait(game, () => play.World.OwnPet != null && Shows(game, "You caught a Mama Poro!"));

        Call(play, "TogglePetWindow");
        // The pet window is held in a non-public field, so it is read through reflection.
        var window = (Control)typeof(PlayMode).GetField("_petWindow", Any).GetValue(play);
        var name = Screen.All<LineEdit>(window).Single();
        Assert.Equal(("Mama Poro", true), (name.Text, window.Visible));
        name.Text = "Fluffy";
        // The window holds a single toggle button, so Single finds it.
        Screen.All<BaseButton>(window).Single(b => b.ToggleMode).ButtonPressed = true;   // Share XP
        Screen.Click(Screen.Button(window, "Save pet"));
        Wait(game, () => play.World.OwnPet.Name == "Fluffy" && play.World.OwnPet.SplitXp);
        Hunt(game);
        Wait(game, () => play.World.OwnPet.Cxp > 0);
        // The window shows the pet's experience as current over next.
        Assert.True(Screen.Shows(window, $"{play.World.OwnPet.Cxp}/{play.World.OwnPet.CxpNext}"));

        Screen.Click(Screen.Button(window, "Release pet"));
        Wait(game, () => play.World.OwnPet == null && !window.Visible);
        game.NoErrors();
    }

    /// <summary>Foes' names red in the arena zone; Bea's kills fed, the streak announced, her title shown;
    /// the ranking from Arena Master Brann.</summary>
    [Fact]
    public void TheArenaMarksFoesFeedsKillsTitlesTheWinnerAndRanksTheFighters()
    {
        using var game = new Game(_server, "Ana");
        var play = game.Play;
        var bea = WorldClient.Enter(game.Frames, _server, "Bea");
        var cid = WorldClient.Enter(game.Frames, _server, "Cid");
        bea.Send(new ChatIntent("!exp 100000"));
        // The null-conditional leaves the condition false until Bea's stats arrive.
        Wait(game, () => bea.World.OwnStats?.StatPoints >= 60);
        // Bea's 60 points all go into the first stat.
        bea.Send(new AllocateStatsIntent(60, 0, 0, 0, 0));               // strong enough to win
        bea.Send(new ChatIntent("!jump 3300 -300 300"));
        game.Type("!jump 3250 -250");
        var beaView = play.World.Views.Single(v => v.DisplayName == "Bea");
        Label3D Tag(EntityView v) => Screen.All<Label3D>(v.Character.Node).First();
        // The name tag is compared against this exact colour, so a change in the foe tint breaks
        // the wait.
        var red = new Color(1f, 0.3f, 0.25f);
        Wait(game, () => play.World.PvpZone?.Name == "Training Arena" && Tag(beaView).Modulate == red);
        // Counts the system chat lines that hold the text, so the loop can expect exactly one new
        // kill line per round.
        int Says(string text) => Screen.All<RichTextLabel>(game.Frame("w_chat_system")).Count(l => l.Text.Contains(text));

        for (int kill = 1; kill <= 3; kill++)
        {
            cid.Send(new ChatIntent("!jump 3350 -300 300"));
            // Cid has to be inside the arena zone before Bea attacks.
            Wait(game, () => cid.World.PvpZone != null);
            bea.Send(new AttackIntent(cid.World.OwnId));
            Wait(game, () => Says("Bea defeated Cid.") == kill);
            // Reviving takes Cid out of the zone, which the next wait checks before the following
            // round.
            cid.Send(new ReviveIntent(0));
            Wait(game, () => cid.World.PvpZone == null);
        }
        // Three kills in a row bring the streak announcement.
        Assert.Contains(Screen.All<RichTextLabel>(play), l => l.Visible && l.Text.Contains("Bea is unstoppable: 3 victories in a row!"));
        Wait(game, () => Screen.All<Label3D>(beaView.Character.Node).Any(l => l.Text == "[Arena Champion]"));

        Click(game, "Arena Master Brann", 2800, -300);
        // Walking to the arena master leaves the zone, so the tag loses its red tint.
        Wait(game, () => play.World.PvpZone == null && Tag(beaView).Modulate != red);
        Menu(game, "PvP ranking");
        Wait(game, () => Shows(game, "1º  Bea  -  Arena Champion"));
        // Ana ranks second with no fights recorded.
        Assert.True(Shows(game, "Your position: 2  (0 wins, 0 losses, K/D 0.00)"));
        game.NoErrors();
    }
}
