using System.Collections.Generic;
using Godot;
#nullable enable

namespace RO2.UI;

/// <summary>
/// Animated OS cursor built from the cursor sprite sheet described by cursors.json.
/// Any element that declares itself a button - a Control that is a BaseButton or
/// implements IClickable - gets the little hand; any other control that stops the mouse
/// gets the standard pointer.
/// </summary>
public partial class GameCursor : Node
{
    private sealed record Anim(ImageTexture[] Frames, float[] Seconds, Vector2 Hotspot);

    private static GameCursor? _instance;
    private const string Dir = "res://assets/ui/cursor";

    private readonly Dictionary<string, Anim> _anims = new();
    private string _kind = "";
    private int _frame;
    // The requested cursor before the control overrides.
    private string _want = "standard";
    private readonly Dictionary<(string, int, int), ImageTexture> _scaled = new();
    private int _scale;
    private double _left;

    /// <summary>A cursor kind was requested.</summary>
    public static void Show(string kind)
    {
        if (_instance == null)
            return;
        _instance._want = kind;
        _instance.Switch(_instance.Effective());
    }

    /// <summary>The requested cursor after the button and control overrides.</summary>
    private string Effective()
    {
        // Any Control under the cursor whose hit chain contains a button wants the hand,
        // including the parents between the hit part and the button, which keep counting
        // as button area (GuiGetHoveredControl answers with the deepest pickable child).
        bool captured = false;
        // Walks from the deepest hovered control up through its Control parents. The button test
        // runs before that node's MouseFilter is recorded, so a button that stops the mouse still
        // gets the hand.
        for (Control? hovered = GetViewport().GuiGetHoveredControl(); hovered != null; captured |= hovered.MouseFilter == Control.MouseFilterEnum.Stop, hovered = hovered.GetParent() as Control)
            if (hovered is BaseButton || (hovered is IClickable clickable && clickable.Clickable))
                return "button";
        return captured ? "standard" : _want; // a control under the cursor keeps the standard pointer
    }

    private void Switch(string kind)
    {
        // If "standard" is missing too, Apply falls back to the OS cursor.
        if (!_anims.ContainsKey(kind))
            kind = "standard";
        // Same kind returns early, so calling this every tick keeps the current frame and timer
        // instead of restarting the animation.
        if (kind == _kind)
            return;
        _kind = kind;
        _frame = 0;
        Apply();
    }

    public static string Current => _instance?._kind ?? "";

    public override void _Ready()
    {
        _instance = this;
        // Keeps the cursor animating while the tree is paused.
        ProcessMode = ProcessModeEnum.Always;
        Load();
        Show("standard");
    }

    public override void _ExitTree()
    {
        // Only clears the reference if no newer instance has replaced it.
        if (_instance == this)
            _instance = null;
    }

    private void Load()
    {
        string json = $"{Dir}/cursors.json";
        if (!FileAccess.FileExists(json))
            return;
        var manifest = Json.ParseString(FileAccess.GetFileAsString(json)).AsGodotDictionary();
        if (manifest == null)
            return;
        foreach (var (key, entry) in manifest)
        {
            var spec = entry.AsGodotDictionary();
            var hot = spec["hotspot"].AsGodotArray();
            var frames = spec["frames"].AsGodotArray();
            var textures = new List<ImageTexture>();
            var seconds = new List<float>();
            foreach (var f in frames)
            {
                var frame = f.AsGodotDictionary();
                var img = new Image();
                if (img.LoadPngFromBuffer(FileAccess.GetFileAsBytes($"{Dir}/{frame["png"].AsString()}")) == Error.Ok)
                {
                    textures.Add(ImageTexture.CreateFromImage(img));
                    // A 0 or 5 ms entry becomes 20 ms.
                    seconds.Add(Mathf.Max(0.02f, (float)frame["ms"].AsDouble() / 1000f));
                }
            }
            // Only kinds with at least one decoded frame are stored, so the modulo in Apply never
            // divides by zero.
            if (textures.Count > 0)
                _anims[key.AsString()] = new Anim(textures.ToArray(), seconds.ToArray(), new Vector2((float)hot[0].AsDouble(), (float)hot[1].AsDouble()));
        }
        _scaled.Clear();
    }

    /// <summary>Pixel scaling factor the OS cursor uses, following the window's content scale.</summary>
    private int UiScale() => Mathf.Clamp(Mathf.RoundToInt(GetWindow().ContentScaleFactor * 0.85f), 1, 4);

    private void Apply()
    {
        if (!_anims.TryGetValue(_kind, out var anim))
        {
            Input.SetCustomMouseCursor(null);
            return;
        }
        _frame %= anim.Frames.Length;
        _left = anim.Seconds[_frame];
        _scale = UiScale();
        Texture2D tex = anim.Frames[_frame];
        if (_scale > 1)
        {
            // Nearest-neighbour up-sample so the pixel-art cursors stay crisp.
            if (!_scaled.TryGetValue((_kind, _frame, _scale), out ImageTexture? up))
            {
                var img = tex.GetImage();
                img.Resize(img.GetWidth() * _scale, img.GetHeight() * _scale, Image.Interpolation.Nearest);
                _scaled[(_kind, _frame, _scale)] = up = ImageTexture.CreateFromImage(img);
            }
            tex = up;
        }
        // The hotspot is in unscaled pixels, so hotspot (3, 2) at scale 2 becomes (6, 4).
        Input.SetCustomMouseCursor(tex, Input.CursorShape.Arrow, anim.Hotspot * _scale);
    }

    public override void _Process(double delta)
    {
        // Re-evaluated each tick because hovering changes the effective cursor without any Show
        // call.
        Switch(Effective());
        if (!_anims.TryGetValue(_kind, out var anim))
            return;
        if (UiScale() != _scale)
        {
            Apply(); // re-fetch the up-sampled frame at the new zoom
            return;
        }
        if (anim.Frames.Length < 2)
            return;
        // Leftover time is dropped, so at most one frame advances per tick.
        _left -= delta;
        if (_left <= 0)
        {
            _frame = (_frame + 1) % anim.Frames.Length;
            Apply();
        }
    }
}
