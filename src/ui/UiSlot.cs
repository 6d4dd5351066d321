using System.Collections.Generic;
using Godot;

namespace RO2.UI;

/// <summary>스킨의 아이콘+글자 칸. Layers(Back/Over 등 추가 그림), Texts(이름→라벨)로 스킨이 정의.</summary>
public partial class UiSlot : Control, IClickable
{
    public readonly Dictionary<string, TextureRect> Layers = [];
    public readonly TextureRect Icon = new() { ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale };
    public readonly Dictionary<string, Label> Texts = [];
    const float TextWidth = 120;

    internal UiSlot(Def d)
    {
        foreach (var n in d.All("Icon"))
        {
            var off = RoUi.Floats(n["offset"]);
            var sz = RoUi.Floats(n["size"]);
            // The layer named "Icon" reuses the Icon field, so Set changes the texture shown.
            var tr = n["name"] == "Icon" ? Icon : new TextureRect()
            {
                Texture = RoUi.Tex(n["filename"]),
                ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            };
            tr.Position = new Vector2(RoUi.At(off, 0), RoUi.At(off, 1));
            tr.Size = new Vector2(RoUi.At(sz, 0), RoUi.At(sz, 1));
            tr.MouseFilter = MouseFilterEnum.Ignore;
            // Only Back and Icon start visible. Every other layer starts hidden.
            tr.Visible = n["name"] is "Back" or "Icon";
            // For a repeated name, the first layer stays in Layers, but every one is still added
            // as a child.
            if (n["name"] is string name) Layers.TryAdd(name, tr);
            if (n["name"] == "Over") _over = tr;
            AddChild(tr);
        }
        var stack = d.All("Text").Find(t => t["name"] == "Stack");
        var sOff = RoUi.Floats(stack?["offset"]);
        // The Stack label is drawn 4 pixels above its file offset.
        _stack = stack != null
            ? RoUi.MakeLabel(d, "", 0, new(RoUi.At(sOff, 0), RoUi.At(sOff, 1) - 4))
            : RoUi.MakeLabel(d, "", 2, new(4, -2));  // myallign right(2) = 3x3 九宫 오른쪽 줄 중앙
        AddChild(_stack);
        foreach (var n in d.All("Text"))
        {
            // Skips unnamed texts, Stack, and repeated names. The first of a repeated name wins.
            if (n["name"] is not string name || name == "Stack" || Texts.ContainsKey(name)) continue;
            var off = RoUi.Floats(n["offset"]);
            var lb = RoUi.MakeLabel(d, "", 0, Vector2.Zero);
            lb.SetAnchorsPreset(LayoutPreset.TopLeft, false);
            lb.ClipText = RoUi.F(n["clipwidth"]) > 0;
            // The width is clipwidth when positive, otherwise 120. Text is clipped only when
            // clipwidth is given.
            lb.Size = new Vector2(RoUi.F(n["clipwidth"]) is { } cw && cw > 0 ? cw : TextWidth, 16);
            var x = RoUi.At(off, 0);
            // my_allign values 6 to 8 make the offset x the label's right edge. With offset 40 and
            // width 120, x becomes -80.
            if ((int)RoUi.F(n["my_allign"]) / 3 == 2) { x -= lb.Size.X; lb.HorizontalAlignment = HorizontalAlignment.Right; }
            lb.Position = new Vector2(x, RoUi.At(off, 1));
            Texts[name] = lb;
            AddChild(lb);
        }
        MouseExited += () => _over?.Hide();  // 커서를 빨리 움직이면 Over가 갇히지 않도록
    }

    readonly TextureRect? _over;     // 마우스 오버 시 밝아지는 레이어(있는 슬롯만)
    readonly Label _stack;
    public int Id;
    bool _dragging;
    /// <summary>Clicked 구독자가 하나라도 있으면 true.</summary>
    public bool Clickable => Clicked != null;
    public event System.Action<MouseButton, bool /* double */>? Clicked;

    // ---- 드래그앤드롭(아이템창/클릭상자/핫키). 실제 처리는 this 에 등록된 델리게이트가 한다. ----
    /// <summary>커서가 슬롯 위에 머무를 때 띄우는 말풍선. null 이거나 빈 Control 을 반환하면 통상 툴팁.</summary>
    public System.Func<Control?>? Tip;

    /// <summary>드래그 시작. null 이면 드래그 방지.</summary>
    public System.Func<Variant>? DragData;

    /// <summary>커서가 이 슬롯 위를 지나갈 때 받아도 되는지 (true 면 드롭 가능 표시).</summary>
    public System.Func<Variant, bool>? CanDrop;

    /// <summary>드롭되면 호출. 이 슬롯 위에서 마우스 버튼을 놓았을 때 실행된다.</summary>
    public System.Action<Variant>? Dropped;

    /// <summary>이 슬롯에서 시작한 드래그가 끝나면 호출</summary>
    public System.Action<bool /* 드롭 성공 여부 */>? DragEnded;

    public override GodotObject? _MakeCustomTooltip(string forText) => Tip?.Invoke();

    public override Variant _GetDragData(Vector2 atPosition)
    {
        Variant data;
        // No drag starts without a handler or an icon, or when the handler returns Nil. The
        // default Variant is Nil.
        if (DragData == null || Icon.Texture == null ||
            (data = DragData()).VariantType == Variant.Type.Nil) return default;
        var drag = new TextureRect { Texture = Icon.Texture, Size = Icon.Size, ExpandMode = TextureRect.ExpandModeEnum.FitWidthProportional, StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered };
        drag.Modulate = new Color(1, 1, 1, 0.8f);
        SetDragPreview(drag);
        // Marks that the drag began here, so the end of drags started elsewhere is ignored.
        _dragging = true;
        return data;
    }

    /// <summary>
    /// Without a CanDrop handler, nothing can be dropped on the slot.
    /// </summary>
    public override bool _CanDropData(Vector2 atPosition, Variant data) => CanDrop?.Invoke(data) ?? false;

    public override void _DropData(Vector2 atPosition, Variant data) => Dropped?.Invoke(data);
    public override void _Notification(int what)
    {
        if (what == NotificationDragEnd && _dragging)
        {
            _dragging = false;
            DragEnded?.Invoke(GetViewport().GuiIsDragSuccessful());
        }
    }

    public override void _GuiInput(InputEvent e)
    {
        if (e is InputEventMouseButton mb && mb.Pressed &&
            mb.ButtonIndex is MouseButton.Left or MouseButton.Right)
        {
            Clicked?.Invoke(mb.ButtonIndex, mb.DoubleClick);
            // Left and right presses are consumed even when nobody is subscribed.
            AcceptEvent();
        }
    }
    /// <summary>
    /// A count of 1 or less shows no number.
    /// </summary>
    public void Set(Texture2D? icon, int count) => Set(icon, count > 1 ? count.ToString() : "");

    public void Set(Texture2D? icon, string text = "")
    {
        Icon.Texture = icon;
        _stack.Text = text;
    }
}
