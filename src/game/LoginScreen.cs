using Godot;
// Remake of code/GOLogin_*.awf: the login screen — account and password, the
// character list and the create page with its sliders and the weapon window.

namespace RO2;

/// <summary>The remake's own login screen: account and password, the
/// character list, the create page with its sliders and the weapon window.</summary>
public partial class LoginScreen : Node
{
    [Signal] public delegate void EnteredEventHandler(string addr, byte[] ticket, byte[] relog);

    [Signal] public delegate void SceneRequestedEventHandler(string camera);
}
