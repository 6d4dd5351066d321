using RO2.Net;
using RO2.ServerStandIn;
using Xunit;

namespace RO2.Tests;

/// <summary>The in-world jobs of NPCs and quests (13) and the character (22), followed through NetConnection and
/// WorldView against the server stand-in.</summary>
public sealed class WorldNpcSocialTests : IDisposable
{
    private const string MamaPoro = "Rag2Monsters.Mama_Poro", Pukui = "Rag2Monsters.Unripe_Pukui";
    private const int RedPotion = 1, OrangePotion = 2, Cap = 24, Ring = 26;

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

    // ---- 22: the character ----

    [Fact]
    public void ExperienceFillsTheBarsRaisesTheLevelsAndThePointsAreSpent()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        var stats = new List<StatsChanged>();
        a.World.OwnStatsChanged += stats.Add;

        Command(a, "!exp 130 60");
        var gained = a.Next<ExpGained>();
        Assert.Equal((130L, 60L), (gained.Cxp, gained.Jxp));
        Until(() => a.Events.OfType<LeveledUp>().Count(u => u.Id == a.World.OwnId) == 2, "no level-ups");
        Until(() => a.World.OwnStats.Clv == 2, "no new level");
        var s = a.World.OwnStats;
        Assert.Equal((2, 30L, 400L, 2, 10L, 200L, 5), (s.Clv, s.Cxp, s.CxpNext, s.Jlv, s.Jxp, s.JxpNext, s.StatPoints));
        Assert.Equal(1, a.World.PrevOwnStats.Clv);
        Assert.Equal((110, 110), (a.World.OwnHp, a.World.OwnMaxHp));

        a.Send(new AllocateStatsIntent(0, 0, 6, 0, 0));
        a.Next<Notice>(n => n.Text == "Not enough status points.");
        Assert.Equal(5, a.World.OwnStats.StatPoints);

        a.Send(new AllocateStatsIntent(2, 0, 3, 0, 0));
        Until(() => a.World.OwnStats.StatPoints == 0, "the points were not spent");
        Assert.Equal(new[] { 7, 5, 8, 5, 5 }, a.World.OwnStats.Base);
        Assert.Equal(a.World.PrevOwnStats.Combat.Melee + 4, a.World.OwnStats.Combat.Melee);
        Until(() => a.World.OwnMaxHp == 140, "CON did not raise the HP");
        Assert.Same(a.World.OwnStats, stats.Last());
    }

    [Fact]
    public void TheJobChangerWantsJobLevelFiveAndTeachesTheNewJobsSkills()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        int cattleya = IdOf(a, "Cattleya");
        Until(() => a.World.Skills.Length > 0, "no skills");
        Assert.DoesNotContain(a.World.Skills, k => k.Skill == 201);

        a.Send(new ChangeJobIntent(cattleya, 2));
        a.Next<Notice>(n => n.Text == "Novices need job level 5 to change jobs.");
        Command(a, "!exp 0 1500");
        Until(() => a.World.OwnStats?.Jlv == 5, "no job level 5");

        a.Send(new ChangeJobIntent(cattleya, 2));
        Until(() => a.World.OwnStats.Job == "Swordsman", "the job did not change");
        Assert.Equal(1, a.World.OwnStats.Jlv);
        Until(() => a.World.Skills.Any(k => k.Skill == 201), "the swordsman's skill was not taught");
    }

    [Fact]
    public void AWornRingShowsInTheStatusWindowUntilTakenOff()
    {
        var a = WorldClient.Enter(_frames, _server, "Ana");
        Command(a, "!item 26 1");
        Until(() => a.World.Inventory.ContainsKey(Ring), "no ring");
        a.Send(new UseItemIntent(Ring));
        a.Next<Notice>(n => n.Text == "You need base level 2 to wear that.");
        Command(a, "!exp 100");
        Until(() => a.World.OwnStats?.Clv == 2, "no level 2");

        int melee = a.World.OwnStats.Combat.Melee;
        a.Send(new UseItemIntent(Ring));
        Until(() => a.World.Equipment.ContainsKey(EquipSlot.FingerL), "the ring was not worn");
        Assert.Equal((Ring, "Ring of Strength"), (a.World.Equipment[EquipSlot.FingerL].id, a.World.Equipment[EquipSlot.FingerL].name));
        Until(() => a.World.OwnStats.Bonus[0] == 1, "the ring's STR is not shown");
        Assert.Equal(melee + 2, a.World.OwnStats.Combat.Melee);
        Assert.False(a.World.Inventory.ContainsKey(Ring));

        a.Send(new UnequipIntent(EquipSlot.FingerL));
        Until(() => !a.World.Equipment.ContainsKey(EquipSlot.FingerL) && a.World.OwnStats.Bonus[0] == 0, "the ring stayed on");
        Until(() => a.World.Inventory.ContainsKey(Ring), "the ring did not go back to the bag");
    }
}
