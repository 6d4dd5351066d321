/*
 * Draws a vertical scroll track with a thumb sized by Page against Total, and turns wheel, click
 * and drag input into a clamped Value, raising Changed when it moves. The owner reports content
 * size, visible size and position through Set, which redraws without raising Changed. Buttons
 * given to AddButtons step by Step, and their heights are taken off the ends of the track.
 */
using System;
using Godot;

namespace RO2.UI
{
    /// <summary>uiscrollbar: a track with a thumb; the up/down buttons at its ends are handed in through AddButtons.</summary>
    public partial class UiScrollbar : Control
    {
        private readonly Color _track;
        private readonly Texture2D _thumbTop, _thumbMid, _thumbBottom;
        private Control _up, _down;
        private bool _dragging;
        private float _dragFrom, _dragValue;

        public event Action<float> Changed;

        public float Total { get; private set; }
        public float Page { get; private set; }
        public float Value { get; private set; }
        public float Step = 16;
        /// <summary>The Scrollbar element's attributes, the bar's own over its style's (as Def.Get reads them).</summary>
        public readonly XNode Attrs = new() { Tag = "Scrollbar" };
        /// <summary>How far the bar hangs past the right edge of what it scrolls, in widths of the bar ("offsetx").</summary>
        public readonly float OffsetX;

        internal UiScrollbar(Def d)
        {
            var bg = RoUi.Floats(d.Get("Scrollbar", "bgcolor"));
            // The first four bgcolor numbers are read as alpha, red, green, blue on a 0 to 255
            // scale.
            _track = new Color(RoUi.At(bg, 1) / 255f, RoUi.At(bg, 2) / 255f, RoUi.At(bg, 3) / 255f, RoUi.At(bg, 0) / 255f);
            _thumbTop = RoUi.Tex(d.Get("Scrollbar", "thumbtopimage"));
            _thumbMid = RoUi.Tex(d.Get("Scrollbar", "thumbmiddleimage"));
            _thumbBottom = RoUi.Tex(d.Get("Scrollbar", "thumbbottomimage"));
            // TryAdd keeps the first non-empty value seen for each key, so nodes returned earlier
            // by d.All take precedence.
            foreach (var n in d.All("Scrollbar"))
                foreach (var (k, v) in n.A) if (v != "") Attrs.A.TryAdd(k, v);
            OffsetX = RoUi.F(Attrs["offsetx"]);
            MouseFilter = MouseFilterEnum.Stop;
        }

        internal void AddButtons(Control up, Control down)
        {
            _up = up;
            _down = down;
            // A control that is not a BaseButton still shortens the track but does not scroll.
            if (up is BaseButton ub) ub.Pressed += () => SetValue(Value - Step);
            if (down is BaseButton db) db.Pressed += () => SetValue(Value + Step);
        }

        public void Set(float total, float page, float value)
        {
            Total = Mathf.Max(total, 0f);
            Page = Mathf.Max(page, 1f);
            // Value stays within 0 to Total minus Page; for example Total 100, Page 40 and value
            // 80 give 60.
            Value = Mathf.Clamp(value, 0f, Mathf.Max(Total - Page, 0f));
            QueueRedraw();
        }

        /// <summary>
        /// Allows half a unit of slack so a position just short of the end still counts as the end.
        /// </summary>
        public bool AtEnd => Value >= Total - Page - 0.5f;

        private void SetValue(float v, bool notify = true)
        {
            var nv = Mathf.Clamp(v, 0f, Mathf.Max(Total - Page, 0f));
            // Pushing past an end clamps back to the current value, so no redraw and no Changed
            // follow.
            if (Mathf.IsEqualApprox(nv, Value)) return;
            Value = nv;
            QueueRedraw();
            if (notify) Changed?.Invoke(Value);
        }

        private (float Top, float Bot) TrackRange()
        {
            var top = _up != null ? _up.Size.Y : 0f;
            var bot = Size.Y - (_down != null ? _down.Size.Y : 0f);
            return (top, bot);
        }

        private Rect2 ThumbRect()
        {
            var (top, bot) = TrackRange();
            float track = Mathf.Max(bot - top, 1f);
            // Example: track 200, Total 1000, Page 100 give a thumb of 20 pixels, never under 12;
            // at Value 450 it sits 90 below the top.
            float thumb = Total <= Page ? track : Mathf.Max(track * Page / Total, 12f);
            float span = Mathf.Max(Total - Page, 1f);
            float y = top + (track - thumb) * (Total <= Page ? 0f : Value / span);
            return new Rect2(0, y, Size.X, thumb);
        }

        public override void _Draw()
        {
            var (top, bot) = TrackRange();
            DrawRect(new Rect2(0, top, Size.X, bot - top), _track);
            // When everything fits there is no thumb, only the track.
            if (Total <= Page) return;
            var r = ThumbRect();
            float ht = _thumbTop?.GetHeight() ?? 0, hb = _thumbBottom?.GetHeight() ?? 0;
            if (_thumbTop != null) DrawTextureRect(_thumbTop, new Rect2(r.Position.X, r.Position.Y, r.Size.X, ht), false);
            // The middle texture stretches between the two caps; without one, a flat grey fills
            // that space.
            if (_thumbMid != null) DrawTextureRect(_thumbMid, new Rect2(r.Position.X, r.Position.Y + ht, r.Size.X, Mathf.Max(r.Size.Y - ht - hb, 0)), false);
            else DrawRect(new Rect2(r.Position.X, r.Position.Y + ht, r.Size.X, Mathf.Max(r.Size.Y - ht - hb, 0)), new Color(0.47f, 0.47f, 0.47f));
            if (_thumbBottom != null) DrawTextureRect(_thumbBottom, new Rect2(r.Position.X, r.End.Y - hb, r.Size.X, hb), false);
        }

        public override void _GuiInput(InputEvent e)
        {
            if (e is InputEventMouseButton mb)
            {
                switch (mb.ButtonIndex)
                {
                    case MouseButton.WheelUp when mb.Pressed: SetValue(Value - Step * 3); AcceptEvent(); break;
                    case MouseButton.WheelDown when mb.Pressed: SetValue(Value + Step * 3); AcceptEvent(); break;
                    case MouseButton.Left:
                        if (mb.Pressed)
                        {
                            var r = ThumbRect();
                            // Pressing on the thumb starts a drag from the current position;
                            // pressing elsewhere moves one Page toward the click.
                            if (r.HasPoint(mb.Position)) { _dragging = true; _dragFrom = mb.Position.Y; _dragValue = Value; }
                            else SetValue(Value + (mb.Position.Y < r.Position.Y ? -Page : Page));
                        }
                        else _dragging = false;
                        AcceptEvent();
                        break;
                }
            }
            else if (e is InputEventMouseMotion mm && _dragging)
            {
                var (top, bot) = TrackRange();
                float track = Mathf.Max(bot - top - ThumbRect().Size.Y, 1f);
                // Pixels of free track map onto Total minus Page; with 180 pixels free and 900 to
                // scroll, a 20 pixel move adds 100.
                SetValue(_dragValue + (mm.Position.Y - _dragFrom) / track * (Total - Page));
                AcceptEvent();
            }
        }
    }
}
