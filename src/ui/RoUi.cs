using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Godot;

namespace RO2.UI;

/// <summary>
/// <para>
/// Construtor de telas a partir dos estilos eAthena (os mesmos *.json da UI em assets/ui do
/// Android): cada tela é uma árvore de nós (<c>Control</c>/<c>Item</c>) com atributos string,
/// um por classe de widget. Aqui moram a transposição nó→widget Godot e os valores gerados,
/// seguindo o wiki do eAthena — Coordinates
/// (<c>Control</c>), All Classes (<c>Wallpaper</c>, <c>WallpaperScale</c>, <c>ImageButton</c>,
/// <c>AniIconButton</c>, <c>Animation</c>, <c>Gage</c>, <c>Slider</c>, <c>CheckBox</c>/
/// <c>RadioButton</c>, <c>SingleLineEditControl</c>/<c>MultiLineEditor</c>, <c>Tab</c>/
/// <c>Tabpage</c>, <c>ComboBox</c>/<c>ListControl</c>, <c>ImageListCtrl</c>) e o
/// <c>GInterface.ini</c> (esquemas: <c>DialogueBox</c>, <c>GameOption*</c>). O Godot monta a tela
/// sozinho e o viewport escala com a janela (o x2 é padrão)... ou com a zoom + resolução em <c>Camera</c>
/// de GameSettings.
/// </para>
/// </summary>
public static class RoUi
{
    public static string Language { get; private set; } = GameSettings.Current.Language;

    public static readonly string[] Languages = new[] { "en", "pt", "es" };
    private static readonly System.Text.RegularExpressions.Regex Tags = new("<[^>]*>");
    public static readonly Vector2 DesignSize = new(1024, 768);

    public const string ClickSoundMeta = "ui_click_sound";

    private static Dictionary<string, XNode> _styles;
    private static Dictionary<string, string> _strings;
    private static readonly Dictionary<string, Texture2D> _textures = new();
    private static GDScript _soundBank;
    private static bool? _soundLog;

    private static Dictionary<string, XNode> Styles =>
        _styles ??= LoadJson("res://assets/ui/styles.json").AsGodotDictionary()
            .ToDictionary(p => p.Key.AsString(), p => XNode.From(p.Value.AsGodotDictionary()));

    /// <summary>Texto de uma string de UI__ (a mesma tabela numérica dos dois idiomas do app
    /// Android); um base language de base, por cima em <see cref="Language"/>.</summary>
    public static string Text(string index)
    {
        if (index == null) return "";
        if (_strings == null)
        {
            _strings = new();
            // Later files overwrite earlier keys: first the base table, then English, then the
            // chosen language. Missing files are skipped, so a partial translation falls back key
            // by key.
            var files = new List<string> { "res://assets/ui/strings.json", "res://assets/ui/strings_en.json" };
            if (Language != "en") files.Add($"res://assets/ui/strings_{Language}.json");
            foreach (var file in files)
            {
                if (!FileAccess.FileExists(file)) continue;
                foreach (var p in LoadJson(file).AsGodotDictionary())
                    _strings[p.Key.AsString()] = Clean(p.Value.AsString());
            }
        }
        // An unknown index gives "", which callers treat as "use the style's own text".
        return _strings.TryGetValue(index, out var s) ? s : "";
    }

    /// <summary>Troca o idioma e reescreve os ligados em <paramref name="root"/> (que hoje só troca no
    /// menu; os diálogos do jogo leem o idioma na hora em que aparecem).</summary>
    public static void SetLanguage(string lang, Node root = null)
    {
        // Anything not in Languages becomes "en".
        if (Array.IndexOf(Languages, lang) < 0) lang = "en";
        // The early return needs the table to be loaded as well. Setting the current language
        // before any text was read still loads nothing twice.
        if (lang == Language && _strings != null) return;
        Language = lang;
        // Clearing the cache makes the next Text call reload the files for the new language.
        _strings = null;
        if (root != null) Relabel(root);
    }

    /// <summary>Reaplica, na subárvore, o que vem da tabela de strings (tooltips <c>ui_tooltip</c>
    /// dos nós e tags <c>ui_string</c> de <see cref="Label"/>). Labels cujo texto diverge do que foi
    /// mostrado por último ficam intactos, então mensagens trocadas na hora vencem o fundo do idioma
    /// e atualizam ao trocar, e o menu no idioma que tinha acabado de trocar acompanhar.</summary>
    public static void Relabel(Node root)
    {
        if (root is Control c && c.HasMeta("ui_tooltip"))
            c.TooltipText = Text(c.GetMeta("ui_tooltip").AsString());
        // Only labels that still show the last text written here are rewritten. The meta default
        // of "" means an empty label with ui_string is also rewritten.
        if (root is Label l && l.HasMeta("ui_string") && l.Text == l.GetMeta("ui_shown", "").AsString())
        {
            l.Text = Text(l.GetMeta("ui_string").AsString());
            l.SetMeta("ui_shown", l.Text);
            if (l.GetParent() is TextureButton b && l.HasMeta("base_font_size")) // label de botão
            {
                // Tradução pode não caber de novo: desfaz o reajuste, volta
                // o original e reajusta na largura, como na montagem.
                l.RemoveThemeFontSizeOverride("font_size");
                // FitWidth starts again from base_font_size, so a shorter translation can grow
                // back to the style size.
                FitWidth(l, b.Size.X);
            }
        }
        foreach (Node child in root.GetChildren()) Relabel(child);
    }

