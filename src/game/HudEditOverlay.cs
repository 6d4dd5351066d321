/*
 * Lets the user move and rescale HUD pieces whose rects and names come from Owner2.HudEditRects.
 * It draws a dimmed backdrop, an optional 16-pixel grid, and an outline, label and corner grip for
 * each piece. Build must run after Owner2 is set, because it wires the command-bar buttons to
 * Owner2. Mouse input finds the piece under the cursor through At. A left press records that
 * piece's rect, scale and the start point, and each later motion sends a move or scale computed
 * from that snapshot to Owner2, along with the grid flag. Right-click resets one piece, while
 * Escape or Cancel ends the session without keeping changes and Done keeps them.
 */
using System;
using Godot;
using RO2.UI;

namespace RO2;

/// <summary>
/// Edit mode for the HUD: drag each piece where you want it, pull its corner to scale
/// it, right-click to put it back. Escape cancels.
/// </summary>
public partial class HudEditOverlay : Control
{
    /// <summary>
    /// Side length in pixels of the square corner grip, and also the smallest gap from the top edge
    /// a label may have before it moves below its piece.
    /// </summary>
    private const float Handle = 14;
    private bool _snap = true;
    /// <summary>
    /// Must be set before Build, since Build and every input handler call into it.
    /// </summary>
    internal PlayMode Owner2;

    private bool _resizing;
    private string _drag;
    private string _hover;
    private bool _hoverHandle;
    /// <summary>
    /// Rect, mouse point and scale captured at press, so every motion is measured from the press
    /// rather than added up step by step.
    /// </summary>
    private Rect2 _dragRect;
    private Vector2 _dragFrom;
    private float _dragScale;
    private HudButton _snapButton;

    internal void Build()
    {
        // Stop keeps clicks from reaching the HUD underneath while editing.
        MouseFilter = MouseFilterEnum.Stop;
        FocusMode = FocusModeEnum.All;

        // The command bar sits centred, a little above the middle, with a hint under
        // it that says what dragging does here.
        var bar = new PanelContainer { MouseFilter = MouseFilterEnum.Stop };
        bar.AddThemeStyleboxOverride("panel", HudBox.Gold(0.92f, 10, 2, 12));
        AddChild(bar);
        var box = new VBoxContainer { MouseFilter = MouseFilterEnum.Ignore };
        box.AddThemeConstantOverride("separation", 6);
        bar.AddChild(box);
        var row = new HBoxContainer { MouseFilter = MouseFilterEnum.Ignore };
        row.AddThemeConstantOverride("separation", 10);
        box.AddChild(row);

        var title = new Label { Text = Loc.T("EDIT INTERFACE"), VerticalAlignment = VerticalAlignment.Center, CustomMinimumSize = new Vector2(0, 36) };
        title.AddThemeColorOverride("font_color", HudGold.Light);
        title.AddThemeFontSizeOverride("font_size", 15);
        row.AddChild(title);
        // The grid button starts with empty text because SnapText reads _snapButton, so it can
        // only be filled in once the field is assigned.
        _snapButton = B("", () => { _snap = !_snap; SnapText(); QueueRedraw(); });
        SnapText();
        B(Loc.T("Restore default"), Owner2.HudEditReset);
        B(Loc.T("Cancel"), () => Owner2.HudEditDone(false));
        B(Loc.T("Done"), () => Owner2.HudEditDone(true), main: true);

        var hint = new Label { Text = Loc.T("Drag to move, pull the corner to resize, right-click to reset a piece."), HorizontalAlignment = HorizontalAlignment.Center };
        hint.AddThemeColorOverride("font_color", new Color(1, 1, 1, 0.8f));
        hint.AddThemeFontSizeOverride("font_size", 13);
        box.AddChild(hint);
        bar.ResetSize();
        Vector2 vp = GetParentAreaSize();
        // Centred horizontally, with its top at 36% of the parent height.
        bar.Position = new Vector2((vp.X - bar.Size.X) / 2, vp.Y * 0.36f);
        GrabFocus();
        QueueRedraw();

        // Each button is added to the row in call order after the title; main marks Done as
        // Selected.
        HudButton B(string text, Action pressed, bool main = false)
        {
            var b = new HudButton { Kind = HudButton.Shape.Tab, Text = text, Selected = main, FontSize = 14, CustomMinimumSize = new Vector2(150, 36) };
            b.Pressed += pressed;
            row.AddChild(b);
            return b;
        }
    }

    private void SnapText()
    {
        _snapButton.Text = _snap ? Loc.T("Grid: on") : Loc.T("Grid: off");
        _snapButton.QueueRedraw();
    }

    /// <summary>
    /// A Handle-sized square whose bottom-right corner sits 3 px past the rect's corner, matching
    /// the 3 px outline; for example, a rect ending at (100,50) gives a handle from (89,39) to
    /// (103,53).
    /// </summary>
    private static Rect2 HandleRect(Rect2 r) => new(r.End + new Vector2(3, 3) - new Vector2(Handle, Handle), new Vector2(Handle, Handle));

