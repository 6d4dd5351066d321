using System.Reflection;
using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>Jobs 10 to 13 played through PlayMode's frames: chat, combat, items, NPCs and quests.</summary>
[Collection("Game")]
public sealed class GamePlayTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so every test gets its own freshly
    /// started server, which Dispose shuts down.
    /// </summary>
    private readonly StandIn _server = new StandIn(0, 0).Start();

    public void Dispose() => _server.Dispose();

    /// <summary>The lines a message list shows, oldest first.</summary>
    private static string[] Lines(Node list) => Screen.All<RichTextLabel>(list).Select(l => l.Text).ToArray();

    /// <summary>
    /// Raising Pressed directly runs whatever handlers are connected to it without a mouse event,
    /// so it works even if the button is off screen.
    /// </summary>
    private static void Click(BaseButton b) => b.EmitSignal(BaseButton.SignalName.Pressed);

    /// <summary>Say, shout, channel, party and whisper typed into the chat line; the lines in the chat
    /// window and the log's tabs; an empty line sends nothing.</summary>
    [Fact]
    public void ChatLinesGoOutInTheirModeAndShowInTheChatAndTheLogTabs()
    {
        using var game = new Game(_server, "Ana");
        // Bo is a second live client, so there is someone to hear the chat and whisper back.
        var bo = WorldClient.Enter(game.Frames, _server, "Bo");
        var heard = new List<string>();
        // The mode is recorded as a number, so the expected lines read "0 Ana: hi" up to "3 Ana:
        // team"; whispers are tagged "w" instead.
        bo.World.ChatReceived += (_, name, text, mode) => heard.Add($"{mode} {name}: {text}");
        bo.World.WhisperReceived += (from, _, text) => heard.Add($"w {from}: {text}");
        var chat = game.Frame("w_chat");
        var log = game.Frame("w_chat_log");
        var mode = chat.Get<UiCombo>("icon_chatmode");

        // Party chat only reaches party members, so Bo invites Ana, she confirms in the divide
        // box, and the wait holds until Bo's party lists both.
        bo.Send(new PartyInviteIntent(0, "Ana"));
        Assert.True(game.Frames.Until(() => game.Frame("w_dividebox_01").Visible));
        Click(game.Frame("w_dividebox_01").Get<BaseButton>("button_confirm"));
        Assert.True(game.Frames.Until(() => bo.World.Party.Length == 2));

        game.Type("hi");
        // A line of only spaces must send nothing: six lines are typed but heard must reach
        // exactly five.
        game.Type("   ");
        // Combo indexes 1, 2 and 3 come out as shout, channel and party, as the heard and log-tab
        // assertions below show.
        mode.Select(1, true);
        game.Type("HEY");
        mode.Select(2, true);
        game.Type("all");
        mode.Select(3, true);
        game.Type("team");
        // The /w prefix whispers whatever the combo's mode is, and the sender's own line reads "To
        // Bo: psst".
        game.Type("/w Bo psst");
        // Waits for both Bo's five received lines and Ana's whisper tab, since they arrive on
        // separate paths.
        Assert.True(game.Frames.Until(() => heard.Count == 5 && Lines(log.Get<Control>("log_list_whisper")).Length == 1));
        Assert.Equal(["0 Ana: hi", "1 Ana: HEY", "2 Ana: all", "3 Ana: team", "w Ana: psst"], heard);
        Assert.Equal(["Ana : hi", "Ana : HEY", "Ana : all", "Ana : team", "To Bo: psst"], Lines(chat.Get<Control>("chat_msg_list")));
        Assert.Equal(["Ana : HEY"], Lines(log.Get<Control>("log_list_shout")));
        Assert.Equal(["Ana : all"], Lines(log.Get<Control>("log_list_channel")));
        Assert.Equal(["Ana : team"], Lines(log.Get<Control>("log_list_party")));
        // The general tab collects every kind, so it holds all five lines, the whisper included.
        Assert.Equal(5, Lines(log.Get<Control>("log_list_general")).Length);

        // Bo whispers back with mode 4 and Ana as the target, which makes Bo the one a /r reply
        // goes to.
        bo.Send(new ChatIntent("psst back", 4, "Ana"));
        Assert.True(game.Frames.Until(() => Lines(log.Get<Control>("log_list_whisper")).Length == 2));
        // /r answers the last whisper's sender, so this reaches Bo without naming him.
        game.Type("/r ok");
        Assert.True(game.Frames.Until(() => heard.Contains("w Ana: ok")));
        Assert.Equal(["To Bo: psst", "From Bo: psst back", "To Bo: ok"], Lines(log.Get<Control>("log_list_whisper")));
        game.NoErrors();
    }

    /// <summary>The chat options set in their frame (a kind hidden, a colour, held lines and their
    /// time) and kept with OK rule the lines that come in.</summary>
    [Fact]
    public void ChatOptionsSetInTheirFrameHideRecolourAndHoldLines()
    {
        // The options frame saves to this file on OK, so its earlier content is kept and put back
        // in finally.
        string saved = ProjectSettings.GlobalizePath("user://chat_options.json");
        string before = File.Exists(saved) ? File.ReadAllText(saved) : null;
        try
        {
            using var game = new Game(_server, "Ana");
            var bo = WorldClient.Enter(game.Frames, _server, "Bo");
            var chat = game.Frame("w_chat");
            var opt = game.Frame("w_chat_option");
            Click(chat.Get<BaseButton>("button_chat_option"));
            Assert.True(opt.Visible);
            // Rows are taken in tree order: general, shout, channel, party, as the next assertion
            // checks.
            var rows = Screen.All<Control>(opt.Get<Control>("cbox_tab_normal")).Where(c => c.Name.ToString().StartsWith("msg_color_set")).ToArray();
            Assert.Equal(["General chat", "Shout", "Channel", "Party"], rows.Select(r => (r.FindChild("text_desc").FindChild("text") as Label).Text));
            ((BaseButton)rows[1].FindChild("text_view")).ButtonPressed = false;          // no shouts
            ((UiColor)rows[2].FindChild("text_color")).Select(20, true);                  // the channel in FF4C4A
            // Turns holding on, picks the third hold time and marks general chat as held, so Bo's
            // plain "hi" goes into the hold box.
            opt.Get<BaseButton>("msg_hold_view").ButtonPressed = true;
            opt.Get<BaseButton>("hold_time03").ButtonPressed = true;                      // 7 s
            opt.Get<UiCombo>("hold_msg_select_01").Select(1, true);                       // general chat held
            var words = opt.Get<Control>("cbox_tab_Highlight");
            foreach (var word in new[] { "apple", "kiwi", "plum" })
            {
                // The first LineEdit under the tab is the word entry; each word is typed there,
                // then registered.
                Screen.All<LineEdit>(words)[0].Text = word;
                Click((BaseButton)words.FindChild("Highlight_Regist"));
            }
            // Only visible value rows count, because deleted words leave their row hidden.
            string[] Words() => Screen.All<Control>(words.FindChild("Msg_highlight_list")).Where(r => r.Name.ToString().StartsWith("Msg_highlight_list_value") && r.Visible)
                .Select(r => Screen.All<Label>(r.FindChild("Highlight_Text"))[0].Text).ToArray();
            Assert.Equal(["apple", "kiwi", "plum"], Words());
            ((BaseButton)words.FindChild("Msg_highlight_list_value_01").FindChild("text_view")).ButtonPressed = true;
            // The first delete removes the checked "apple"; the second, with nothing checked, must
            // remove nothing, leaving kiwi and plum.
            Click((BaseButton)words.FindChild("Select_del"));
            Click((BaseButton)words.FindChild("Select_del"));                            // nothing selected now
            Assert.Equal(["kiwi", "plum"], Words());
            Click(opt.Get<BaseButton>("button_confirm"));
            Assert.False(opt.Visible);

            // Sent in the order shout, channel, general; the hidden shout must not show, so the
            // list is exactly channel then general.
            bo.Send(new ChatIntent("HEY", ChatKind.Shout));
            bo.Send(new ChatIntent("all", ChatKind.Channel));
            bo.Send(new ChatIntent("hi"));
            var list = chat.Get<Control>("chat_msg_list");
            Assert.True(game.Frames.Until(() => Lines(list).Contains("Bo : hi")));
            Assert.Equal(["Bo : all", "Bo : hi"], Lines(list));
            // Compared as hex without alpha so float rounding of the colour components cannot fail
            // the check.
            Assert.Equal(new Color(1, 0.298f, 0.290f).ToHtml(false), Screen.All<RichTextLabel>(list)[0].GetThemeColor("default_color").ToHtml(false));
            var hold = chat.Get<Control>("textbox_msg_hold");
            Assert.True(hold.Visible);
            Assert.Equal(["Bo : hi"], Lines(hold));
            // Runs up to 300 frames, stopping early if the box hides; it must still be showing
            // afterwards, so the chosen hold time outlasts the shorter default.
            int frames = 0;
            game.Frames.Until(() => !hold.Visible || ++frames == 300);                      // 5 s: past the 3 s of before
            Assert.True(hold.Visible);
            // Then, within the wait's limit, the held line must expire and the box hide.
            Assert.True(game.Frames.Until(() => !hold.Visible, 10));
            game.NoErrors();
        }
        finally
        {
            // No file before the test means the one the test wrote is deleted rather than
            // overwritten.
            if (before == null) File.Delete(saved);
            else File.WriteAllText(saved, before);
        }
    }

    /// <summary>A right click on that entity or drop: what PlayMode's click handler calls for what it picks.</summary>
    private static void RightClick(Game game, Node3D picked) =>
        typeof(PlayMode).GetMethod("Act", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(game.Play, [picked]);

    /// <summary>Stands beside the nearest living Mama Poro of the field (nobody walks headless: no ground); answers it.</summary>
    private static EntityView NearPoro(Game game)
    {
        // The field's monsters may appear after login, so it waits for at least one before
        // choosing.
        Assert.True(game.Frames.Until(() => game.Play.World.Views.Any(v => v.DisplayName == "Mama Poro")));
        // Picks the living Poro nearest a fixed point in the field, so the same one is found
        // across runs.
        var poro = game.Play.World.Views.Where(v => v.DisplayName == "Mama Poro" && v.Alive)
            .MinBy(v => v.Character.FeetPos.DistanceTo(new Vector3(2100, -500, 300)));
        var at = poro.Character.FeetPos;
        // Invariant formatting keeps a dot as the decimal separator whatever the machine's
        // culture, so the command's numbers read the same.
        game.Type(FormattableString.Invariant($"!jump {at.X - 100} {at.Y} {at.Z}"));
        // The jump lands 100 units short along X, so being within 110 of the Poro's feet confirms
        // arrival.
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(at) < 110));
        return poro;
    }

    /// <summary>A monster clicked shows in the target frame and is fought to its death, the damage
    /// in the log; one's own death opens the revive choice and the camp brings the character back.</summary>
    [Fact]
    public void AMonsterClickedIsFoughtToItsDeathAndADeathRevivesAtTheCamp()
    {
        using var game = new Game(_server, "Ana");
        var poro = NearPoro(game);
        var target = game.Frame("w_info_target");
        // Right-clicking a monster both targets it and starts the fight.
        RightClick(game, poro.Character.Node);
        Assert.True(target.Visible);
        Assert.Equal(("Mama Poro", "2"), (game.Text("w_info_target", "chr_name"), game.Text("w_info_target", "clv_parameter")));
        var hp = target.Get<UiGage>("hp_gage");
        // The gauge's lowest value is tracked frame by frame, because the target frame closes at
        // the death and its last value proves nothing; least below 1 shows damage reached the bar.
        float least = 1;
        Assert.True(game.Frames.Until(() => { least = Math.Min(least, hp.Value); return !poro.Alive; }, 30));
        Assert.True(least < 1);
        Assert.False(target.Visible);
        var system = Lines(game.Frame("w_chat_log").Get<Control>("log_list_system"));
        Assert.Contains(system, l => l.StartsWith("You dealt ") && l.EndsWith(" damage to Mama Poro."));

        var death = game.Frame("w_dbox_07");
        // The debug command kills Ana, which must open the revive choice.
        game.Type("!die");
        Assert.True(game.Frames.Until(() => death.Visible));
        Assert.Equal(("rag2startzone_01", "rag2startzone_01"), (game.Text("w_dbox_07", "homepoint_name"), game.Text("w_dbox_07", "camp_name")));
        Click(death.Get<BaseButton>("button_camp"));
        Assert.False(death.Visible);
        // Revival is awaited as full, non-zero HP, then the position near the camp is checked
        // separately.
        Assert.True(game.Frames.Until(() => game.Play.World.OwnHp == game.Play.World.OwnMaxHp && game.Play.World.OwnHp > 0));
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(new Vector3(1600, -300, 300)) < 60));
        game.NoErrors();
    }

    /// <summary>
    /// The first Label under the slot holds its count or cooldown text.
    /// </summary>
    private static string SlotText(UiSlot slot) => Screen.All<Label>(slot)[0].Text;

    /// <summary>
    /// Defaults to a single right click, the use action on slots.
    /// </summary>
    private static void SlotClick(UiSlot slot, MouseButton button = MouseButton.Right, bool twice = false) =>
        slot._GuiInput(new InputEventMouseButton { ButtonIndex = button, Pressed = true, DoubleClick = twice });

    /// <summary>A skill and a potion dragged from the skill window and the bag onto the hotbar are used
    /// from there on the selected monster; the cooldown counts on the slot and the server's refusal shows; a
    /// cast (the Promise Stone's) fills the cast bar.</summary>
    [Fact]
    public void SkillsAndItemsOnTheHotbarAreUsedAndCoolDownAndACastFillsTheBar()
    {
        using var game = new Game(_server, "Ana");
        // The hotbar layout is saved per character, so its file is deleted in finally.
        try
        {
            var poro = NearPoro(game);
            // SetTarget only selects, unlike RightClick, so the skill and potion are what act on
            // the Poro.
            game.Play.SetTarget(poro.Character.Node);                                     // a left click selects
            var menu = game.Frame("w_menu");
            Click(menu.Get<BaseButton>("mainmenu_04"));                                   // the skill window
            Click(menu.Get<BaseButton>("mainmenu_02"));                                   // the bag
            var bash = Screen.All<UiSlot>(game.Frame("w_skill_tile")).Single(s => s.Id == 102);
            var potion = Screen.All<UiSlot>(game.Frame("w_inven_tile")).First(s => s.Id == 1);
            var quick = game.Frame("w_quickslot");
            UiSlot q1 = quick.Get<UiSlot>("qslot_01"), q2 = quick.Get<UiSlot>("qslot_02");
            // Drops each slot's own drag data onto the hotbar, as a finished drag would; the drop
            // position is unused here.
            q1._DropData(default, bash.DragData());
            q2._DropData(default, potion.DragData());
            // The potion slot shows the bag's count of 5.
            Assert.Equal((102, 1, "5"), (q1.Id, q2.Id, SlotText(q2)));

            SlotClick(q1);
            // Using Bash starts its cooldown, shown on the slot as "4s".
            Assert.True(game.Frames.Until(() => SlotText(q1) == "4s"));
            Assert.True(game.Frames.Until(() => poro.Hp < 60));
            // If Bash already killed it, a new Poro is targeted so the second use still has a
            // living target.
            if (!poro.Alive) game.Play.SetTarget(NearPoro(game).Character.Node);          // a critical Bash can fell it: the next Poro
            // Used again during the cooldown, the server refuses and the refusal shows in the
            // notice tab.
            SlotClick(q1);
            var notices = game.Frame("w_chat_log").Get<Control>("log_list_notice");
            Assert.True(game.Frames.Until(() => Lines(notices).Contains("Bash is not ready yet.")));
            SlotClick(q2);
            // Drinking from the hotbar lowers its count from 5 to 4.
            Assert.True(game.Frames.Until(() => SlotText(q2) == "4"));

            // A left click on the home slot asks to use the Promise Stone; confirming starts its
            // cast.
            SlotClick(game.Frame("homepoint").Get<UiSlot>("home"), MouseButton.Left);
            var promise = game.Frame("w_dbox_08");
            Assert.True(game.Frames.Until(() => promise.Visible));
            Click(promise.Get<BaseButton>("button_confirm"));
            var cast = game.Frame("w_gage_cast");
            // The cast bar must be seen partly filled, past 0.3, then hide when the cast ends.
            Assert.True(game.Frames.Until(() => cast.Visible && cast.Get<UiGage>("cast_gage").Value > 0.3f));
            Assert.True(game.Frames.Until(() => !cast.Visible, 10));
            game.NoErrors();
        }
        finally
        {
            File.Delete(ProjectSettings.GlobalizePath("user://hotbar_Ana.json"));
        }
    }

    /// <summary>
    /// Returns null when no slot holds the id, which the bag checks use to see an item gone.
    /// </summary>
    private static UiSlot SlotOf(UiFrame frame, int id) => Screen.All<UiSlot>(frame).FirstOrDefault(s => s.Id == id);

    /// <summary>The bag in its tile and list views: a potion used, the shirt worn and taken off in the
    /// equipment window, and a monster's loot picked up.</summary>
    [Fact]
    public void TheBagUsesWearsAndTakesOffAndLootLandsInIt()
    {
        using var game = new Game(_server, "Ana");
        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_02"));
        var tile = game.Frame("w_inven_tile");
        Assert.True(tile.Visible);
        // A new character starts with 5 Red Potions and 500 zeny.
        Assert.Equal(("5", "500"), (SlotText(SlotOf(tile, 1)), game.Text("w_inven_tile", "zeny_parameter")));
        SlotClick(SlotOf(tile, 1));                                                      // a right click drinks one
        Assert.True(game.Frames.Until(() => SlotText(SlotOf(tile, 1)) == "4"));

        var chest = game.Frame("w_equipment").Get<UiSlot>("slot_chest");
        // A double left click on the shirt wears it; it then leaves the bag and fills the chest
        // slot.
        SlotClick(SlotOf(tile, 20), MouseButton.Left, twice: true);                      // the Cotton Shirt put on
        Assert.True(game.Frames.Until(() => chest.Id == 20 && SlotOf(tile, 20) == null));
        // A right click on the worn slot takes it off, emptying the slot and returning the shirt
        // to the bag.
        SlotClick(chest);                                                                // and off again
        Assert.True(game.Frames.Until(() => chest.Id == 0 && SlotOf(tile, 20) != null));

        Click(tile.Get<BaseButton>("change_list"));
        var list = game.Frame("w_inven_list");
        Assert.True(list.Visible && !tile.Visible);
        // The list view shows eight rows, empty past the two items held.
        Assert.Equal(["Red Potion", "Cotton Shirt", "", "", "", "", "", ""], Screen.All<UiSlot>(list).Select(s => s.Texts["Name"].Text));

        var poro = NearPoro(game);
        RightClick(game, poro.Character.Node);
        string Named(DropView d) => Screen.All<Label3D>(d)[0].Text;
        // Loot appears as drops once the Poro dies; the wait allows up to 30 for the fight and the
        // drop.
        Assert.True(game.Frames.Until(() => game.Play.World.Drops.Any(d => Named(d) == "Poro Fluff"), 30));
        var drop = game.Play.World.Drops.First(d => Named(d) == "Poro Fluff");
        var at = drop.FeetPos;
        game.Type(FormattableString.Invariant($"!jump {at.X} {at.Y} {at.Z}"));
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(at) < 50));
        // Standing on the drop, a right click picks it up; it must land in the list view and leave
        // the world's drops.
        RightClick(game, drop);
        Assert.True(game.Frames.Until(() => Screen.All<UiSlot>(list).Any(s => s.Texts["Name"].Text == "Poro Fluff")));
        Assert.DoesNotContain(drop, game.Play.World.Drops);
        game.NoErrors();
    }

    /// <summary>Weapons picked in the equipment window's weapon slots, the two weapon sets swapped on the
    /// hotbar with a shield worn in the second, and a weapon put away.</summary>
    [Fact]
    public void WeaponsArePickedInTheEquipmentWindowAndTheSetsSwapOnTheHotbar()
    {
        using var game = new Game(_server, "Ana");
        // Called before the window opens so all five weapon slots have weapons, as the wait for
        // the fifth tooltip confirms.
        game.Main.server.DebugAllWeapons();
        // Item 25 is the shield worn later, whose "Guard" action takes the second hotbar slot.
        game.Type("!item 25 1");
        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_03"));
        var equip = game.Frame("w_equipment");
        var quick = game.Frame("w_quickslot");
        Assert.True(equip.Visible);
        var weapons = Enumerable.Range(1, 5).Select(i => equip.Get<UiSlot>($"slot_weapon_{i}")).ToArray();
        Assert.True(game.Frames.Until(() => weapons[4].TooltipText != ""));
        Assert.StartsWith("Shortsword Lv 1", weapons[0].TooltipText);
        Assert.EndsWith("Right-click: put away", weapons[0].TooltipText);
        string Hand(int set) => equip.Get<UiSlot>($"slot_hand_r_{set}").TooltipText;

        // A right click picks the third weapon into the current set; its tooltip then offers "put
        // away".
        SlotClick(weapons[2]);
        Assert.True(game.Frames.Until(() => weapons[2].TooltipText.EndsWith("put away")));
        // The weapon's name is the tooltip text before " Lv", e.g. "Shortsword Lv 1" gives
        // "Shortsword".
        string stick = weapons[2].TooltipText.Split(" Lv")[0];
        Assert.Equal((stick, "SET 1: " + stick), (quick.Get<UiSlot>("qslot_1").TooltipText, Hand(1)));

        // X comes first: its short wait is ignored, and the next loop pass asserts the second set
        // is still hidden, proving X did not swap; G then must show it.
        foreach (var key in new[] { Key.X, Key.G })                                    // G swaps, as the button says; X not
        {
            Assert.False(quick.Get<Control>("weapon_swap2").Visible);
            Input.ParseInputEvent(new InputEventKey { Keycode = key, Pressed = true });
            Input.ParseInputEvent(new InputEventKey { Keycode = key });
            game.Frames.Until(() => quick.Get<Control>("weapon_swap2").Visible, 1);
        }
        Assert.True(quick.Get<Control>("weapon_swap2").Visible);
        Assert.False(quick.Get<Control>("weapon_swap1").Visible);
        // The second set starts empty, so the first hotbar slot shows "Bare hands".
        Assert.Equal("Bare hands", quick.Get<UiSlot>("qslot_1").TooltipText);
        // The bow goes into the second set, then the shield is worn from the bag alongside it.
        SlotClick(weapons[4]);
        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_02"));
        SlotClick(SlotOf(game.Frame("w_inven_tile"), 25), MouseButton.Left, twice: true);
        Assert.True(game.Frames.Until(() => quick.Get<UiSlot>("qslot_2").TooltipText == "Guard"));
        string bow = weapons[4].TooltipText.Split(" Lv")[0];
        Assert.Equal(("SET 1: " + stick, "SET 2: " + bow), (Hand(1), Hand(2)));

        Click(quick.Get<BaseButton>("weapon_swap2"));                                   // back to the first set
        Assert.True(game.Frames.Until(() => quick.Get<UiSlot>("qslot_1").TooltipText == stick));
        Assert.Equal("", quick.Get<UiSlot>("qslot_2").TooltipText);
        // Right-clicking the held weapon again puts it away, leaving set 1 as bare hands.
        SlotClick(weapons[2]);                                                           // put away
        Assert.True(game.Frames.Until(() => Hand(1) == "SET 1: bare hands"));
        game.NoErrors();
    }

    private static void Pick(UiFrame select, int line) => select.Get<UiList>("npc_selectbox")._GuiInput(
        new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = new Vector2(10, line * 24 + 12) });

    /// <summary>A talk with the guide, page by page through her menu; her quest accepted from the choice
    /// list, shown in the quest log and the tracker, and handed in for its rewards.</summary>
    [Fact]
    public void TheGuidesQuestIsTalkedIntoAcceptedTrackedAndHandedIn()
    {
        using var game = new Game(_server, "Ana");
        // Jumps beside the guide and waits until both the landing and her view are in place.
        game.Type("!jump 1340 -140 300");
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(new Vector3(1340, -140, 300)) < 5
            && game.Play.World.Views.Any(v => v.DisplayName == "Guide Elin")));
        var elin = game.Play.World.Views.Single(v => v.DisplayName == "Guide Elin");
        var talk = game.Frame("w_npc_talkbox");
        var select = game.Frame("w_npc_selectbox");
        string Said() => Screen.All<RichTextLabel>(talk)[0].Text;
        RightClick(game, elin.Character.Node);
        Assert.True(game.Frames.Until(() => talk.Visible));
        Assert.Equal(("Guide Elin", "Hello, Ana! The fields need help."), (game.Text("w_npc_talkbox", "npc_name"), Said()));
        // The menu buttons are question_01 to question_03, numbered by the "00" format.
        var buttons = Enumerable.Range(1, 3).Select(k => talk.Get<BaseButton>($"question_{k:00}")).ToArray();
        Assert.Equal(["Talk", "Quests", "Directions"], buttons.Select(b => b.TooltipText));

        Click(buttons[0]);
        Assert.True(game.Frames.Until(() => Said() == "The Poros have grown bold this season."));
        Click(buttons[1]);
        Assert.True(game.Frames.Until(() => select.Visible));
        Assert.Equal(["Poro Problem"], select.Get<UiList>("npc_selectbox").Items);
        // The first pick opens the quest's choices; the second accepts it, adding quest 1 to the
        // world's quests.
        Pick(select, 0);
        Assert.Equal(["Accept the request.", "Decline."], select.Get<UiList>("npc_selectbox").Items);
        Pick(select, 0);
        Assert.True(game.Frames.Until(() => game.Play.World.Quests.ContainsKey(1)));

        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_06"));
        // The community frame serves as the quest log and is found by its node name.
        var log = Screen.All<UiFrame>(game.Play).Single(f => f.Name == "QuestLog");               // w_community as the quest log
        Assert.True(log.Visible);
        var logText = Screen.All<RichTextLabel>(log)[0];
        Assert.Contains("Poro Problem", Screen.All<Label>(log).Select(l => l.Text));
        Assert.Contains("( 0 / 5 )", logText.Text);
        // The tracker text is found by its grandparent's name, QuestTracker.
        var tracker = Screen.All<RichTextLabel>(game.Play).Single(r => r.GetParent().GetParent().Name == "QuestTracker");
        Assert.Contains("( 0 / 5 )", tracker.Text);

        // Credits five Poro kills through the server, completing the 0 of 5 objective without
        // fighting.
        game.Main.server.DebugKillCredit("Rag2Monsters.Mama_Poro", 5);
        Assert.True(game.Frames.Until(() => tracker.Text.Contains("Report to Guide Elin")));
        Click(buttons[1]);
        // The quest is listed as complete only once the server has the kills; picking it hands it
        // in.
        Assert.True(game.Frames.Until(() => select.Visible && select.Get<UiList>("npc_selectbox").Items.SequenceEqual(["Poro Problem (Complete)"])));
        Pick(select, 0);
        Assert.True(game.Frames.Until(() => logText.Text.Contains("- Completed")));
        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_02"));
        // The rewards raise zeny from 500 to 700 and the Red Potions from 5 to 10.
        Assert.True(game.Frames.Until(() => game.Text("w_inven_tile", "zeny_parameter") == "700"));
        Assert.Equal("10", SlotText(SlotOf(game.Frame("w_inven_tile"), 1)));
        game.NoErrors();
    }

    /// <summary>The quest board lists its request with the details and rewards; accepted there, it is
    /// handed in to its finisher, the guide, for the posted reward.</summary>
    [Fact]
    public void TheBoardsRequestIsAcceptedThereAndHandedInToItsFinisher()
    {
        using var game = new Game(_server, "Ana");
        // Jumps beside the Quest Board; opening it shows both the list and the detail frames.
        game.Type("!jump 1340 -300 300");
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(new Vector3(1340, -300, 300)) < 5));
        var list = game.Frame("w_request_list");
        RightClick(game, game.Play.World.Views.Single(v => v.DisplayName == "Quest Board").Character.Node);
        Assert.True(game.Frames.Until(() => list.Visible && game.Frame("w_request_detail").Visible));
        var line = list.Get<Control>("request_list_line_1");
        Assert.Equal(("Pest Control", "Guide Elin"), (line.GetNode<Label>("quest_name").Text, line.GetNode<Label>("quest_giver").Text));
        Assert.Equal(("Pest Control", "500"), (game.Text("w_request_detail", "quest_detail_title"), game.Text("w_request_detail", "zeny_parameter")));
        // The reward slot's tooltip names the posted item and count.
        Assert.Equal("Orange Potion x3", game.Frame("w_request_detail").Get<UiSlot>("quest_pay_slot_1").TooltipText);
        Click(game.Frame("w_request_detail").Get<BaseButton>("button_quest_detail"));
        // Accepting on the board adds quest 3, whose finisher is the guide, not the board.
        Assert.True(game.Frames.Until(() => game.Play.World.Quests.ContainsKey(3)));

        // Ten credited kills make quest 3 Ready; the wait covers both the jump and that state.
        game.Main.server.DebugKillCredit("Rag2Monsters.Mama_Poro", 10);
        game.Type("!jump 1340 -140 300");
        Assert.True(game.Frames.Until(() => game.Play.Character.Position.DistanceTo(new Vector3(1340, -140, 300)) < 5
            && game.Play.World.Quests[3].State == QuestState.Ready));
        RightClick(game, game.Play.World.Views.Single(v => v.DisplayName == "Guide Elin").Character.Node);
        var talk = game.Frame("w_npc_talkbox");
        var select = game.Frame("w_npc_selectbox");
        Assert.True(game.Frames.Until(() => talk.Get<BaseButton>("question_02").Visible));
        Click(talk.Get<BaseButton>("question_02"));
        Assert.True(game.Frames.Until(() => select.Visible));
        Assert.Equal(["Poro Problem", "Pest Control (Complete)"], select.Get<UiList>("npc_selectbox").Items);
        Pick(select, 1);
        Click(game.Frame("w_menu").Get<BaseButton>("mainmenu_02"));
        // The reward item, id 2, gets a bag slot only when it arrives, so the pattern waits for
        // the slot and then its count of 3.
        Assert.True(game.Frames.Until(() => SlotOf(game.Frame("w_inven_tile"), 2) is { } got && SlotText(got) == "3"));
        Assert.Equal(QuestState.Done, game.Play.World.Quests[3].State);
        game.NoErrors();
    }
}