    /// <summary>Marca o label (se tiver texto de UI__) só como <c>ui_string</c> para o
    /// <see cref="Relabel"/>; o texto atual conta como o que já está na tela.</summary>
    private static Label Mark(Label l, string index)
    {
        // Indexes with no translation are not marked, so a label showing embedded style text is
        // never blanked by Relabel.
        if (index != null && Text(index) != "")
        {
            l.SetMeta("ui_string", index);
            // Storing the current text lets the first Relabel recognise this label as untouched.
            l.SetMeta("ui_shown", l.Text);
        }
        return l;
    }

    private static string Clean(string s) =>
        Tags.Replace(s, "") // tags de cor da UI
            .Replace("/n", "\n").Replace("\\n", "\n"); // pular linha do wiki do eAthena

    /// <summary>Textura pelo nome de arquivo do estilo (o .tga convertido para .png).</summary>
    public static Texture2D Tex(string file)
    {
        if (string.IsNullOrEmpty(file)) return null;
        // The cache key drops the folder and extension and lowercases the name. "Data/Btn_OK.TGA"
        // and "btn_ok.png" share one entry.
        string name = file.GetFile().GetBaseName().ToLowerInvariant();
        if (_textures.TryGetValue(name, out var t)) return t;
        // .png primeiro; alguns ícones e efeitos só existem em .dds.
        foreach (string ext in new[] { ".png", ".dds" })
        {
            string candidate = "res://assets/ui/image/" + name + ext;
            if (ResourceLoader.Exists(candidate))
            {
                t = GD.Load<Texture2D>(candidate);
                break;
            }
        }
        // A miss is cached as null, so a missing image is looked up on disk only once.
        _textures[name] = t;
        return t;
    }

    /// <summary>O estilo completo de um moldura do jogo (<c>chatbox</c>, <c>inventory</c>, <c>mapiconwindow</c>,
    /// <c>equipment</c>, ...) no formato do nó <c>Style</c> dos estilos eAthena.</summary>
    internal static XNode FrameXml(string name)
    {
        if (!HasFrame(name)) return null;
        return XNode.From(LoadJson($"res://assets/ui/frames/{name.ToLowerInvariant()}.json").AsGodotDictionary());
    }

    private static Variant LoadJson(string path) => Json.ParseString(FileAccess.GetFileAsString(path));

    public static bool HasFrame(string name) => FileAccess.FileExists($"res://assets/ui/frames/{name.ToLowerInvariant()}.json");

    /// <summary>Monta uma moldura inteira a partir do JSON extraído dos estilos eAthena (com os patches
    /// de JSON malformado aplicados na extração). <paramref name="edit"/> ajusta a árvore antes (string,
    /// número de sprite...), ambos os valores são string como no restante do formato.</summary>
    public static UiFrame Frame(string name, System.Action<XNode> edit = null)
    {
        XNode root = XNode.From(LoadJson($"res://assets/ui/frames/{name.ToLowerInvariant()}.json").AsGodotDictionary());
        // Edits made after Def would not be seen, because Def has already copied the class values.
        edit?.Invoke(root); // antes do Def, que copia os valores de cada classe Control
        // The frame's root has no stylename lookup; its style argument is always null.
        Def style = new(root, null);
        UiFrame f = new()
        {
            Name = root["name"] ?? name,
            FrameName = name, // o nome estável do JSON
        };
        // "dragmove" do Window: a moldura pode ser arrastada.
        f.Draggable = root["dragmove"] == "1";
        Setup(f, style);
        // A moldura é o painel todo: o clique passa adiante para o que estiver atrás dela.
        f.MouseFilter = Control.MouseFilterEnum.Pass;
        // owned is false because nodes built here have no Owner, and an owned-only search would
        // find none.
        foreach (var child in f.FindChildren("*rufi*", "", true, false))
            if (child is CanvasItem e)
                e.Visible = false; // decoração fixa (rufinol) que fica por cima do conteúdo
        return f;
    }

