using System.Net.Sockets;
using System.Reflection;
using Godot;
using Google.Protobuf;
using RO2.Net;
using RO2.Net.Pb;
using RO2.ServerStandIn;
using RO2.UI;
using Welcome = RO2.Net.Welcome;
using Xunit;

namespace RO2.Tests;

/// <summary>Reaching the login screen's controls as a player does: by what they show.</summary>
internal static class Screen
{
    /// <summary>The UI strings are read once before the tests run side by side, as the game reads them on its one thread.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void ReadTheStrings() => RoUi.Text("1");

    /// <summary>The nodes of a type under a node, in tree order, leaving out what is on its way out.</summary>
    public static List<T> All<T>(Node root) where T : Node
    {
        // Walks the tree depth-first, each parent before its children; a node queued for deletion
        // is skipped together with its whole subtree, because continue also skips the recursive
        // call.
        var found = new List<T>();
        foreach (var child in root.GetChildren())
        {
            if (child.IsQueuedForDeletion()) continue;
            if (child is T t) found.Add(t);
            found.AddRange(All<T>(child));
        }
        return found;
    }

    /// <summary>
    /// First throws when no visible button carries the text, so a hidden or missing button fails
    /// the test right here; Shows and Lists match exact text and do not check visibility.
    /// </summary>
    public static HudButton Button(Node root, string text) => All<HudButton>(root).First(b => b.Text == text && b.IsVisibleInTree());
    public static bool Shows(Node root, string text) => All<Label>(root).Any(l => l.Text == text);
    public static bool Lists(Node root, string name) => All<HudButton>(root).Any(b => b.Text == name);

    /// <summary>A left click on the button, as the engine hands it over; the second of a double click says so.</summary>
    public static void Click(HudButton b, bool doubleClick = false) =>
        b._GuiInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, DoubleClick = doubleClick });

    /// <summary>Types account and password into the login box and presses "Log In".</summary>
    public static void LogIn(LoginScreen login, string account, string password)
    {
        // The two fields are told apart only by their placeholder text; the click then goes
        // through the same handler a player's click would.
        All<LineEdit>(login).First(e => e.PlaceholderText == "Account").Text = account;
        All<LineEdit>(login).First(e => e.PlaceholderText == "Password").Text = password;
        Click(Button(login, "Log In"));
    }

    /// <summary>Registers the account ("pw") with its characters on the server and takes a world ticket for the first.</summary>
    public static WorldTicket Seed(StandIn server, string account, params string[] names)
    {
        using var tcp = new TcpClient();
        // Blocks on the TLS handshake; each Ask below writes one length-delimited message and
        // reads exactly one reply, so the calls must stay strictly in request-then-answer order.
        var stream = Tls.Connect(tcp, "127.0.0.1", server.LoginPort, CancellationToken.None).GetAwaiter().GetResult();
        LoginServerMsg Ask(LoginClientMsg m)
        {
            m.WriteDelimitedTo(stream);
            return LoginServerMsg.Parser.ParseDelimitedFrom(stream);
        }
        // Register is set, so the account is created with the password pw; each CreateCharacter
        // answer carries the whole updated list, and the last list received decides which
        // character the ticket is for.
        var list = Ask(new LoginClientMsg { Login = new Login { Version = 2, Account = account, Password = "pw", Register = true } }).Characters;
        foreach (var name in names)
            list = Ask(new LoginClientMsg { CreateCharacter = new CreateCharacter { Name = name, Look = new RO2.Net.Pb.Look(), Weapon = 1 } }).Characters;
        // Takes the ticket for whichever character the server lists first.
        return Ask(new LoginClientMsg { EnterWorld = new EnterWorld { Id = list.Characters[0].Id } }).Ticket;
    }
}

public class MainTests
{
    [Fact]
    public void TheGameBootsIntoTheLoginScreen()
    {
        // A full game loop is started so Main boots as it does in the game; three frames of 1/60 s
        // give it time to build the Login node before it is looked up.
        var tree = new ProjectMainLoop();
        tree._Initialize();
        // Sentry is closed in finally, so the SDK is shut down whether the assertions pass or
        // fail.
        try
        {
            var main = new Main();
            tree.Root.AddChild(main);
            for (int i = 0; i < 3; i++) tree.Iteration(1 / 60.0);
            var login = Assert.IsType<LoginScreen>(main.GetNode("Login"));
            var fields = Screen.All<LineEdit>(login);
            // Exactly two fields, account then password, and the second must be masked.
            Assert.Equal(2, fields.Count);
            Assert.True(fields[1].Secret);
            Assert.Contains(Screen.All<HudButton>(login), b => b.Text == "Log In");
        }
        finally { Sentry.SentrySdk.Close(); }
    }
}

