/*
 * Runs scripted in-game checks and a background capture as fire-and-forget async routines. Each
 * one pauses on scene-tree timers so the game keeps running between steps, then prints its results
 * with a "[teste]" prefix. CaptureBackground hides the UI and characters, sets the orbit camera
 * and saves a 1024x600 crop of the viewport. TestControls and TestHeadLook drive the player's
 * targeting, movement, rotation and head-look helpers and measure how position, yaw and look
 * influence respond. TestKafraBox waits for an NPC dialog, may deliver a completable quest and
 * reports the quest, Zeny and inventory changes.
 */
using Godot;
using RO2.Net;
using RO2.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RO2;

public partial class PlayMode : Node
{
    private async void CaptureBackground(string shot)
    {
        // Suspends this routine on a one-shot SceneTreeTimer while frames keep processing.
        async Task Wait(double seconds) =>
            await ToSignal(GetTree().CreateTimer(seconds), SceneTreeTimer.SignalName.Timeout);

        await Wait(8);
        _scene?.Finish();
        _uiLayer.Visible = false;
        // The FPS label is read as the parent's "fps_label" property and is hidden only if it
        // resolves to a CanvasItem.
        if (GetParent()?.Get("fps_label").AsGodotObject() is CanvasItem fps)
            fps.Visible = false;

        // Collects the player's character and the character node of every pickable entity that has
        // a view, then detaches them from their parents so they are absent from the shot. Nothing
        // here adds them back.
        var hidden = new List<Node3D> { Character };
        foreach (var node in GetTree().GetNodesInGroup("pickable"))
        {
            var view = World.ViewOf(node);
            if (view != null)
                hidden.Add(view.Character.Node);
        }
        foreach (var node in hidden)
            node.GetParent()?.RemoveChild(node);

        // Pitch (degrees, default 4) and distance (default 3) come from user arguments, and
        // float.Parse throws on a non-numeric value. Current and goal distance are set together.
        _orbitPitch = Mathf.DegToRad(float.Parse(UserArg("pitch", "4")));
        _distance = _distanceGoal = float.Parse(UserArg("dist", "3"));
        // The second wait lets the camera change and the removals render before the frame is read.
        await Wait(2);

        var image = GetViewport().GetTexture().GetImage();
        int height = image.GetHeight();
        // Crops to a centred 1024:600 region. For 1920x1080, width = min(1920, round(1843.2)) =
        // 1843. Then 1843*600/1024 = 1079 in integer math, which is below 1080, so height =
        // round(1079.9) = 1080 and the x offset is 38. For 800x800, width = 800 and height = 469.
        int width = Mathf.Min(image.GetWidth(), Mathf.RoundToInt(height * 1024f / 600f));
        if (width * 600 / 1024 < height)
            height = Mathf.RoundToInt(width * 600f / 1024f);
        var bg = image.GetRegion(new Rect2I((image.GetWidth() - width) / 2, (image.GetHeight() - height) / 2, width, height));
        bg.Resize(1024, 600, Image.Interpolation.Lanczos);
        bg.SavePng(shot);
        GD.Print($"[teste] fundo salvo em {shot} (de {image.GetWidth()}x{image.GetHeight()})");
    }