    /// <summary>Monta o nó e seus filhos, retornando o nó montado.</summary>
    internal static Control Build(XNode own)
    {
        var styleName = own["stylename"];
        XNode style = styleName != null && Styles.TryGetValue(styleName, out var s) ? s : null;
        Def d = new(own, style);
        // Classes not listed fall back to Wallpaper, which gives an empty Control when there is no
        // image.
        Control c = d.Class.ToLowerInvariant() switch
        {
            "wallpaper" => Wallpaper(d),
            "wallpaperscale" => NinePatch(d),
            "textbutton" or "iconbutton" or "aniiconbutton" or "scaletextbutton" or "scrollbarbutton" => ButtonOf(d),
            "checkbox" or "radiobutton" => CheckOf(d),
            "scaletext" or "statictext" or "scaletextmultiline" or "statictextmultilinenoscroll"
                or "textmultilinescroll" => TextOf(d),
            "slot" => new UiSlot(d),
            "gage" => GageOf(d),
            "animation" => Animation(d),
            "tab" => new UiTab(),
            "slider" => SliderOf(d),
            "uicombobox" => ComboOf(d),
            "listbox" => new UiList { LineHeight = F(d.Get("ListBox", "lineheight")) > 0 ? F(d.Get("ListBox", "lineheight")) : 20 },
            "listcontrol" => new UiList
            {
                LineHeight = (F(d.Get("ListControl", "itemheight")) > 0 ? F(d.Get("ListControl", "itemheight")) : 28)
                    + F(d.Get("ListControl", "itemgapy")),
            },
            "singlelineeditcontrol" => EditOf(d),
            "multilineeditor" => MultiEditOf(d),
            "uiselectcolor" => new UiColor(),
            "tabpage" => TabPage(d),
            "rendertarget" => new UiPortrait(d),
            "scrollbar" => ScrollbarOf(d),
            "imagelistctrl" => new UiMessageList(d),
            _ => Wallpaper(d),
        };
        // The name is set before Setup, so children and handlers built there see the final name.
        if (own["name"] != null) c.Name = own["name"]; // fallback de busca e caminho legível
        if (own["stylename"] != null) c.SetMeta("ui_style", own["stylename"]); // como no Control do client
        Setup(c, d);
        return c;
    }

    /// <summary>Comum a todo nó: layout, cor, cursor e filhos. (estilo do próprio nó + o do estilo).</summary>
    private static void Setup(Control c, Def d)
    {
        Layout(c, d);
        // The node's own Window section wins over the one in its style.
        XNode window = d.Direct("Window") ?? d.Style?.C.Find(k => k.Tag == "Window");
        if (window?["vertexcolor"] is { } color)
        {
            // ARGB with components from 0 to 255. For example, "255 255 0 0" gives opaque red and
            // "128 0 0 0" gives half-transparent black.
            float[] rgba = Floats(color);
            if (rgba.Length == 4) // cor ARGB do JSON (valores 0-255)
                c.Modulate = new Color(rgba[1] / 255, rgba[2] / 255, rgba[3] / 255, rgba[0] / 255);
        }
        Sounds(c, d);
        if (window?["ignorehittest"] == "1") // imagem só de fundo: clique passa (senão, mixagem 3D engolia clique da HUD)
            c.MouseFilter = Control.MouseFilterEnum.Ignore;
        else if (c is not BaseButton) // caixas do estilo (ListBox e afins): o clique passa adiante
            c.MouseFilter = Control.MouseFilterEnum.Pass;
        // Estilo primeiro, nó por cima.
        List<XNode> subs = new();
        // Style children are added before the node's own, so later ones draw on top. A tooltip in
        // the node overrides one from the style.
        if (d.Style != null) subs.AddRange(d.Style.C.FindAll(k => k.Tag == "Control"));
        subs.AddRange(d.Own.C.FindAll(k => k.Tag == "Control"));
        foreach (var sub in subs)
            if (sub["name"] == "tooltip")
            {
                c.TooltipText = TooltipOf(sub, out var index);
                if (index != null) c.SetMeta("ui_tooltip", index); // Relabel reaplica ao trocar o idioma.
            }
            else
            {
                // Build recurses, so a whole subtree is built before the parent's Chain runs.
                c.AddChild(Build(sub), true);
            }

        // Chain: cada filho visível em pilha, a partir de startpos, avançando addpos + o tamanho do filho anterior, alinhados nos lados indicados.
        XNode chain = d.Direct("Container");
        if (chain != null && chain["usechain"] == "1")
        {
            Chain(c, chain);
            // Only children present at this point get the handler; children added later do not
            // re-run the chain when their visibility changes.
            foreach (var child in c.GetChildren())
                if (child is Control cc)
                    cc.VisibilityChanged += () => Chain(c, chain); // refaz a pilha quando um filho aparece ou some
        }
    }

    /// <summary>Reposiciona os filhos visíveis na pilha do Chain: ao visível anterior, a partir de startpos com addpos entre eles e os alinhamentos de cada ponta.</summary>
    private static void Chain(Control c, XNode chain)
    {
        float[] start = Floats(chain["startpos"]);
        float[] add = Floats(chain["addpos"]);
        var (fx, fy) = Align(chain["front_align"]);
        var (bx, by) = Align(chain["back_align"]);
        Vector2? prevPos = null, prevSize = null;
        foreach (var kid in c.GetChildren())
        {
            // Hidden children are skipped and take no room, so the visible ones close the gap.
            if (kid is not Control ch || !ch.Visible) continue;
            // Size comes from the offsets, not from Size, so a child stretched by its anchors
            // counts only its offset span.
            var size = new Vector2(ch.OffsetRight - ch.OffsetLeft, ch.OffsetBottom - ch.OffsetTop);
            // The next child starts at the previous one's front_align point, minus its own
            // back_align point, plus addpos. Example: front_align 6 (1, 0), back_align 0, startpos
            // "10 5", addpos "4 0", widths 50 and 30 put the children at (10, 5) and (64, 5).
            Vector2 pos = prevPos != null && prevSize != null
                ? prevPos.Value + new Vector2(fx * prevSize.Value.X, fy * prevSize.Value.Y) - new Vector2(bx * size.X, by * size.Y) + new Vector2(At(add, 0), At(add, 1))
                : new Vector2(At(start, 0), At(start, 1));
            ch.OffsetLeft = pos.X;
            ch.OffsetTop = pos.Y;
            ch.OffsetRight = pos.X + size.X;
            ch.OffsetBottom = pos.Y + size.Y;
            prevPos = pos;
            prevSize = size;
        }
    }

