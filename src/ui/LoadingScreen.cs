using System.Collections.Generic;
using System.Text.Json;
using Godot;

namespace RO2.UI;

/// The loading cover: a black backdrop with a UI frame over it, faded in and out together.
/// The frame's elements that carry a loading_end attribute show one by one as the gage passes
/// their loading_start percentage, and a frame marked cover="1" is scaled to fill the view.
public partial class LoadingScreen : UiLayer
{
    private const float FadeSpeed = 2f;        // alpha per second: half a second from clear to full

    [Signal] public delegate void FadedEventHandler();

    /// <summary>
    /// Stop keeps clicks from passing through to the UI beneath while the cover shows.
    /// </summary>
    private readonly ColorRect _black = new() { Color = Colors.Black, MouseFilter = Control.MouseFilterEnum.Stop };
    private readonly List<(Control Part, float At)> _steps = new();

    private UiFrame _frame;
    private UiGage _gage;
    private float _alpha;
    private float _target;
    private bool _fading;

    public override void _Ready()
    {
        Layer = 100;
        _black.SetAnchorsPreset(Control.LayoutPreset.FullRect);
        AddChild(_black);
        // The black is added before base._Ready, so it draws beneath any children added there.
        base._Ready();
        Visible = false;
    }

    /// Open the named loading frame, reset the gage and fade the screen in.
    public void Begin(string xml)
    {
        // Calling Begin again mid-load replaces the old frame.
        _frame?.QueueFree();
        _frame = Open(xml);
        _gage  = _frame.Get<UiGage>("loading_gage");

        _steps.Clear();
        var json = Json.ParseString(FileAccess.GetFileAsString($"res://assets/ui/frames/{xml}.json")).AsGodotDictionary();
        foreach (Variant v in json["c"].AsGodotArray())
        {
            var b = v.AsGodotDictionary().TryGetValue("a", out var a) ? a.AsGodotDictionary() : null;
            // Skips elements with no attributes, no loading_end, or loading_end "0".
            if (b == null || !b.ContainsKey("loading_end") || b["loading_end"].AsString() == "0")
                continue;
            string name = b["name"].AsString();
            if (name == "") continue;
            // Searches direct children only.
            if (_frame.FindChild(name, false, false) is Control part)
                _steps.Add((part, RoUi.F(b["loading_start"].AsString()) / 100f));
        }
        if (json["a"].AsGodotDictionary().TryGetValue("cover", out var cv) && cv.AsString() == "1")
            Cover(_frame);

        Progress(0);
        Visible = true;
        StartFade(0, 1);
    }

    /// Scale a frame about its centre by the larger of the two view/frame ratios so it always
    /// fills the view. The logo is then moved towards the centre by half the difference between
    /// the frame and the part of it still visible, one way when it is left of (or above) centre
    /// and the other when it is right of (or below) it, so it stays on screen.
    private void Cover(UiFrame frame)
    {
        Vector2 f = frame.Size, v = Root.Size;
        // Example: frame 1024×768 in view 1920×1080 gives k = max(1.875, 1.406) = 1.875, so the
        // height overflows and is cropped.
        float k = Mathf.Max(v.X / f.X, v.Y / f.Y);
        frame.PivotOffset = f / 2;
        frame.Scale       = new Vector2(k, k);
        // The hidden margin per side in frame units. Continuing the example: v/k = (1024, 576), so
        // d = (0, 96).
        Vector2 d = (f - v / k) / 2;
        if (frame.Get<Control>("loading_project_logo") is { } logo)
        {
            logo.Position += new Vector2(
                logo.Position.X + logo.Size.X / 2 < f.X / 2 ? d.X : -d.X,
                logo.Position.Y + logo.Size.Y / 2 < f.Y / 2 ? d.Y : -d.Y);
        }
    }

    public void Progress(float p)
    {
        // The gage or parts may already be freed along with a replaced frame.
        if (_gage != null && GodotObject.IsInstanceValid(_gage)) _gage.Value = p;
        foreach (var (part, at) in _steps)
        {
            if (!GodotObject.IsInstanceValid(part)) continue;
            // Parts hide again if progress drops below their threshold.
            part.Visible = p >= at;
        }
    }

    /// Fill the gage and fade out.
    public void End()
    {
        Progress(1);
        StartFade(1, 0);
    }

    private void StartFade(float from, float to)
    {
        _alpha = from; _target = to;
        _fading = true;
        Apply();
    }

    public override void _Process(double delta)
    {
        if (!_fading) return;
        // Delta is capped at 1/30 s, so a long hitch advances alpha by at most about 0.067 per
        // frame instead of jumping.
        _alpha = Mathf.MoveToward(_alpha, _target, FadeSpeed * Mathf.Min((float)delta, 1f / 30f));
        Apply();
        // MoveToward lands exactly on the target, so this equality test ends the fade.
        if (_alpha != _target) return;

        _fading = false;
        if (_target == 0)
        {
            Visible = false;
            _frame?.QueueFree();
            _frame = null;
        }
        // Emitted after both fade-in and fade-out.
        EmitSignal(SignalName.Faded);
    }

    // Fading in, the frame and the black go together; fading out, the black only starts to go
    // half way through, so it is still covering while the frame disappears.
    private void Apply()
    {
        Root.Modulate  = new Color(_alpha, _alpha, _alpha);
        // During fade-out the black's alpha is min(1, 2α). At α 0.5 it is still opaque, and at α
        // 0.25 it is 0.5.
        _black.Modulate = new Color(1, 1, 1, _target > 0 ? _alpha : Mathf.Min(1, _alpha * 2));
    }
}
