using Godot;
using RO2.Net;
// The main scene's node: what Godot's main scene holds. It puts up the login screen and keeps the
// world connection; a world ticket from the login screen goes to the connection.

namespace RO2;

/// <summary>The game's main node: the login screen, then the world connection with the ticket the
/// login screen hands over. The user's arguments (after "--") feed the login screen:
/// --server=host:port, --login=account:password, --register, --char=name, --race=n, --sex=n, --create.</summary>
public partial class Main : Node
{
    private NetConnection _net;
    private Node3D _stage;

    public override void _Ready()
    {
        _net = new NetConnection { Name = "Net" };
        AddChild(_net);
        _net.MapRequested += map => _net.Resume(map);
        _net.EventReceived += OnEvent;
        _stage = new Node3D { Name = "Stage" };
        AddChild(_stage);
        ShowLogin();
    }

    private void ShowLogin()
    {
        var login = new LoginScreen { Name = "Login", Preview = new Node3D { Name = "Preview" } };
        _stage.AddChild(login.Preview);
        foreach (var arg in OS.GetCmdlineUserArgs())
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

    private void OnEvent(ServerEvent ev)
    {
        if (ev is Welcome w)
            GD.Print($"[main] welcome: {w.Name} on {w.Map}");
    }
}
