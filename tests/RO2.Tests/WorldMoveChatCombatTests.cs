using System.Reflection;
using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>Job 10: the chat modes reach whom they should, and the chat options' rules.</summary>
public sealed class WorldChatTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    private static List<string> Heard(WorldClient c)
    {
        var lines = new List<string>();
        c.World.ChatReceived += (id, name, text, mode) => lines.Add($"{mode} {name}: {text}");
        c.World.WhisperReceived += (from, to, text) => lines.Add($"w {from}>{to}: {text}");
        return lines;
    }

    [Fact]
    public void SayShoutChannelPartyAndWhisperReachTheRightPlayers()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var bo = WorldClient.Enter(_frames, _server, "Bo");      // beside Ana
        var di = WorldClient.Enter(_frames, _server, "Di");      // far off on the same map
        var cy = WorldClient.Enter(_frames, _server, "Cy");      // on the other map
        di.Send(new ChatIntent("!jump 5000 -300"));
        di.Next<Corrected>();
        cy.Send(new ChatIntent("!warp rag2startzone_02"));
        cy.Next<Welcome>(w => w.Map == "rag2startzone_02");
        ana.Send(new PartyInviteIntent(0, "Bo"));
        bo.Send(new PartyAnswerIntent(bo.Next<PartyInvited>().From, true));
        ana.Next<PartyChanged>(p => p.Members.Length == 2);
        var heard = new[] { ana, bo, di, cy }.Select(Heard).ToArray();

        ana.Send(new ChatIntent("hi"));
        ana.Send(new ChatIntent("HEY", ChatKind.Shout));
        ana.Send(new ChatIntent("team", 3));
        ana.Send(new ChatIntent("psst", 4, "cy"));
        ana.Send(new ChatIntent("all", ChatKind.Channel));
        foreach (var c in new[] { ana, bo, di, cy }) c.Next<ChatReceived>(m => m.Text == "all");

        Assert.Equal(["0 Ana: hi", "1 Ana: HEY", "3 Ana: team", "w Ana>Cy: psst", "2 Ana: all"], heard[0]);
        Assert.Equal(["0 Ana: hi", "1 Ana: HEY", "3 Ana: team", "2 Ana: all"], heard[1]);
        Assert.Equal(["1 Ana: HEY", "2 Ana: all"], heard[2]);
        Assert.Equal(["w Ana>: psst", "2 Ana: all"], heard[3]);
    }

    [Fact]
    public void ABlockedNameIsNotHeardAndAWhisperToNobodyIsRefused()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var bo = WorldClient.Enter(_frames, _server, "Bo");
        var heard = Heard(bo);
        bo.Send(new BlockAddIntent("ana", 1));
        bo.Next<BlocksChanged>(b => b.Blocked.Length == 1);
        ana.Send(new ChatIntent("can you hear me", ChatKind.Channel));
        ana.Send(new ChatIntent("psst", 4, "bo"));
        bo.Next<ChatReceived>(m => m.Text == "psst");
        Assert.Empty(heard);

        ana.Send(new ChatIntent("psst", 4, "Nobody"));
        ana.Next<Notice>(n => n.Text == "Nobody is not online.");
        ana.Send(new ChatIntent("team", 3));
        ana.Next<Notice>(n => n.Text == "You are not in a party.");
    }

    [Fact]
    public void ChatOptionsHideRecolourHoldAndHighlightByKind()
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        var optType = typeof(PlayMode).GetNestedType("ChatOptions", BindingFlags.NonPublic)!;
        var opt = Activator.CreateInstance(optType, true)!;
        T Get<T>(object o, string name) => (T)(o.GetType().GetProperty(name, Any)?.GetValue(o) ?? o.GetType().GetField(name, Any)!.GetValue(o));
        void Set(object o, string name, object value)
        {
            if (o.GetType().GetProperty(name, Any) is { } p) p.SetValue(o, value);
            else o.GetType().GetField(name, Any)!.SetValue(o, value);
        }
        bool Shows(string key) => (bool)optType.GetMethod("Shows")!.Invoke(opt, [key])!;
        Color ColorOf(string key) => (Color)optType.GetMethod("ColorOf")!.Invoke(opt, [key])!;

        Assert.True(Shows("shout"));                                      // a kind never set is shown
        Get<Dictionary<string, bool>>(opt, "Show")["shout"] = false;
        Assert.False(Shows("shout"));
        Assert.Equal(Color.FromHtml("#40DFF9"), ColorOf("party"));        // the kind's own colour
        Get<Dictionary<string, string>>(opt, "Colors")["party"] = "FF0000";
        Assert.Equal(new Color(1, 0, 0), ColorOf("party"));

        var play = new PlayMode();
        Set(play, "_chatOpt", opt);
        object Box(string name)
        {
            var box = Get<object>(play, name);
            Set(box, "Box", new Control { Visible = false });
            Set(box, "List", new UiMessageList(new Def(new XNode(), null)));
            return box;
        }
        bool Shown(object box) => Get<Control>(box, "Box").Visible;
        var chatHold = Box("_chatHold");
        var sysHold = Box("_sysHold");
        var route = typeof(PlayMode).GetMethod("RouteMessage", Any)!;
        Color? Route(string key, string plain) => (Color?)route.Invoke(play, [key, plain, plain]);

        Assert.Null(Route("shout", "Ana : HEY"));                        // hidden
        Set(opt, "HoldOn", true);
        Set(opt, "HoldTime", 7);
        Set(opt, "Hold", new[] { "attack", "party", "", "", "", "" });   // a system kind in a chat slot is not held
        Route("attack", "You hit");
        Assert.False(Shown(chatHold) || Shown(sysHold));
        Assert.Equal(new Color(1, 0, 0), Route("party", "Bo : go"));
        Assert.True(Shown(chatHold));
        Assert.Equal(7f, Get<float>(chatHold, "Left"));
        Assert.False(Shown(sysHold));

        Set(opt, "HoldOn", false);
        var word = Activator.CreateInstance(optType.GetNestedType("Highlight")!)!;
        Set(word, "Word", "gold");
        Set(word, "Color", "95FFA6");
        Set(word, "Box", 1);
        ((System.Collections.IList)Get<object>(opt, "Highlights")).Add(word);
        Assert.Equal(Color.FromHtml("#95FFA6"), Route("normal", "Bo : found GOLD"));   // overrides the kind's colour
        Assert.True(Shown(sysHold));
        Set(opt, "HighlightOn", false);
        Assert.Equal(Color.FromHtml("#FFFFFF"), Route("normal", "Bo : found GOLD"));
    }
}