/// <summary>The login screen against the server stand-in on loopback, set up as Main sets it up.</summary>
public sealed class LoginScreenTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    private LoginScreen Open(Action<LoginScreen> set = null)
    {
        // The preview node sits under a Stage node, as in Main, and the screen keeps a reference
        // to it.
        var stage = _frames.Add(new Node3D { Name = "Stage" });
        var login = new LoginScreen { Name = "Login", Preview = new Node3D { Name = "Preview" }, LoginAddr = _server.LoginAddr };
        stage.AddChild(login.Preview);
        // Settings such as the Auto fields are applied before the screen is handed to _frames.Add,
        // so they are already in place when it starts.
        set?.Invoke(login);
        return _frames.Add(login);
    }

    [Fact]
    public void LoggingInListsTheCharactersAndAFailureShowsItsReason()
    {
        Screen.Seed(_server, "lia", "Lia", "Leo");
        var login = Open(l => l.LoginAddr = "127.0.0.1:1");
        Screen.LogIn(login, "lia", "pw");
        // Each failure must show its own reason, and the same screen must then succeed, so a
        // failed attempt leaves the login box usable.
        Assert.True(_frames.Until(() => Screen.Shows(login, "Cannot reach the login server.")));
        login.LoginAddr = _server.LoginAddr;
        Screen.LogIn(login, "lia", "wrong");
        Assert.True(_frames.Until(() => Screen.Shows(login, "Wrong password.")));
        Screen.LogIn(login, "lia", "pw");
        Assert.True(_frames.Until(() => Screen.Lists(login, "Lia") && Screen.Lists(login, "Leo")));
    }

    [Fact]
    public void TheCreatePageSendsNameLookAndWeaponAndShowsTheRefusals()
    {
        Screen.Seed(_server, "tom", "Taken");
        // The Auto fields log in and register vera with no typing; a fresh account lists an
        // (Empty) slot, which leads to the create page.
        var login = Open(l => { l.AutoAccount = "vera"; l.AutoPassword = "pw"; l.AutoRegister = true; });
        Assert.True(_frames.Until(() => Screen.Lists(login, "(Empty)")));
        Screen.Click(Screen.Button(login, "Create"));
        // Runs frames briefly with a condition that never holds, only to let the page switch
        // settle.
        _frames.Until(() => false, 0.05);
        Assert.True(Screen.Shows(login, "Create Character") && Screen.Shows(login, "Hair Color") && Screen.Shows(login, "Weapon"));

        var combos = Screen.All<UiCombo>(login);                 // race, sex, hair, eyebrows, eyes
        // Selecting race 1 shows on the preview at once, before anything is sent.
        combos[0].Select(1, true);
        Assert.Equal(1, login.ShownLook.Race);                   // Ellr on the easel
        combos[0].Select(0, true);
        combos[1].Select(1, true);
        combos[2].Select(4, true);
        // Combo positions map to look values one higher: hair index 4 becomes Hair 5 and eye index
        // 6 becomes Eye 7, while the colour picks 3 and 9 pass through unchanged, as the look
        // assertion below checks.
        combos[4].Select(6, true);
        var colours = Screen.All<UiColor>(login);                // hair, eyes
        colours[0].OpenTable();
        colours[0].Table.Pick(3);
        colours[1].OpenTable();
        colours[1].Table.Pick(9);

        Screen.Click(Screen.Button(login, "Choose Weapon Name"));
        // The default weapon text is the one field showing Shortsword; replacing it and picking
        // the ### of Valor pattern yields Zephyr of Valor, with ### standing for the typed name.
        Screen.All<LineEdit>(login).Single(e => e.Text == "Shortsword").Text = "Zephyr";
        Screen.Click(Screen.Button(login, "### of Valor"));
        Screen.Click(Screen.Button(login, "Confirm"));
        _frames.Until(() => false, 0.05);
        Assert.True(Screen.Shows(login, "Zephyr of Valor"));

        var ok = Screen.Button(login, "Create");
        var name = Screen.All<LineEdit>(login)[0];
        Screen.Click(ok);
        // The empty-name refusal shows without running any frames, so the screen decides it
        // itself, while the taken name needs frames to wait for the server's answer.
        Assert.True(Screen.Shows(login, "Enter a name."));
        name.Text = "Taken";
        Screen.Click(ok);
        Assert.True(_frames.Until(() => Screen.Shows(login, "The name Taken is already taken. Choose another one.")));
        name.Text = "Vela";
        Screen.Click(ok);
        Assert.True(_frames.Until(() => Screen.Lists(login, "Vela")));

        var look = login.ShownLook;                              // the new character, as the server lists it
        Assert.Equal((0, 1, 5, 7, 3, 9), (look.Race, look.Sex, look.Hair, look.Eye, look.HairColor, look.EyeColor));
        // The weapon name is read from the screen's private _chars field by reflection and checked
        // on the summary the server sent back.
        var chars = (CharacterSummary[])typeof(LoginScreen).GetField("_chars", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(login);
        Assert.Equal("Zephyr of Valor", chars.Single(c => c.Name == "Vela").WeaponName);
    }

    [Fact]
    public void DeleteTakesASecondClick()
    {
        Screen.Seed(_server, "mia", "Mia", "Max");
        var login = Open(l => { l.AutoAccount = "mia"; l.AutoPassword = "pw"; });
        Assert.True(_frames.Until(() => Screen.Lists(login, "Max")));
        Screen.Click(Screen.Button(login, "Max"));
        var delete = Screen.Button(login, "Delete");
        // The first click only arms the delete and asks for confirmation.
        Screen.Click(delete);
        Assert.True(Screen.Shows(login, "Click Delete again to delete Max forever."));
        // Until gives false here because Max is still listed after 0.3 of waiting, which shows
        // that a single click sends no delete.
        Assert.False(_frames.Until(() => !Screen.Lists(login, "Max"), 0.3));
        Screen.Click(delete);
        Assert.True(_frames.Until(() => !Screen.Lists(login, "Max")));
        Assert.True(Screen.Lists(login, "Mia"));
    }

    [Fact]
    public void EnteringHandsTheTicketToMainsWorldConnection()
    {
        Screen.Seed(_server, "nina", "Nina");
        // Main builds its own Login and Net children, and the test reaches them by node name.
        var main = _frames.Add(new Main());
        var login = main.GetNode<LoginScreen>("Login");
        var net = main.GetNode<NetConnection>("Net");
        var welcomed = new List<string>();
        net.EventReceived += e => { if (e is Welcome w) welcomed.Add(w.Name); };
        string addr = null;
        byte[] ticket = null, relog = null;
        // Entered hands over the world address, the ticket and the relog token.
        login.Entered += (a, t, r) => (addr, ticket, relog) = (a, t, r);

        login.LoginAddr = _server.LoginAddr;
        Screen.LogIn(login, "nina", "pw");
        Assert.True(_frames.Until(() => Screen.Lists(login, "Nina")));
        var slot = Screen.Button(login, "Nina");
        Screen.Click(slot);
        // The first click selects the slot; the second, flagged as a double click, enters the
        // world.
        Screen.Click(slot, doubleClick: true);
        Assert.True(_frames.Until(() => welcomed.Count > 0));
        Assert.Equal(_server.WorldAddr, addr);
        Assert.NotEmpty(ticket);
        Assert.NotEmpty(relog);
        // Exactly one Welcome, for Nina, so the ticket reached the world server through Main's
        // connection.
        Assert.Equal(["Nina"], welcomed);
        Assert.True(net.InWorld);
    }

    [Fact]
    public void ARelogTokenGoesStraightToTheTicket()
    {
        var first = Screen.Seed(_server, "ora", "Ora");
        string addr = null;
        byte[] relog = null;
        var login = Open(l =>
        {
            // With a relog token and a character name set, the screen skips the login box and asks
            // for a ticket directly.
            l.AutoRelog = first.Relog.ToByteArray();
            l.AutoChar = "Ora";
            l.Entered += (a, t, r) => (addr, relog) = (a, r);
        });
        Assert.True(_frames.Until(() => addr != null));
        Assert.Equal(_server.WorldAddr, addr);
        // The token that comes back differs from the one used, so each re-entry hands out a new
        // relog token.
        Assert.NotEqual(first.Relog.ToByteArray(), relog);
    }
}

