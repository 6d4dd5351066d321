using System;
using Godot;
using RO2.Net;
using RO2.UI;
using Look = RO2.Net.Look;
using Pb = RO2.Net.Pb;

namespace RO2;

/// <summary>
/// Tela de login.
///
/// O painel de entrada, a lista de personagens da conta e o salão ao fundo, em
/// que cada vaga traz o personagem salvo. Parado na vaga escolhida, o
/// personagem acena; a classe, o nível e o mapa aparecem sobre ele.
/// </summary>
public partial class LoginScreen : Node
{
    // Uma vaga do salão: o personagem (nenhum na vaga vazia), os pontos dela no
    // espaço do pai do boneco (Z para cima), o anel no chão e a placa de texto.
    sealed class LodgeSlot
    {
        public CharacterRef Ref;
        public Node3D Node => Ref?.Node;
        public Vector3 Feet;            // a origem do personagem
        public Vector3 Ground;          // o chão sob ele, onde fica o anel
        public float Sole, Top;         // a sola e o alto da cabeça acima de `Feet`
        public float Glow;              // o brilho do anel, de 0 a 1
        public Sprite3D Ring;
        public Control Plate;
        public Label Title, Detail;
    }

    // Os testes do salão: a vaga a escolher e a vaga em que o mouse é posto (-1, nenhuma).
    [Export] public int AutoLodgePick = -1;
    [Export] public int AutoLodgeHover = -1;

    // Os painéis a essa distância da borda; o campo dos combos; o topo do logotipo.
    const float SideMargin = 24f, FieldWidth = 170f, LogoTop = 60f;
    const string LogoPath = "res://assets/ui/modern/logo.png";
    // O ouro do anel e do nome do escolhido; a cor dos nomes parados.
    static readonly Color LodgeGold = HudGold.Light, LodgeIdle = HudGold.Mid;
    // A distância entre as vagas, e a altura da caixa de clique da vaga vazia, em que
    // ainda não há personagem (o mesmo espaço de `Feet`).
    const float LodgeStep = 110f, TrampleAhead = 120f;

    readonly System.Collections.Generic.List<LodgeSlot> _lodge = new();
    HudButton[] _slots = Array.Empty<HudButton>();
    int _current = -1, _waving = -1, _hover = -1, _testHover = -1, _lastClickSlot = -1;
    ulong _lastClickMs;
    long _deleteArmed;
    Camera3D _camera;
    Control _startCenter, _info;
    Label _infoName, _infoJob, _infoLevel, _infoPlace;
    static ImageTexture _ring;

    // O salão está na tela enquanto tem vagas.
    bool LodgeShown => _lodge.Count > 0;

