using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

/// <summary>
/// The scripted checks of PlayMode, kept out of the way in another partial class.
/// </summary>
public partial class PlayMode
{
    // Scripted checks: each one logs what it sees, and most of them save screenshots.

    /// <summary>Kills the character with the !die command and logs the death box and its parts. Then it revives at the camp point, or at home when --home is given or the camp is off.</summary>
    public async void TestDie()
    {
        // The feet position before death is kept so the revive distance can be logged.
        var before = _me.FeetPos;
        _server.Send(new ChatIntent("!die", 0, ""));
        // Polls up to 50 × 0.1 s = 5 s for the death box, and goes on even if it never shows.
        for (var i = 0; i < 50 && !_deathBox.Visible; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        var camp = _deathBox.Get<BaseButton>("button_camp");
        // Whether the camp can be used is read from the button's Disabled state.
        GD.Print($"[teste] morte: morto {_dead}, janela {_deathBox.Visible}, posto {(camp is { Disabled: false } ? "disponivel" : "desligado")}");
        foreach (var name in new[] { "titlebar", "windowbg", "bottombar", "button_home", "button_camp" })
        {
            if (_deathBox.Get<Control>(name) is { } part) GD.Print($"[teste] morte: {name} {part.GetGlobalRect()}");
        }
        GD.Print($"[teste] morte: janela {_deathBox.GetGlobalRect()}");
        // Waits 2 s before the picture so the box is fully drawn.
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        // --snap keeps a screenshot of the open box.
        var snap = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap="));
        // Everything after "--snap=" is the file path.
        if (snap != null) GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
        // 0 revives at home and 1 at camp. Home is chosen when --home is given or the camp button
        // is missing or disabled.
        ChooseRevive(OS.GetCmdlineUserArgs().Contains("--home") || camp is not { Disabled: false } ? 0 : 1);
        // Waits up to 5 s for the revive before logging.
        for (var i = 0; i < 50 && _dead; i++) await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] morte: renasceu {!_dead} em {_me.FeetPos} (morreu em {before}, {(_me.FeetPos - before).Length():0} de distancia)");
    }

    /// <summary>Opens the inventory and the status window and logs the Zeny. --snap saves a picture.</summary>
    public async void TestMoney()
    {
        // Timers made with processAlways keep counting while the scene tree is paused.
        await ToSignal(GetTree().CreateTimer(2.0, processAlways: true), SceneTreeTimer.SignalName.Timeout);
        OpenInventory();
        _status.Visible = true;    // open it the way a player does
        await ToSignal(GetTree().CreateTimer(1.0, processAlways: true), SceneTreeTimer.SignalName.Timeout);
        // If there are no stats yet, the Zeny prints empty.
        GD.Print($"[teste] moeda: Zeny {World.OwnStats?.Zeny}");
        var snap = OS.GetCmdlineUserArgs().FirstOrDefault(a => a.StartsWith("--snap="));
        if (snap != null) GetViewport().GetTexture().GetImage().SavePng(snap["--snap=".Length..]);
    }

