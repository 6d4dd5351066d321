/*
 * Draws a slider whose indicator sits Value times Range pixels past IndicatorOffset.X. A left
 * press or a left-drag sets Value from the pointer and then raises Changed.
 */
using Godot;

namespace RO2.UI;

// Background plus an indicator that moves horizontally with Value; the
// indicator is vertically centered.
public partial class UiSlider : Control
{
	public Texture2D Background, Indicator;
	public Vector2 IndicatorOffset, IndicatorSize;
	public float Range; // travel in px
	float _value;
	public float Value { get => _value; set { _value = Mathf.Clamp(value, 0f, 1f); QueueRedraw(); } }
	public event System.Action<float> Changed;

	public override void _Draw()
	{
		if (Background != null) DrawTexture(Background, Vector2.Zero);
		if (Indicator != null)
			DrawTextureRect(Indicator,
				new Rect2(IndicatorOffset.X + _value * Range,
					(Size.Y - IndicatorSize.Y) / 2f, IndicatorSize), false);
	}

	public override void _GuiInput(InputEvent e)
	{
		bool drag = (e is InputEventMouseButton b && b.ButtonIndex == MouseButton.Left && b.Pressed)
			|| (e is InputEventMouseMotion m && m.ButtonMask.HasFlag(MouseButtonMask.Left));
		if (!drag || Range <= 0f) return;
		float x = e is InputEventMouse mm ? mm.Position.X : 0f;
		// Centers the indicator on the pointer: with IndicatorOffset.X 10, IndicatorSize.X 20 and
		// Range 100, an x of 70 gives (70 - 10 - 10) / 100 = 0.5, and the setter clamps anything
		// outside 0 to 1.
		Value = (x - IndicatorOffset.X - IndicatorSize.X / 2f) / Range;
		Changed?.Invoke(_value);
		AcceptEvent();
	}
}