    void BuildPlate(LodgeSlot slot, int i)
    {
        // O nome, a classe e o nível em texto sobre cada personagem: outline preto
        // e a cor da vaga, o que basta para ler.
        var strip = new VBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore, Alignment = BoxContainer.AlignmentMode.End };
        strip.AddThemeConstantOverride("separation", 0);
        // Slots beyond the account's characters are empty slots.
        bool has = i < _chars.Length;
        slot.Title = LoginText(has ? _chars[i].Name : "+ " + Loc.T("New Character"), has ? 17 : 16);
        slot.Detail = LoginText(has ? $"CLv {_chars[i].Clv}  ·  {JobOf(_chars[i])}" : "", 13);
        foreach (var lb in new[] { slot.Title, slot.Detail })
        {
            lb.HorizontalAlignment = HorizontalAlignment.Center;
            lb.SizeFlagsHorizontal = Control.SizeFlags.ShrinkCenter;
            strip.AddChild(lb);
        }
        slot.Detail.Visible = has; // a vaga vazia é só "+ New Character"
        slot.Plate = strip;
        _ui.Root.AddChild(strip);
    }

    /// <summary>
    /// An empty job name shows as Novice.
    /// </summary>
    static string JobOf(Pb.CharacterSummary c) => Loc.T(c.Job != "" ? c.Job : "Novice");

    // O personagem na vaga faz o aceno (`CMN_Hi04`) e o botão do meio aparece.
    // Outro personagem, ou vaga vazia, desfaz os dois — e o que estava acenando
    // para de acenar.
    void LodgePicked(int i, bool wave)
    {
        if (!LodgeShown)
            return;
        bool chosen = i >= 0 && i < _chars.Length;
        if (_startCenter != null)
            _startCenter.Visible = chosen;
        // The index is checked against the current lodge size before use. The character that was
        // waving goes back to standing only if a different slot is picked.
        if (_waving >= 0 && _waving != i && _waving < _lodge.Count)
        {
            var back = _lodge[_waving].Ref;
            if (back != null)
                PlayStand(back, 0.25);
        }
        _waving = -1;
        UpdateCameraGoal();
        if (wave && chosen && _lodge[i].Ref is CharacterRef ref2)
        {
            // The exact animation name is preferred, with the first match of the `CMN_Hi0` prefix
            // as fallback. If either the wave or the stand is missing, nothing plays and `_waving`
            // stays -1.
            string hi = ref2.AnimNamed("NM_G_CMN_Hi04") is { Length: > 0 } named ? named : ref2.FindAnim("CMN_Hi0");
            string stand = ref2.AnimNamed("NM_G_CMN_Stand01");
            if (hi != "" && stand != "")
            {
                ref2.Player.Play(hi, 0.2);
                // The seek restarts the wave from the start even if it is already playing. The
                // queued stand follows it so the character does not freeze on the last frame.
                ref2.Player.Seek(0, true);
                ref2.Player.Queue(stand);
                _waving = i;
            }
        }
    }

    // Entrar no personagem da vaga escolhida.
    void EnterCurrent()
    {
        if (_current >= 0 && _current < _chars.Length)
            Enter(_chars[_current]);
    }

    // Os cliques e as teclas do salão: um clique em um personagem, seguido de um
    // segundo no mesmo, entra; um clique só troca a escolha, e na vaga vazia abre o
    // criador. ENTER entra no personagem escolhido e as setas trocam de vaga. Só
    // vale enquanto o salão está na tela.
    bool LodgeInput(InputEvent e)
    {
        if (!LodgeShown || _list == null)
            return false;
        int slot;
        switch (e)
        {
            case InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left } mb:
                slot = SlotAt(mb.Position);
                if (slot < 0)
                    return false;
                ulong now = Time.GetTicksMsec();
                // The engine's double-click flag or a second press on the same slot within 350 ms
                // both count. The first click leaves `_lastClickSlot` at -1, so it can never
                // match.
                bool dbl = mb.DoubleClick || (slot == _lastClickSlot && (now - _lastClickMs) < 350);
                _lastClickMs = now;
                _lastClickSlot = slot;
                if (slot >= _chars.Length)
                    OpenCreate();
                else if (dbl && slot == _current)
                    EnterCurrent();
                else if (slot != _current)
                    Pick(slot, wave: true);
                return true;
            // Echo is excluded so that holding ENTER does not enter repeatedly.
            case InputEventKey { Pressed: true, Echo: false, Keycode: Key.Enter or Key.KpEnter }:
                EnterCurrent();
                return true;
            case InputEventKey { Pressed: true, Keycode: Key.Right or Key.Left } k:
                if (_chars.Length == 0)
                    return false;
                int step = k.Keycode == Key.Right ? 1 : -1;
                // No wrap-around: the choice is clamped to the first and last character. With
                // nothing chosen, either arrow picks slot 0. Key echo is allowed here, so holding
                // an arrow keeps stepping.
                Pick(_current < 0 ? 0 : Math.Clamp(_current + step, 0, _chars.Length - 1), wave: true);
                return true;
            default:
                return false;
        }
    }

    // Sem vaga livre, avisa em vez de abrir a tela de criar personagem.
    void OpenCreate()
    {
        // The check covers both the list button and a click on an empty lodge slot.
        if (_chars.Length >= _max)
        {
            Say(Loc.T("No free character slot."));
            return;
        }
        ShowCreate();
    }

    // A vaga sob um ponto da tela: a caixa entre o chão (`Ground`) e a cabeça do
    // personagem, ou o alto da vaga vazia. Entre as que acertam, fica a de meio mais
    // perto do X do ponto.
    int SlotAt(Vector2 screen)
    {
        if (_camera == null || Preview.GetParent() is not Node3D anchor)
            return -1;
        var t = anchor.GlobalTransform;
        int i = -1;
        float best = float.MaxValue;
        for (int k = 0; k < _lodge.Count; k++)
        {
            var s = _lodge[k];
            var ground = t * s.Ground;
            // An empty slot has no figure, and its `Sole` stays 0, so its box reaches
            // `TrampleAhead` (120) units above the ground.
            var head = t * (s.Feet + new Vector3(0, 0, s.Node != null ? s.Top : s.Sole + TrampleAhead));
            // A point behind the camera cannot be projected meaningfully, so that slot is skipped.
            if (_camera.IsPositionBehind(ground))
                continue;
            var foot = _camera.UnprojectPosition(ground);
            var top = _camera.UnprojectPosition(head);
            float height = Mathf.Abs(foot.Y - top.Y);
            float width = Mathf.Max(height * 0.42f, 40f);
            // The box is 42% as wide as it is tall but never under 40 px, and runs from 15% of the
            // height above the head to 5% below the ground. A 200 px tall figure gives an 84 px
            // wide box from 30 px above the head to 10 px below the feet.
            var box = new Rect2(Mathf.Min(foot.X, top.X) - width / 2, top.Y - height * 0.15f, width, height * 1.2f);
            if (!box.HasPoint(screen))
                continue;
            // Boxes of neighbouring slots can overlap; the slot whose middle is nearest in X wins.
            float dist = Mathf.Abs(screen.X - (foot.X + top.X) / 2);
            if (dist < best)
            {
                best = dist;
                i = k;
            }
        }
        return i;
    }

    // A cada quadro: o ponteiro sobre as vagas, o brilho do anel de cada uma e as
    // placas de texto sobre os personagens.
    void LodgeProcess(double delta)
    {
        if (!LodgeShown || _camera == null)
            return;
        var anchor = Preview.GetParent() as Node3D;
        if (anchor == null)
            return;
        var t = anchor.GlobalTransform;
        // Screen coordinates are divided by the UI root scale to place plates in UI space; at
        // scale 2, screen X 800 becomes 400. A zero or negative scale falls back to 1 to avoid
        // dividing by zero.
        float d = _ui.Root.Scale.X > 0 ? _ui.Root.Scale.X : 1;
        // A forced test slot wins. Otherwise the slots are hit-tested only when no GUI control is
        // under the mouse, so the panels block hovering over the lodge.
        _hover = _testHover >= 0 ? _testHover
            : GetViewport().GuiGetHoveredControl() == null ? SlotAt(GetViewport().GetMousePosition()) : -1;
        GameCursor.Show(_hover >= 0 ? "button" : "standard");
        float pulse = (float)Time.GetTicksMsec() / 1000f;
        for (int i = 0; i < _lodge.Count; i++)
        {
            var slot = _lodge[i];
            bool picked = i == _current && slot.Node != null;
            bool hover = i == _hover;
            // Glow targets: chosen 1, hovered 0.6, empty slot 0.35, idle character 0. Only slots
            // with a figure can count as chosen.
            float target = picked ? 1f : hover ? 0.6f : slot.Node != null ? 0f : 0.35f;
            // At 4 per second, the glow goes from 0 to full in 0.25 s.
            slot.Glow = Mathf.MoveToward(slot.Glow, target, (float)delta * 4f);
            slot.Ring.Visible = slot.Glow > 0.01f;
            // The chosen and empty rings pulse: alpha is scaled between 0.6 and 1.0 with a period
            // of about 2.1 s.
            float beat = picked || slot.Node == null ? 0.8f + 0.2f * Mathf.Sin(pulse * 3f) : 1f;
            slot.Ring.Modulate = new Color(LodgeGold, slot.Glow * beat);
            // The plate sits 8 units above the head, or 60 above the sole of an empty slot.
            var top = t * (slot.Feet + new Vector3(0, 0, (slot.Node != null ? slot.Top : slot.Sole + 60) + 8));
            slot.Plate.Visible = !_camera.IsPositionBehind(top);
            if (!slot.Plate.Visible)
                continue;
            var at = _camera.UnprojectPosition(top) / d;
            // The size is reset first so `Size` fits the current text. The plate's bottom centre
            // is then put on the projected point.
            slot.Plate.ResetSize();
            slot.Plate.Position = at - new Vector2(slot.Plate.Size.X / 2, slot.Plate.Size.Y);
            var gold = picked ? LodgeGold : hover ? Colors.White : LodgeIdle;
            slot.Title.AddThemeColorOverride("font_color", gold);
            slot.Detail.AddThemeColorOverride("font_color", gold with { A = gold.A * 0.9f });
            slot.Plate.Modulate = new Color(1, 1, 1, picked || hover ? 1f : 0.85f);
        }
    }

    // A arma na mão do personagem: a mão esquerda para o tipo 3, a direita para os
    // outros.
    void AttachTo(Node3D node, int weapon)
    {
        // `weapon` is 1-based into `Weapons`; any other value passes an empty name. Type 3 goes to
        // the left-hand socket.
        string asset = weapon >= 1 && weapon <= Weapons.Length ? "Rag2Weapons.NM_U_WP_N_" + Weapons[weapon - 1].Item2 : "";
        // The returned Variant is not used and is disposed.
        node.Call("set_attachment", Loader, asset, weapon == 3 ? "WL_03" : "WR_01", "Weapon").Dispose();
        // A bainha (`Sheath`) do tipo 3, também na mão esquerda.
        node.Call("set_attachment", Loader, weapon == 3 ? "Rag2Weapons.NM_U_WP_SC_3000" : "", "WL_02", "Sheath").Dispose();
        GearView.ShowWeapon(new(node));
    }

    // Teste automático do salão: escolhe a vaga `AutoLodgePick`, acha o ponto na
    // tela no meio da vaga `AutoLodgeHover` e imprime o que o mouse acerta ali.
    void AutoTestLodge()
    {
        if (AutoLodgePick < 0 && AutoLodgeHover < 0)
            return;
        if (AutoLodgePick >= 0 && AutoLodgePick < _chars.Length)
            Pick(AutoLodgePick, wave: true);
        int hit = -1;
        if (AutoLodgeHover >= 0 && AutoLodgeHover < _lodge.Count && _camera != null)
        {
            var anchor = Preview.GetParent() as Node3D;
            if (anchor != null)
            {
                var slot = _lodge[AutoLodgeHover];
                // This aims at halfway between sole and head above `Feet`.
                var mid = anchor.GlobalTransform * (slot.Feet + new Vector3(0, 0, (slot.Sole + slot.Top) / 2));
                hit = SlotAt(_camera.UnprojectPosition(mid));
                _testHover = AutoLodgeHover;
            }
        }
        GD.Print($"[teste] salao: {_lodge.Count} vagas ({_chars.Length} personagens), escolhido {_current}, " +
            $"mouse no meio da vaga {AutoLodgeHover} acerta {hit}, botao do meio {_startCenter?.Visible}, " +
            $"classes {string.Join(", ", Array.ConvertAll(_chars, c => c.Name + "=" + JobOf(c)))}");
        // The cursor is read half a second later, after `LodgeProcess` has applied the hover.
        if (_testHover >= 0)
            GetTree().CreateTimer(0.5).Timeout += () => GD.Print(
                $"[teste] salao: ponteiro com o mouse na vaga {_testHover} = {GameCursor.Current}");
        // Both test values are reset so the test runs once. The deferred repeat scheduled by
        // `Pick` above then returns at once.
        AutoLodgePick = AutoLodgeHover = -1;
    }

    // A caixa dourada dos painéis de login, com o rótulo do painel no topo quando
    // há um.
    static PanelContainer LoginBox(float width, string title, out VBoxContainer rows)
    {
        var panel = new PanelContainer { CustomMinimumSize = new Vector2(width, 0) };
        panel.AddThemeStyleboxOverride("panel", HudBox.Gold(0.82f, 8, 2, 14, 1f, 0f));
        rows = new VBoxContainer();
        rows.AddThemeConstantOverride("separation", 10);
        panel.AddChild(rows);
        if (title != "")
        {
            var head = LoginText(title, 17);
            head.HorizontalAlignment = HorizontalAlignment.Center;
            head.AddThemeColorOverride("font_color", HudGold.Light);
            rows.AddChild(head);
        }
        return panel;
    }

    // Os painéis de login ficam à esquerda, a `SideMargin` da borda.
    void DockLeft(Control box, float width)
    {
        box.OffsetLeft = SideMargin;
        box.OffsetTop = SideMargin;
        box.OffsetRight = SideMargin + width;
        // Bottom equals top, so the box starts with no height and grows down to its minimum size.
        box.OffsetBottom = SideMargin;
        _ui.Root.AddChild(box);
    }

    // O rótulo dos painéis de login: texto branco com contorno preto.
    static Label LoginText(string text, int size)
    {
        var result = new Label { Text = text, MouseFilter = Control.MouseFilterEnum.Ignore, SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
        result.AddThemeFontSizeOverride("font_size", size);
        result.AddThemeColorOverride("font_color", Colors.White);
        result.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, 0.9f));
        result.AddThemeConstantOverride("outline_size", 4);
        return result;
    }

    static LineEdit LoginField(string placeholder)
    {
        var field = new LineEdit { PlaceholderText = placeholder, CustomMinimumSize = new Vector2(0, 36), ContextMenuEnabled = false, SizeFlagsHorizontal = Control.SizeFlags.ExpandFill };
        field.AddThemeFontSizeOverride("font_size", 15);
        field.AddThemeStyleboxOverride("normal", HudBox.Gold(0.6f, 5, 1, 8, 0.35f, 0f));
        field.AddThemeStyleboxOverride("focus", HudBox.Gold(0f, 5, 1, 8, 1f, 0f));
        return field;
    }

    // O botão dos painéis de login: a aba dourada e o rótulo; o principal é maior.
    static HudButton LoginButton(string text, bool main) => new()
    {
        Kind = HudButton.Shape.Tab,
        Text = text,
        Selected = main,
        FontSize = main ? 15 : 14,
        CustomMinimumSize = new Vector2(0, main ? 38 : 32),
        SizeFlagsHorizontal = Control.SizeFlags.ExpandFill,
    };

    // O rótulo do lado do campo, na linha dele.
    static HBoxContainer LoginRow(string title, Control field)
    {
        var row = new HBoxContainer();
        row.AddThemeConstantOverride("separation", 8);
        row.AddChild(LoginText(title, 14));
        row.AddChild(field);
        return row;
    }

    // Dois botões lado a lado.
    static HBoxContainer LoginPair(Control a, Control b)
    {
        var row = new HBoxContainer();
        row.AddThemeConstantOverride("separation", 10);
        row.AddChild(a);
        row.AddChild(b);
        return row;
    }

    // O combo dos painéis de login: o campo dourado, o texto e a seta por cima.
    static UiCombo LoginCombo()
    {
        var size = new Vector2(FieldWidth, 30);
        var root = new UiCombo { CustomMinimumSize = size, Size = size };
        var fill = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore };
        fill.AddThemeStyleboxOverride("panel", HudBox.Gold(0.6f, 5, 1, 8, 0.35f, 0f));
        fill.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);

        var label = new Label { Name = "text", MouseFilter = Control.MouseFilterEnum.Ignore, VerticalAlignment = VerticalAlignment.Center, ClipText = true };
        label.AddThemeFontSizeOverride("font_size", 14);
        label.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        label.OffsetLeft = 8;
        // The 20 px right margin leaves room for the chevron, which sits from 22 to 4 px from the
        // right edge.
        label.OffsetRight = -20;

        var chevron = new HudChevron
        {
            MouseFilter = Control.MouseFilterEnum.Ignore,
            AnchorLeft = 1, AnchorRight = 1, AnchorBottom = 1,
            OffsetLeft = -22, OffsetRight = -4,
        };
        root.AddChild(fill);
        root.AddChild(label);
        root.AddChild(chevron);
        return root;
    }

    // O seletor de cor de cada parte do visual: um campo dourado com a sua cor, e a
    // tabela de cores ao lado da janela. Cada troca redesenha o visual.
    UiColor LoginColor(int value, Action<int> set, Control window)
    {
        var combo = new UiColor
        {
            CustomMinimumSize = new Vector2(FieldWidth, 26),
            Palette = Look.Swatches,
            TableBeside = window,
        };
        combo.Select(value, false);
        combo.Changed += v =>
        {
            set(v);
            ShowLook(CurrentLook(), _weapon);
        };
        return combo;
    }

    // O logotipo no topo da tela, com 420 px de largura e a altura na proporção
    // da imagem.
    void ShowLogo()
    {
        var texture = GD.Load<Texture2D>(LogoPath);
        _logo = new TextureRect
        {
            Texture = texture,
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered,
            MouseFilter = Control.MouseFilterEnum.Ignore,
            AnchorLeft = 0.5f,
            AnchorRight = 0.5f,
            OffsetLeft = -210,
            OffsetRight = 210,
            OffsetTop = LogoTop,
            OffsetBottom = LogoTop + 420f * texture.GetHeight() / texture.GetWidth(),
        };
        _ui.Root.AddChild(_logo);
    }

    // A página de cadastro no servidor do login: por `https` se ele é remoto, pela
    // porta local 7790 se ele é local.
    string RegisterUrl()
    {
        // Only the host is used; the port parsed from the login address is discarded.
        var (host, _) = Tls.Split(LoginAddr, 7778);
        string path = "/register";
        return Tls.IsLocal(host) ? "http://127.0.0.1:7790" + path : "https://" + host + path;
    }

    // O painel de login no meio da tela: conta, senha, entrar, criar conta e sair.
    void ShowModernLogin()
    {
        var login = LoginBox(300, "", out var rows);
        // The panel is centred horizontally, its top 40 px below the screen centre, and it grows
        // downward from there.
        login.AnchorTop = login.AnchorBottom = 0.5f;
        login.AnchorRight = login.AnchorLeft = 0.5f;
        login.OffsetLeft = -150;
        login.OffsetRight = 150;
        login.OffsetTop = 40;
        login.OffsetBottom = 40;
        login.GrowVertical = Control.GrowDirection.End;

        var account = LoginField(RoUi.Text("1"));
        var password = LoginField(RoUi.Text("2"));
        password.Secret = true;
        password.MaxLength = 64;
        _passwordBox = password;
        rows.AddChild(account);
        rows.AddChild(password);

        var enter = LoginButton(Loc.T("Log In"), true);
        enter.Pressed += () => Login(account.Text, password.Text, false);
        rows.AddChild(enter);

        var create = LoginButton(Loc.T("Create Account"), false);
        create.Pressed += () => OS.ShellOpen(RegisterUrl());
        var quit = LoginButton(Loc.T("Exit"), false);
        quit.Pressed += () => GetTree().Quit(0);
        rows.AddChild(LoginPair(create, quit));

        account.TextSubmitted += _ => password.GrabFocus();
        password.TextSubmitted += _ => Login(account.Text, password.Text, false);
        _ui.Root.AddChild(login);
        _loginModern = login;
        // Focus is deferred so it is grabbed after the panel has been added this frame.
        account.CallDeferred(Control.MethodName.GrabFocus);
    }

    // A lista de personagens da conta à esquerda, sobre o salão: um botão por vaga,
    // os dados do escolhido, criar, apagar (com um segundo clique de confirmação) e
    // voltar ao login.
    void ShowList(int select)
    {
        CloseAll();
        RequestScene(LobbyLodge);
        var box = LoginBox(300, RoUi.Text("201"), out var rows);
        // There is at least one button per character, even when the account has more characters
        // than `_max`.
        _slots = new HudButton[Math.Max(_max, _chars.Length)];
        for (int i = 0; i < _slots.Length; i++)
        {
            // The loop variable is copied so that each handler keeps its own index.
            int at = i;
            var button = _slots[i] = LoginButton(i < _chars.Length ? _chars[i].Name : Loc.T("(Empty)"), false);
            button.CustomMinimumSize = new Vector2(0, 36);
            button.Pressed += () => Pick(at, true);
            button.DoublePressed += () =>
            {
                if (at < _chars.Length)
                    Enter(_chars[at]);
            };
            rows.AddChild(button);
        }

        var info = new VBoxContainer();
        info.AddThemeConstantOverride("separation", 2);
        info.AddChild(_infoName = LoginText("", 17));
        info.AddChild(_infoJob = LoginText("", 14));
        info.AddChild(_infoLevel = LoginText("", 14));
        info.AddChild(_infoPlace = LoginText("", 14));
        _infoName.AddThemeColorOverride("font_color", HudGold.Light);
        _info = info;
        rows.AddChild(info);

        var create = LoginButton(RoUi.Text("203"), false);
        create.Pressed += OpenCreate;
        var delete = LoginButton(RoUi.Text("204"), false);
        delete.Pressed += () =>
        {
            if (_current < 0 || _current >= _chars.Length)
                return;
            var c = _chars[_current];
            // The first press arms deletion for this character's Id and only warns; the second
            // press on the same character sends the request. `Pick` resets the arm, so changing
            // the choice disarms it.
            if (_deleteArmed != c.Id)
            {
                _deleteArmed = c.Id;
                Say(Loc.F("Click Delete again to delete {0} forever.", c.Name));
                return;
            }
            _deleteArmed = 0;
            _client?.Send(new Pb.LoginClientMsg { DeleteCharacter = new Pb.DeleteCharacter { Id = c.Id } });
        };
        rows.AddChild(LoginPair(create, delete));

        var back = LoginButton(RoUi.Text("206"), false);
        back.Pressed += () =>
        {
            // Going back drops the connection before the login panel is shown again.
            _client?.QueueFree();
            _client = null;
            Say("");
            ShowLogin();
        };
        rows.AddChild(back);

        DockLeft(box, 300);
        _list = box;
        // `select` is capped at the last button.
        Pick(Math.Min(select, _slots.Length - 1));
        // The lodge is built after the first `Pick`, and `TryBuildLodge` picks again once the
        // slots exist.
        TryBuildLodge();
    }

    // Escolhe a vaga `i`: marca o botão dela, acena no salão e mostra os dados e o
    // visual do personagem.
    void Pick(int i, bool wave = false)
    {
        _deleteArmed = 0;
        _current = i;
        for (int k = 0; k < _slots.Length; k++)
        {
            _slots[k].Selected = k == i;
            _slots[k].QueueRedraw();
        }
        bool has = i >= 0 && i < _chars.Length;
        // In the lodge the character stands in its slot, so the separate preview is shown only
        // without the lodge.
        SetPreviewVisible(has && !LodgeShown);
        LodgePicked(i, wave);
        AutoTestLobby();
        _info.Visible = has;
        if (!has)
            return;
        var c = _chars[i];
        _infoName.Text = c.Name;
        _infoJob.Text = (c.Look?.Race == Look.Ellr ? "Ellr" : "Norman") + " - " + JobOf(c);
        _infoLevel.Text = $"CLv {c.Clv}   JLv {c.Jlv}";
        _infoPlace.Text = c.Map == "" ? "" : Loc.T(PlayMode.MapTitle(c.Map));
        ShowLook(c.Look, c.Weapon);
    }

    // A cada quadro: o salão e a câmera indo para o seu alvo.
    public override void _Process(double delta)
    {
        LodgeProcess(delta);
        // Exponential smoothing keeps the camera's approach independent of frame rate. When
        // `CameraSpeed * delta` is 0.1, the camera moves about 9.5% of the remaining way.
        MoveCamera(1f - Mathf.Exp(-CameraSpeed * (float)delta));
    }

    // Os cliques e as teclas que a interface não pegou vão para o salão.
    public override void _UnhandledInput(InputEvent e)
    {
        if (LodgeInput(e))
            GetViewport().SetInputAsHandled();
    }

    // Monta o salão atrás da lista: uma vaga por personagem da conta, vestido com o
    // visual e a arma dele e parado, e as vazias até `_max`, lado a lado no chão do
    // boneco e virados como ele. Cada vaga tem o anel e a placa; o botão do meio
    // entra no escolhido. Sem o carregador ou sem o boneco num Node3D não há salão:
    // fica a lista, com o boneco.
    void TryBuildLodge()
    {
        ClearLodge();
        // Without a loader, or with the preview outside a Node3D, the lodge stays empty and
        // `LodgeShown` stays false.
        if (Loader == null || Preview.GetParent() is not Node3D anchor)
            return;
        var self = new CharacterRef(Preview);
        var front = Preview.Basis.X;
        // Turning the front 90 degrees in the XY plane gives the sideways axis; Z is zeroed so the
        // row stays level with Z up.
        var side = new Vector3(-front.Y, front.X, 0).Normalized();
        var floor = Preview.Position + new Vector3(0, 0, self.FootHeight);
        int count = _slots.Length;
        for (int i = 0; i < count; i++)
        {
            // The row is centred on the preview's floor. With 5 slots the offsets are -2 to 2
            // steps, that is -220 to 220 units along `side`.
            var slot = new LodgeSlot { Ground = floor + side * (i - (count - 1) / 2f) * LodgeStep };
            if (i < _chars.Length)
            {
                var c = CharacterRef.CreatePlayer(Loader);
                anchor.AddChild(c.Node);
                if (_chars[i].Look != null)
                    c.ApplyLook(Loader, NetConnection.LookOf(_chars[i].Look));
                // Each character is placed on its slot's ground point and turned the same way as
                // the preview.
                c.Place(slot.Ground, self.Yaw);
                AttachTo(c.Node, _chars[i].Weapon);
                PlayStand(c, 0);
                slot.Ref = c;
                slot.Sole = c.FootHeight;
                slot.Top = c.HeadHeight;
            }
            // `Feet` lies `Sole` below the ground. For an empty slot `Sole` is 0, so `Feet` equals
            // `Ground`.
            slot.Feet = slot.Ground - new Vector3(0, 0, slot.Sole);
            slot.Ring = new Sprite3D
            {
                Texture = LodgeRing(),
                Axis = Vector3.Axis.Z,
                PixelSize = LodgeStep * 0.8f / LodgeRing().GetWidth(),
                Position = slot.Ground + new Vector3(0, 0, 1),
                Visible = false,
            };
            anchor.AddChild(slot.Ring);
            BuildPlate(slot, i);
            _lodge.Add(slot);
        }

        var start = LoginButton(Loc.T("Start"), true);
        start.AnchorLeft = start.AnchorRight = 0.5f;
        start.AnchorTop = start.AnchorBottom = 1;
        start.OffsetLeft = -90;
        start.OffsetRight = 90;
        start.OffsetTop = -124;
        start.OffsetBottom = -86;
        start.Visible = false;
        start.Pressed += EnterCurrent;
        _ui.Root.AddChild(start);
        _startCenter = start;
        Pick(_current);     // de novo, agora no salão
    }

    // O anel das vagas: uma faixa branca de borda macia, que `Modulate` pinta.
    static ImageTexture LodgeRing()
    {
        // The ring texture is built once and shared by every slot.
        if (_ring != null)
            return _ring;
        const int s = 128;
        var img = Image.CreateEmpty(s, s, false, Image.Format.Rgba8);
        for (int y = 0; y < s; y++)
            for (int x = 0; x < s; x++)
            {
                float dx = x + 0.5f - s / 2f, dy = y + 0.5f - s / 2f;
                float r = Mathf.Sqrt(dx * dx + dy * dy) / (s / 2f);
                // Alpha peaks at 0.85 of the half-size radius and fades to 0 at 0.75 and 0.95. A
                // pixel at radius 0.80 gets alpha 0.5. The +0.5 samples pixel centres.
                float a = 1f - Mathf.Clamp(Mathf.Abs(r - 0.85f) / 0.1f, 0f, 1f);
                img.SetPixel(x, y, new Color(1, 1, 1, a));
            }
        // Mipmaps keep the thin ring from shimmering when it is drawn small.
        img.GenerateMipmaps();
        return _ring = ImageTexture.CreateFromImage(img);
    }

    // Volta o personagem para o parado (`CMN_Stand01`), misturando por `blend` segundos.
    static void PlayStand(CharacterRef c, double blend)
    {
        // The exact stand name is preferred, then the first match of the `CMN_Stand0` prefix. If
        // neither is found, the current animation is left playing.
        string stand = c.AnimNamed("NM_G_CMN_Stand01") is { Length: > 0 } named ? named : c.FindAnim("CMN_Stand0");
        if (stand != "")
            c.Player.Play(stand, blend);
    }

    // O teste do salão roda depois deste quadro, com a lista e o salão montados; ele
    // mesmo escolhe uma vaga, por isso não roda dentro de `Pick`.
    void AutoTestLobby()
    {
        if (AutoLodgePick >= 0 || AutoLodgeHover >= 0)
            Callable.From(AutoTestLodge).CallDeferred();
    }
}
