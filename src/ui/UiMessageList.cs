using Godot;
namespace RO2.UI;

// Area de mensagens com scroll por linha. Rodape mostra
// "mais recentes" quando nao esta no fim. Quebra de linha em pixels (usa a fonte).
public partial class UiMessageList : Godot.Control
{
    public int MaxLines = 100;
    public int FontSize = 13;
    private readonly float _lineHeight;
    private readonly Control _clip, _lines = new() { MouseFilter = MouseFilterEnum.Ignore };
    private UiScrollbar _scroll;
    private Control _latest;
    internal UiMessageList(Def d)
    {
        // Floor of 12 pixels, which is also the minimum height of each message.
        _lineHeight = Mathf.Max(RoUi.F(d.Get("ImageListCtrl", "lineheight")), 12);
        var t = RoUi.Floats(d.Get("ImageListCtrl", "textoffset"));
        MouseFilter = MouseFilterEnum.Pass;
        _clip = new Control          // as linhas ficam dentro do retangulo da janela
        {
            ClipContents = true, MouseFilter = MouseFilterEnum.Pass,
            AnchorRight = 1, AnchorBottom = 1,
            OffsetLeft = RoUi.At(t, 0), OffsetTop = RoUi.At(t, 1), OffsetRight = -RoUi.At(t, 2), OffsetBottom = RoUi.At(t, 3),
        };
        _clip.AddChild(_lines);
        AddChild(_clip);
        _clip.GuiInput += e =>       // roda do mouse rola a area de mensagens
        {
            if (e is InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.WheelUp or MouseButton.WheelDown } w)
                Scroll((_scroll?.Value ?? 0) + (w.ButtonIndex == MouseButton.WheelDown ? 3 : -3) * _lineHeight);
        };
        // A new width rewraps every message, so heights are remeasured and the view jumps to the
        // end.
        _clip.Resized += () => Scroll(float.MaxValue);
    }
    public override void _Ready()
    {
        MoveChild(_clip, 0);  // os widgets originais (botoes de sobreposicao) ficam por cima do texto
        foreach (var c in GetChildren())                        // a barra e o botao vem do arquivo XML
            if (c is UiScrollbar sb) { _scroll = sb; sb.Step = _lineHeight; sb.Changed += Place; }
        _latest = FindChild("button_latest_line", false, false) as Control;
        if (_latest is BaseButton lb) lb.Pressed += () => Scroll(float.MaxValue);
        if (FindChild("msg_highlight_bg", false, false) is Control hl) hl.Visible = false;
        Scroll(float.MaxValue);
    }
    public override void _Process(double delta)      // mostra no rodape quando nao esta no fim
    {
        if (_latest != null) _latest.Visible = _scroll != null && !_scroll.AtEnd;
    }
    public void Add(string text, Color color) => AddRich(Escape(text), color);
    // Texto digitante nunca pode ser lido como tag BBCode ('[' abre [color], [img] etc.)
    public static string Escape(string text) => text.Replace("[", "[lb]");
    public void AddRich(string bbcode, Color color)
    {
        // Read before adding, since the new label grows the total and would otherwise move the
        // end.
        bool atEnd = _scroll?.AtEnd ?? true;   // so segue a mensagem nova se ja estava no fim
        var label = new Godot.RichTextLabel
        {
            BbcodeEnabled = true, Text = bbcode, ScrollActive = false,
            AutowrapMode = TextServer.AutowrapMode.WordSmart, MouseFilter = MouseFilterEnum.Ignore,
        };
        label.AddThemeFontSizeOverride("normal_font_size", FontSize);
        label.AddThemeColorOverride("default_color", color);    // BBCode nao recolore o texto simples
        label.AddThemeColorOverride("font_outline_color", Colors.Black); // legibilidade sobre o cenario
        label.AddThemeConstantOverride("outline_size", 3);
        _lines.AddChild(label);
        while (_lines.GetChildCount() > MaxLines) _lines.GetChild(0).Free();
        Scroll(atEnd ? float.MaxValue : (_scroll?.Value ?? 0));
    }
    public void Clear()
    {
        // Freed immediately so the following layout measures no old labels.
        foreach (var c in _lines.GetChildren()) c.Free();
        Scroll(0);
    }
    // Mede cada linha e devolve a altura total (cada mensagem ocupa no minimo uma linha).
    private float Layout()
    {
        // Leaves a 4 pixel margin and never measures with a width below 10.
        float width = Mathf.Max(_clip.Size.X - 4, 10);
        float y = 0;
        foreach (var child in _lines.GetChildren())
        {
            var label = (RichTextLabel)child;
            // Mede o texto sem tags. GetThemeFont funciona aqui pois o Label ja esta na arvore.
            string text = label.GetParsedText();
            float h = Mathf.Max(label.GetThemeFont("normal_font").GetMultilineStringSize(text, HorizontalAlignment.Left, width,
                label.GetThemeFontSize("normal_font_size")).Y, _lineHeight);
            label.Position = new Vector2(0, y);
            label.Size = new Vector2(width, h);
            y += h;
        }
        _lines.Size = new Vector2(width, y);
        return y;
    }
    private void Scroll(float value)
    {
        float total = Layout();
        float visible = _clip.Size.Y;
        _scroll?.Set(total, visible, value);
        // Without a scrollbar the view stays pinned to the newest line.
        Place(_scroll?.Value ?? Mathf.Max(total - visible, 0));
    }
    private void Place(float value)
    {
        float total = _lines.Size.Y;
        float visible = _clip.Size.Y;
        // Content shorter than the clip sits at the bottom: total 40, visible 100 puts it at y 60.
        // Otherwise it moves up by the scroll value.
        _lines.Position = new Vector2(0, total < visible ? visible - total : -value);
    }
}
