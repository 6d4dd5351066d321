/*
 * Gives a window Control its shared behavior. On ready it does three things: it puts buttons
 * tagged with radio_group metadata into shared ButtonGroups, it turns on dragging when a direct
 * titlebar child exists, and it lets a close button hide the window. While dragging, mouse motion
 * moves the frame, and Moved fires once when the button is released.
 */
using Godot;

namespace RO2.UI;

/// <summary>프레임(이름+단일 루트). 드래그/닫기/라벨 공통 동작.</summary>
public partial class UiFrame : Control
{
    public string FrameName = "";
    /// <summary>draggable="true" 값으로 설정되거나 resname="titlebar" 자식이 있으면 true.</summary>
    public bool Draggable;
    public System.Action? Moved;

    bool _dragging, _moved;

    public override void _Ready()
    {
        // radio_group 이름이 붙은 버튼들을 같은 ButtonGroup 으로 묶는다.
        var groups = new System.Collections.Generic.Dictionary<string, ButtonGroup>();
        foreach (var b in FindChildren("*", recursive: true, owned: false))
            if (b is BaseButton bb && bb.HasMeta("radio_group"))
            {
                string key = bb.GetMeta("radio_group").AsString();
                // Each distinct key gets one ButtonGroup, which all buttons with that key share.
                if (!groups.TryGetValue(key, out var bg)) groups[key] = bg = new ButtonGroup();
                bb.ButtonGroup = bg;
            }

        // The |= keeps a true value that was set earlier, and titlebar is looked for only among
        // direct children.
        Draggable |= FindChild("titlebar", recursive: false, owned: false) != null;
        if (FindChild("close", recursive: true, owned: false) is BaseButton close)
            close.Pressed += () => Visible = false;
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton mb && mb.ButtonIndex == MouseButton.Left)
        {
            // Dragging starts only on a left press while Draggable is true, and any left release
            // ends it.
            _dragging = mb.Pressed && Draggable;
            // Moved fires only if motion happened during the press, so a plain click does not
            // report a move.
            if (!mb.Pressed && _moved) { _moved = false; Moved?.Invoke(); }
        }
        else if (e is InputEventMouseMotion mm && _dragging)
        {
            Position += mm.Relative;
            _moved = true;
        }
        if (Draggable) AcceptEvent();  // 드래그 가능 창은 클릭이 뒤쪽 화면으로 새지 않게 흡수
    }

    public T? Get<T>(string name) where T : Node => FindChild(name, recursive: true, owned: false) as T;
    public void SetText(string name, string text)
    {
        // The label must be a direct child named "text" under the named control; if there is none,
        // nothing changes.
        var label = Get<Control>(name)?.FindChild("text", recursive: false, owned: false) as Label;
        if (label == null) return;
        label.RemoveMeta("ui_string");
        label.Text = text;
        if (label.GetParent() is TextureButton tb) RoUi.FitWidth(label, tb.Size.X);
    }
}
