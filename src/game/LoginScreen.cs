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

    /// <summary>The login server, "host:port" (port 7778 when bare).</summary>
    [Export] public string LoginAddr = "127.0.0.1:7778";

    /// <summary>The avatar on the easel: a dressed player node standing in the lobby under a
    /// Node3D. The create page and the chosen character show on it, and it is the character
    /// the game goes on with once the ticket arrives.</summary>
    [Export] public Node3D Preview;

    /// <summary>The model loader (the GDScript side) that builds and dresses the characters.</summary>
    public GodotObject Loader;

    /// <summary>The lobby cameras each page asks for with <see cref="SceneRequested"/>.</summary>
    private const string LobbyLogin = "login", LobbySelect = "select", LobbyLodge = "lodge";

    /// <summary>The weapon types, 1 to 6: the starting mesh each holds and its icon.</summary>
    private static readonly (Net.WeaponType Type, string Mesh, string Icon)[] Weapons =
    {
        (Net.WeaponType.ShortSword, "1000", "1000"), (Net.WeaponType.LongSword, "2000", "2000"),
        (Net.WeaponType.SwordStick, "3000", "3000"), (Net.WeaponType.DampFlinte, "4000", "4000"),
        (Net.WeaponType.Bow, "5000", "5000"), (Net.WeaponType.Rod, "6000", "6000"),
    };

    // The lobby camera, in the units of the avatar's parent (Z up): how far it stands from the
    // chosen character and from the wide views, how far above what it looks at, how far the view
    // slides so the avatar stands clear of the window docked at the left, and how fast it glides.
    private const float CameraNear = 380f, CameraFar = 900f, CameraRise = 40f, WindowShift = 70f, CameraSpeed = 4f;

    private readonly UI.UiLayer _ui = new();
    private Net.LoginClient? _client;
    private Net.Pb.CharacterSummary[] _chars = System.Array.Empty<Net.Pb.CharacterSummary>();
    private int _max;
    private int _weapon = 1;
    private PanelContainer? _list, _loginModern;
    private TextureRect? _logo;
    private LineEdit? _passwordBox;

    private string _scene = "";
    private Vector3 _eyeGoal, _lookGoal, _viewFrom, _viewAt;
    private float _turn, _zoom = 1f;

    /// <summary>Asks for the lobby scene of a page by its camera; the camera goal follows it.</summary>
    private void RequestScene(string camera)
    {
        // _scene is set first because UpdateCameraGoal reads it to pick the wide login view.
        _scene = camera;
        UpdateCameraGoal();
        EmitSignal(SignalName.SceneRequested, camera);
    }

    /// <summary>Shows or hides the avatar on the easel.</summary>
    private void SetPreviewVisible(bool visible) => Preview.Visible = visible;

    /// <summary>
    /// Where the lobby camera heads, in the space of the avatar's parent: the chosen slot of the
    /// lodge (the middle of the row while none is chosen), the avatar beside the create and list
    /// windows, or the wide view behind the login box. It looks from the avatar's front, turned
    /// <c>_turn</c> degrees around what it looks at and <c>_zoom</c> times as far. The first goal
    /// makes the camera.
    /// </summary>
    private void UpdateCameraGoal()
    {
        // The goals are kept in the space of the avatar's parent, so with no Node3D parent there
        // is nothing to aim in.
        if (Preview.GetParent() is not Node3D)
            return;
        static Vector3 Middle(LodgeSlot s) => s.Feet + new Vector3(0, 0, (s.Sole + s.Top) / 2);
        CharacterRef self = new(Preview);
        // The avatar's X axis is flattened onto the ground plane (Z up), so a tilted avatar still
        // gives a level front.
        Vector3 front = new Vector3(Preview.Basis.X.X, Preview.Basis.X.Y, 0).Normalized();
        Vector3 look = Preview.Position + new Vector3(0, 0, (self.FootHeight + self.HeadHeight) / 2);
        float distance = CameraNear;
        // Beside the create and list windows, the look point moves WindowShift (70) units sideways
        // to the front direction, so the avatar clears the window docked at the left.
        if (LodgeShown)
        {
            bool chosen = _current >= 0 && _current < _lodge.Count;
            // With no slot chosen, the camera looks at the midpoint of the first and last slots
            // from the far distance.
            look = chosen ? Middle(_lodge[_current]) : (Middle(_lodge[0]) + Middle(_lodge[^1])) / 2;
            distance = chosen ? CameraNear : CameraFar;
        }
        else if (_scene == LobbyLogin)
            distance = CameraFar;
        else
            look -= new Vector3(-front.Y, front.X, 0) * WindowShift;
        _lookGoal = look;
        // The turn is about +Z, the parent's up. With _turn 0 and _zoom 1 on the list page, the
        // eye is 380 units out along the front and 40 above the look point; the login view puts it
        // 900 out.
        _eyeGoal = look + front.Rotated(Vector3.Back, Mathf.DegToRad(_turn)) * distance * _zoom + new Vector3(0, 0, CameraRise);
        if (_camera != null)
            return;
        // The first goal creates the camera and snaps it there with weight 1, so it does not glide
        // in from the origin.
        _camera = new Camera3D();
        AddChild(_camera);
        _camera.MakeCurrent();
        MoveCamera(1f);
    }

    /// <summary>Moves the camera that share of the way to its goal (1 puts it there).</summary>
    private void MoveCamera(float weight)
    {
        if (_camera == null || Preview.GetParent() is not Node3D anchor)
            return;
        // Each call closes that share of the remaining gap, so repeated calls with, say, 0.5 ease
        // in instead of moving at a constant speed.
        _viewFrom = _viewFrom.Lerp(_eyeGoal, weight);
        _viewAt = _viewAt.Lerp(_lookGoal, weight);
        // The goals live in the parent's space; its transform maps them to the world, and its Z
        // axis gives the camera's up.
        Transform3D t = anchor.GlobalTransform;
        Vector3 eye = t * _viewFrom, target = t * _viewAt;
        // LookAtFromPosition needs an eye and target that differ, so a degenerate view leaves the
        // camera as it is.
        if (!eye.IsEqualApprox(target))
            _camera.LookAtFromPosition(eye, target, (t.Basis * Vector3.Back).Normalized());
    }
}
