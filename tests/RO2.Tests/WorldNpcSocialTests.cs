using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The in-world jobs of NPCs and quests (13), party and friends (18), mail (19), pets (20) and PvP (21),
/// followed through NetConnection and WorldView against the server stand-in.</summary>
public sealed class WorldNpcSocialTests : IDisposable
{
    private const string MamaPoro = "Rag2Monsters.Mama_Poro", Pukui = "Rag2Monsters.Unripe_Pukui";
    private const int RedPotion = 1, OrangePotion = 2, Cap = 24, CaptureNet = 90000010;

    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    private void Until(Func<bool> done, string what, double seconds = 10)
        => Assert.True(_frames.Until(done, seconds), what);

    /// <summary>The entity id of the named one as the client saw it spawn.</summary>
    private int IdOf(WorldClient c, string name)
    {
        Until(() => c.Events.OfType<Spawned>().Any(s => s.Name == name), $"{name} never appeared");
        return c.Events.OfType<Spawned>().Last(s => s.Name == name).Id;
    }

    private static void Command(WorldClient c, string line) => c.Send(new ChatIntent(line));

    private (WorldClient A, WorldClient B) Party()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        a.Send(new PartyInviteIntent(0, "Bea"));
        b.Send(new PartyAnswerIntent(b.Next<PartyInvited>().From, true));
        Until(() => a.World.Party.Length == 2 && b.World.Party.Length == 2, "no party of two");
        return (a, b);
    }

    // ---- 13: NPCs and quests ----

    [Fact]
    public void AGuidesQuestIsTalkedIntoAcceptedAndHandedInForItsRewards()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        int elin = IdOf(a, "Guide Elin");
        var dialogs = new List<(int Npc, int Dialog, int[] Menu, string Text)>();
        var offers = new List<NpcOption[]>();
        var updated = new List<QuestInfo>();
        var completed = new List<QuestInfo>();
        a.World.NpcDialogReceived += (npc, dialog, menu, text) => dialogs.Add((npc, dialog, menu, text));
        a.World.NpcOptionsReceived += (_, options) => offers.Add(options);
        a.World.QuestUpdated += updated.Add;
        a.World.QuestCompleted += completed.Add;
        Until(() => a.World.NpcMarks.GetValueOrDefault(elin) == 1, "the guide shows no quest mark");

        a.Send(new TalkIntent(elin));
        Until(() => dialogs.Count == 1, "no dialog");
        Assert.Equal(elin, dialogs[0].Npc);
        Assert.Equal(new[] { 1, 3, 2 }, dialogs[0].Menu);
        Assert.Equal("Hello, <USERNAME>! The fields need help.", dialogs[0].Text);

        a.Send(new NpcMenuIntent(elin, 3));
        Until(() => offers.Count == 1, "no quest list");
        var offer = Assert.Single(offers[0]);   // the second quest wants base level 2
        Assert.Equal((1, "Poro Problem", false), (offer.Quest, offer.Title, offer.Complete));

        a.Send(new AcceptQuestIntent(elin, 1));
        Until(() => a.World.Quests.ContainsKey(1), "the quest was not taken");
        var q = a.World.Quests[1];
        Assert.Equal((QuestState.Active, 0, 5, "scenario", "Guide Elin"), (q.State, q.Count, q.Need, q.Kind, q.Finisher));
        Assert.Equal((RedPotion, 5), (q.Items[0].ItemId, q.Items[0].Count));
        Assert.Contains(updated, u => u.Id == 1);
        Until(() => a.World.NpcMarks.GetValueOrDefault(elin, -1) == 0, "the guide still offers a quest");

        a.Net.DebugKillCredit(MamaPoro, 5);
        Until(() => a.World.Quests[1].State == QuestState.Ready, "five kills did not make the quest ready");
        Until(() => a.World.NpcMarks.GetValueOrDefault(elin) == 2, "the guide does not show the hand-in mark");
        Assert.Empty(completed);

        a.Send(new CompleteQuestIntent(elin, 1));
        Until(() => completed.Count == 1, "no completion");
        Assert.Equal(QuestState.Done, a.World.Quests[1].State);
        Until(() => a.World.Inventory.GetValueOrDefault(RedPotion).Count == 10, "the potions were not given");
        Until(() => a.World.OwnStats?.Zeny == 700, "the zeny was not paid");
        var paid = a.Events.OfType<ExpGained>().Last();
        Assert.Equal((150L, 80L), (paid.Cxp, paid.Jxp));
    }

    [Fact]
    public void TheTalkMenuAndADialogChoiceOpenTheirPages()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        int elin = IdOf(a, "Guide Elin");
        var dialogs = new List<(int Dialog, string Text)>();
        a.World.NpcDialogReceived += (_, dialog, _, text) => dialogs.Add((dialog, text));

        a.Send(new NpcMenuIntent(elin, 1));
        Until(() => dialogs.Count == 1, "the talk menu opened nothing");
        Assert.Equal((0, "The Poros have grown bold this season."), dialogs[0]);

        a.Send(new NpcChoiceIntent(elin, 7));
        Until(() => dialogs.Count == 2, "the choice opened nothing");
        Assert.Equal((7, ""), dialogs[1]);

        // one out of reach answers that it is too far, and no page
        a.Send(new TalkIntent(IdOf(a, "Arena Master Brann")));
        a.Next<Notice>(n => n.Text == "You are too far away.");
        Assert.Equal(2, dialogs.Count);
    }

    [Fact]
    public void TheBoardsQuestIsTakenThereAndHandedInOnlyToItsFinisher()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        int board = IdOf(a, "Quest Board"), elin = IdOf(a, "Guide Elin");
        var boards = new List<BoardOpened>();
        a.World.BoardOpenedYou += boards.Add;

        a.Send(new TalkIntent(board));
        Until(() => boards.Count == 1, "the board did not open");
        var posted = Assert.Single(boards[0].Quests);
        Assert.Equal((3, true, "personal", "Guide Elin", QuestState.Active), (posted.Id, posted.Board, posted.Kind, posted.Finisher, posted.State));
        Assert.NotNull(posted.GiverPos);

        a.Send(new AcceptQuestIntent(board, 3));
        Until(() => a.World.Quests.ContainsKey(3), "the board's quest was not taken");
        a.Net.DebugKillCredit(MamaPoro, 10);
        Until(() => a.World.Quests[3].State == QuestState.Ready, "the quest is not ready");

        a.Send(new CompleteQuestIntent(board, 3));
        a.Next<Notice>(n => n.Text == "That quest is not handed in here.");
        Assert.Equal(QuestState.Ready, a.World.Quests[3].State);

        a.Send(new CompleteQuestIntent(elin, 3));
        Until(() => a.World.Quests[3].State == QuestState.Done, "the finisher did not take it");
        Until(() => a.World.Inventory.GetValueOrDefault(OrangePotion).Count == 3, "no reward");
    }

    [Fact]
    public void AChosenRewardIsPaidAndADoneQuestListedAgainIsNotAnnouncedAgain()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        int elin = IdOf(a, "Guide Elin");
        var completed = new List<QuestInfo>();
        a.World.QuestCompleted += completed.Add;

        a.Send(new AcceptQuestIntent(elin, 2));
        a.Next<Notice>(n => n.Text == "That quest needs base level 2.");
        Assert.False(a.World.Quests.ContainsKey(2));

        Command(a, "!exp 100");
        Until(() => a.World.OwnStats?.Clv == 2, "no level 2");
        a.Send(new AcceptQuestIntent(elin, 2));
        Until(() => a.World.Quests.ContainsKey(2), "the quest was not taken");
        Assert.Equal(new[] { 20, 21, Cap }, a.World.Quests[2].Choices.Select(c => c.ItemId));
        a.Net.DebugKillCredit(Pukui, 3);
        Until(() => a.World.Quests[2].State == QuestState.Ready, "the quest is not ready");

        a.Send(new CompleteQuestIntent(elin, 2, 5));
        a.Next<Notice>(n => n.Text == "Choose a reward.");
        Assert.Equal(QuestState.Ready, a.World.Quests[2].State);

        a.Send(new CompleteQuestIntent(elin, 2, 2));
        Until(() => completed.Count == 1, "no completion");
        Until(() => a.World.Inventory.ContainsKey(Cap), "the chosen cap was not given");

        // a lost link comes back with the journal again: the done quest is not completed a second time
        int welcomes = a.Events.OfType<Welcome>().Count();
        Assert.Equal(1, _server.DropWorldLinks());
        Until(() => a.Events.OfType<Welcome>().Count() > welcomes
                    && a.Events.Skip(a.Events.FindLastIndex(e => e is Welcome)).OfType<QuestChanged>().Any(c => c.Quest.Id == 2), "no rejoin", 20);
        Assert.Equal(QuestState.Done, a.World.Quests[2].State);
        Assert.Single(completed);
    }

    // ---- 18: party and friends ----

    [Fact]
    public void AnInviteAnsweredMakesAPartyOfTwoLedByTheInviter()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        var invites = new List<PartyInvited>();
        int updates = 0;
        b.World.PartyInvitedYou += invites.Add;
        a.World.PartyUpdated += () => updates++;

        a.Send(new PartyInviteIntent(0, "Bea"));
        Until(() => invites.Count == 1, "no invitation");
        Assert.Equal("Ana", invites[0].Name);
        b.Send(new PartyAnswerIntent(invites[0].From, true));

        Until(() => a.World.Party.Length == 2 && b.World.Party.Length == 2, "no party");
        Assert.True(updates > 0);
        foreach (var w in new[] { a.World, b.World })
        {
            Assert.Equal(new[] { "Ana", "Bea" }, w.Party.Select(m => m.Name));
            Assert.Equal(new[] { true, false }, w.Party.Select(m => m.Leader));
            Assert.Equal(new[] { a.World.OwnId, b.World.OwnId }, w.Party.Select(m => m.Entity));
        }
    }

    [Fact]
    public void OnlyTheLeaderSetsRulesHandsOverAndKicksAndAPartyOfOneIsNone()
    {
        var (a, b) = Party();
        long anaChar = a.World.Party[0].Char, beaChar = a.World.Party[1].Char;

        a.Send(new PartyRulesIntent(2, 1));   // loot by turns of each person, experience by damage
        Until(() => b.World.PartyExp == 1 && a.World.PartyExp == 1, "the rules did not reach the party");
        Assert.Equal((2, 2), (a.World.PartyLoot, b.World.PartyLoot));

        a.Send(new PartyLeaderIntent(beaChar));
        Until(() => b.World.Party.Single(m => m.Leader).Name == "Bea", "the lead was not handed over");

        a.Send(new PartyKickIntent(beaChar));
        a.Next<Notice>(n => n.Text == "Only the party leader can do that.");
        Assert.Equal(2, b.World.Party.Length);

        b.Send(new PartyKickIntent(anaChar));
        Until(() => a.World.Party.Length == 0 && b.World.Party.Length == 0, "the kick left a party of one");
    }

    [Fact]
    public void ADeclinedInviteMakesNoPartyAndLeavingEndsOne()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        a.Send(new PartyInviteIntent(0, "Bea"));
        b.Send(new PartyAnswerIntent(b.Next<PartyInvited>().From, false));
        a.Next<Notice>(n => n.Text == "Bea declined your invitation.");
        Assert.Empty(a.World.Party);

        a.Send(new PartyInviteIntent(0, "Bea"));
        b.Send(new PartyAnswerIntent(b.Next<PartyInvited>().From, true));
        Until(() => a.World.Party.Length == 2, "no party");
        b.Send(new PartyLeaveIntent());
        Until(() => a.World.Party.Length == 0 && b.World.Party.Length == 0, "leaving left a party");
    }

    [Fact]
    public void FriendsShowWhereTheyAreAndABlockedNameIsNotHeard()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        int community = 0;
        var heard = new List<string>();
        a.World.CommunityUpdated += () => community++;
        a.World.ChatReceived += (_, name, text, _) => heard.Add($"{name}: {text}");

        a.Send(new FriendAddIntent("Bea"));
        Until(() => a.World.Friends.Length == 1, "no friend");
        var f = a.World.Friends[0];
        Assert.Equal(("Bea", true, b.Net.CurrentMap, "Novice"), (f.Name, f.Online, f.Map, f.Job));
        Assert.True(community > 0);
        a.Send(new FriendAddIntent("Nobody"));
        a.Next<Notice>(n => n.Text == "There is no character named Nobody.");

        a.Send(new BlockAddIntent("Bea", 1));
        Until(() => a.World.Blocked.Length == 1, "no block");
        Assert.Equal(("Bea", 1), (a.World.Blocked[0].Name, a.World.Blocked[0].Reason));
        b.Send(new ChatIntent("hello"));
        a.Next<ChatReceived>(c => c.Text == "hello");
        a.Send(new BlockRemoveIntent(a.World.Blocked[0].Char));
        Until(() => a.World.Blocked.Length == 0, "the block stayed");
        b.Send(new ChatIntent("again"));
        Until(() => heard.Contains("Bea: again"), "the unblocked name is not heard");
        Assert.DoesNotContain("Bea: hello", heard);

        b.Net.Logout();
        Until(() => !a.World.Friends[0].Online && a.World.Friends[0].Map == "", "the friend who left still shows online");
        a.Send(new FriendRemoveIntent(f.Char));
        Until(() => a.World.Friends.Length == 0, "the friend stayed");
    }

    // ---- 19: mail ----

    [Fact]
    public void ALetterWithZenyAndPotionsIsListedReadTakenAndDeleted()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        var boxes = new List<MailBoxOpened>();
        var unread = new List<int>();
        b.World.MailBoxReceived += boxes.Add;
        b.World.UnreadMailChanged += unread.Add;

        a.Send(new MailSendIntent("Bea", "", "For the road", RedPotion, 2, 50));
        var sent = a.Next<MailBoxOpened>();
        var letter = Assert.Single(sent.Sent);
        Assert.Equal(("Bea", "Red Potion", RedPotion, 2, 50L), (letter.Name, letter.Subject, letter.Item, letter.Count, letter.Zeny));
        Until(() => a.World.OwnStats?.Zeny == 500 - 50 - sent.FeeZeny, "the zeny and the fee were not paid");
        Until(() => a.World.Inventory[RedPotion].Count == 3, "the potions did not leave the bag");
        Until(() => b.World.UnreadMail == 1, "no new mail");
        Assert.Equal(1, unread.Last());

        b.Send(new MailListIntent());
        Until(() => boxes.Count == 1, "the mailbox did not open");
        var got = Assert.Single(boxes[0].Inbox);
        Assert.Equal(("Ana", "For the road", false, false), (got.Name, got.Text, got.Read, got.Taken));

        b.Send(new MailReadIntent(got.Id));
        Until(() => boxes.Last().Inbox[0].Read && b.World.UnreadMail == 0, "reading did not count the letter read");
        b.Send(new MailDeleteIntent(got.Id));
        b.Next<Notice>(n => n.Text == "Take what the letter carries first.");

        b.Send(new MailTakeIntent(got.Id));
        Until(() => boxes.Last().Inbox[0].Taken, "nothing was taken");
        Until(() => b.World.Inventory[RedPotion].Count == 7 && b.World.OwnStats?.Zeny == 550, "the letter's things did not arrive");

        b.Send(new MailDeleteIntent(got.Id));
        Until(() => boxes.Last().Inbox.Length == 0, "the letter stayed");
    }

    [Fact]
    public void ThePostboxOpensTheMailboxAndALetterOneCannotPayForIsNotSent()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        WorldClient.Enter(_frames, _server, "Bea");
        a.Send(new TalkIntent(IdOf(a, "Postbox")));
        var box = a.Next<MailBoxOpened>();
        Assert.Empty(box.Inbox);
        Assert.Equal(10, box.FeeZeny);

        a.Send(new MailSendIntent("Bea", "All of it", "", 0, 0, 500));
        a.Next<Notice>(n => n.Text == "You don't have enough Zeny.");
        a.Send(new MailSendIntent("Ana", "Me", "", 0, 0, 1));
        a.Next<Notice>(n => n.Text == "You cannot send mail to yourself.");
        a.Send(new MailListIntent());
        Assert.Empty(a.Next<MailBoxOpened>().Sent);
        Assert.Equal(500, a.World.OwnStats.Zeny);
    }

    // ---- 20: pets ----

    /// <summary>Hits the nearest Mama Poro until it is at half its HP or less, and throws a capture net at it.</summary>
    private int CatchPoro(WorldClient a)
    {
        Command(a, "!item 90000010 1");
        Command(a, "!jump 2050 -500 300");
        a.Next<Corrected>();
        int poro = a.Events.OfType<Spawned>().Where(s => s.Model == MamaPoro)
            .MinBy(s => s.Pos.DistanceTo(new Godot.Vector3(2050, -500, 300))).Id;
        a.Send(new AttackIntent(poro));
        a.Next<Damaged>(d => d.Target == poro && d.Hp * 2 <= d.MaxHp);
        a.Send(new StopIntent());
        a.Send(new UseItemIntent(CaptureNet, poro));
        Until(() => a.World.OwnPet != null, "no pet caught");
        return poro;
    }

    [Fact]
    public void ACaughtPetIsRenamedTakesItsShareOfExperienceAndIsReleased()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var pets = new List<PetInfo>();
        a.World.OwnPetChanged += pets.Add;
        CatchPoro(a);
        Assert.Equal(("Mama Poro", 1, 0L, false), (a.World.OwnPet.Name, a.World.OwnPet.Level, a.World.OwnPet.Cxp, a.World.OwnPet.SplitXp));
        Assert.Contains(a.Events.OfType<Spawned>(), s => s.Kind == EntityKind.Pet && s.Owner == a.World.OwnId);

        a.Send(new UpdatePetIntent("Fluffy", true));
        Until(() => a.World.OwnPet.Name == "Fluffy" && a.World.OwnPet.SplitXp, "the pet was not renamed");

        // a kill's experience: a tenth of it goes to the pet
        int foe = a.Events.OfType<Spawned>().Where(s => s.Kind == EntityKind.Mob && s.Model == MamaPoro && !a.Events.OfType<Despawned>().Any(d => d.Id == s.Id))
            .MinBy(s => s.Pos.DistanceTo(new Godot.Vector3(2050, -500, 300))).Id;
        a.Send(new AttackIntent(foe));
        var gained = a.Next<ExpGained>(seconds: 20);
        Until(() => a.World.OwnPet.Cxp == 2, "the pet got no share");
        Assert.Equal(18, gained.Cxp);

        a.Send(new ReleasePetIntent());
        Until(() => a.World.OwnPet == null, "the pet stayed");
        Assert.Equal(0, pets.Last().Level);
    }

    // ---- 21: PvP ----

    [Fact]
    public void EnteringTheArenaSetsThePvpZoneAndLeavingClearsIt()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var changes = new List<PvpZoneChanged>();
        a.World.OwnPvpZone += changes.Add;
        Assert.Null(a.World.PvpZone);

        Command(a, "!jump 3300 -300 300");
        Until(() => a.World.PvpZone != null, "the arena was not entered");
        Assert.Equal(("Training Arena", 400f), (a.World.PvpZone.Name, a.World.PvpZone.Radius));
        Assert.Equal(new Godot.Vector3(3300, -300, 300), a.World.PvpZone.Center);

        Command(a, "!jump 1473 -300 300");
        Until(() => changes.Count == 2, "leaving the arena said nothing");
        Assert.False(changes[1].Inside);
        Assert.Null(a.World.PvpZone);
    }

    [Fact]
    public void ArenaKillsAreFedRankedAndEarnTheKillerATitle()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var b = WorldClient.Enter(_frames, _server, "Bea");
        var feed = new List<PvpKillFeed>();
        b.World.PvpKillReceived += feed.Add;
        Command(a, "!exp 100000");
        Until(() => a.World.OwnStats?.StatPoints >= 60, "no status points");
        a.Send(new AllocateStatsIntent(60, 0, 0, 0, 0));
        Until(() => a.World.OwnStats.Base[0] == 65, "no strength");
        Command(a, "!jump 3300 -300 300");
        Until(() => a.World.PvpZone != null, "Ana is not in the arena");

        for (int kill = 1; kill <= 3; kill++)
        {
            Command(b, "!jump 3350 -300 300");
            Until(() => b.World.PvpZone != null, "Bea is not in the arena");
            a.Send(new AttackIntent(b.World.OwnId));
            Until(() => feed.Count == kill, $"kill {kill} was not fed");
            b.Send(new ReviveIntent(0));
            Until(() => b.World.PvpZone == null, "Bea did not go home");
        }
        Assert.Equal(new[] { 1, 2, 3 }, feed.Select(k => k.Streak));
        Assert.All(feed, k => Assert.Equal(("Ana", "Bea"), (k.Killer, k.Victim)));
        Until(() => b.World.ViewById(a.World.OwnId)?.PvpRank == 1, "the killer has no title");

        a.Send(new PvpRankingIntent());
        var mine = a.Next<PvpRankingInfo>();
        Assert.Equal((1, "Ana", 3, 0), (mine.Rank, mine.Top[0].Name, mine.Top[0].Kills, mine.Top[0].Deaths));
        b.Send(new PvpRankingIntent());
        var theirs = b.Next<PvpRankingInfo>();
        Assert.Equal((2, "Bea", 0, 3), (theirs.Rank, theirs.Mine.Name, theirs.Mine.Kills, theirs.Mine.Deaths));
    }
}