    /// <summary>TooltipText (e o índice da string, para a reaplicação ao trocar de idioma) de um nó <c>tooltip</c>:
    /// o primeiro <c>stringindex</c> com tradução entre os filhos dos seus nós <c>Control</c>.</summary>
    private static string TooltipOf(XNode tooltip, out string index)
    {
        // Only grandchildren under Control nodes are searched. A stringindex without a translation
        // is skipped in favour of a later one.
        foreach (var l in tooltip.C)
            if (l.Tag == "Control")
                foreach (var child in l.C)
                {
                    string ix = child["stringindex"];
                    if (ix != null && Text(ix) is { Length: > 0 } t)
                    {
                        index = ix;
                        return t; // a tradução vence o texto embutido do estilo
                    }
                }
        index = null;
        return "";
    }

    /// <summary>Posição e tamanho pela regra da wiki: origem no pivô, esticando para partes proporcionais.</summary>
    private static void Layout(Control c, Def d)
    {
        XNode own = d.Own;
        float x = F(own["x"]), y = F(own["y"]), w = F(own["width"]), h = F(own["height"]);
        var link = d.Direct("Link");
        XNode sa = d.Direct("SameSize");
        bool samePw = sa?["sameparentwidth"] == "1", samePh = sa?["sameparentheight"] == "1";
        float[] add = Floats(sa?["addsize"]);
        float[] pct = Floats(sa?["addpercentsize"]);
        // Without sameparentwidth, addpercentsize still adds a fraction of the parent. For
        // example, 0.5 with width 20 gives half the parent width plus 20 pixels.
        float k = (samePw ? 1 : 0) + At(pct, 0), m = (samePh ? 1 : 0) + At(pct, 1);
        float iw = samePw ? At(add, 0) : w, ih = samePh ? At(add, 1) : h;

        float px = 0, py = 0, my_x = 0, my_y = 0, relX = x, relY = y;
        if (link?["uselink"] == "1")
        {
            (px, py) = Align(link["parent_align"]);
            (my_x, my_y) = Align(link["my_align"]);
            float[] off = Floats(link["offset"]), offPct = Floats(link["offsetpercent"]);
            // With uselink, the Link offset replaces the node's own x and y.
            relX = At(off, 0); relY = At(off, 1);
            px += At(offPct, 0); py += At(offPct, 1);
        }
        // Anchors span k parent widths, starting at px minus my_x·k. Offsets span iw pixels,
        // starting at relX minus my_x·iw. Example: parent_align 8, my_align 8, no SameSize and
        // width 100 give anchors 1..1 and offsets −100..0, so the node is pinned to the parent's
        // bottom-right corner. With sameparentwidth and align 0, the anchors are 0..1 and the node
        // stretches the full width plus addsize.
        c.AnchorLeft = px - my_x * k;
        c.AnchorRight = px - my_x * k + k;
        c.AnchorTop = py - my_y * m;
        c.AnchorBottom = py - my_y * m + m;
        c.OffsetLeft = relX - my_x * iw;
        c.OffsetRight = relX - my_x * iw + iw;
        c.OffsetTop = relY - my_y * ih;
        c.OffsetBottom = relY - my_y * ih + ih;
    }

    /// <summary>Sons de UI do estilo, um por ação (<c>LClick</c>, <c>Show</c>, <c>Hide</c>) com o id do som.</summary>
    private static void Sounds(Control c, Def d)
    {
        // Marca o quadro em que o nó entrou na árvore (ver Settled).
        c.TreeEntered += () => Settled(c);
        foreach (var s in d.All("Sound"))
        {
            if (!int.TryParse(s["id"], out int id)) continue;
            switch (s["action"])
            {
                case "LClick":
                    if (c is not BaseButton b) continue;
                    b.Pressed += () => PlaySound(c, id);
                    c.SetMeta(ClickSoundMeta, true);
                    break;
                // Show checks visibility in the tree, so it stays silent while an ancestor is
                // hidden. Hide checks only the node's own Visible flag.
                case "Show": c.VisibilityChanged += () => { if (c.IsVisibleInTree() && Settled(c)) PlaySound(c, id); }; break;
                case "Hide":
                    c.VisibilityChanged += () => { if (!c.Visible && Settled(c)) PlaySound(c, id); };
                    break;
            }
        }
    }

    /// <summary>O nó tem que estar na árvore há mais de dez quadros, assim os sons disparados na montagem
    /// ficam de fora e só tocam os de quando o jogador chama.</summary>
    private static bool Settled(Control c)
    {
        if (!c.IsInsideTree()) return false;
        // The first frame is written once and never reset, so a node that leaves and re-enters the
        // tree does not get a second muted window.
        if (!c.HasMeta("ui_frame0")) c.SetMeta("ui_frame0", (long)Engine.GetProcessFrames());
        return (long)Engine.GetProcessFrames() - c.GetMeta("ui_frame0").AsInt64() > 10;
    }