    /// <summary>Steps the camera through near, far, top and bottom, logging where it ends up and saving a picture of each. Then it checks that the wheel zoom glides.</summary>
    public async void TestCamera(string shot)
    {
        // Each step is a name, a distance and a pitch. ClampDistance and ClampPitch decide what 99
        // and ±9 become, and the log shows the result.
        var steps = new[] { ("perto", 0f, 0.05f), ("longe", 99f, -0.2f), ("cima", 99f, -9f), ("baixo", 99f, 9f) };
        foreach (var (name, dist, pitch) in steps)
        {
            // Both the current and the goal distance are set.
            _distance = _distanceGoal = ClampDistance(dist);
            _orbitPitch = ClampPitch(pitch);
            // Wait for the camera to reach the value, since the dolly glides.
            for (var i = 0; i < 40; i++) await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            // The feet are moved into global space to measure the camera's height above them.
            var head = MapRoot.GlobalTransform * _me.FeetPos;
            GD.Print($"[teste] camera {name}: distancia {_distance:0.0} m, inclinacao {Mathf.RadToDeg(_orbitPitch):0} graus, " +
                $"camera {Camera.GlobalPosition.Y - head.Y:0.00} m acima do pe, a {Camera.GlobalPosition.DistanceTo(head):0.0} m dele");
            // The step name goes into the file name: shot.png → shot_perto.png.
            var path = shot.Replace(".png", $"_{name}.png");
            GetViewport().GetTexture().GetImage().SavePng(path);
        }
        // The wheel goes one step at a time, not to an extreme
        _orbitPitch = -0.3f; _distance = _distanceGoal = 6f;
        // A single wheel step from 6 m. Sampling every 5th of 30 frames gives six values that show
        // the glide toward the goal.
        _distanceGoal = ClampDistance(_distanceGoal / ZoomStep());
        var track = new List<string>();
        for (var i = 0; i < 30; i++)
        {
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            if (i % 5 == 0) track.Add(_distance.ToString("0.00"));
        }
        GD.Print($"[teste] camera zoom suave: 6,00 -> {_distanceGoal:0.00}: {string.Join(" ", track)} ... {_distance:0.00}");
    }

    /// <summary>Sets the wear of every worn item to full, 45 % or broken over three rotating rounds. Each round logs which parts the durability alarm shows and saves a picture.</summary>
    public async void TestDurability(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        // Only worn items whose info has a positive MaxDur.
        var worn = World.Equipment.Values.Where(e => World.ItemInfo.TryGetValue(e.Item1, out var i) && i.Item3.MaxDur > 0).ToList();
        var pct = new[] { 1f, 0.45f, 0f };
        for (var round = 0; round < 3; round++)
        {
            for (var i = 0; i < worn.Count; i++)
            {
                // Item i gets pct[(i + round) % 3], so each item goes through all three levels.
                // Item 0: full, 45 %, broken; item 1: 45 %, broken, full.
                var p = pct[(i + round) % 3];
                // The int cast truncates: MaxDur 33 × 0.45 = 14.85 → 14.
                World.Wear[worn[i].Item1] = (int)(World.ItemInfo[worn[i].Item1].Item3.MaxDur * p);
                GD.Print($"[teste] durabilidade r{round}: {worn[i].Item2} = {p * 100:0}%");
            }
            RefreshDurabilityAlarm();
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            // Only the parts whose warning icon is visible are listed.
            var drawn = WarnParts.Where(w => _durAlarm?.Get<Control>("icon_warning_" + w.Item1) is { } i && i.Visible).Select(w => w.Item1);
            GD.Print($"[teste] durabilidade r{round}: figura visivel = {_durAlarm?.Visible}, partes = [{string.Join(", ", drawn)}]");
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_r{round}.png"));
        }
    }