/// <summary>Registering, and the "Create Account" button's address (printed by the stand-in's OS.ShellOpen).</summary>
[Collection("Shared state")]
public sealed class RegisterTests : IDisposable
{
    private readonly StandIn _server = new StandIn(0, 0).Start();
    private readonly Frames _frames = new();

    public void Dispose() => _server.Dispose();

    [Fact]
    public void RegisteringListsTheNewAccountAndCreateAccountOpensTheRegisterPage()
    {
        var stage = _frames.Add(new Node3D());
        var login = new LoginScreen { Preview = new Node3D(), LoginAddr = _server.LoginAddr, AutoAccount = "quin", AutoPassword = "pw", AutoRegister = true };
        stage.AddChild(login.Preview);
        _frames.Add(login);
        Assert.True(_frames.Until(() => Screen.Lists(login, "(Empty)")));   // an account the server did not have
        Screen.Click(Screen.Button(login, "Back"));                         // back to the login box
        _frames.Until(() => false, 0.05);

        // Console.Out is shared by the whole process, which is why this class sits in the Shared
        // state collection and does not run alongside the other tests of that collection.
        var was = Console.Out;
        var output = new StringWriter();
        // Synchronized serialises writes from any thread, and the old writer is put back in
        // finally even if the click throws.
        Console.SetOut(TextWriter.Synchronized(output));
        try { Screen.Click(Screen.Button(login, "Create Account")); }
        finally { Console.SetOut(was); }
        Assert.Contains("OS.shell_open: http://127.0.0.1:7790/register", output.ToString());
    }
}
