using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.Net.Pb;
using RO2.UI;

namespace RO2;

/// <summary>
/// The screens that run before the game: account login, the character list and character creation.
/// It is a scene of its own, separate from the playing world, which only exists once a character enters.
/// </summary>
public partial class LoginScreen : Node
{
    // The auto-test runs, set by the program's start before the screen enters the tree.
    /// <summary>Logs in at once with this account and password (registering it first when asked).</summary>
    [Export] public string AutoAccount = "";
    [Export] public string AutoPassword = "";
    [Export] public bool AutoRegister;
    /// <summary>A relog token: straight to the world ticket, no account box.</summary>
    [Export] public byte[] AutoRelog = Array.Empty<byte>();
    /// <summary>Enters this character, creating it first (with <see cref="AutoRace"/> and <see cref="AutoSex"/>) when missing.</summary>
    [Export] public string AutoChar = "";
    /// <summary>
    /// 0 and 1 follow the combo order: Norman/Ellr for race, male/female for sex. When both are 0,
    /// AutoCreate leaves the combos as they are.
    /// </summary>
    [Export] public int AutoRace;
    [Export] public int AutoSex;
    /// <summary>Opens the create page once the list arrives, and runs the create tests below on it.</summary>
    [Export] public bool AutoCreate;
    /// <summary>"hair,eyes" palette indices for <see cref="TestPalette"/>.</summary>
    [Export] public string AutoPalette = "";
    /// <summary>Degrees the lobby camera turns for <see cref="TestLobby"/> (NaN: no test), and its zoom.</summary>
    [Export] public float AutoLobbyTurn = float.NaN;
    /// <summary>
    /// 1 keeps the camera at its usual distance.
    /// </summary>
    [Export] public float AutoLobbyZoom = 1f;
    /// <summary>
    /// These style numbers are 1-based, and 0 leaves the style untouched.
    /// </summary>
    [Export] public int AutoHair;
    [Export] public int AutoBrow;
    [Export] public int AutoEye;
    /// <summary>"name[,title]" for <see cref="TestWeaponName"/>, confirmed when <see cref="AutoWeaponConfirm"/>.</summary>
    [Export] public string AutoWeaponName = "";
    [Export] public bool AutoWeaponConfirm;

    /// <summary>The look and weapon type of the character last shown on the avatar (the entered one, once the ticket arrives).</summary>
    public Net.Pb.Look? ShownLook { get; private set; }
    /// <summary>
    /// This stays 0 until a weapon within 1..Weapons.Length has been shown.
    /// </summary>
    public int ShownWeapon { get; private set; }

    /// <summary>The create window's width.</summary>
    private const float CreateWidth = 320f;

    /// <summary>The client's tooltip beside the weapon name window.</summary>
    private const string WeaponHelp = "Choose a weapon.\nName it with 2 to 12 letters and pick a title for it.";

    /// <summary>Each weapon type's class noun: the weapon's name until the player types one.</summary>
    private static readonly string[] WeaponNouns = { "Shortsword", "Longsword", "Swordstick", "Dampflinte", "Bow", "Rod" };

    private Label _message;
    private PanelContainer? _create;
    private UiCombo _raceBox, _sexBox, _hairBox, _browBox, _eyeBox;
    private UiColor _hairPick, _eyePick;
    /// <summary>
    /// Hair, brow and eye are 1-based style numbers, while the colors are 0-based palette indices.
    /// </summary>
    private int _race, _sex, _hair = 1, _brow = 1, _eye = 1, _hairColor, _eyeColor;
    /// <summary>
    /// Set while a create request is in flight. The next character list then selects the newest
    /// entry, and AutoContinue will not send a second request.
    /// </summary>
    private bool _waitingCreate;

    private string[] _weaponTitles = Array.Empty<string>();
    private string _weaponName = "";
    /// <summary>
    /// -1 means no title has been confirmed. _weaponPick is only the highlighted row and becomes
    /// _weaponTitle on Confirm.
    /// </summary>
    private int _weaponTitle = -1, _weaponPick;
    private Control? _weaponWin;
    private LineEdit _weaponEdit;
    private Label _weaponPreview, _wpnLabel;
    private HudButton _wpnIcon;
    private HudButton[] _weaponRows = Array.Empty<HudButton>();

