/*
 * Drives PlayMode's private chat options and message routing by reflection. A ChatOptions instance
 * is read and written through small helpers that try a property before a field, then planted into
 * a new PlayMode together with hold boxes whose Box and List are bare controls. RouteMessage
 * returns the colour a line is shown in, or null when its kind is hidden, and may reveal a hold
 * box. The test checks hiding, recolouring, holding and highlight words in turn.
 */
using System.Reflection;
using Godot;
using RO2.Net;
using RO2.ServerStandIn;
using RO2.UI;
using Xunit;

namespace RO2.Tests;

/// <summary>The chat options' rules.</summary>
public sealed class WorldChatTests
{
    [Fact]
    public void ChatOptionsHideRecolourHoldAndHighlightByKind()
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // ChatOptions is a private nested type with a non-public constructor, hence the true flag
        // on CreateInstance.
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
            // Each hold box gets a hidden plain Control and a message list built from an empty
            // style node, so Shown reflects only what RouteMessage does to it.
            Set(box, "Box", new Control { Visible = false });
            Set(box, "List", new UiMessageList(new Def(new XNode(), null)));
            return box;
        }
        bool Shown(object box) => Get<Control>(box, "Box").Visible;
        var chatHold = Box("_chatHold");
        var sysHold = Box("_sysHold");
        var route = typeof(PlayMode).GetMethod("RouteMessage", Any)!;
        // The plain text is passed for both text arguments.
        Color? Route(string key, string plain) => (Color?)route.Invoke(play, [key, plain, plain]);

        Assert.Null(Route("shout", "Ana : HEY"));                        // hidden
        Set(opt, "HoldOn", true);
        Set(opt, "HoldTime", 7);
        Set(opt, "Hold", new[] { "attack", "party", "", "", "", "" });   // a system kind in a chat slot is not held
        Route("attack", "You hit");
        Assert.False(Shown(chatHold) || Shown(sysHold));
        Assert.Equal(new Color(1, 0, 0), Route("party", "Bo : go"));
        Assert.True(Shown(chatHold));
        // The held box counts down from HoldTime, so its Left starts at 7.
        Assert.Equal(7f, Get<float>(chatHold, "Left"));
        Assert.False(Shown(sysHold));

        Set(opt, "HoldOn", false);
        var word = Activator.CreateInstance(optType.GetNestedType("Highlight")!)!;
        // Box 1 sends a highlighted line to the system hold box, as the assertion below shows; the
        // match ignores case, since GOLD finds gold.
        Set(word, "Word", "gold");
        Set(word, "Color", "95FFA6");
        Set(word, "Box", 1);
        ((System.Collections.IList)Get<object>(opt, "Highlights")).Add(word);
        Assert.Equal(Color.FromHtml("#95FFA6"), Route("normal", "Bo : found GOLD"));   // overrides the kind's colour
        Assert.True(Shown(sysHold));
        // With highlights off, the normal kind's own white comes back.
        Set(opt, "HighlightOn", false);
        Assert.Equal(Color.FromHtml("#FFFFFF"), Route("normal", "Bo : found GOLD"));
    }
}