/// <summary>Job 11: targeting and fighting a monster, skills, and one's own death and revival.</summary>
public sealed class WorldCombatTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    private static readonly Vector3 Field = new(2000, -500, 300);   // beside the Mama Poros

    private Spawned Poro(WorldClient c, float x)
    {
        Spawned Find() => c.Events.OfType<Spawned>().FirstOrDefault(s => s.Model == "Rag2Monsters.Mama_Poro" && s.Pos.X == x);
        Assert.True(_frames.Until(() => Find() != null));
        return Find();
    }

    [Fact]
    public void AttackingAMonsterFightsItToItsDeath()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var poro = ana.World.ViewById(Poro(ana, 2100).Id);
        var struck = new List<int>();
        var hurt = new List<int>();
        ana.World.OwnAttacked += struck.Add;
        ana.World.OwnDamaged += (amount, hp, max) => hurt.Add(hp);

        ana.Send(new MoveIntent(Field, 0));
        ana.Send(new AttackIntent(poro.Id));
        var hit = ana.Next<Damaged>(d => d.Target == poro.Id);
        ana.Send(new StopIntent());                                       // one blow, then it answers
        Assert.Equal(ana.World.OwnId, hit.Attacker);
        Assert.Contains(poro.Id, struck);
        Assert.Equal(60 - hit.Amount, hit.Hp);
        Assert.Equal(hit.Hp, poro.Hp);

        ana.Next<Attacked>(a => a.Id == poro.Id && a.Target == ana.World.OwnId);
        var back = ana.Next<Damaged>(d => d.Target == ana.World.OwnId);
        Assert.Equal(back.Hp, ana.World.OwnHp);
        if (!back.Miss) Assert.Contains(back.Hp, hurt);

        ana.Send(new AttackIntent(poro.Id));
        ana.Next<Died>(d => d.Id == poro.Id, 20);
        Assert.False(poro.Alive);
        Assert.Equal(0, poro.Hp);
        ana.Next<ExpGained>();
        Assert.NotEmpty(ana.World.Drops);
        ana.Send(new AttackIntent(poro.Id));
        ana.Next<Notice>(n => n.Text == "You cannot attack that.");
    }

    [Fact]
    public void SkillsWaitOutTheirCastAndCooldownAndNeedReach()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var used = new List<(int Skill, float Cooldown)>();
        ana.World.OwnSkillUsed += (skill, cooldown) => used.Add((skill, cooldown));
        int first = Poro(ana, 2100).Id, second = Poro(ana, 2250).Id;
        ana.Next<SkillsChanged>();
        Assert.Contains(ana.World.Skills, s => s.Skill == 102);          // Bash, a Novice's

        ana.Send(new UseSkillIntent(102, first));
        ana.Next<Notice>(n => n.Text == "The target is out of range.");
        ana.Send(new MoveIntent(Field, 0));
        ana.Send(new UseSkillIntent(102, 0));
        ana.Next<Notice>(n => n.Text == "Select a target first.");
        ana.Send(new UseSkillIntent(102, first));
        var bash = ana.Next<SkillUsed>();
        Assert.Equal((ana.World.OwnId, 102, first, 4f), (bash.Id, bash.Skill, bash.Target, bash.Cooldown));
        Assert.Equal([(102, 4f)], used);
        Assert.Equal(102, ana.Next<Damaged>(d => d.Target == first).Skill);
        ana.Send(new UseSkillIntent(102, first));
        ana.Next<Notice>(n => n.Text == "Bash is not ready yet.");

        ana.Send(new ChatIntent("!job Enchanter"));                     // Fire Bolt: a cast, with a sword stick
        ana.Next<SkillsChanged>(s => s.Skills.Any(k => k.Skill == 204));
        ana.Net.DebugAllWeapons();
        var weapons = ana.Next<WeaponsChanged>(w => w.Weapons.Length == 6).Weapons;
        ana.Send(new SelectWeaponIntent(Array.FindIndex(weapons, w => w.Type == WeaponType.SwordStick)));
        ana.Next<WeaponsChanged>(w => w.Weapons[w.Active].Type == WeaponType.SwordStick);
        ana.Send(new UseSkillIntent(204, second));
        var bolt = ana.Next<SkillUsed>(s => s.Skill == 204);
        var cast = DateTime.UtcNow;
        Assert.Equal((1f, 6f), (bolt.Cast, bolt.Cooldown));
        Assert.Equal(204, ana.Next<Damaged>(d => d.Target == second).Skill);
        Assert.True(DateTime.UtcNow - cast > TimeSpan.FromSeconds(0.7));
    }

    [Fact]
    public void DyingAndRevivingAtTheCampOrTheSavePoint()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var bo = WorldClient.Enter(_frames, _server, "Bo");
        int anaId = ana.World.OwnId;
        var seen = bo.World.ViewById(bo.Next<Spawned>(s => s.Id == anaId).Id);
        float diedIn = -1;
        var back = new List<Vector3>();
        ana.World.OwnDied += secs => diedIn = secs;
        ana.World.OwnRespawned += (pos, yaw) => back.Add(pos);

        ana.Send(new ChatIntent("!die"));
        ana.Next<Died>(d => d.Id == anaId);
        Assert.Equal(0, ana.World.OwnHp);
        Assert.Equal(3f, diedIn);
        var choice = ana.Next<DeathChoice>();
        Assert.Equal(("rag2startzone_01", "rag2startzone_01"), (choice.HomeMap, choice.CampMap));
        bo.Next<Died>(d => d.Id == anaId);
        Assert.False(seen.Alive);

        ana.Send(new ReviveIntent(1));                                   // the map's first-aid camp
        ana.Next<Respawned>(r => r.Id == anaId);
        Assert.Equal([new Vector3(1600, -300, 300)], back);
        Assert.Equal(ana.World.OwnMaxHp, ana.World.OwnHp);
        bo.Next<Respawned>(r => r.Id == anaId);
        Assert.True(seen.Alive);
        Assert.Equal(ana.World.OwnMaxHp, seen.Hp);

        ana.Send(new ChatIntent("!die"));
        ana.Next<Died>(d => d.Id == anaId);
        ana.Send(new ReviveIntent(0));                                   // the save point
        ana.Next<Respawned>(r => r.Id == anaId);
        Assert.Equal(new Vector3(1473, -300, 300), back[^1]);
    }
}