    public override void _Draw()
    {
        Vector2 vp = Size;
        DrawRect(new Rect2(Vector2.Zero, vp), new Color(0, 0, 0, 0.35f));
        if (_snap)
        {
            Color dot = new(HudGold.Mid, 0.12f);
            for (float x = 0; x <= vp.X; x += 16) DrawLine(new Vector2(x, 0), new Vector2(x, vp.Y), dot);
            for (float y = 0; y <= vp.Y; y += 16) DrawLine(new Vector2(0, y), new Vector2(vp.X, y), dot);
        }
        Font font = ThemeDB.FallbackFont;
        foreach ((string id, string name, Rect2 rect) in Owner2.HudEditRects())
        {
            bool active = id == _drag || id == _hover;
            Rect2 r = rect.Grow(3);
            DrawRect(r, new Color(HudGold.Mid, active ? 0.18f : 0.07f));
            DrawRect(r, new Color(HudGold.Mid, active ? 1f : 0.6f), false, active ? 2 : 1);
            Vector2 label = new(r.Position.X + 4, r.Position.Y - 5);
            // A label that would sit closer than Handle to the top of the screen is drawn under
            // the outline instead.
            if (label.Y < Handle) label.Y = r.End.Y + Handle;
            float scale = Owner2.HudScaleOf(id);
            // The percent is shown only when the scale is off 1 by more than 0.001; a scale of
            // 1.25 shows "  125%".
            string text = name.ToUpperInvariant() + (Mathf.Abs(scale - 1) > 0.001f ? $"  {Mathf.RoundToInt(scale * 100)}%" : "");
            // Dark copy one pixel down-right as a shadow.
            DrawString(font, label + Vector2.One, text, fontSize: 11, modulate: new Color(0, 0, 0, 0.8f));
            DrawString(font, label, text, fontSize: 11, modulate: HudGold.Light);
            Rect2 h = HandleRect(rect);
            bool grip = (id == _drag && _resizing) || (id == _hover && _hoverHandle);
            // Triangle filling the lower-right half of the grip, bright while it is hovered or
            // being pulled.
            DrawColoredPolygon(new[] { new Vector2(h.End.X, h.Position.Y), h.End, new Vector2(h.Position.X, h.End.Y) },
                               grip ? HudGold.Light : new Color(HudGold.Mid, active ? 1f : 0.75f));
            for (int i = 1; i <= 2; i++)
                DrawLine(h.End - new Vector2(i * 4, 1), h.End - new Vector2(1, i * 4), new Color(0, 0, 0, 0.6f), 1, true);
        }
    }

    /// <summary>The piece a point is over. A resize handle wins over any body; among
    /// bodies the smallest one wins.</summary>
    private (string id, Rect2 rect, bool handle)? At(Vector2 p)
    {
        var rects = Owner2.HudEditRects();
        // Handles get their own first pass so a handle wins even where it overlaps another piece's
        // body.
        foreach ((string id, _, Rect2 rect) in rects)
        {
            Rect2 h = HandleRect(rect).Grow(2);
            if (h.HasPoint(p)) return (id, rect, true);
        }
        (string id, Rect2 rect, bool handle)? best = null;
        foreach ((string id, _, Rect2 rect) in rects)
            if (rect.Grow(3).HasPoint(p) && (best is null || rect.Area < best.Value.rect.Area)) best = (id, rect, false);
        return best;
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton { ButtonIndex: MouseButton.Left } b)
        {
            if (b.Pressed)
            {
                var hit = At(b.Position);
                // A press on empty space starts no drag and returns before AcceptEvent, leaving
                // the event unaccepted.
                if (hit is null) return;
                _drag = hit.Value.id;
                _resizing = hit.Value.handle;
                _dragRect = hit.Value.rect;
                _dragFrom = b.Position;
                _dragScale = Owner2.HudScaleOf(hit.Value.id);
            }
            else { _drag = null; _resizing = false; }
        }
        else if (e is InputEventMouseButton { ButtonIndex: MouseButton.Right, Pressed: true } rb)
        {
            var hit = At(rb.Position);
            if (hit is null) return;
            Owner2.HudEditResetOne(hit.Value.id);
        }
        else if (e is InputEventMouseMotion m)
        {
            if (_drag is not null && _resizing)
            {
                // Scaled by the sum of both sides, so dragging the corner either way
                // grows or shrinks the piece.
                Vector2 bigger = m.Position - _dragFrom;
                // Worked example: a 100x50 rect pulled by (30,-10) gives (150+20)/150 ≈ 1.13, so
                // scale 1 becomes about 1.13; pulling left or up shrinks it. Max(1, …) guards a
                // zero-size rect.
                float grow = (_dragRect.Size.X + _dragRect.Size.Y + bigger.X + bigger.Y) / Mathf.Max(1, _dragRect.Size.X + _dragRect.Size.Y);
                Owner2.HudEditScale(_drag, _dragRect, _dragScale, _dragScale * grow, _snap);
            }
            else if (_drag is not null)
                Owner2.HudEditMove(_drag, _dragRect.Size, _dragRect.Position + m.Position - _dragFrom, _snap);
            else
            {
                var hit = At(m.Position);
                // Hover is updated only while no drag runs, so the highlight stays on the dragged
                // piece.
                _hover = hit?.id;
                _hoverHandle = hit?.handle ?? false;
            }
            // Diagonal cursor while resizing or over a handle, move cursor during a drag,
            // otherwise an arrow.
            MouseDefaultCursorShape = _resizing || (_drag is null && _hoverHandle) ? CursorShape.Fdiagsize :
                                      _drag is not null ? CursorShape.Move : CursorShape.Arrow;
        }
        else return;
        QueueRedraw();
        AcceptEvent();
    }

    public override void _UnhandledKeyInput(InputEvent e)
    {
        if (e is InputEventKey { Pressed: true, Keycode: Key.Escape })
        {
            // Same as the Cancel button; marking the key handled stops anything else from acting
            // on it.
            Owner2.HudEditDone(false);
            GetViewport().SetInputAsHandled();
        }
    }
}
