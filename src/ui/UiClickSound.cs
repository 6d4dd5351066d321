using Godot;
namespace RO2.UI;

// Emits the right interface sound wherever the mouse button is pressed.
public partial class UiClickSound : Node
{
    public static int Last { get; private set; }          // sound chosen for the last click
    private static bool? _log;

    public override void _Ready() =>
        ProcessMode = ProcessModeEnum.Always;             // windows work paused too

    public const int ButtonSound = 10006;                 // plain button
    public const int FieldSound = 10018;                  // input fields
    private const float Volume = .8f;                     // click volume
    public override void _Input(InputEvent e)
    {
        if (e is not InputEventMouseButton m || !m.Pressed || m.ButtonIndex != MouseButton.Left)
            return;
        // Le o que o cursor esta sobre no momento do clique
        var hovered = GetViewport().GuiGetHoveredControl();
        Last = SoundFor(hovered);
        // Read once on the first click and cached, so adding the flag later has no effect.
        if (_log ??= System.Array.IndexOf(OS.GetCmdlineUserArgs(), "--sound-log") >= 0)
            GD.Print($"[som] clique em {hovered?.GetPath().ToString() ?? "-"} ({hovered?.GetType().Name}) -> {Last}");
        if (Last > 0) RoUi.PlaySound(this, Last, Volume);
    }

    // Classificacao feita pela natureza do elemento: campos de texto usam o som de caixa
    public static int SoundFor(Control c)
    {
        // Walks from the hovered control up through its parents and the first rule that matches
        // decides. A null hovered control, or one with no match, gives 0, which plays nothing.
        for (; c != null; c = c.GetParent() as Control)
        {
            // The meta silences this control and everything inside it, whatever kind it is.
            if (c.HasMeta("ui_click_sound")) return 0;
            if (c is UiSlot or HudGrip or HudSlotPanel or UiScrollbar or ScrollBar) return 0;
            if (c is LineEdit or TextEdit or SpinBox or CheckBox or CheckButton or OptionButton
                or Slider or UiCombo or UiComboList or UiList or UiColor or UiColorTable or UiSlider)
                return FieldSound;
            if (c is BaseButton b) return b.Disabled ? 0 : ButtonSound;
            if (c is IClickable k && k.Clickable) return ButtonSound;
            // A control that stops the mouse ends the walk silently, so a button further out never
            // sounds through it.
            if (c.MouseFilter == Control.MouseFilterEnum.Stop) return 0;  // o controle retem o clique
        }
        return 0;   // espaco vazio da janela: som silencioso
    }
}