    /// <summary>Toca um SND__ com espacialização 3D a partir do nó.</summary>
    public static void PlaySound3D(Node3D owner, int id)
    {
        _soundBank ??= GD.Load<GDScript>("res://sound_bank.gd");
        _soundBank.Call("play_3d", owner, _soundBank.Call("by_index", id), 0.5f, 0f);
    }

    /// <summary>Toca um wav de <c>GRF</c> no 3D (a voz do retrato).</summary>
    public static void PlaySoundPath3D(Node3D owner, string path, float volume = 1f)
    {
        _soundBank ??= GD.Load<GDScript>("res://sound_bank.gd");
        _soundBank.Call("play_path_3d", owner, path, volume);
    }

    /// <summary>Toca um wav de GRF pela janela (<see cref="CanvasLayer"/>) em que o nó está.</summary>
    public static void PlaySoundPath(Node owner, string path, float volume = 1f)
    {
        _soundBank ??= GD.Load<GDScript>("res://sound_bank.gd");
        Node host = owner;
        while (host.GetParent() is { } parent && host is not CanvasLayer)
            host = parent;
        _soundBank.Call("play_path_ui", host, path, volume);
    }

    /// <summary>Toca um SND__ no bus de UI, pela janela em que o nó está.</summary>
    internal static void PlaySound(Node owner, int id, float volume = .5f)
    {
        _soundBank ??= GD.Load<GDScript>("res://sound_bank.gd");
        Node host = owner;
        // The host is the nearest CanvasLayer ancestor, or the tree's top node if there is none.
        while (host.GetParent() is { } parent && host is not CanvasLayer) // sobe até a janela que contém o nó
            host = parent;
        // The command-line check runs once and is then cached for the session.
        _soundLog ??= System.Array.Exists(OS.GetCmdlineUserArgs(), a => a == "--sound-log");
        if (_soundLog.Value)
            GD.Print($"[som] id {id} de {owner.GetPath()}");
        _soundBank.Call("play_ui", host, _soundBank.Call("by_index", id), volume);
    }

    private static (float x, float y) Align(string t)
    {
        // Any code outside 0–8 is clamped, and text that is not a number reads as 0. The result is
        // (x, y) = (code / 3 · ½, code % 3 · ½). For example, 4 gives (½, ½), 5 gives (½, 1) and 7
        // gives (1, ½).
        int code = Math.Clamp((int)F(t), 0, 8); // código 0-8 da tabela de alinhamento do wiki
        return (code / 3 * .5f, code % 3 * .5f); // x e y como fração (0, ½ ou 1)
    }

    // A classe Wallpaper é só a textura
    private static Control Wallpaper(Def d)
    {
        Texture2D tex = Tex(d.Get("Wallpaper", "wallpaperfilename"));
        if (tex == null) return new Control();
        return new TextureRect
        {
            Texture = tex,
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, // forma vem do nó, não da textura
            StretchMode = d.Get("Wallpaper", "tile") == "1" ? TextureRect.StretchModeEnum.Tile : TextureRect.StretchModeEnum.Keep,
        };
    }

    private static Control NinePatch(Def d)
    {
        Texture2D tex = Tex(d.Get("WallpaperScale", "imagename"));
        if (tex == null) return new Control();
        float[] o = Floats(d.Get("WallpaperScale", "outrect")); // (x1,y1,x2,y2): a região inteira
        float[] i = Floats(d.Get("WallpaperScale", "inrect"));  // (x1,y1,x2,y2): a parte central que estica
        var np = new NinePatchRect { Texture = tex };
        if (o.Length == 4 && i.Length == 4)
        {
            // outrect and inrect are corner pairs. For example, "0 0 64 64" and "8 8 56 56" give a
            // 64×64 region with 8-pixel margins on every side. Without four values each, the whole
            // texture is used with no margins.
            np.RegionRect = new Rect2(o[0], o[1], o[2] - o[0], o[3] - o[1]);
            np.PatchMarginLeft = (int)(i[0] - o[0]);
            np.PatchMarginTop = (int)(i[1] - o[1]);
            np.PatchMarginRight = (int)(o[2] - i[2]);
            np.PatchMarginBottom = (int)(o[3] - i[3]);
        }
        return np;
    }

    private static Control ScrollbarOf(Def d)
    {
        var bar = new UiScrollbar(d);
        Control up = null, down = null;
        foreach (XNode n in new[] { d.Own, d.Style })
        {
            XNode node = n?.C.Find(k => k.Tag == "Scrollbar");
            if (node == null) continue;
            foreach (var sub in node.C.FindAll(k => k.Tag == "Control"))
            {
                Control child = Build(sub);
                bar.AddChild(child, true);
                if (sub["name"] == "up") up = child;
                else if (sub["name"] == "down") down = child;
            }
        }
        bar.AddButtons(up, down);
        return bar;
    }

