using Godot;
using RO2.Net;
using RO2.UI;
// The main scene's node: what Godot's main scene holds. It puts up the login screen and keeps the
// world connection; a world ticket from the login screen goes to the connection, and the world's
// welcome starts the game in the world (PlayMode) on the stage it keeps: the map root, the camera
// and the player's own character.

namespace RO2;

/// <summary>The game's main node: the login screen, then the world connection with the ticket the
/// login screen hands over, then PlayMode once the world welcomes the character. The user's
/// arguments (after "--") feed the login screen: --server=host:port, --login=account:password,
/// --register, --char=name, --race=n, --sex=n, --create; --instance=mode starts the instance check.</summary>
public partial class Main : Node
{
    /// <summary>The UI frame the loading cover shows over a map change.</summary>
    private const string LoadingFrame = "loading";

    /// <summary>The loading cover; PlayMode reads it by this name to hold a scene while it shows.</summary>
    public LoadingScreen loading;

    // What the game's own nodes read off the main node by name: the world connection, the game in the
    // world and the map on the stage.
    public NetConnection server => _net;
    public PlayMode play_mode => _play;
    public string current_map => _net.CurrentMap;

    // The renderer's side of the main scene that PlayMode reads and calls by name: the HUD styles
    // (0 classic, 1 modern), the stage's environment, the FPS label, and the sky, clock, roof and
    // weather it is given each frame (kept here for the renderer).
    public OptionButton style_list;
    public Godot.Environment env;
    public Label fps_label;
    public float sky_hour, game_hour, indoor;
    public string weather_kind = "";
    public float weather_gen;

    public void set_style(int style) => style_list.Selected = style;
    public void set_sky_hour(float hour) => sky_hour = hour;
    public void set_game_hour(float hour) => game_hour = hour;
    public void set_indoor(float amount) => indoor = amount;
    public void set_weather(string kind, float gen) => (weather_kind, weather_gen) = (kind, gen);

    private NetConnection _net;
    private WorldView _world;
    private PlayMode _play;
    private Node3D _stage, _mapRoot, _player;
    private Camera3D _camera;
    private string _loadingMap;

    /// <summary>The model loader (the GDScript side) that the world and the login screen build characters with.</summary>
    private readonly GodotObject _loader = GD.Load<GDScript>("res://loader.gd").New().AsGodotObject();

