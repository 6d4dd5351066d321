using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>Open every windowed panel, drag each one by its title bar with synthetic mouse
    /// events, and report how far each window moved.</summary>
    public async void TestDragWindows()
    {
        OpenInventory();
        // The same nine windows are listed again in the loop below, so both lists must be changed
        // together.
        foreach (var w in new Control[] { _invenTile, _questWin, _optGame, _shop, _books,
            _bank, _supply, _community, _emoteWin })
            w.Visible = true;          // every windowed panel, one run
        await ToSignal(GetTree().CreateTimer(10), SceneTreeTimer.SignalName.Timeout);  // let the map settle
        foreach (var win in new Control[] { _invenTile, _questWin, _optGame, _shop, _books,
            _bank, _supply, _community, _emoteWin })
        {
            win.MoveToFront();
            // Centred first so the title bar is on screen wherever the window last was.
            win.Position = (_uiLayer.Root.Size - win.Size) / 2;
            await FrameWait(2);
            var before = win.GlobalPosition;
            // The grab point is 35% across and 12 px down from the top edge. On a 400 px wide
            // window that is 140 px in.
            var grab = win.GetGlobalRect().Position + new Vector2(win.GetGlobalRect().Size.X * 0.35f, 12f);
            // The global rect is in canvas units. The viewport's final transform turns it into the
            // window coordinates that pushed events carry, so UI scaling does not shift the press.
            var t = GetViewport().GetFinalTransform();
            var p = t * grab;
            GetViewport().PushInput(new InputEventMouseMotion { Position = p, GlobalPosition = p });
            await FrameWait(2);
            var under = (Control)GetViewport().GuiGetHoveredControl();
            var chain = "";
            // Walk from the hovered control up to the window's parent, printing each mouse filter,
            // to show which node would take the press.
            for (Node n = under; n != null && n != win.GetParent(); n = n.GetParent())
                chain += n.Name + (n is Control c ? $"({c.MouseFilter})" : "") + " < ";
            GD.Print($"[teste] arrastar {win.Name}: sob o mouse ao apertar: {chain}");
            GetViewport().PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = p, GlobalPosition = p });
            await FrameWait(2);
            // Five steps of (20, 10) add up to (100, 50), which is where the button is released
            // below.
            for (var i = 1; i <= 5; i++)
            {
                var move = p + new Vector2(20, 10) * i;
                GetViewport().PushInput(new InputEventMouseMotion { Position = move, GlobalPosition = move,
                    Relative = new Vector2(20, 10), ButtonMask = MouseButtonMask.Left });
                await FrameWait(1);
            }
            GetViewport().PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false,
                Position = p + new Vector2(100, 50), GlobalPosition = p + new Vector2(100, 50) });
            await FrameWait(2);
            var behind = (Control)GetViewport().GuiGetHoveredControl();
            GD.Print($"[teste] arrastar {win.Name}: andou {win.GlobalPosition - before} (sob o mouse: {behind?.Name} {behind?.GetType().Name})");
            // Hidden again so it does not cover the next window tested.
            win.Visible = false;
        }
        // Only direct children of the UI root are listed, not nested frames.
        foreach (var w in System.Linq.Enumerable.OfType<UiFrame>(_uiLayer.Root.FindChildren("*", "", false, false)))
            GD.Print($"[teste] janela {w.FrameName}: arrasta={w.Draggable}, titulo={w.FindChild("titlebar", false, false) != null}, tamanho={w.Size}");
    }

    /// <summary>With --windows=name,name,...: open those panels laid out side by side,
    /// wait a second so they are drawn, then save one shot to --snap=PATH when given.</summary>
    public async void TestWindowsGallery()
    {
        await ToSignal(GetTree().CreateTimer(10), SceneTreeTimer.SignalName.Timeout);  // let the map settle
        // A comma-separated list of frame names. Without the argument, the six defaults below are
        // used.
        var list = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--windows="))?
            .Substring("--windows=".Length).Split(',');
        var names = list ?? new[] { "w_status", "w_equipment", "w_skill_tile",
            "w_option_game", "w_post", "w_inven_list" };
        var x = new Vector2(20f, 60f);
        foreach (var f in _uiLayer.Root.GetChildren(false).OfType<UiFrame>().Where((UiFrame f) => names.Contains(f.FrameName)))
        {
            f.Visible = true;
            // Wrap to a new row 500 px lower once the next frame would pass the right edge. On a
            // 1280 px root with 600 px frames, the second frame goes to x 632 and the third wraps.
            if (x.X + f.Size.X > _uiLayer.Root.Size.X)
                x = new Vector2(20f, x.Y + 500f);
            f.Position = x;
            x.X += f.Size.X + 12f;
        }
        await ToSignal(GetTree().CreateTimer(1), SceneTreeTimer.SignalName.Timeout);   // drawn, and the per-frame layout settled
        var windows = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--snap="));
        if (windows != null)
            GetViewport().GetTexture().GetImage().SavePng(windows.Substring("--snap=".Length));
        GD.Print("[teste] janelas: foto tirada");
    }

    /// <summary>--test-system-feed: send three debug commands through the chat, then shoot the
    /// chat window while idle and again while typing, printing its background alpha.</summary>
    public async void TestSystemFeed()
    {
        await WaitSeconds(10);         // let the map settle
        foreach (var line in new[] { "!exp 30 12", "!cash 250", "!item 2 3" })
        {
            // Sent through the input's submit signal, so the lines go the same way as typed chat.
            _chatInput.EmitSignal(LineEdit.SignalName.TextSubmitted, line);
            await WaitSeconds(1);
        }
        _chatInput.ReleaseFocus();     // idle: no focus on the input
        GetViewport().WarpMouse(GetViewport().GetVisibleRect().Size / 2);   // away from the window, or it brightens
        await WaitSeconds(1.5f);
        // The suffixes go in by replacing ".png". A path without it keeps its name, and the second
        // shot overwrites the first.
        var snap = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--snap="))?.Substring("--snap=".Length) ?? "user://feed.png";
        GetViewport().GetTexture().GetImage().SavePng(snap.Replace(".png", "_parado.png"));
        GD.Print($"[teste] chat parado: fundo {_mc.SelfModulate.A:0.00}, foco {_chatInput.HasFocus()}, mouse em cima {_mc.GetGlobalRect().HasPoint(_mc.GetGlobalMousePosition())}, CLV {World.OwnStats?.Clv} CXP {World.OwnStats?.Cxp}");
        _chatInput.GrabFocus();        // typing: focus on the input
        await WaitSeconds(1);
        GetViewport().GetTexture().GetImage().SavePng(snap.Replace(".png", "_digitando.png"));
        GD.Print($"[teste] chat: fundo parado {McIdleAlpha}, digitando {_mc.SelfModulate.A}");
    }

    /// <summary>--test-hud-editor: open the HUD editor, then either resize the window, reset the
    /// layout, or drag one element and save, taking shots along the way.</summary>
    public async void TestHudEditor()
    {
        await WaitSeconds(10);         // let the map settle
        // Only prints the count of NPC marks. Images are saved separately.
        void shot(string when)
        {
            GD.Print($"[teste] hud {when}: {World.NpcMarks.Count} marcados");
        }
        shot("ao entrar");
        var snap = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--snap="))?.Substring("--snap=".Length) ?? "user://hud.png";
        // Given as WIDTHxHEIGHT, for example 1280x720. Any other form throws in int.Parse.
        var resize = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--hud-resize="))?.Substring("--hud-resize=".Length).Split('x');
        if (resize != null)                    // resize the client's own window and look again
        {
            // Switched to windowed mode first, so the size set next is the one the window takes.
            GetWindow().Mode = Window.ModeEnum.Windowed;
            GetWindow().Size = new Vector2I(int.Parse(resize[0]), int.Parse(resize[1]));
            await WaitSeconds(1.5f);
            GD.Print($"[teste] hud tela: {_uiLayer.Root.Size}");
            shot("redimensionado");
            GetViewport().GetTexture().GetImage().SavePng(snap);
            return;
        }
        OpenHudEditor();
        await WaitSeconds(0.5);
        if (System.Array.Exists(OS.GetCmdlineUserArgs(), (string a) => a == "--hud-reset"))
        {
            HudEditReset();            // the stock layout
            HudEditDone(true);
            await WaitSeconds(0.5);
            shot("restaurado");
            return;
        }
        // Without the argument, the chat is dragged 300 px right and 200 px up.
        var arg = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--hud-drag="))?      // "window,dx,dy": drag one by hand
            .Substring("--hud-drag=".Length).Split(',') ?? new[] { "chat", "300", "-200" };
        // First throws when no editor rect has that name.
        var (_, _, rect) = HudEditRects().First((x) => x.Item1 == arg[0]);
        var to = new Vector2(float.Parse(arg[1]), float.Parse(arg[2]));
        var xf = _uiLayer.Root.GetGlobalTransform();   // the editor overlay draws through this same CanvasLayer transform
        // With --hud-grip the press lands 4 px inside the bottom-right corner instead of the
        // centre.
        var grab = System.Array.Exists(OS.GetCmdlineUserArgs(), (string a) => a == "--hud-grip") ? rect.End - new Vector2(4, 4) : rect.GetCenter();
        Vector2 push(Vector2 view) { var p = xf * view; return p; }
        GetViewport().PushInput(new InputEventMouseMotion { Position = push(grab), GlobalPosition = push(grab) });
        await WaitSeconds(0.2);
        GetViewport().PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = push(grab), GlobalPosition = push(grab) });
        // Ten equal steps. For (300, -200) each step moves (30, -20), one step per frame.
        for (var i = 1; i <= 10; i++)
        {
            var p = push(grab + to * i / 10);
            GetViewport().PushInput(new InputEventMouseMotion { Position = p, GlobalPosition = p, ButtonMask = MouseButtonMask.Left });
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
        }
        // The release lands on the last motion point.
        var drop = push(grab + to);
        GetViewport().PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false, Position = drop, GlobalPosition = drop });
        await WaitSeconds(0.5);
        // The shot is taken before HudEditDone, so it shows the dragged layout while the editor is
        // still open.
        GetViewport().GetTexture().GetImage().SavePng(snap);
        HudEditDone(true);
        await WaitSeconds(0.5);
        shot("salvo");
        GD.Print("[teste] hud arquivo: " + FileAccess.GetFileAsString(HudModernFile));
    }

    /// <summary>--test-talk-quests: talk to a quest-holder NPC and print its buttons;
    /// with --offer, also open its first offer.</summary>
    public async void TestTalkQuests()
    {
        AutoTarget(false);
        // Polls for up to 150 × 0.1 s = 15 s.
        for (var i = 0; i < 150 && System.Array.IndexOf(_npcMenu, MenuQuests) < 0; i++)    // wait for the NPC's buttons
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        GD.Print("[teste] conversa: botoes " + string.Join(",", _npcMenu));
        if (System.Array.IndexOf(_npcMenu, MenuQuests) < 0)
        {
            GD.Print("[teste] conversa: o NPC nao tem missoes para este personagem agora");
            return;
        }
        PickNpcButton(System.Array.IndexOf(_npcMenu, MenuQuests));
        if (System.Array.Exists(OS.GetCmdlineUserArgs(), (string a) => a == "--offer"))    // also print the third screen
        {
            // Waits up to 5 s for the choice list to show and fill.
            for (var i = 0; i < 50 && (!_npcSelect.Visible || _npcOptions.Length == 0); i++)
                await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
            PickNpcChoice(0);
            GD.Print($"[teste] pedido aberto: {_npcText.GetParsedText().Length} letras, conteudo {_npcText.GetContentHeight()} na caixa {_npcText.Size.Y}");
        }
    }

    /// <summary>--npc=NAME: wait for the intro scene and end it, then walk out to the nearest NPC
    /// whose model contains that name and open its quest panel.</summary>
    public async void TestStoryNpc()
    {
        // The wait in seconds comes from --scenewait and is polled every 0.1 s. The default 60
        // gives up to 600 checks.
        for (var i = 0; i < double.Parse(CmdArg("scenewait", "60")) * 10 && _scene == null; i++)         // the intro may take a while to start
            await Sleep(0.1);
        GD.Print($"[teste] cena: {(_scene != null ? "tocando" : "nenhuma")}, na fila {World.PendingScenes.Count}, carregando {LoadingVisible()}");
        _scene?.Finish();                                                  // the scene ends, and the avatar returns
        await Sleep(double.Parse(CmdArg("talkdelay", "2")));                             // let it settle where it stood
        var pick = CmdArg("npc", "");
        if (CmdArg("measure", "") != "")                 // the player's body measures
            GD.Print($"[teste] medida jogador: {Json.Stringify(Character.Call("measure", new[] { "head", "neck", "pelvis", "spine", "thigh", "calf", "knee" }), "", true)}");
        if (CmdArg("measure", "") != "")                 // and every pickable entity's
            foreach (Node n in GetTree().GetNodesInGroup("pickable"))
                if (World.ViewOf(n) is EntityView mv)
                    GD.Print($"[teste] medida {mv.Model}: {Json.Stringify(mv.Character.Node.Call("measure", new[] { "head", "neck", "pelvis", "spine", "thigh", "calf", "knee" }), "", true)}");
        Node3D best = null;
        foreach (Node n in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(n);
            if (v != null && v.Kind == Net.EntityKind.Npc && v.Model.Contains(pick) &&
                (best == null || v.Character.Node.Position.DistanceTo(Character.Position) < best.Position.DistanceTo(Character.Position)))
                best = v.Character.Node;
        }
        SetTarget(best);                                                   // left click's own target
        // Stays false when no matching NPC was found, so nothing walks anywhere.
        _talkTo = best != null;                                            // and walk over to it
        // Up to 15 s for the walk and the menu.
        for (var i = 0; i < 150 && System.Array.IndexOf(_npcMenu, MenuQuests) < 0; i++)       // it has to arrive before its panel shows
            await Sleep(0.1);
        GD.Print("[teste] conversa com " + (_target != null && World.ViewOf(_target) is EntityView av ? av.Model : "?") + ": botoes " + string.Join(",", _npcMenu));
        await Sleep(12);                                                   // leave the panel up for a look
        if (System.Array.IndexOf(_npcMenu, MenuQuests) >= 0)
            PickNpcButton(System.Array.IndexOf(_npcMenu, MenuQuests));     // leave a dialogue open, so that can be seen as well
    }

    /// <summary>Queue the named scene, wait for it to start, advance it a few lines
    /// (--advance=N, three by default) and print the line it shows.</summary>
    public async void TestScene(string name)
    {
        World.PendingScenes.Enqueue(name);
        await ToSignal(GetTree().CreateTimer(4), SceneTreeTimer.SignalName.Timeout);   // the map loaded and the scene started
        var arg = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--advance="));
        // "--advance=" is 10 characters long, so the count starts right after it.
        var steps = arg != null ? int.Parse(arg.Substring(10)) : 3;
        // Stops early once the scene has ended.
        for (var i = 0; i < steps && _scene != null; i++)                              // a scene may need another line to be skipped
        {
            _scene?.Advance();
            _scene?.Advance();      // a second one falls on a scene's opening fade to black
            await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        }
        GD.Print($"[teste] cena {name}: fala \"{_scene?.CurrentSpeaker}: {_scene?.CurrentText}\"");
    }

    /// <summary>--test-skill-list: the habilidades chart as a list of rows.</summary>
    public void TestSkillList()
    {
        _skillTile.Visible = true;
        _skillTile.Get<BaseButton>("change_list")?.EmitSignal(BaseButton.SignalName.Pressed);
        GD.Print($"[teste] habilidades em lista: {_skillAsList}, {_skillSlots.Count} linhas");
    }

    /// <summary>--test-skills: use up the inventory, then cast two skills around an auto-target.</summary>
    public async void TestSkills()
    {
        // Iterates over a copy of the keys, so any removal from the inventory during the loop does
        // not break the enumeration.
        foreach (int id in new List<int>(World.Inventory.Keys))  // use every item in the inventory first
            UseItem(id);
        _skillWin.Visible = true;
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        UseSkill(14071);
        AutoTarget(true);
        UseSkill(14074);
    }

    /// <summary>--test-fx=CLASS: spawn the effect on the player every two seconds, printing its name.</summary>
    public async void TestFx(string cls)
    {
        // Gives up when the effect data does not load or lacks the class.
        if (!Fx.FxLibrary.Load(World.Loader.Get("data_dir").AsString()) || !Fx.FxLibrary.HasClass(cls))
        {
            GD.PrintErr("[teste] efeito nao exportado: " + cls);
            return;
        }
        TestFrontView();
        // Runs until this node leaves the tree.
        while (IsInsideTree())
        {
            // Spawned halfway between foot and head height. With feet at 0 and head at 1.8, that
            // is 0.9 above the feet.
            Fx.FxEffect.Create(cls, World.MapRoot, _me.FeetPos + new Vector3(0, 0, (_me.HeadHeight - _me.FootHeight) / 2), _me.Yaw / 9.58738e-05f).HitTarget = World.Body(World.OwnId);
            GD.Print("[teste] efeito: " + cls);
            await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        }
    }

    /// <summary>--test-blow=ID: throw a projectile effect at the target every two seconds and
    /// time its travel.</summary>
    public async void TestBlow(string id)
    {
        if (!Fx.FxLibrary.Load(World.Loader.Get("data_dir").AsString()) || Fx.FxLibrary.Effect(id) == null)
        {
            GD.PrintErr("[teste] efeito nao exportado: " + id);
            return;
        }
        AutoTarget(true);
        while (IsInsideTree())
        {
            var v = World.ViewOf(_target);
            // Stops once the target, the player's body or the mob's body is gone.
            if (v == null) break;
            var me = World.Body(World.OwnId);
            var mob = me == null ? null : World.Body(v.Id);
            if (mob == null) break;
            _me.Place(_me.FeetPos, Mathf.Atan2(mob.Center.Y - me.Center.Y, mob.Center.X - me.Center.X));   // face the mob
            // Seconds, counted from the throw to the effect's arrival callback.
            var start = Time.GetTicksMsec() / 1000.0;
            Fx.FxEffect.SpawnBlow(id, World.MapRoot, me, mob, () => GD.Print($"[teste] projetil {id} chegou em {Time.GetTicksMsec() / 1000.0 - start:0.00} s ({me.Center.DistanceTo(mob.Center):0} de distancia)"));
            await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);
        }
    }

    /// <summary>--test-hotbar: drop a skill and an item onto the bar and press them.</summary>
    public void TestHotbar()
    {
        System.Array.Clear(_hotbar);             // no saved bindings from a previous run
        DropOnQuick(0, DragInfo("skill", 14074).AsGodotDictionary());
        DropOnQuick(1, DragInfo("item", 1).AsGodotDictionary());
        AutoTarget(true);
        ActivateQuick(0);
        ActivateQuick(1);
    }

    /// <summary>--test-drag: open the inventory and drag its first slot onto the third quick slot.</summary>
    public async void TestDrag()
    {
        OpenInventory();
        await ToSignal(GetTree().CreateTimer(0.2), SceneTreeTimer.SignalName.Timeout);   // let the window layout first
        var from = _inven.Get<UiSlot>("slot_1x1").GetGlobalRect().GetCenter();
        var to = _quickSlots[2].GetGlobalRect().GetCenter();
        var vp = GetViewport();
        vp.PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = true, Position = from, GlobalPosition = from });
        for (var i = 1; i <= 10; i++)
        {
            // Ten equal steps, each carrying a tenth of the whole move as its relative motion.
            var p = from.Lerp(to, i / 10f);
            vp.PushInput(new InputEventMouseMotion { Position = p, GlobalPosition = p, ButtonMask = MouseButtonMask.Left, Relative = (to - from) / 10f });
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
        }
        vp.PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Left, Pressed = false, Position = to, GlobalPosition = to });
    }

    /// <summary>
    /// Opens the video options with brightness 0.8 and quality 1, then any --combo list. With
    /// --keys=TAB it also opens the key setup on that tab, feeds the up arrow as the captured key
    /// and then presses I.
    /// </summary>
    public void TestOptions()
    {
        OnEscape();
        OpenOptions(_optVideo);
        GameSettings.Current.Brightness = 0.8f;
        SetQuality(1);
        FillOptions();
        _systemMenu.Visible = true;
        TestOpenCombo();
        var keys = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--keys="));
        if (keys != null)
        {
            OnEscape();
            OpenKeyConfig();
            _keyWin.Get<UiTab>("key_option_tab")?.Select(int.Parse(keys.Substring("--keys=".Length)));  // open on the requested tab
            WaitKey(0, 0, 1);
            CaptureKey(new InputEventKey { Keycode = Key.Up, Pressed = true });    // rebind to the up arrow
            // Parsed as engine input rather than handed to the capture.
            Input.ParseInputEvent(new InputEventKey { Keycode = Key.I, Pressed = true });
        }
    }

    /// <summary>
    /// With --combo=NAME, opens the UiCombo with that node name anywhere under the root. Nothing
    /// happens if none matches.
    /// </summary>
    private void TestOpenCombo()
    {
        var which = System.Array.Find(OS.GetCmdlineUserArgs(), (string a) => a.StartsWith("--combo="));
        if (which != null)
            (GetTree().Root.FindChild(which.Substring("--combo=".Length), recursive: true, owned: false) as UiCombo)?.Open();
    }

    /// <summary>--test-quests: talk to the test NPC, take its first offer and accept it, then show
    /// the quest diary. With `complete`, credit the kills and talk to the NPC again.</summary>
    public async void TestQuests(bool complete)
    {
        foreach (Node n in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(n as Node3D);
            // Only the first NPC with the test display name is talked to.
            if (v != null && v.Kind == Net.EntityKind.Npc && v.Character.Node.GetMeta("display_name", "").AsString() == TestNpcName)
            { TalkTo(v.Character.Node); break; }
        }
        await WaitNpcOptions();
        PickNpcOption(0);                     // first the offer, then its acceptance
        await ToSignal(GetTree().CreateTimer(2.5), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] missao: oferta na fala \"{_npcText.GetParsedText().Replace("\n", " / ")}\", escolhas {(_npcSelect.Visible ? "a mostra" : "escondidas")}, missoes no diario {World.Quests.Count}");
        if (OS.GetCmdlineUserArgs().Contains("--offer-shot"))
        {
            GetViewport().GetTexture().GetImage().SavePng(OS.GetUserDataDir() + "/offer.png");
            GD.Print("[teste] missao: print da oferta em " + OS.GetUserDataDir() + "/offer.png");
        }
        PickNpcChoice(0);                     // accept
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        GD.Print($"[teste] missao: aceitou, missoes no diario {World.Quests.Count}, fala de volta \"{_npcText.GetParsedText()}\"");
        _questWin.Visible = true;             // the diary window the player would open
        _menuBar.OffsetTop = 0;
        GetViewport().WarpMouse(new Vector2(GetViewport().GetVisibleRect().Size.X / 2, 4));   // clear of the window for the shot
        if (!complete)
            return;
        // Credits five kills of that monster through the server's debug call.
        Server.Call("DebugKillCredit", "Rag2Monsters.Mama_Poro", 5);
        await ToSignal(GetTree().CreateTimer(0.3), SceneTreeTimer.SignalName.Timeout);
        foreach (Node n in GetTree().GetNodesInGroup("pickable"))
        {
            var v = World.ViewOf(n as Node3D);
            if (v != null && v.Kind == Net.EntityKind.Npc && v.Character.Node.GetMeta("display_name", "").AsString() == TestNpcName)
                TalkTo(v.Character.Node);
        }
        await WaitNpcOptions();
        PickNpcOption(0);
    }
}
