using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The in-world jobs of party and friends (18), mail (19), pets (20) and PvP (21),
/// followed through NetConnection and WorldView against the server stand-in.</summary>
public sealed class WorldNpcSocialTests : IDisposable
{
    private const string MamaPoro = "Rag2Monsters.Mama_Poro";
    private const int RedPotion = 1, CaptureNet = 90000010;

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