    private async void TestControls()
    {
        async Task Wait(double seconds) =>
            await ToSignal(GetTree().CreateTimer(seconds), SceneTreeTimer.SignalName.Timeout);

        // Distances below use only X and Y of FeetPos, the planar distance from this start point.
        var start = _me.FeetPos;
        // Simulates the F8 pick of the first nearby NPC, then a Tab cycle. The name shows "-" when
        // there is no target.
        SetTarget(Nearby(new[] { EntityKind.Npc }).FirstOrDefault());
        string f8Name = _target?.GetMeta("display_name", "").AsString() ?? "-";
        CycleNpc(1);
        string tabName = _target?.GetMeta("display_name", "").AsString() ?? "-";
        await Wait(1);
        float walkedSelecting = new Vector2(_me.FeetPos.X - start.X, _me.FeetPos.Y - start.Y).Length();

        // Target and NPC box are cleared first so the click at 25% width and 85% height reaches
        // ClickAct untargeted. hasDestination is read immediately after the click, before any
        // walking.
        SetTarget(null);
        var size = GetViewport().GetVisibleRect().Size;
        CloseNpcBox();
        ClickAct(new Vector2(size.X * 0.25f, size.Y * 0.85f));
        bool hasDestination = _moveTo.HasValue;
        await Wait(2.5);
        // Measured from the original start, so it includes any movement from the selection step.
        float walkedClick = new Vector2(_me.FeetPos.X - start.X, _me.FeetPos.Y - start.Y).Length();

        var autoStart = _me.FeetPos;
        // Auto-forward runs for one second and is measured from its own start point.
        ToggleAutoForward();
        await Wait(1);
        ToggleAutoForward();
        float walkedAuto = new Vector2(_me.FeetPos.X - autoStart.X, _me.FeetPos.Y - autoStart.Y).Length();

        float yawBefore = _yaw;
        RotateCharacter(1f);
        ShowEquipTab(1);
        await Wait(0.3);
        // The yaw change is wrapped into [-π, π], so a turn across the ±π seam still prints as a
        // small signed angle.
        GD.Print($"[teste] controles: F8 = {f8Name}, Tab = {tabName}, andou selecionando = {walkedSelecting:0} (esperado 0); "
            + $"clique no chao: destino = {hasDestination}, andou {walkedClick:0}; automatico 1 s: {walkedAuto:0}; Q girou {Mathf.Wrap(_yaw - yawBefore, -Mathf.Pi, Mathf.Pi):0.00} rad; "
            + $"U: equipamento aberto = {_equip.Visible}, aba = {_equip.Get<UiTab>("equip_weapon")?.Current}");
    }