    // Commands are typed into the chat one after another. #camp and #home pick a revive point, and
    // #wait=<seconds> pauses. One picture is saved at the end.
    public async void TestCommands(string shot, string cmds)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        // Commands are split on '|', and empty pieces are dropped.
        foreach (var c in cmds.Split('|', StringSplitOptions.RemoveEmptyEntries))
        {
            // #camp picks 1 and #home picks 0, the same codes TestDie passes.
            if (c is "#camp" or "#home") { ChooseRevive(c == "#camp" ? 1 : 0); await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout); continue; }
            // The invariant culture reads "0.5" the same in every locale. A #wait that doesn't
            // parse falls through and is sent as chat text.
            if (c.StartsWith("#wait=") && double.TryParse(c[6..], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var wait)) { await ToSignal(GetTree().CreateTimer(wait), SceneTreeTimer.SignalName.Timeout); continue; }
            // The text is set and the submit signal is raised by hand, as if Enter were pressed.
            _chatInput.Text = c;
            _chatInput.EmitSignal(LineEdit.SignalName.TextSubmitted, c);
            await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        }
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_cmds.png"));
    }

    /// <summary>Clicks the upper half of the hotbar page switch twice and then the lower half once. After each click it logs the control under the mouse and the current page.</summary>
    public async void TestHotbarPage(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        // The rect is read once, so all three clicks go to fixed points.
        var r = _mhPage.GetGlobalRect();
        // The upper half twice, then the lower half.
        foreach (var (tag, at) in new[] { ("cima", r.Position + new Vector2(r.Size.X / 2, r.Size.Y * .25f)), ("cima2", r.Position + new Vector2(r.Size.X / 2, r.Size.Y * .25f)), ("baixo", r.Position + new Vector2(r.Size.X / 2, r.Size.Y * .8f)) })
        {
            GetViewport().WarpMouse(at); await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            // The hovered control is read before the click, after the warp has settled.
            var hovered = GetViewport().GuiGetHoveredControl();
            // A press followed by a release makes one full click.
            foreach (var down in new[] { true, false })
            {
                var ev = new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = down, Position = at, GlobalPosition = at };
                Input.ParseInputEvent(ev);
            }
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
            // The page is printed 1-based.
            GD.Print($"[teste] pagina: clique {tag} em {at} -> controle sob o mouse {hovered?.Name} ({hovered?.GetType().Name}), pagina agora {_quickPage + 1}");
        }
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_pagina.png"));
    }

    /// <summary>Waits for the HUD to settle, then hovers both experience bars and a point off them. Each time it logs the control under the mouse and saves a picture.</summary>
    public async void TestXpHover(string shot)
    {
        await ToSignal(GetTree().CreateTimer(10), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_parado.png"));
        // Maps the bar's local rects to viewport positions.
        var xf = GetViewport().GetFinalTransform() * _mhXp.GetGlobalTransformWithCanvas();
        // The "fora" rect lies far off screen, so no bar is hovered.
        foreach (var (tag, rect) in new[] { ("cxp", _mhXp.CxpRect), ("jxp", _mhXp.JxpRect), ("fora", new Rect2(-400, -400, 10, 10)) })
        {
            var at = xf * rect.GetCenter();
            var vp = GetViewport();
            var motion = new InputEventMouseMotion { Position = at, GlobalPosition = at };
            // The motion goes to the viewport so hover is worked out again at that point.
            vp.PushInput(motion);
            await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] xp: mouse na {tag} em {at}, sob o mouse {GetViewport().GuiGetHoveredControl()?.GetType().Name}");
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{tag}.png"));
        }
    }

    /// <summary>Sends a long `!broadcast` through the chat bar and saves pictures before and after it.</summary>
    public async void TestBroadcast(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_entrada.png"));
        _chatInput.Text = "!broadcast O servidor vai reiniciar em 5 minutos. Salvem seus itens!";
        _chatInput.EmitSignal(LineEdit.SignalName.TextSubmitted, _chatInput.Text);
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_aviso.png"));
    }

    /// <summary>The chat window and its channels, with system messages in their own color.</summary>
    public async void TestChatPanel(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        SystemMessage("Bem-vindo ao The Gate of the World!", SysColor, false);
        OnChat(0, "Player01", "Alguém para grupo na floresta?", 0);
        OnChat(0, "Player02", "Eu vou!", 3);
        OnChat(0, "Player03", "Compro Cristal Azul", 2);
        OnWhisper("Player05", "", "Oi, tudo bem?");
        SystemMessage("Você ganhou 120 de EXP.", SysColor, false);
        OnChat(0, "Player04", "Onde fica a cidade norte?", 0);
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_geral.png"));
        // Switches the chat to another mode and back.
        SetChatMode(2);
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_canal.png"));
        SetChatMode(0);
        // Focus on the input shows the typing state in the last picture.
        _chatInput.GrabFocus();
        await ToSignal(GetTree().CreateTimer(0.4), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_digitando.png"));
        _chatInput.ReleaseFocus();
    }

    /// <summary>Measures the chat window and its input line against the screen while the chat holds the keyboard, then saves a picture.</summary>
    public async void TestChatCorner(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f, processAlways: true), SceneTreeTimer.SignalName.Timeout);
        _chatInput.GrabFocus();
        _chatInput.Text = "teste do canto";
        await ToSignal(GetTree().CreateTimer(0.8, processAlways: true), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] chat: janela {_chatWin.GetGlobalRect()}, linha {_chatInput.GetGlobalRect()}, tela {_uiLayer.Root.Size}");
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_chat.png"));
        // The text and focus are cleared so later steps start with an empty, unfocused chat.
        _chatInput.Text = "";
        _chatInput.ReleaseFocus();
    }

    // Hovers the icon drawer's tab for two rounds, toggling the drawer between rounds, and logs the
    // tab's state each time.
    public async void TestHudTabs(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        for (var round = 0; round < 2; round++)
        {
            GetViewport().WarpMouse(_mhIconsTab.GetGlobalRect().GetCenter());
            // Holds the mouse on the tab for 1.6 s before logging.
            await ToSignal(GetTree().CreateTimer(1.6), SceneTreeTimer.SignalName.Timeout);
            GD.Print($"[teste] abas: icones abertos = {_mhIconsOpen}, seta para a esquerda = {_mhIconsTab.Left}, dica = {_mhIconsTab.TooltipText}");
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{round}.png"));
            // The mouse steps off the tab before the next round.
            _mhIconsOpen = !_mhIconsOpen;
            LayoutModernHud();
            // (10, 400) is a point off the tab.
            GetViewport().WarpMouse(new Vector2(10, 400));
            await ToSignal(GetTree().CreateTimer(0.4), SceneTreeTimer.SignalName.Timeout);
        }
    }

    /// <summary>Flips the HUD style in the options and cancels, twice over. A picture is saved after every step.</summary>
    public async void TestHudStyle(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.5f), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_1_inicio.png"));
        // Round trip, to show both styles.
        for (var round = 0; round < 2; round++)
        {
            // Pictures are numbered after _1_inicio: round 0 saves 2 and 3, round 1 saves 4 and 5.
            OpenOptions(_optGame);
            // Flips whatever the button shows at the time, so round 1 starts from the state left
            // after the cancel.
            if (_optGame.Get<BaseButton>("hud_modern") is { } modern) modern.ButtonPressed = !modern.ButtonPressed;
            await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{2 + round * 2}_trocada.png"));
            CancelOptions(_optGame);
            await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{3 + round * 2}_cancelada.png"));
        }
    }

    // The menu bar toggle: hides the bar, then brings it back, logging where it sits each time.
    public async void TestHud(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] hud: barra presa = {_menuPinned}, barra y = {_menuBar.OffsetTop:0}, janela do personagem em {_infoMe.Position}, arrastavel = {_infoMe.Draggable}");
        // Toggled twice, so the bar ends as it started.
        ToggleMenuBar();
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] hud: botao vermelho -> barra presa = {_menuPinned}, barra y = {_menuBar.OffsetTop:0}");
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_escondida.png"));
        ToggleMenuBar();
        await ToSignal(GetTree().CreateTimer(0.6), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] hud: de novo -> barra presa = {_menuPinned}, barra y = {_menuBar.OffsetTop:0}");
    }

    // The in-game clock and weather. It logs the server's clock and checks that game minutes pass, then
    // shows the bar clock at several hours. After that it asks the server for rain, a storm and fine
    // weather in turn.
    public async void TestClock(string shot)
    {
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        // % 1440 keeps the time of day and / 60 turns it into hours. Example: 2010 min → 570 →
        // 9.50h.
        GD.Print($"[teste] relogio: servidor {(World.Clock is { } rc ? $"{rc.GameMinutes % 1440 / 60d:0.00}h, {rc.MinuteSeconds} s por minuto, clima {rc.Weather}" : "sem hora")}");
        var before = GameMinutes;
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] relogio: 2 s reais = {GameMinutes - before:0.0} minutos do jogo");
        // Low camera looking up at the sky, with the clock held, for two pictures of the clouds.
        _orbitPitch = 0.35f; _distance = _distanceGoal = 5f;
        // Holds the clock at noon for the cloud pictures. NaN at the end releases it.
        ClockHourOverride = 12f;
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_nuvens_a.png"));
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_nuvens_b.png"));
        // The bar clock at several hours of the day.
        foreach (var hour in new[] { 5.5f, 12f, 17.5f, 19.5f, 21f, 22.5f })
        {
            ClockHourOverride = hour;
            await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
            // The bar is refreshed before its label is read.
            UpdateClockBar();
            // The "text" label is looked up directly under "time" only, with no recursion.
            var label = _menuBar.Get<Control>("time")?.FindChild("text", false, false) as Label;
            GD.Print($"[teste] relogio {hour:0.0}h: barra {label?.Text ?? "?"}");
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", $"_{hour:00.0}h.png"));
        }
        ClockHourOverride = 12f; _orbitPitch = -0.3f; _distance = _distanceGoal = 6f;
        // Rain
        Server.Call("DebugWeather", 4);
        await ToSignal(GetTree().CreateTimer(3.0), SceneTreeTimer.SignalName.Timeout);
        // The effect counts as on only while _rain exists and hasn't been freed.
        GD.Print($"[teste] chuva: clima {Weather}, efeito {(_rain != null && GodotObject.IsInstanceValid(_rain) ? "ligado" : "desligado")}");
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_chuva.png"));
        // Storm
        Server.Call("DebugWeather", 5);
        await ToSignal(GetTree().CreateTimer(3.0), SceneTreeTimer.SignalName.Timeout);
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_tempestade.png"));
        // Back to fine
        Server.Call("DebugWeather", 0);
        await ToSignal(GetTree().CreateTimer(1.0), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] tempo bom: clima {Weather}, efeito {(_rain != null && GodotObject.IsInstanceValid(_rain) ? "ligado" : "desligado")}");
        ClockHourOverride = float.NaN;
    }

    // Logs the NPC marks, warps near the closest marked NPC and turns the camera toward it.
    public async void TestMarks()
    {
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        // An NPC with no view is listed by its id.
        GD.Print($"[teste] marcas: {World.NpcMarks.Count} NPC(s): {string.Join(", ", World.NpcMarks.Select(k => $"{World.ViewById(k.Key)?.Name ?? (StringName)k.Key.ToString()}={k.Value}"))}");
        Node3D? best = null;
        // Picks the marked NPC nearest by FlatDistance among those with a view.
        foreach (var (id, _) in World.NpcMarks)
        {
            if (World.ViewById(id) is { } v && (best == null || FlatDistance(v.Character.Node) < FlatDistance(best)))
                best = v.Character.Node;
        }
        // With no marked NPC in view, the check stops here.
        if (best == null) return;
        // A point 350 units from the NPC on the side facing us, warped to with Z raised by 100.
        var at = best.Position + (_me.Node.Position - best.Position).Normalized() * 350f;
        Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, at.X, at.Y, at.Z + 100f);
        await ToSignal(GetTree().CreateTimer(2.0), SceneTreeTimer.SignalName.Timeout);
        // The offset is turned into global axes so the yaw can face the camera toward the NPC.
        var d = MapRoot.GlobalTransform.Basis * (best.Position - _me.Node.Position);
        _orbitYaw = Mathf.Atan2(-d.X, -d.Z); _orbitPitch = -0.1f; _distance = _distanceGoal = 4f;
        GD.Print($"[teste] marcas: NPC a {FlatDistance(best):0}");
    }
}