    /// <summary>From the client's name validation: 2 to 12 LETTERS, no digits, spaces, or symbols.</summary>
    private static bool ValidWeaponName(string s) =>
        s.Length >= 2 && s.Length <= 12 && s.All(c => c is >= 'a' and <= 'z' or >= 'A' and <= 'Z');

    /// <summary>The weapon's image: a flat 2D icon dropped in the item's folder (not a mesh), or nil.</summary>
    private Texture2D? WeaponIcon()
    {
        // _weapon is 1-based here, so it must lie in 1..Weapons.Length or the index throws.
        string path = $"res://assets/ui/weapon_icon/{Weapons[_weapon - 1].Icon}_s.dds";
        return ResourceLoader.Exists(path) ? GD.Load<Texture2D>(path) : null;
    }

    private void OpenWeaponName()
    {
        // Any open dialog is closed first, so reopening never stacks two windows.
        CloseWeaponName();
        if (_weaponTitles.Length == 0) { Say(Loc.T("The server did not send the weapon titles.")); return; }
        // The window plus the client's tooltip panel ("Choose a weapon. / ..."), side by side.
        PanelContainer win = LoginBox(300, RoUi.Text("700"), out VBoxContainer v);
        // The weapon's OWN image (assets/ui/weapon_icon/<item>_s.dds), next to its full name.
        HudButton icon = new() { Icon = WeaponIcon(), CustomMinimumSize = new Vector2(42, 42) };
        _weaponPreview = LoginText("", 17);
        HBoxContainer head = new();
        head.AddThemeConstantOverride("separation", 10);
        head.AddChild(icon);
        head.AddChild(_weaponPreview);
        v.AddChild(head);
        // The default: the weapon's class noun on the chosen title; typing replaces it.
        _weaponEdit = LoginField(Loc.T("Weapon Name"));
        // This matches the 12-letter upper bound of ValidWeaponName.
        _weaponEdit.MaxLength = 12;
        // On reopening, the last confirmed name is kept.
        _weaponEdit.Text = _weaponName != "" ? _weaponName : WeaponNouns[_weapon - 1];
        v.AddChild(LoginRow(Loc.T("Name:"), _weaponEdit));
        v.AddChild(LoginText(Loc.T("Title:"), 14));
        VBoxContainer list = new() { SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
        list.AddThemeConstantOverride("separation", 4);
        _weaponRows = new HudButton[_weaponTitles.Length];
        for (int i = 0; i < _weaponTitles.Length; i++)
        {
            // The for variable is shared by all iterations, so each handler needs its own copy.
            // Without it, every row would pick the index after the last one.
            int at = i;
            HudButton row = _weaponRows[i] = LoginButton(_weaponTitles[i], false);
            row.Pressed += () => PickWeaponTitle(at);
            list.AddChild(row);
        }
        ScrollContainer scroll = new()
            { CustomMinimumSize = new Vector2(0, 180), HorizontalScrollMode = ScrollContainer.ScrollMode.Disabled };
        scroll.AddChild(list);
        v.AddChild(scroll);
        HudButton ok = LoginButton(Loc.T("Confirm"), true);
        // The highlighted row is sent, not the confirmed title.
        ok.Pressed += () => ConfirmWeaponName(_weaponEdit.Text.Trim(), _weaponPick);
        HudButton cancel = LoginButton(Loc.T("Cancel"), false);
        cancel.CustomMinimumSize = ok.CustomMinimumSize;
        cancel.Pressed += CloseWeaponName;
        v.AddChild(LoginPair(ok, cancel));
        _weaponEdit.TextChanged += _ => WeaponPreview();
        _weaponEdit.TextSubmitted += _ => ConfirmWeaponName(_weaponEdit.Text.Trim(), _weaponPick);
        // This must run after the rows and _weaponPreview exist, because it redraws the rows and
        // updates the preview. A title of -1 highlights the first row.
        PickWeaponTitle(Math.Max(_weaponTitle, 0));
        // Deferred because the field only enters the tree when the window is attached below.
        _weaponEdit.CallDeferred(Control.MethodName.GrabFocus);

        // The client's tooltip window sits next to this one.
        PanelContainer tip = new() { MouseFilter = Control.MouseFilterEnum.Ignore, SizeFlagsVertical = Control.SizeFlags.ShrinkBegin };
        tip.AddThemeStyleboxOverride("panel", HudBox.Gold(0.82f, 8, 2, 12));
        Label help = LoginText(Loc.T(WeaponHelp), 13);
        help.AutowrapMode = TextServer.AutowrapMode.WordSmart;
        help.HorizontalAlignment = HorizontalAlignment.Center;
        help.CustomMinimumSize = new Vector2(230, 0);
        tip.AddChild(help);
        HBoxContainer sideBySide = new() { MouseFilter = Control.MouseFilterEnum.Ignore };
        sideBySide.AddThemeConstantOverride("separation", 8);
        sideBySide.AddChild(win);
        sideBySide.AddChild(tip);
        // The full-rect container centers the pair. Ignoring the mouse lets clicks on its empty
        // area reach what lies beneath.
        CenterContainer pinned = new() { MouseFilter = Control.MouseFilterEnum.Ignore };
        pinned.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        pinned.AddChild(sideBySide);
        _ui.Root.AddChild(pinned);
        // Freeing this outer container removes both the window and the tooltip.
        _weaponWin = pinned;
    }

    /// <summary>One radio of the weapon title list: box and preview follow the pick at once.</summary>
    private void PickWeaponTitle(int i)
    {
        _weaponPick = i;
        for (int r = 0; r < _weaponRows.Length; r++)
        {
            _weaponRows[r].Selected = r == i;
            _weaponRows[r].QueueRedraw();
        }
        WeaponPreview();
    }

    /// <summary>The weapon's titled name, live as it is typed.</summary>
    private void WeaponPreview() =>
        _weaponPreview.Text = Titled(_weaponTitles, _weaponPick, _weaponEdit.Text.Trim());

    /// <summary>Confirm: names and title; the window then leaves the create window.</summary>
    private void ConfirmWeaponName(string name, int title)
    {
        // Only ASCII letters pass, so digits, spaces and accented letters are refused.
        if (!ValidWeaponName(name)) { Say(Loc.T("Weapon name: 2 to 12 letters.")); return; }
        if (title < 0 || title >= _weaponTitles.Length) { Say(Loc.T("Choose a title for your weapon.")); return; }
        _weaponName = name;
        _weaponTitle = title;
        Say("");
        CloseWeaponName();
        // Refreshes the create window's weapon label and icon with the new titled name.
        ShowWeapon();
    }

    private void CloseWeaponName()
    {
        // Setting this to null makes a second close a no-op.
        _weaponWin?.QueueFree();
        _weaponWin = null;
    }
    /// <summary>Auto-test hook for the name dialog: a name and an optional title index.</summary>
    private void TestWeaponName(string arg, bool confirm)
    {
        string[] p = arg.Split(',');
        OpenWeaponName();
        _weaponEdit.Text = p[0];
        // The title index is not range-checked. An out-of-range pick highlights no row and Confirm
        // then refuses it. int.Parse throws on a non-number.
        PickWeaponTitle(p.Length > 1 ? int.Parse(p[1]) : 0);
        if (confirm) { ConfirmWeaponName(_weaponEdit.Text, _weaponPick); }
        GD.Print($"[teste] arma: {_weaponTitles.Length} titulos, nome = '{_weaponName}', titulo = {_weaponTitle}, " +
                 $"janela aberta = {_weaponWin != null}, na criacao = '{(_create != null ? WeaponLabel() : "")}'");
    }

    /// <summary>
    /// The character-create window: name, race, sex, look pickers and the weapon, docked at the
    /// left beside the preview avatar.
    /// </summary>
    private void ShowCreate()
    {
        // Clears the login or list screen and any weapon dialog before the create window is built.
        CloseAll();
        RequestScene(LobbySelect);       // the create dialog stands BESIDE the paper avatar
        PanelContainer box = LoginBox(320, RoUi.Text("301"), out VBoxContainer v);
        LineEdit name = LoginField("");
        name.CustomMinimumSize = new Vector2(170, 34);
        name.SizeFlagsHorizontal = Control.SizeFlags.ShrinkEnd;
        v.AddChild(LoginRow(RoUi.Text("302"), name));

        _raceBox = LoginCombo();      // the race combo: Norman / Ellr
        _sexBox = LoginCombo();        // the gender combo beneath it
        _hairBox = LoginCombo();       // the hair-style combo; the style/color rows come after
        _browBox = LoginCombo();
        _eyeBox = LoginCombo();
        v.AddChild(LoginRow(Loc.T("Race"), _raceBox));
        v.AddChild(LoginRow(Loc.T("Sex"), _sexBox));
        v.AddChild(LoginRow(RoUi.Text("303"), _hairPick = LoginColor(_hairColor, c => { _hairColor = c; ShowLook(CurrentLook(), _weapon); }, box)));
        v.AddChild(LoginRow(RoUi.Text("304"), _hairBox));
        v.AddChild(LoginRow(Loc.T("Eyebrows"), _browBox));
        v.AddChild(LoginRow(Loc.T("Eyes"), _eyeBox));
        v.AddChild(LoginRow(RoUi.Text("307"), _eyePick = LoginColor(_eyeColor, c => { _eyeColor = c; ShowLook(CurrentLook(), _weapon); }, box)));
        RandomLook();
        _raceBox.SetItems(new[] { "Norman", "Ellr" }, _race);
        _sexBox.SetItems(new[] { Loc.T("Male"), Loc.T("Female") }, _sex);
        // Style counts depend on race (HairsOf and the others), so a change rerolls the look to
        // stay within range.
        _raceBox.Changed += r => { _race = r; RandomLook(); ShowLook(CurrentLook(), _weapon); };
        _sexBox.Changed += s => { _sex = s; RandomLook(); ShowLook(CurrentLook(), _weapon); };
        // Combo rows are 0-based and styles 1-based, so row 2 is style 3.
        _hairBox.Changed += h => { _hair = h + 1; ShowLook(CurrentLook(), _weapon); };
        _browBox.Changed += b => { _brow = b + 1; ShowLook(CurrentLook(), _weapon); };
        _eyeBox.Changed += e => { _eye = e + 1; ShowLook(CurrentLook(), _weapon); };

        HudButton look = LoginButton(RoUi.Text("308"), false);
        look.Pressed += () => { RandomLook(); ShowLook(CurrentLook(), _weapon); };
        v.AddChild(look);
        Label weaponTitle = LoginText(RoUi.Text("309"), 15);
        weaponTitle.AddThemeColorOverride("font_color", HudGold.Light);
        v.AddChild(weaponTitle);
        _wpnIcon = new HudButton { CustomMinimumSize = new Vector2(42, 42), MouseFilter = Control.MouseFilterEnum.Ignore };
        _wpnLabel = LoginText("", 15);
        HBoxContainer picked = new();
        picked.AddThemeConstantOverride("separation", 10);
        picked.AddChild(_wpnIcon);
        picked.AddChild(_wpnLabel);
        v.AddChild(picked);
        // The weapon name and title are chosen in a popup window of their own.
        HudButton nameWeapon = LoginButton(Loc.T("Choose Weapon Name"), false);
        nameWeapon.Pressed += OpenWeaponName;
        v.AddChild(nameWeapon);
        HudButton ok = LoginButton(RoUi.Text("311"), true);
        ok.Pressed += () => Create(name.Text);
        HudButton cancel = LoginButton(RoUi.Text("312"), false);
        cancel.CustomMinimumSize = ok.CustomMinimumSize;
        cancel.Pressed += ShowLogin;
        v.AddChild(LoginPair(ok, cancel));
        name.TextSubmitted += Create;
        DockLeft(box, CreateWidth);
        _create = box;
        name.CallDeferred(Control.MethodName.GrabFocus);
        // Without this the create window shows no avatar beside it.
        SetPreviewVisible(true);         // the easel — on login this stays hidden
        ShowWeapon();
        UpdateCameraGoal();
    }

    public override void _Ready()
    {
        GameSettings.Current.ApplyAudio();       // login plays songs and UI clicks too — restore volumes here
        GameSettings.Current.ApplyDisplay(GetViewport());
        // Prints the display state once the window has settled.
        if (System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--printdisplay") >= 0)
            Callable.From(() => GD.Print($"[teste] tela ao abrir: modo {DisplayServer.WindowGetMode()}, tamanho {DisplayServer.WindowGetSize()}, " +
                                         $"lingua {RoUi.Language}, FXAA {GetViewport().ScreenSpaceAA}")).CallDeferred();
        // _ui must be in the tree before _message and the screens are added to its Root.
        AddChild(_ui);
        _message = new Label
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            AutowrapMode = TextServer.AutowrapMode.WordSmart,
            MouseFilter = Control.MouseFilterEnum.Ignore,
            AnchorLeft = 0.5f, AnchorRight = 0.5f, AnchorTop = 1, AnchorBottom = 1,
            OffsetLeft = -250, OffsetRight = 250, OffsetTop = -78, OffsetBottom = -38,
        };
        _message.AddThemeFontSizeOverride("font_size", 13);
        _message.AddThemeColorOverride("font_color", new Color(1.0f, 0.85f, 0.5f));
        _message.AddThemeColorOverride("font_outline_color", Colors.Black);
        _message.AddThemeConstantOverride("outline_size", 4);
        _ui.Root.AddChild(_message);
        // The login screen is built first, so a failed auto run falls back to it.
        ShowLogin();
        // A relog token takes precedence over the auto account.
        if (AutoRelog.Length > 0)
        {
            Relog(AutoRelog);                  // straight to the ticket: game-server reconnection
            return;
        }
        if (AutoAccount != "") { Login(AutoAccount, AutoPassword, AutoRegister); }
    }

    private void Say(string text) => _message.Text = text;

    /// <summary>Reconnects to the game server with a ticket kept for the purpose.</summary>
    private void Relog(byte[] token)
    {
        // Any earlier connection is dropped, so only one client feeds OnReceived.
        _client?.QueueFree();
        _client = new LoginClient();
        AddChild(_client);
        _client.Received += OnReceived;
        // The token replaces the account and password, which are sent empty.
        _client.Connect(LoginAddr, "", "", false, token);
    }

    /// <summary>Tears BOTH screens and their lodge set down at once.</summary>
    private void CloseAll()
    {
        CloseWeaponName();
        ClearLodge();
        foreach (Control? free in new Control?[] { _list, _create }) { free?.QueueFree(); }
        // Nulled so a later CloseAll or a list or create check sees nothing open.
        _list = _create = null;
        _logo?.QueueFree(); _logo = null;
        _loginModern?.QueueFree(); _loginModern = null;
        // Login checks this, so it never clears a box that was freed with the login panel.
        _passwordBox = null;
    }

    /// <summary>
    /// The first screen: the logo and the account box.
    /// </summary>
    private void ShowLogin()
    {
        CloseAll();
        SetPreviewVisible(false);        // paper stands alone; the easel belongs to the create folder
        RequestScene(LobbyLogin);
        ShowLogo();
        ShowModernLogin();
        UpdateCameraGoal();
    }

    /// <summary>Sends the credentials. Shared with the --login auto-test.</summary>
    private void Login(string account, string password, bool register)
    {
        // Only the account is trimmed. A password made of spaces is sent as typed.
        if (account.Trim() == "" || password == "") { Say(Loc.T("Enter your account and password.")); return; }
        _client?.QueueFree();
        _client = new LoginClient();
        AddChild(_client);
        _client.Received += OnReceived;
        _client.Connect(LoginAddr, account, password, register);
        if (_passwordBox is not null) { _passwordBox.Text = ""; }
        Say(Loc.T(register ? Loc.N("Creating account...") : Loc.N("Connecting...")));
    }

    private void OnReceived(LoginServerMsg m)
    {
        // Any message kind not listed here also falls through to the dead-connection handling
        // below.
        switch (m?.MsgCase)      // null = the connection dying
        {
            case LoginServerMsg.MsgOneofCase.Failed:
                Say(m.Failed.Reason);
                _client!.QueueFree();
                _client = null;
                ShowLogin();
                return;
            case LoginServerMsg.MsgOneofCase.Characters:
                _chars = m.Characters.Characters.ToArray();
                _weaponTitles = m.Characters.WeaponTitles.ToArray();
                _max = m.Characters.Max;
                // With justCreated, ShowList selects the last entry of the list; -1 selects none.
                bool justCreated = _waitingCreate;   // after our own create, the new character is selected
                _waitingCreate = false;
                Say("");
                ShowList(justCreated ? _chars.Length - 1 : -1);
                AutoContinue();
                return;
            case LoginServerMsg.MsgOneofCase.Error:
                // Clearing the flag lets Create send again and keeps the next list from selecting
                // the last entry.
                _waitingCreate = false;
                Say(m.Error.Reason);
                return;
            case LoginServerMsg.MsgOneofCase.Ticket:
                LoginClient? done = _client;
                _client = null;         // handed over — CloseAll must not close its stream
                done?.QueueFree();
                CloseAll();
                Attach(0);                       // the sign goes on the paper, not into the handoff
                Say("");
                EmitSignal(SignalName.Entered, m.Ticket.Addr, m.Ticket.Ticket.ToByteArray(), m.Ticket.Relog.ToByteArray());
                // The whole login scene is freed once the ticket has been passed on.
                QueueFree();
                return;
        }
        // The connection died (protocol errors and idle cuts land here)
        if (_client is null) { return; }
        Say(_client.Error);
        _client.QueueFree();
        _client = null;
        ShowLogin();
    }

    /// <summary>
    /// The --char auto-test: enters the named character; if it does not exist, creates it with a
    /// look picked by --race and --sex (Norman/Ellr, male/female).
    /// </summary>
    private void AutoContinue()
    {
        if (AutoCreate)
        {
            // --create lands on its own folder, exactly as a click on the ticket does
            AutoCreate = false;
            ShowCreate();
            if (AutoSex > 0 || AutoRace > 0)
            {
                _raceBox.Select(AutoRace, true);
                _sexBox.Select(AutoSex, true);     // the class decides the bind-pose animation
                GD.Print($"[teste] criacao: raca {_race}, sexo {_sex}, animacao " +
                         $"{new CharacterRef(Preview).Player.CurrentAnimation}");
            }
            if (AutoPalette != "")
            {
                TestPalette(AutoPalette);
            }
            if (!float.IsNaN(AutoLobbyTurn))
            {
                TestLobby(AutoLobbyTurn, AutoLobbyZoom);
                // Reset to NaN so the lobby test runs only once.
                AutoLobbyTurn = float.NaN;
            }
            if (AutoHair > 0)
            {
                _hair = AutoHair;
                _hairBox.Select(_hair - 1, false);
                ShowLook(CurrentLook(), _weapon);
                GD.Print($"[teste] penteado: {_hair}");
            }
            if (AutoBrow > 0 || AutoEye > 0)
            {
                // If only one of the two is given, the other falls back to style 1.
                _brow = Math.Max(AutoBrow, 1);
                _eye = Math.Max(AutoEye, 1);
                _browBox.Select(_brow - 1, false);
                _eyeBox.Select(_eye - 1, false);
                ShowLook(CurrentLook(), _weapon);
                GD.Print($"[teste] sobrancelha: {_brow}, olho: {_eye}");
            }
            if (AutoWeaponName != "") { TestWeaponName(AutoWeaponName, AutoWeaponConfirm); }
        }
        if (AutoChar == "") { return; }
        // The name match ignores case.
        int existing = Array.FindIndex(_chars, c => c.Name.Equals(AutoChar, StringComparison.OrdinalIgnoreCase));
        if (existing >= 0)
        {
            // Cleared so a later list does not enter the character again.
            AutoChar = "";
            Enter(_chars[existing]);
            return;
        }
        // The list that answers the create request runs this method again and enters the new
        // character through the branch above.
        if (!_waitingCreate)
        {
            // The race and sex go straight into the fields, not through the combos, so RandomLook
            // rolls styles valid for that race. Every class noun is 3 to 10 letters, so it passes
            // as the weapon name.
            int race = AutoRace, sex = AutoSex;
            _race = race;
            _sex = sex;
            RandomLook();
            _waitingCreate = true;
            _client?.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter
            {
                Name = AutoChar, Look = CurrentLook(), Weapon = _weapon, WeaponName = WeaponNouns[_weapon - 1],
                WeaponTitle = 0,
            } });
        }
    }

    /// <summary>Asks the server for the world ticket of the chosen character.</summary>
    private void Enter(CharacterSummary c)
    {
        ShowLook(c.Look, c.Weapon);    // the client recreates the selected character in the window
        Say(Loc.F("Entering as {0}...", c.Name));
        _client?.Send(new LoginClientMsg { EnterWorld = new EnterWorld { Id = c.Id } });
    }

    /// <summary>Auto-test hook (--login): enters whatever character the server sent, first one.</summary>
    public void TestEnterFirst()
    {
        // With an empty list, nothing is sent.
        if (_chars.Length > 0) { Enter(_chars[0]); }
    }

    /// <summary>Auto-test hook: two palette indices "hair,eyes" and what each one paints.</summary>
    private void TestPalette(string arg)
    {
        string[] p = arg.Split(',');
        UiColor hair = _hairPick, eye = _eyePick;
        hair.OpenTable();
        hair.Table!.Pick(int.Parse(p[0]));
        eye.OpenTable();
        // With a single index, the eyes take the same palette cell as the hair.
        eye.Table!.Pick(int.Parse(p.Length > 1 ? p[1] : p[0]));
        // Opening the hair table again closes it, and the print reports whether it stayed open.
        hair.OpenTable();   // toggle off
        GD.Print($"[teste] paleta: {hair.Palette.Length} cores, cabelo = {_hairColor}, olhos = {_eyeColor}, caixa aberta = {hair.Table != null}");
    }
    /// <summary>The character-create message exchange.</summary>
    private void Create(string name)
    {
        if (name.Trim() == "") { Say(Loc.T("Enter a name.")); return; }
        // Both a name and a title must have been confirmed in the weapon dialog.
        if (!WeaponNamed) { Say(Loc.T("Choose a name for your weapon.")); return; }
        _waitingCreate = true;
        // The weapon goes with its name and title
        _client?.Send(new LoginClientMsg { CreateCharacter = new CreateCharacter
            { Name = name.Trim(), Look = CurrentLook(), Weapon = _weapon, WeaponName = _weaponName, WeaponTitle = _weaponTitle } });
    }

    private void RandomLook()
    {
        // Integer RandRange includes both ends, so styles fall in 1..count and colors in
        // 0..Length-1.
        _hair = GD.RandRange(1, Net.Look.HairsOf(_race));
        _brow = GD.RandRange(1, Net.Look.BrowsOf(_race));
        _eye = GD.RandRange(1, Net.Look.EyesOf(_race));
        _hairColor = GD.RandRange(0, Net.Look.Palette.Length - 1);   // The client's color name
        _eyeColor = GD.RandRange(0, Net.Look.Palette.Length - 1);    // cells, not their pixels
        // the style combos list the race's styles, showing the ones just picked
        static string[] Styles(int n) => Enumerable.Range(1, n).Select(i => i.ToString()).ToArray();
        // The null checks cover calls before any create window has built the combos, as in
        // AutoContinue.
        _hairBox?.SetItems(Styles(Net.Look.HairsOf(_race)), _hair - 1);
        _browBox?.SetItems(Styles(Net.Look.BrowsOf(_race)), _brow - 1);
        _eyeBox?.SetItems(Styles(Net.Look.EyesOf(_race)), _eye - 1);
    }

    private Net.Pb.Look CurrentLook() => new()
    {
        Hair = _hair,
        HairColor = _hairColor,
        Brow = _brow,
        Eye = _eye,
        EyeColor = _eyeColor,
        Race = _race,
        Sex = _sex,
    };


    private void ShowWeapon()
    {
        // The avatar is updated even with no create window open. Only the label and icon need the
        // window.
        ShowLook(CurrentLook(), _weapon);                 // the window shows its own character too
        if (_create is null) { return; }
        _wpnLabel.Text = WeaponLabel();
        _wpnIcon.Icon = WeaponIcon();
        _wpnIcon.QueueRedraw();
    }

    private void ShowLook(Net.Pb.Look? look, int weapon)
    {
        RememberLook(look, weapon);
        // A null look or an out-of-range weapon leaves the avatar wearing what it had. Attach(0)
        // is the only way shown to change the weapon outside that range.
        if (look is not null) { new CharacterRef(Preview).ApplyLook(Loader, NetConnection.LookOf(look)); }
        if (weapon >= 1 && weapon <= Weapons.Length) { Attach(weapon); }
    }

    /// <summary>The weapon attached to the preview avatar.</summary>
    private void Attach(int weapon) => AttachTo(Preview, weapon);

    /// <summary>Whether the weapon has a name and a valid title.</summary>
    private bool WeaponNamed => _weaponName != "" && _weaponTitle >= 0 && _weaponTitle < _weaponTitles.Length;

    /// <summary>One title per name; titles without the ### spot show the bare name.</summary>
    private static string Titled(string[] titles, int title, string name) =>
        title >= 0 && title < titles.Length ? titles[title].Replace("###", name) : name;


    private string WeaponLabel() => WeaponNamed ? Titled(_weaponTitles, _weaponTitle, _weaponName) : Loc.T("Unnamed");

    /// <summary>Keeps what the avatar is about to wear: a missing look or weapon leaves the last one on.</summary>
    private void RememberLook(Net.Pb.Look? look, int weapon)
    {
        // ShownLook and ShownWeapon keep the last valid values, just as the avatar does.
        if (look is not null) { ShownLook = look; }
        if (weapon >= 1 && weapon <= Weapons.Length) { ShownWeapon = weapon; }
    }

    /// <summary>Takes the lodge down: its characters, rings and plates, and the middle button.</summary>
    private void ClearLodge()
    {
        foreach (LodgeSlot slot in _lodge)
        {
            slot.Node?.QueueFree();
            slot.Ring.QueueFree();
            slot.Plate.QueueFree();
        }
        _lodge.Clear();
        _startCenter?.QueueFree();
        _startCenter = null;
        // -1 means no slot is waving or hovered.
        _waving = _hover = -1;
        GameCursor.Show("standard");
    }

    /// <summary>
    /// Auto-test hook: turns the lobby camera <paramref name="turn"/> degrees around what it looks
    /// at and takes it <paramref name="zoom"/> times as far, then tells where the avatar lands.
    /// </summary>
    private void TestLobby(float turn, float zoom)
    {
        _turn = turn;
        _zoom = zoom;
        UpdateCameraGoal();
        MoveCamera(1f);
        if (_camera is null || Preview.GetParent() is not Node3D anchor) { GD.Print("[teste] lobby: sem camera"); return; }
        CharacterRef self = new(Preview);
        // The sampled point lies halfway between FootHeight and HeadHeight along the local Z axis:
        // with foot 0 and head 1.8, it sits 0.9 up.
        Vector3 mid = anchor.GlobalTransform * (Preview.Position + new Vector3(0, 0, (self.FootHeight + self.HeadHeight) / 2));
        Vector2 at = _camera.UnprojectPosition(mid);
        bool shown = !_camera.IsPositionBehind(mid) && GetViewport().GetVisibleRect().HasPoint(at);
        // With no create window open, the avatar counts as clear.
        bool clear = _create is null || !_create.GetGlobalRect().HasPoint(at);
        GD.Print($"[teste] lobby: giro {turn}, zoom {zoom}, boneco na tela em {at}, visivel {shown}, fora da janela {clear}");
    }
}