    private async void TestHeadLook(string shot)
    {
        async Task Wait(double seconds) =>
            await ToSignal(GetTree().CreateTimer(seconds), SceneTreeTimer.SignalName.Timeout);

        await Wait(2);
        // With --mob, the player is warped to fixed coordinates on the current map and a mob is
        // targeted instead of an NPC.
        bool mob = OS.GetCmdlineUserArgs().Contains("--mob");
        if (mob)
        {
            Server.Call("DebugWarpAt", ((NetConnection)Server).CurrentMap, 2600f, 0f, 200f);
            await Wait(2.5);
        }

        var target = Nearby(new[] { mob ? EntityKind.Mob : EntityKind.Npc }).FirstOrDefault();
        if (target == null)
        {
            GD.Print("[teste] cabeca: nenhum NPC perto");
            return;
        }

        SetTarget(target);
        var delta = target.Position - _me.Node.Position;
        float toTarget = Mathf.Atan2(delta.Y, delta.X);
        // The body is turned 60° away from the direction to the target, so facing the target needs
        // the head to turn.
        _yaw = toTarget + Mathf.DegToRad(60f);
        _me.Place(_me.FeetPos, _yaw);
        // Maps the target direction into global space and takes its horizontal perpendicular for
        // the camera. For facing (1,0,0), side is (0,0,1) and orbitYaw = atan2(0,1) = 0, giving a
        // level side view.
        var facing = MapRoot.GlobalTransform.Basis * new Vector3(Mathf.Cos(toTarget), Mathf.Sin(toTarget), 0f);
        var side = new Vector3(-facing.Z, 0f, facing.X);
        _orbitYaw = Mathf.Atan2(side.X, side.Z);
        _orbitPitch = 0f;
        _distance = _distanceGoal = mob ? 6f : 3.5f;

        if (mob)
        {
            var skeleton = _me.Node.Get("skeleton").As<Skeleton3D>();
            int headBone = skeleton.FindBone("N_Head");
            var targetStart = target.Position;
            var lastHead = default(Transform3D);
            // Keeps the head bone's latest global transform from each skeleton update. Until the
            // first update, lastHead is the default transform.
            skeleton.SkeletonUpdated += () => lastHead = skeleton.GlobalTransform * skeleton.GetBoneGlobalPose(headBone);
            for (int i = 0; i < 8; i++)
            {
                await Wait(1);
                var head = lastHead;
                // The face is taken as the bone's negative Y axis and the body front as the node's
                // negative X. Both are compared with the mob direction in the XZ plane once per
                // second for 8 seconds, with a screenshot at the fourth.
                var face = -head.Basis.Y.Normalized();
                var toMob = target.GlobalPosition - head.Origin;
                float faceAngle = Mathf.RadToDeg(new Vector2(face.X, face.Z).AngleTo(new Vector2(toMob.X, toMob.Z)));
                var bodyX = MapRoot.GlobalTransform.Basis * _me.Node.Transform.Basis.X;
                float bodyAngle = Mathf.RadToDeg(new Vector2(-bodyX.X, -bodyX.Z).AngleTo(new Vector2(-toMob.X, -toMob.Z)));
                GD.Print($"[teste] cabeca: {i + 1}s monstro andou {(target.Position - targetStart).Length():0}, rosto x monstro {faceAngle:0} graus (corpo x monstro {bodyAngle:0})");
                if (i == 3)
                    GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_mob.png"));
            }
            return;
        }

        await Wait(1.5f);
        GD.Print($"[teste] cabeca: alvo {target.GetMeta("display_name", "")}, influencia {_headLook?.Influence:0.00}");
        GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_look.png"));
        // Takes a second screenshot with head-look disabled and blocked for 0.3 s, then unblocks
        // it for the following steps.
        if (_headLook != null)
        {
            _headLook.Active = false;
            _headBlocked = true;
            await Wait(0.3);
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_nolook.png"));
            _headBlocked = false;
            GD.Print($"[teste] cabeca: alvo em {_headGoal?.GlobalPosition}, eu em {_me.Node.GlobalPosition}, osso {_headLook.BoneName} ({_headLook.Bone})");
        }

        // Walks forward for one second to check the target is kept, then checks that Escape clears
        // it.
        AutoInput = new Vector2(0f, 1f);
        await Wait(1);
        AutoInput = Vector2.Zero;
        GD.Print("[teste] cabeca: depois de andar, alvo " + (_target == target ? "continua" : "perdido"));
        OnEscape();
        await Wait(0.8);
        GD.Print($"[teste] cabeca: depois do Esc, alvo {(_target == null ? "desmarcado" : "continua")}, influencia {_headLook?.Influence:0.00}");
    }

    private async void TestKafraBox()
    {
        long zenyBefore = World.OwnStats?.Zeny ?? 0;
        int itemsBefore = World.Inventory.Count;
        AutoTarget(false);
        // Polls every 0.1 s, up to 150 times (15 s), until the dialog is visible and has options.
        for (int i = 0; i < 150 && (!_npcSelect.Visible || _npcOptions.Length == 0); i++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);

        GD.Print("[teste] caixa da Kafra: fala \"" + _npcText.GetParsedText() + "\", opcoes "
            + string.Join(", ", _npcOptions.Select(o => o.Title + (o.Complete ? " (entregar)" : ""))));
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);

        var complete = _npcOptions.FirstOrDefault(o => o.Complete);
        // --no-complete stops after listing the options.
        if (complete == null || OS.GetCmdlineUserArgs().Contains("--no-complete"))
            return;

        int quest = complete.Quest;
        // The option is chosen by its index in _npcOptions. After two seconds, the quest state,
        // Zeny and distinct-item count are compared, along with the presence of key 400000.
        PickNpcOption(Array.IndexOf(_npcOptions, complete));
        await ToSignal(GetTree().CreateTimer(2), SceneTreeTimer.SignalName.Timeout);

        var info = World.Quests.GetValueOrDefault(quest);
        GD.Print($"[teste] caixa da Kafra: entregou {complete.Title}: estado {info?.State.ToString() ?? "fora da lista"}, Zeny {zenyBefore} -> {World.OwnStats?.Zeny}, "
            + $"itens diferentes {itemsBefore} -> {World.Inventory.Count}, sandalia {World.Inventory.ContainsKey(400000)}");
    }
}