    public override void _Ready()
    {
        var ui = new CanvasLayer { Name = "UI" };
        AddChild(ui);
        ui.AddChild(fps_label = new Label { Name = "Fps", Visible = false });
        style_list = new OptionButton { Name = "Styles", Visible = false };
        style_list.AddItem("Classic");
        style_list.AddItem("Modern");
        ui.AddChild(style_list);
        loading = new LoadingScreen { Name = "Loading" };
        AddChild(loading);
        loading.Faded += OnLoaded;
        Connect();
        ShowLogin();
        // --instance=ask:Partner leads the instance check with that partner, --instance=join answers it
        if (System.Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--instance=")) is { } instance)
            AddChild(new InstanceTest { Name = "InstanceTest", Main = this, Mode = instance["--instance=".Length..] });
    }

    public override void _Process(double delta)
    {
        if (GetNodeOrNull<Label>("UI/Fps") is { Visible: true } fps)
            fps.Text = $"{Engine.GetFramesPerSecond():0} FPS";
    }

    // The world connection, the world's view of it and the stage the game plays on.
    private void Connect()
    {
        _stage = new Node3D { Name = "Stage" };
        AddChild(_stage);
        _mapRoot = new Node3D { Name = "Map" };
        _player = CharacterRef.CreatePlayer(_loader).Node;
        _player.Name = "Player";
        _camera = new Camera3D { Name = "Camera" };
        _stage.AddChild(_mapRoot);
        _stage.AddChild(_player);
        _stage.AddChild(_camera);
        _stage.AddChild(new WorldEnvironment { Name = "Environment", Environment = env ??= new Godot.Environment() });
        _net = new NetConnection { Name = "Net" };
        AddChild(_net);
        _world = new WorldView { Name = "World", MapRoot = _mapRoot, OwnCharacterNode = _player, Loader = _loader };
        AddChild(_world);
        _world.Attach(_net);
        _net.MapRequested += OnMapRequested;
        _net.EventReceived += OnEvent;
    }

    private void ShowLogin(byte[] relog = null, string addr = null)
    {
        var login = new LoginScreen { Name = "Login", Preview = _player, Loader = _loader, AutoRelog = relog ?? System.Array.Empty<byte>() };
        if (addr != null) login.LoginAddr = addr;
        foreach (var arg in relog == null ? OS.GetCmdlineUserArgs() : System.Array.Empty<string>())   // the start's only
        {
            var (key, value) = arg.Contains('=') ? (arg[..arg.IndexOf('=')], arg[(arg.IndexOf('=') + 1)..]) : (arg, "");
            switch (key)
            {
                case "--server": login.LoginAddr = value; break;
                case "--login":
                    int colon = value.IndexOf(':');
                    login.AutoAccount = colon < 0 ? value : value[..colon];
                    login.AutoPassword = colon < 0 ? "" : value[(colon + 1)..];
                    break;
                case "--register": login.AutoRegister = true; break;
                case "--char": login.AutoChar = value; break;
                case "--race": login.AutoRace = int.Parse(value); break;
                case "--sex": login.AutoSex = int.Parse(value); break;
                case "--create": login.AutoCreate = true; break;
            }
        }
        login.Entered += (addr, ticket, relog) =>
        {
            _net.LoginAddr = login.LoginAddr;
            _net.Relog = relog;
            _net.Connect(addr, ticket);
        };
        AddChild(login);
    }

    // A map change: the cover comes up, the stage is cleared for the new map, and the held welcome
    // goes through once it is.
    private void OnMapRequested(string map)
    {
        _loadingMap = map;
        if (RoUi.HasFrame(LoadingFrame)) loading.Begin(LoadingFrame);
        else OnLoaded();
    }

    private void OnLoaded()
    {
        if (_loadingMap == null) return;   // the cover faded out
        string map = _loadingMap;
        _loadingMap = null;
        foreach (var old in _mapRoot.GetChildren()) old.QueueFree();   // the map's art is the loader's
        _net.Resume(map);
        if (loading.Visible) loading.End();
    }

    private void OnEvent(ServerEvent ev)
    {
        if (ev is not Welcome w) return;
        GD.Print($"[main] welcome: {w.Name} on {w.Map}");
        if (_play != null) return;
        _camera.MakeCurrent();
        _play = new PlayMode { Name = "Play", World = _world, Character = _player, MapRoot = _mapRoot, Camera = _camera, Server = _net };
        AddChild(_play);
    }

    /// <summary>Back to the character select (the system menu's button): the character leaves the
    /// world and the login screen comes back with a new connection, listing the account's characters
    /// again through the relog token.</summary>
    public void back_to_select()
    {
        byte[] relog = _net.Relog;
        string addr = _net.LoginAddr;
        _net.Logout();
        foreach (var n in new Node[] { _play, _world, _net, _stage })
            n?.QueueFree();
        _play = null;
        Connect();
        ShowLogin(relog, addr);
    }

    /// <summary>The image quality PlayMode's settings ask for (0 to 2), with the render scale and the
    /// ultra shadows it has put in the project settings.</summary>
    public void set_quality(int quality)
    {
        var vp = GetViewport();
        vp.Scaling3DScale = ProjectSettings.GetSetting("ro2/render_scale", 1f).AsSingle();
        vp.Msaa3D = quality switch { 0 => Viewport.Msaa.Disabled, 1 => Viewport.Msaa.Msaa2X, _ => Viewport.Msaa.Msaa4X };
        vp.PositionalShadowAtlasSize = ProjectSettings.GetSetting("ro2/ultra_shadows", false).AsBool() ? 8192 : 4096;
    }

    /// <summary>The original client's data folder, as the model loader knows it; empty without it.</summary>
    public string _data_dir() => _world.Loader?.Get("data_dir").AsString() ?? "";
}
