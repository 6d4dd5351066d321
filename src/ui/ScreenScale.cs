using Godot;

namespace RO2.UI;

/// <summary>
/// Scales the UI to the window: the content scale size follows the window
/// size, and the content scale factor shrinks uniformly when the window is
/// smaller than the 1600x900 design resolution (never enlarging beyond 1.0).
/// GameSettings.UiScale scales that fit on top, clamped to MinScale to keep
/// text legible; Refresh re-applies it when that setting changes.
/// </summary>
public partial class ScreenScale : Node
{
    public const float BaseWidth = 1600f;
    public const float BaseHeight = 900f;

    public const float MinScale = 0.75f;

    private static ScreenScale _instance;

    public override void _Ready()
    {
        // Lets the static Refresh reach this node; before _Ready runs, Refresh does nothing.
        _instance = this;
        var window = GetTree().Root;
        window.ContentScaleMode = Window.ContentScaleModeEnum.CanvasItems;
        window.ContentScaleAspect = Window.ContentScaleAspectEnum.Expand;
        window.SizeChanged += Fit;
        Fit();
    }

    /// <summary>Re-apply the fit after the UI-scale setting changed.</summary>
    public static void Refresh() => _instance?.Fit();

    private void Fit()
    {
        var window = GetTree().Root;
        var size = window.Size;
        // A zero size would yield a zero content scale size; keep the last fit until a real size
        // arrives.
        if (size.X <= 0 || size.Y <= 0)
            return;
        // Whichever axis is tighter below 1600x900 decides the shrink; at
        // 1600x900 or larger the fit stays exactly 1.0.
        float fit = Mathf.Min(1f, Mathf.Min(size.X / BaseWidth, size.Y / BaseHeight));
        // E.g. 1280x720 gives fit 0.8; with UiScale 0.9 that is 0.72, raised to 0.75. A UiScale
        // above 1 can push past 1.0.
        float scale = Mathf.Max(MinScale, fit * GameSettings.Current.UiScale);
        if (window.ContentScaleSize != size)
            window.ContentScaleSize = size;
        if (!Mathf.IsEqualApprox(window.ContentScaleFactor, scale))
            window.ContentScaleFactor = scale;
    }
}