    private static Control ButtonOf(Def d)
    {
        var b = new TextureButton
        {
            TextureNormal = Tex(d.Get("ImageButton", "imagename1")),
            TextureHover = Tex(d.Get("ImageButton", "imagename2")),
            TexturePressed = Tex(d.Get("ImageButton", "imagename3")),
            TextureDisabled = Tex(d.Get("ImageButton", "imagename4")),
            IgnoreTextureSize = true,
            StretchMode = TextureButton.StretchModeEnum.Scale,
            FocusMode = Control.FocusModeEnum.None, // sem o anel de foco padrão do Godot
        };
        if (d.All("FrameInfo").Count > 0) // AniIconButton: animação tocando por cima do corpo do botão,
            // secondperframe por frame.
        {
            if (Animation(d) is TextureRect t
                && t.Texture is AnimatedTexture a)
            {
                float delay = F(d.Get("AniIconButton", "secondperframe"));
                // The AniIconButton's secondperframe replaces the Animation delay, with 0.1 s as
                // the default.
                for (int i = 0; i < a.Frames; i++)
                    a.SetFrameDuration(i, delay > 0 ? delay : .1f);
                b.AddChild(new TextureRect
                {
                    Texture = a,
                    MouseFilter = Control.MouseFilterEnum.Ignore // o TextureButton continua recebendo o clique
                });
            }
        }

        // IconButton: iconimagename em cima do corpo
        if (Tex(d.Get("IconButton", "iconimagename")) is { } icon)
        {
            float[] pos = Floats(d.Get("IconButton", "iconpos"));
            b.AddChild(new TextureRect
            {
                Texture = icon,
                Position = new Vector2(At(pos, 0), At(pos, 1)),
                MouseFilter = Control.MouseFilterEnum.Ignore
            });
        }
        // TextButton traz o texto em "buttontext", ScaleTextButton no atributo "text"; a tradução pelo stringindex vence.
        string ix = d.Get("TextButton", "stringindex") ?? d.Get("ScaleTextButton", "stringindex");
        string s = Text(ix);
        // The translation wins; then buttontext, then text, then nothing, in which case no label
        // is added.
        string caption = s is { Length: > 0 } v ? v : d.Get("TextButton", "buttontext") ?? d.Get("ScaleTextButton", "text") ?? "";
        if (caption != "")
        {
            Label t = Mark(MakeLabel(d, caption, 4, Vector2.Zero), ix);
            b.AddChild(t, true);
            // Reduz a fonte até 9 para o texto caber na largura do botão; reajusta quando o botão muda de tamanho e no fim do primeiro frame.
            b.Resized += () => FitWidth(t, b.Size.X);
            // Deferred until after the first layout, because the button's Size is not final when
            // Ready runs.
            b.Ready += () => Callable.From(() => FitWidth(t, b.Size.X)).CallDeferred();
        }
        return b;
    }

    private static Control CheckOf(Def d)
    {
        string tag = d.Class.Equals("checkbox", StringComparison.OrdinalIgnoreCase) ? "CheckBox" : "RadioButton";
        var b = new TextureButton
        {
            ToggleMode = true,
            // Imagem desmarcada no estado normal, marcada no botão pressionado.
            TextureNormal = Tex(d.Get(tag, "uncheckimagename")),
            TexturePressed = Tex(d.Get(tag, "checkimagename")),
            FocusMode = Control.FocusModeEnum.None,
        };
        string ix = d.Get(tag, "desctextindex");
        string s = Text(ix);
        // The fallback desctext is read from the node only, not from its style.
        string desc = s is { Length: > 0 } v ? v : d.Own.C.Find(k => k.Tag == tag)?["desctext"] ?? "";
        if (tag == "RadioButton")
            b.SetMeta("radio_group", d.Get(tag, "groupid") ?? "0");
        if (desc != "")
        {
            float[] p = Floats(d.Get(tag, "desctextpos"));
            Label l = Mark(MakeLabel(d, desc, 1, new Vector2(At(p, 0), At(p, 1))), ix);
            l.ClipText = false; // descrição pode sair do painel (LoginMenuBase)
            b.AddChild(l, true);
        }
        return b;
    }

    // Reduz a fonte do label até o texto caber na largura (mínimo 9).
    internal static void FitWidth(Label l, float width)
    {
        // The style size is stored once, so later fits always start from it and not from a size
        // already reduced.
        if (!l.HasMeta("base_font_size")) // fonte do estilo, antes do reajuste
            l.SetMeta("base_font_size", l.GetThemeFontSize("font_size"));
        int size = l.GetMeta("base_font_size").AsInt32();
        var font = l.GetThemeFont("font");
        // The font shrinks one point at a time until the text fits the width minus 4 pixels, or
        // the size reaches 9. Text that still does not fit stays at 9.
        while (size > 9 && font.GetStringSize(l.Text, HorizontalAlignment.Left, -1f, size).X > width - 4)
            size--;
        l.AddThemeFontSizeOverride("font_size", size);
    }

    private static Control TextOf(Def d)
    {
        // A classe Text* leva o texto e o alinhamento no próprio nó (STATIC_TEXT_*).
        string ix = null;
        string t = null, al = null, off = null;
        foreach (var tag in new[] { "StaticText", "ScaleText", "ScaleTextMultiLine", "StaticTextMultilineNoScroll", "TextMultilineScroll" })
        {
            ix ??= d.Get(tag, "stringindex");
            t ??= d.Get(tag, "text");
            al ??= d.Get(tag, "aligntype");
            off ??= d.Get(tag, "textoffset");
        }
        string s = Text(ix);
        string text = s is { Length: > 0 } v1 ? v1 : t ?? "";
        Control c = new();
        float[] pos = Floats(off);
        Label label = Mark(MakeLabel(d, text, (int)F(al), new Vector2(At(pos, 0), At(pos, 1))), ix);
        if (d.Class.Contains("multiline", StringComparison.OrdinalIgnoreCase))
            label.AutowrapMode = TextServer.AutowrapMode.WordSmart; // quebra de linha por palavra
        c.AddChild(label, true);
        return c;
    }

