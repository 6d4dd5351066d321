/*
 * Puts a full-screen root control on a canvas layer, keeps it sized to the viewport divided by
 * UiScale, and attaches frames built by RoUi.Frame under it.
 */
using Godot;
using System;
namespace RO2.UI;

// Tela (CanvasLayer) com a janela aberta.
public partial class UiLayer : CanvasLayer
{
    public readonly Control Root;
    public float UiScale = 1f;
    public UiLayer()
    {
        Root = new Control { MouseFilter = Control.MouseFilterEnum.Ignore };
        Root.Name = "RoUiRoot";
    }
    public override void _Ready()
    {
        AddChild(Root);
        GetViewport().SizeChanged += Fit;
        Fit();
    }
    private void Fit()               // area em pixels da tela, descontada a escala
    {
        var s = GetViewport().GetVisibleRect().Size;
        float k = UiScale;
        Root.Scale = new Vector2(k, k);
        // Dividing by the scale keeps the scaled root covering the screen: a 1920x1080 viewport at
        // scale 2 gives a 960x540 root.
        Root.Size = s / k;
    }
    public UiFrame OpenNamed(string name) => Open(name);
    public UiFrame Open(string name, Action<XNode> edit = null)
    {
        var frame = RoUi.Frame(name, edit);
        Root.AddChild(frame);
        return frame;
    }
}
