using System.Reflection;
using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>Job 10: the chat options' rules.</summary>
public sealed class WorldChatTests
{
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

/// <summary>Job 27: logging out, back to the character select, and quitting.</summary>
public sealed class WorldLogoutTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    [Fact]
    public void LoggingOutLeavesTheWorldForGood()
    {
        var ana = WorldClient.Enter(_frames, _server, "Ana");
        var bo = WorldClient.Enter(_frames, _server, "Bo");
        int anaId = ana.World.OwnId;
        bo.Next<Spawned>(s => s.Id == anaId);
        ana.Net.Logout();
        bo.Next<Despawned>(d => d.Id == anaId);
        Assert.Null(bo.World.ViewById(anaId));
        Assert.False(_frames.Until(() => _server.Online != 1 || ana.Events.OfType<Welcome>().Count() > 1, 4));   // no reconnection
    }

    [Fact]
    public void BackToSelectListsTheCharactersAgainAndExitQuits()
    {
        Screen.Seed(_server, "eve", "Eve", "Ely");
        var bo = WorldClient.Enter(_frames, _server, "Bo");
        var main = _frames.Add(new Main());
        var login = main.GetNode<LoginScreen>("Login");
        login.LoginAddr = _server.LoginAddr;
        Screen.LogIn(login, "eve", "pw");
        Assert.True(_frames.Until(() => Screen.Lists(login, "Eve")));
        var slot = Screen.Button(login, "Eve");
        Screen.Click(slot);
        Screen.Click(slot, doubleClick: true);
        var eve = bo.Next<Spawned>(s => s.Name == "Eve");
        Assert.True(_frames.Until(() => main.GetNodeOrNull<PlayMode>("Play") != null));

        main.back_to_select();
        bo.Next<Despawned>(d => d.Id == eve.Id);
        Assert.True(_frames.Until(() => main.GetNodeOrNull<PlayMode>("Play") == null));
        var again = Screen.All<LoginScreen>(main).Single();
        Assert.True(_frames.Until(() => Screen.Lists(again, "Eve") && Screen.Lists(again, "Ely")));
        Assert.Equal(1, _server.Online);

        Screen.Click(Screen.All<HudButton>(again).Last(b => b.Text != "Start"));   // back to the login box (the lodge's Start comes after it)
        _frames.Until(() => false, 0.05);
        Assert.False(_frames.Tree.Quitting);
        Screen.Click(Screen.Button(again, "Exit"));
        Assert.True(_frames.Tree.Quitting);
    }
}