    /// <summary>Label com o alinhamento (tabela do wiki) e a fonte do estilo (classe <c>Font</c> /
    /// <c>ScaleFont</c> com findname "<tipo><tamanho>", no tamanho de design, que as telas escalam
    /// junto com a tela). Comum a <see cref="TextOf"/> e aos botões com texto filho (como o
    /// login_tap no login__interface).</summary>
    internal static Label MakeLabel(Def d, string text, int align, Vector2 offset)
    {
        var (h, v) = Align(align.ToString()); // aligntype: 0 esq, 2 centro, 4 dir (linha de cima)
        var l = new Label
        {
            Name = "text",
            Text = text,
            MouseFilter = Control.MouseFilterEnum.Ignore, // clique no texto é do elemento de trás
            ClipText = false, // texto maior que o nó não é cortado
            HorizontalAlignment = h == 0 ? HorizontalAlignment.Left : h == 1 ? HorizontalAlignment.Right : HorizontalAlignment.Center,
            VerticalAlignment = v == 0 ? VerticalAlignment.Top : v == 1 ? VerticalAlignment.Bottom : VerticalAlignment.Center,
        };
        // Ocupa o nó inteiro, deslocado pelo offset.
        l.SetAnchorsPreset(Control.LayoutPreset.FullRect);
        // Both edges of each axis get the same offset, so the label keeps the node's size and is
        // only shifted.
        l.OffsetLeft = l.OffsetRight = offset.X;
        l.OffsetTop = l.OffsetBottom = offset.Y;
        ApplyFont(l, d);
        return l;
    }

    /// <summary>Aplica a fonte do estilo (classe <c>Font</c> / <c>ScaleFont</c>) em um <see cref="Label"/>.
    /// Reusado pelos controles de entrada.</summary>
    internal static void ApplyFont(Label l, Def d)
    {
        var fonts = d.All("ScaleFont");
        // ScaleFont wins over Font, and only Font entries with a findname count.
        XNode font = fonts.Count > 0 ? fonts[0] : d.All("Font").Find(f => f["findname"] != null);
        if (font == null) return;
        string name = font["findname"] ?? "";
        int i = name.Length; // tamanho embutido no findname, no tamanho de design da UI
        while (i > 0 && char.IsDigit(name[i - 1])) i--;
        // The trailing digits of findname give the size. For example, "dotum12" gives 12; a name
        // with no trailing digits also gives 12.
        int size = i < name.Length ? int.Parse(name.Substring(i)) : 12;
        l.AddThemeFontSizeOverride("font_size", size);
        bool argb = font.Tag == "ScaleFont"; // a ScaleFont guarda a cor em ARGB
        if (ColorOf(font["fontcolor"], argb) is { } fg)
            l.AddThemeColorOverride("font_color", fg);
        if (F(font["effecttype"]) > 0) // contorno do SetFontEffect
        {
            // The outline colour comes from effectcolor (ARGB) for ScaleFont and from fontcolor2
            // (RGB) for Font, and is black when unset.
            var outline = (ColorOf(argb ? font["effectcolor"] : font["fontcolor2"], argb)) ?? Colors.Black;
            l.AddThemeColorOverride("font_outline_color", outline);
            l.AddThemeConstantOverride("outline_size", 3);
        }
    }

    // Cor do estilo: "ARGB" na ScaleFont, as três primeiras componentes como RGB nos demais casos.
    private static Color? ColorOf(string s, bool argb)
    {
        float[] v = Floats(s);
        // ARGB only when there are exactly four values. For example, "255 0 0 255" is opaque blue.
        // With three or more RGB values, any extras are ignored and alpha is 1.
        if (argb && v.Length == 4) return new Color(v[1] / 255, v[2] / 255, v[3] / 255, v[0] / 255);
        if (v.Length >= 3) return new Color(v[0] / 255, v[1] / 255, v[2] / 255, 1);
        return null;
    }

    private static Control GageOf(Def d) => new UiGage
    {
        Background = Tex(d.Get("Wallpaper", "wallpaperfilename")),
        Start = Tex(d.Get("Gage", "gagestartimage")),
        Middle = Tex(d.Get("Gage", "gagemiddleimage")),
        End = Tex(d.Get("Gage", "gageendimage")),
    };

    private static Control SliderOf(Def d)
    {
        float[] off = Floats(d.Get("Slider", "indicatoroffset"));
        float[] size = Floats(d.Get("Slider", "indicatorsize"));
        return new UiSlider
        {
            Background = Tex(d.Get("Wallpaper", "wallpaperfilename")),
            Indicator = Tex(d.Get("Slider", "indicatorimagename")),
            IndicatorOffset = new Vector2(At(off, 0), At(off, 1)),
            IndicatorSize = new Vector2(At(size, 0), At(size, 1)),
            Range = F(d.Get("Slider", "indicatorrange")),
        };
    }

    private static Control EditOf(Def d)
    {
        var e = new LineEdit
        {
            Flat = true, ContextMenuEnabled = false,
            MaxLength = (int)F(d.Get("EditControl", "maxtext")),
        };
        // Mesma caixa vazia para normal, focus e read_only.
        StyleBoxEmpty box = new()
        {
            ContentMarginLeft = 2,
            ContentMarginTop = 0,
            ContentMarginBottom = 0,
        };
        foreach (var which in new[] { "normal", "focus", "read_only" })
            e.AddThemeStyleboxOverride(which, box);
        Label probe = new();
        ApplyFont(probe, d);
        // The probe only reads the style's font values. If ApplyFont found no font, the theme
        // defaults are copied.
        e.AddThemeFontSizeOverride("font_size", probe.GetThemeFontSize("font_size"));
        e.AddThemeColorOverride("font_color", probe.GetThemeColor("font_color"));
        // The probe never enters the tree, so it is freed here.
        probe.Free();
        return e;
    }

    private static Control MultiEditOf(Def d)
    {
        var e = new TextEdit { WrapMode = TextEdit.LineWrappingMode.Boundary, ContextMenuEnabled = false };
        StyleBoxEmpty box = new() { ContentMarginLeft = 2, ContentMarginTop = 2, };
        foreach (var which in new[] { "normal", "focus", "read_only" })
            e.AddThemeStyleboxOverride(which, box);
        Label probe = new();
        ApplyFont(probe, d);
        e.AddThemeFontSizeOverride("font_size", probe.GetThemeFontSize("font_size"));
        e.AddThemeColorOverride("font_color", probe.GetThemeColor("font_color"));
        probe.Free();
        return e;
    }

    private static Control ComboOf(Def d)
    {
        var b = new UiCombo
        {
            TextureNormal = Tex(d.Get("ImageButton", "imagename1")),
            TextureHover = Tex(d.Get("ImageButton", "imagename2")),
            TexturePressed = Tex(d.Get("ImageButton", "imagename3")),
            TextureDisabled = Tex(d.Get("ImageButton", "imagename4")),
            IgnoreTextureSize = true,
            StretchMode = TextureButton.StretchModeEnum.Scale,
            FocusMode = Control.FocusModeEnum.None,
        };
        // Label do item escolhido, centralizado na vertical.
        b.AddChild(MakeLabel(d, "", 1, new Vector2(6, 0)), true);
        // Only the base name is kept. For example, "data/list.txt" becomes "list", and a missing
        // value gives "comboboxlist".
        b.ListFile = System.IO.Path.GetFileNameWithoutExtension(d.Get("ComboBox", "listfilename") ?? "comboboxlist");
        float height = F(d.Get("ComboBox", "listheight"));
        // A missing or zero listheight gives 88.
        b.ListHeight = height > 0 ? height : 88;
        b.UseScrollbar = d.Get("ComboBox", "usescrollbar") == "1";
        return b;
    }

    private static Control TabPage(Def d)
    {
        var c = new Control();
        float[] click = Floats(d.Get("Tabpage", "clickpos"));
        // clickpos is x, y, width and height, and is used only when all four are present.
        if (click.Length == 4)
            c.SetMeta("tab_click", new Rect2(click[0], click[1], click[2], click[3])); // área de clique cheia (os .tga não cobrem o fundo)
        if (Tex(d.Get("Tabpage", "tabimage")) is { } img)
        {
            float[] pos = Floats(d.Get("Tabpage", "tabimagepos"));
            c.AddChild(new TextureRect
            {
                Texture = img,
                Position = new Vector2(At(pos, 0), At(pos, 1)),
                MouseFilter = Control.MouseFilterEnum.Ignore // o clique é do container da lista
            });
        }
        return c;
    }

    private static Control Animation(Def d)
    {
        var frames = d.All("FrameInfo").ConvertAll(f => Tex(f["filename"]));
        // Frames whose file is missing are dropped, so the frame count is the number of files
        // found.
        frames.RemoveAll(t => t == null);
        if (frames.Count == 0) return new Control(); // sem arquivos: nada para tocar
        var anim = new AnimatedTexture { Frames = frames.Count };
        float delay = F(d.Get("Animation", "secondperframe"));
        for (int i = 0; i < frames.Count; i++)
        {
            anim.SetFrameTexture(i, frames[i]);
            anim.SetFrameDuration(i, delay > 0 ? delay : .1f);
        }
        return new TextureRect
        {
            Texture = anim,
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.Scale, // tamanho do nó
        };
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same on any system locale. Anything that is not a
    /// number, including null, gives 0.
    /// </summary>
    internal static float F(string s) =>
        float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0f;

    /// <summary>
    /// Values are split on spaces, with repeats ignored. A bad token becomes 0, so "10 x 5" gives
    /// [10, 0, 5], and null gives an empty array.
    /// </summary>
    internal static float[] Floats(string s) =>
        s == null ? Array.Empty<float>() : Array.ConvertAll(s.Split(' ', StringSplitOptions.RemoveEmptyEntries), F);

    /// <summary>
    /// A missing position reads as 0, so short attribute lists act as if padded with zeros.
    /// </summary>
    internal static float At(float[] a, int i) => i < a.Length ? a[i] : 0f;
}
