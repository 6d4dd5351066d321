using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    // -- Movement and the ground ------------------------------------------------

    /// Distance to another node on the ground plane (the server's own measure).
    private float FlatDistance(Node3D other)
    {
        // The distance is measured on X and Y only, since Z is up in map space, so a node on a
        // ledge straight above still counts as near.
        var a = other.Position;
        var b = _me.Node.Position;
        return new Vector2(a.X - b.X, a.Y - b.Y).Length();
    }

    /// Tells the server where we stand and face; the send timers start over.
    private void SendPosition()
    {
        // After this send the movement counts as reported: the dirty flag clears and both send
        // timers start over.
        _server.Send(new MoveIntent(_me.FeetPos, _yaw, _sprinting));
        _dirty = false;
        _sendTimer = SendInterval;
        _sinceSend = 0f;
    }

    /// The reusable ray query, aimed from one point to another (Godot space) on the given layers.
    private PhysicsRayQueryParameters3D Ray(Vector3 from, Vector3 to, uint mask = GroundLayer)
    {
        // Every ray query shares this one object, so a caller must run its query before the next
        // call to Ray re-aims it.
        _ray.From = from;
        _ray.To = to;
        _ray.CollisionMask = mask;
        return _ray;
    }

    /// The ground under a point (Godot space): the ray starts a step above it, so feet sunk into a
    /// slope or landing from a fall still find the floor they are in, and probes far down.
    private Godot.Collections.Dictionary GroundRay(Vector3 at)
    {
        // The map's basis turns the map's up axis (Z) into Godot space, so the probe stays
        // vertical on a rotated or scaled map.
        var basis = MapRoot.GlobalTransform.Basis;
        return _body.GetWorld3D().DirectSpaceState.IntersectRay(
            Ray(at + basis * new Vector3(0, 0, StepDown), at - basis * new Vector3(0, 0, GroundProbe)));
    }

    /// A map point (UE) put down on the ground under it; unchanged where there is no ground.
    private Vector3 GroundBelow(Vector3 pos)
    {
        var map = MapRoot.GlobalTransform;
        var g = GroundRay(map * pos);
        if (g.Count == 0) return pos;
        // Only the height comes from the hit. X and Y stay as they were, so finding the ground
        // never moves the point sideways.
        return new Vector3(pos.X, pos.Y, (map.AffineInverse() * (Vector3)g["position"]).Z);
    }

    /// Puts the feet on the ground under them (walking up and down slopes and steps).
    private void SnapToGround()
    {
        var map = MapRoot.GlobalTransform;
        var g = GroundRay(map * _me.FeetPos);
        if (g.Count == 0) return;
        // The hit is taken back into map space with the affine inverse, because the ray ran in
        // Godot space.
        float feetZ = (map.AffineInverse() * (Vector3)g["position"]).Z;
        var o = Character.Position;
        // The body's origin sits FootHeight below the feet, so ground at 100 with FootHeight 20
        // puts the origin at 80. Returning early when it is already there keeps a standing body
        // from being marked dirty every frame.
        if (Mathf.IsEqualApprox(o.Z, feetZ - _me.FootHeight)) return;
        o.Z = feetZ - _me.FootHeight;
        Character.Position = o;
        _dirty = true;
    }

    /// Whether a wall stands in the way of a step: probed at knee height along the step, a little past it.
    private bool Blocked(Vector3 origin, Vector3 step)
    {
        var flat = new Vector3(step.X, step.Y, 0f);
        // A step with no ground component is never blocked, and it also has no direction to
        // normalize.
        if (flat.LengthSquared() < 1e-6f) return false;
        var map = MapRoot.GlobalTransform;
        // The probe runs 60 units above the feet, so a ledge lower than that never stops a step.
        var from = origin + new Vector3(0f, 0f, _me.FootHeight + 60f);
        // The ray reaches 30 units past the step's end: a step of 10 probes 40, so a wall is found
        // before the body gets into it.
        var to = from + flat + flat.Normalized() * 30f;
        return _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(map * from, map * to)).Count > 0;
    }

    /// One step of the walk along a ground direction (UE): the body faces the way, a wall stops it, NPCs
    /// and monsters are slid around, and it goes nowhere without ground below. Heights are left to
    /// the vertical settling.
    private void Step(Vector3 dir, float distance)
    {
        var flat = new Vector3(dir.X, dir.Y, 0f);
        // A zero direction or a non-positive distance leaves everything as it was, including the
        // facing.
        if (flat.LengthSquared() < 1e-6f || distance <= 0f) return;
        flat = flat.Normalized();
        // The body turns before the wall test, so it still faces the way when a wall stops it.
        TurnTo(flat);
        var f = Character.Transform;
        var step = flat * distance;
        if (Blocked(f.Origin, step)) return;
        // Entities are slid around before the ground test, so the test checks the point the body
        // will actually reach.
        var next = SlideAroundEntities(f.Origin + step);
        // The ground is looked for under the feet at the new spot. With none there, the step is
        // refused, which keeps the body from walking off into nothing. Swimming skips the test.
        if (!_swimming && GroundRay(MapRoot.GlobalTransform * (next + new Vector3(0f, 0f, _me.FootHeight))).Count == 0) return;
        f.Origin = next;
        Character.Transform = f;
        float dt = (float)GetProcessDeltaTime();
        // The velocity is in units per second. A zero frame time would divide by zero, so the old
        // velocity is kept then.
        if (dt > 0f) _moveVel = step / dt;
        _dirty = true;
    }

    /// Keeps the body out of the NPCs and monsters: a position inside one's circle (its radius plus
    /// ours, 30) is pushed out to the rim, so the walk slides around it.
    private Vector3 SlideAroundEntities(Vector3 origin)
    {
        foreach (var v in World.Views)
        {
            if (v is not { Alive: true, Kind: EntityKind.Npc or EntityKind.Mob } || !v.Character.Node.Visible
                || EntityView.IsScenery(v.Kind, v.Model)) continue;   // ships and signs are walked on, not around
            var c = v.Character.Node.Position;
            var d = new Vector2(origin.X - c.X, origin.Y - c.Y);
            // For an entity of radius 20 the reach is 50, so a point 40 from its centre moves out
            // to 50 along the same line.
            float reach = 30f + v.Radius;
            if (d.LengthSquared() >= reach * reach) continue;
            // A point exactly on the centre has no direction away from it, so it is pushed out
            // along the body's facing.
            d = d.LengthSquared() < 1e-4f ? new Vector2(Mathf.Cos(_yaw), Mathf.Sin(_yaw)) : d.Normalized();
            origin.X = c.X + d.X * reach;
            origin.Y = c.Y + d.Y * reach;
        }
        return origin;
    }

    /// The move keys as a ground direction (UE, unit length): forward is where the camera looks.
    private Vector3 InputDirUe(Vector2 input)
    {
        // This is the camera's forward (its -Z) for the orbit yaw in Godot space, with right a
        // quarter turn from it.
        var forward = new Vector3(-Mathf.Sin(_orbitYaw), 0f, -Mathf.Cos(_orbitYaw));
        var right = new Vector3(Mathf.Cos(_orbitYaw), 0f, -Mathf.Sin(_orbitYaw));
        // The inverse map basis brings the wish into map space. Its Z is then dropped so the walk
        // stays on the ground.
        var ue = MapRoot.GlobalTransform.Basis.Inverse() * (forward * input.Y + right * input.X);
        ue.Z = 0f;
        // With no keys held, or a wish that points straight up or down, the direction is zero
        // rather than NaN from normalizing.
        return ue.LengthSquared() < 1e-8f ? Vector3.Zero : ue.Normalized();
    }

    /// Turns the body toward the keys' direction at the key turn rate and returns where it now faces;
    /// <paramref name="turn"/> is the speed share for the step: full once facing the way, slow in a sharp turn.
    private Vector3 SteerDir(Vector2 input, float dt, out float turn)
    {
        var wish = InputDirUe(input);
        float want = Mathf.Atan2(wish.Y, wish.X);
        // The turn per frame is capped at KeyTurnRate times dt, so a reversed key swings the body
        // round over several frames.
        float step = KeyTurnRate * dt;
        _yaw += Mathf.Clamp(Mathf.AngleDifference(_yaw, want), -step, step);
        float off = Mathf.Abs(Mathf.AngleDifference(_yaw, want));
        // The speed share is the cosine of what is still left to turn, floored at KeyTurnMinSpeed.
        // At 60° off it is 0.5, and at 90° or more it drops to the floor.
        turn = Mathf.Max(KeyTurnMinSpeed, Mathf.Cos(Mathf.Min(off, Mathf.Pi / 2f)));
        // Rotating about +Z, which is up in map space, keeps the body upright.
        Character.Basis = new Basis(Vector3.Back, _yaw);
        _dirty = true;
        return new Vector3(Mathf.Cos(_yaw), Mathf.Sin(_yaw), 0f);
    }

    /// Faces the body along a ground direction (UE).
    private void TurnTo(Vector3 dir)
    {
        if (dir.X * dir.X + dir.Y * dir.Y < 1e-6f) return;
        _yaw = Mathf.Atan2(dir.Y, dir.X);
        Character.Basis = new Basis(Vector3.Back, _yaw);
    }

    /// The orbit yaw that puts the camera behind the character, looking where it faces.
    private float GodotHeading()
    {
        var g = MapRoot.GlobalTransform.Basis * new Vector3(Mathf.Cos(_yaw), Mathf.Sin(_yaw), 0f);
        // This inverts the forward formula in InputDirUe, whose forward is (-sin yaw, 0, -cos
        // yaw), so the camera ends up looking the way the body faces.
        return Mathf.Atan2(-g.X, -g.Z);
    }

    // -- Animation ----------------------------------------------------------------

    /// A locomotion clip (stand, run, swim). An act holding the body keeps it, unless a run cuts it;
    /// in water standing and running become their swimming forms.
    private void Play(string anim)
    {
        if (_swimming)
        {
            // The swap happens before the HasAnim check, so a model without swim clips is judged
            // on whatever name the swap returns.
            if (anim == AnimStand || anim == AnimCombatStand) anim = AnimOr(AnimSwimStand, anim);
            else if (anim == AnimRun || anim == AnimCombatRun) anim = AnimOr(AnimSwim, anim);
        }
        if (!_me.HasAnim(anim)) return;
        if (_act.Active)
        {
            bool moving = anim != AnimStand && anim != AnimCombatStand && anim != AnimSwimStand;
            // While an act holds the body, a standing clip never replaces it. A run replaces it
            // only if the act lets a move cut it.
            if (!moving || !_act.MoveCuts) return;
            _act.Clear();
            // A cut blends at least CutBlend, even if a shorter blend was queued.
            _nextBlend = Mathf.Max(_nextBlend, AnimLock.CutBlend);
        }
        // Asking for the clip already playing does not restart it. Locomotion is asked for every
        // frame, and restarting would freeze the clip on its first frame.
        if (_me.Player.CurrentAnimation == anim && _me.Player.IsPlaying()) return;
        // A blend queued by an act is used once, then falls back to LocoBlend.
        float blend = _nextBlend > 0f ? _nextBlend : AnimLock.LocoBlend;
        _nextBlend = 0f;
        _me.SilenceSounds("");
        _me.Player.Play(anim, blend);
    }

    /// A one-shot clip that holds the body for its length (or <paramref name="length"/> seconds):
    /// attacks commit their first half, the rest can be cut by the next act or a run.
    private void PlayAct(AnimAct act, string anim, float blend = AnimLock.StartBlend, float length = -1f, float rate = 1f, bool silent = false)
    {
        if (!_me.HasAnim(anim)) return;
        // The act lasts the clip's length divided by its rate: a 1.2 s clip at rate 2 holds for
        // 0.6 s. The 0.01 floor keeps a zero or negative rate from dividing by zero.
        float seconds = length > 0f ? length : _me.AnimLength(anim) / Mathf.Max(rate, 0.01f);
        _me.SilenceSounds(silent ? anim : "");
        _me.Player.Play(anim, blend, rate);
        // Seeking to the start makes a repeat of the same clip play from frame 0 instead of
        // carrying on.
        _me.Player.Seek(0, true);
        if (act == AnimAct.Attack) _act.BeginAttack(seconds);
        else _act.Begin(act, seconds);
        _nextBlend = 0f;
    }

    // -- Camera ---------------------------------------------------------------------

    private static float ClampDistance(float d) => Mathf.Clamp(d, CamMinDistance, CamMaxDistance);

    private static float ClampPitch(float p) => Mathf.Clamp(p, CamMinPitch, CamMaxPitch);

    /// The orbit camera: circles the head at the orbit yaw and pitch, the dolly gliding to the wheel's
    /// distance; the height it follows eases behind the feet (steps, hops) and snaps after a warp.
    /// Walls pull it in. The talk view, the shake and the underwater look go on top.
    private void UpdateCamera()
    {
        float dt = (float)GetProcessDeltaTime();
        // Action mode is ticked first, so ActionCaptured below reflects this frame.
        TickActionMode();
        var feet = _me.FeetPos;
        // A height jump bigger than CameraSnap (a warp) snaps. Smaller changes ease with 1 -
        // e^(-k·dt), which keeps the easing the same at any frame rate: k = 10 at 60 fps closes
        // about 15% of the gap per frame.
        if (Mathf.Abs(feet.Z - _cameraZ) > CameraSnap) _cameraZ = feet.Z;
        else _cameraZ = Mathf.Lerp(_cameraZ, feet.Z, 1f - Mathf.Exp(-CameraFollow * dt));
        _distance = Mathf.Lerp(_distance, _distanceGoal, 1f - Mathf.Exp(-CamZoomFollow * dt));
        var map = MapRoot.GlobalTransform;
        // The orbit centres at 90% of the head's height above the eased feet.
        var focus = map * new Vector3(feet.X, feet.Y, _cameraZ + (_me.HeadHeight - _me.FootHeight) * 0.9f);
        var rot = Basis.FromEuler(new Vector3(_orbitPitch, _orbitYaw, 0f));
        // Aiming in action mode: the view rises a little over the shoulder.
        if (ActionCaptured) focus += (rot.X + Vector3.Up) * (_distance * ActionCameraLift);
        float distance = _distance;
        // The camera sits behind along +Z of its rotation, since a camera looks down -Z. The ray
        // from the focus to that spot finds a wall in between.
        var hit = _body.GetWorld3D().DirectSpaceState.IntersectRay(Ray(focus, focus + rot.Z * distance));
        if (hit.Count > 0)
            distance = Mathf.Max(focus.DistanceTo((Vector3)hit["position"]) - CamClearance, CamClearance);
        Camera.GlobalTransform = new Transform3D(rot, focus + rot.Z * distance);
        UpdateTalkView(dt);
        ApplyShake(dt);
        UpdateUnderwater();
    }

    // -- Caustics ---------------------------------------------------------------------

    /// The light rippling on the sea floor: one screen-wide quad with the caustics shader, riding on
    /// the camera, at the height of the map's water surface. Maps without water get none.
    private void BuildCaustics()
    {
        // NaN marks that no water was found. That leaves the map without caustics and leaves the
        // sea level untouched.
        float top = float.NaN, widest = 0f;
        foreach (MeshInstance3D mi in MapRoot.FindChildren("*", "MeshInstance3D", true, false))
        {
            if (mi.Mesh == null) continue;
            for (int s = 0; s < mi.Mesh.GetSurfaceCount(); s++)
            {
                // A surface with no material counts as no water.
                if (mi.GetActiveMaterial(s)?.HasMeta("ue_water") != true) continue;
                var box = mi.GlobalTransform * mi.GetAabb();
                // Area is measured on X and Z, since the ground plane is X by Z in Godot space.
                // The sea level is the top of the widest water box.
                float area = box.Size.X * box.Size.Z;
                if (area <= widest) continue;   // the widest water is the sea
                widest = area;
                top = box.End.Y;
            }
        }
        if (float.IsNaN(top)) return;
        _seaLevel = top;
        _causticsMat = new ShaderMaterial { Shader = new Shader { Code = CausticsShader } };
        _causticsMat.SetShaderParameter("sea_y", _seaLevel);
        _causticsMat.SetShaderParameter("wave_tex", new NoiseTexture2D
        {
            Width = 256, Height = 256, Seamless = true,
            Noise = new FastNoiseLite { NoiseType = FastNoiseLite.NoiseTypeEnum.Cellular, Frequency = 0.02f },
        });
        _caustics = new MeshInstance3D
        {
            Name = "Caustics",
            Mesh = new QuadMesh { Size = Vector2.One },
            MaterialOverride = _causticsMat,
            CastShadow = GeometryInstance3D.ShadowCastingSetting.Off,
            // The vertex shader covers the screen: never culled.
            CustomAabb = new Aabb(new Vector3(-1e5f, -1e5f, -1e5f), new Vector3(2e5f, 2e5f, 2e5f)),
        };
        // Added under the camera, so the quad moves and turns with it.
        Camera.AddChild(_caustics);
    }

    // -- Chat ---------------------------------------------------------------------------

    /// The chat window (input, mode and messages), the system message window, the conversation log and
    /// the chat options, with the saved options applied.
    private void BuildChat(UiLayer layer)
    {
        // A missing file keeps whatever options are already held. A file that does not parse as
        // options falls back to the defaults.
        if (FileAccess.FileExists(ChatOptionsFile))
        {
            try { _chatOpt = JsonSerializer.Deserialize<ChatOptions>(FileAccess.GetFileAsString(ChatOptionsFile)) ?? new ChatOptions(); }
            catch (JsonException) { _chatOpt = new ChatOptions(); }
        }
        _lastWhisper = "";
        _chatDraft = "";
        _chatWin = layer.Open("w_chat");
        // The message list, not the hold box's own.
        _chatList = _chatWin.FindChildren("*", "", true, false).OfType<UiMessageList>().FirstOrDefault(l => l.Name != "msg_hold_area");
        // The input line is looked for in the textbox first, then anywhere in the window. If
        // neither has one, a new one fills the textbox.
        _chatInput = FindEdit(_chatWin.Get<Control>("textbox_chat")) ?? FindEdit(_chatWin);
        if (_chatInput == null)
        {
            _chatInput = new LineEdit();
            (_chatWin.Get<Control>("textbox_chat") ?? _chatWin).AddChild(_chatInput);
            _chatInput.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        }
        _chatInput.TextSubmitted += SubmitChat;
        _chatInput.GuiInput += ChatInputKey;
        if (_chatWin.Get<UiCombo>("icon_chatmode") is { } mode)
        {
            mode.SetItems(ChatModeNames.Select(Loc.T).ToArray(), _chatMode);
            mode.Changed += SetChatMode;
        }
        if (_chatWin.Get<BaseButton>("button_chat_option") is { } options) options.Pressed += OpenChatOptions;

        _sysWin = layer.Open("w_chat_system");
        _sysList = _sysWin.FindChildren("*", "", true, false).OfType<UiMessageList>().FirstOrDefault(l => l.Name != "msg_hold_area");

        // The conversation log: one list per tab, in the tabs' order.
        _logWin = layer.Open("w_chat_log");
        _logWin.Visible = false;
        var logs = _logWin.FindChildren("*", "", true, false).OfType<UiMessageList>().ToArray();
        // The log lists are paired with the tabs in tree order. Any extra on either side is left
        // out.
        for (int i = 0; i < logs.Length && i < _logTabs.Length; i++)
        {
            _logTabs[i] = logs[i];
            logs[i].MaxLines = McMaxLines;
        }

        InitHold(_chatHold, _chatWin);
        InitHold(_sysHold, _sysWin);
        // The backdrops that fade while the chat is idle.
        foreach (var f in new[] { _chatWin, _sysWin })
            foreach (Node n in f.GetChildren())
                if (n is Control c && c.Name.ToString().Contains("bg")) _fadeBgs.Add(c);

        _chatOptWin = layer.Open("w_chat_option");
        _chatOptWin.Visible = false;
        BuildKindTab("cbox_tab_normal", false);
        BuildKindTab("cbox_tab_system", true);
        BuildHighlightTab();
        BuildHoldTab();
        if (_chatOptWin.Get<BaseButton>("button_confirm") is { } ok)
            ok.Pressed += () =>
            {
                ReadChatOptions();
                _chatOpt = _chatOptEdit;
                using (var file = FileAccess.Open(ChatOptionsFile, FileAccess.ModeFlags.Write))
                    file?.StoreString(JsonSerializer.Serialize(_chatOpt));
                ApplyChatOptions();
                _chatOptWin.Visible = false;
            };
        if (_chatOptWin.Get<BaseButton>("button_cancel") is { } cancel) cancel.Pressed += () => _chatOptWin.Visible = false;
        // Saved options take effect as soon as the windows are built, without the options window
        // ever opening.
        ApplyChatOptions();
    }

    /// Enter on the chat line: an empty line closes it; a whisper command goes as a whisper, anything
    /// else is said in the current mode. The line joins the history.
    private void SubmitChat(string line)
    {
        string text = line.Trim();
        _chatInput.Clear();
        if (text == "")
        {
            _chatInput.ReleaseFocus();
            ShowChatInput(_chatOpt.AlwaysInput);
            return;
        }
        // A repeated line moves to the end instead of appearing twice. Past ChatHistoryMax, the
        // oldest line drops.
        _chatHistory.Remove(text);
        _chatHistory.Add(text);
        if (_chatHistory.Count > ChatHistoryMax) _chatHistory.RemoveAt(0);
        // An index equal to the count means "past the newest line", where the draft lives.
        _chatHistoryAt = _chatHistory.Count;
        _chatDraft = "";
        if (!TryWhisper(text)) _server.Send(new ChatIntent(text, _chatMode));
        // TryWhisper may have refilled the line with "/w Name ", so the line keeps the keyboard
        // for the message.
        if (_chatInput.Text != "") return;   // a whisper command waiting for its message
        _chatInput.ReleaseFocus();
        ShowChatInput(_chatOpt.AlwaysInput);
    }

    /// Up and down walk the sent lines (the unsent draft kept); Escape leaves the chat line.
    private void ChatInputKey(InputEvent e)
    {
        if (e is not InputEventKey { Pressed: true } key) return;
        if (key.Keycode == Key.Escape)
        {
            _chatInput.ReleaseFocus();
            ShowChatInput(_chatOpt.AlwaysInput);
            _chatInput.AcceptEvent();
            return;
        }
        if (key.Keycode is not (Key.Up or Key.Down) || _chatHistory.Count == 0) return;
        // The draft is saved only when leaving the draft position, so browsing never overwrites it
        // with an old line.
        if (_chatHistoryAt >= _chatHistory.Count) _chatDraft = _chatInput.Text;
        _chatHistoryAt = Mathf.Clamp(_chatHistoryAt + (key.Keycode == Key.Up ? -1 : 1), 0, _chatHistory.Count);
        _chatInput.Text = _chatHistoryAt < _chatHistory.Count ? _chatHistory[_chatHistoryAt] : _chatDraft;
        _chatInput.CaretColumn = _chatInput.Text.Length;
        // Accepting the key keeps the LineEdit from also moving its caret with Up or Down.
        _chatInput.AcceptEvent();
    }

    /// Gives the keyboard to the chat line.
    private void FocusChat()
    {
        if (_chatInput == null) return;
        ShowChatInput(true);
        _chatInput.Visible = true;
        _chatInput.GrabFocus();
        _chatInput.CaretColumn = _chatInput.Text.Length;
        // Focusing always starts history browsing from the draft position.
        _chatHistoryAt = _chatHistory.Count;
    }

    /// The chat line opened on a whisper: to the last one who whispered, or to a name still to type.
    private void StartWhisper()
    {
        FocusChat();
        if (_chatInput == null) return;
        _chatInput.Text = _lastWhisper is { Length: > 0 } last ? $"/w {last} " : "/w ";
        _chatInput.CaretColumn = _chatInput.Text.Length;
    }

    /// "/w Name message" whispers to Name and "/r message" answers the last whisper; false for any
    /// other line. A command with no message waits on the chat line for it.
    private bool TryWhisper(string line)
    {
        string to, message;
        // "/r" must be alone or followed by a space, so a line such as "/rx" goes out as plain
        // chat.
        if (line == "/r" || line.StartsWith("/r "))
        {
            to = _lastWhisper ?? "";
            // "/r hello" gives "hello". A bare "/r" has no message and waits on the line.
            message = line.Length > 3 ? line[3..].Trim() : "";
            if (to == "")
            {
                SystemMessage(Loc.T("Nobody has whispered to you yet."), SysColor, false);
                // Returning true keeps the command from being said aloud in the current mode.
                return true;
            }
        }
        else if (line == "/w" || line.StartsWith("/w "))
        {
            string rest = line.Length > 3 ? line[3..].TrimStart() : "";
            int space = rest.IndexOf(' ');
            // "/w Bob hi there" gives "Bob" and "hi there". "/w Bob" gives an empty message and
            // waits for one.
            to = space < 0 ? rest : rest[..space];
            message = space < 0 ? "" : rest[(space + 1)..].Trim();
        }
        else return false;
        if (to == "" || message == "")
        {
            FocusChat();
            _chatInput.Text = to == "" ? "/w " : $"/w {to} ";
            _chatInput.CaretColumn = _chatInput.Text.Length;
            return true;
        }
        // Whispers go out as mode 4, past the four talk modes, with the recipient attached.
        _server.Send(new ChatIntent(message, 4, to));
        if (_logWhispers) GD.Print($"[teste] cochicho para {to}: {message}");
        return true;
    }

    /// Opens the chat options on a copy of the current ones; OK keeps the copy, cancel drops it.
    private void OpenChatOptions()
    {
        // The serialize and deserialize round trip makes a separate copy, so cancelling leaves the
        // live options untouched.
        _chatOptEdit = JsonSerializer.Deserialize<ChatOptions>(JsonSerializer.Serialize(_chatOpt)) ?? new ChatOptions();
        _chatOptWin.Get<UiTab>("cbox_option_tab")?.Select(0);
        FillChatOptions();
        _chatOptWin.Visible = true;
        _chatOptWin.MoveToFront();
    }

    /// Per frame: the hold boxes count down, and the chat backdrops fade out while nobody types in or
    /// hovers the chat (when the options ask for it); the input line shows while it has the keyboard,
    /// or always when the options say so.
    private void TickChat(float dt)
    {
        TickHold(dt);
        // The hold boxes tick even when there is no chat window.
        if (_chatWin == null) return;
        // The chat counts as active while it has the keyboard or the mouse is over its visible
        // window.
        bool active = _chatInput.HasFocus() || (_chatWin.Visible && _chatWin.GetGlobalRect().HasPoint(_chatWin.GetGlobalMousePosition()));
        float alpha = !_chatOpt.Fade || active ? 1f : McIdleAlpha;
        foreach (var bg in _fadeBgs)
            if (!Mathf.IsEqualApprox(bg.Modulate.A, alpha))
                bg.Modulate = new Color(1f, 1f, 1f, Mathf.MoveToward(bg.Modulate.A, alpha, dt * McFadeSpeed));
        bool input = _chatOpt.AlwaysInput || _chatInput.HasFocus();
        // ShowChatInput runs only when the shown state differs from the wanted one, and only in
        // the classic style.
        if (!Modern && _chatWin.Visible && _chatInput.IsVisibleInTree() != input) ShowChatInput(input);
    }

    /// A system line (exp, items, notices...): in the system window (or the chat when that window is
    /// off), the log's System tab, the modern system box, and as a toast unless told otherwise.
    private void SystemMessage(string text, Color color, bool toast = true)
    {
        // The standard system colour is passed as null, so the routing's colour for the kind wins.
        // Any other colour overrides it.
        PostSystem("notice", text, color == SysColor ? null : color, toast, -1);
    }

    /// A server notice, also kept in the log's Notices tab.
    private void OnNoticeLog(string text)
    {
        PostSystem("notice", text, null, true, LogNotice);
    }

    /// A GM announcement: the banner on screen, and the line in the notices.
    private void OnAnnounce(string text)
    {
        ShowAnnouncement(text);
        PostSystem("notice", Loc.T("GM Notice") + ": " + text, GmColor, false, LogNotice);
    }

    /// The battle log: our hits and misses, the hits we take and the ones we evade.
    private void OnDamageLog(Damaged d)
    {
        int own = World.OwnId;
        // Fights that involve neither side as us are never logged.
        if (d.Attacker != own && d.Target != own) return;
        // A name no longer in view shows as "?".
        string Who(int id) => World.ViewById(id)?.DisplayName ?? "?";
        string key, text;
        // A hit on ourselves by ourselves is logged as our attack.
        if (d.Attacker == own)
        {
            key = "attack";
            text = d.Miss ? Loc.F("Your attack on {0} missed.", Who(d.Target))
                : d.Crit ? Loc.F("Critical hit! You dealt {0} damage to {1}.", d.Amount, Who(d.Target))
                : Loc.F("You dealt {0} damage to {1}.", d.Amount, Who(d.Target));
        }
        else if (d.Miss)
        {
            key = "evade";
            text = Loc.F("You evaded the attack of {0}.", Who(d.Attacker));
        }
        else
        {
            key = "damaged";
            text = d.Block ? Loc.F("You blocked the attack of {0} and took {1} damage.", Who(d.Attacker), d.Amount)
                : Loc.F("{0} dealt {1} damage to you.", Who(d.Attacker), d.Amount);
        }
        PostSystem(key, text, BattleColor, false, -1);
    }

    /// Someone talking in one of the chat modes (0 general, 1 shout, 2 channel, 3 party).
    private void OnChat(int id, string name, string text, int mode)
    {
        // An out-of-range mode from the server is clamped to a valid entry, so it cannot index
        // past the tables.
        mode = Mathf.Clamp(mode, 0, ChatModes.Length - 1);
        var (color, tab) = ChatModes[mode];
        Color tag = mode switch { 1 or 2 => McWorldTag, 3 => color, _ => McGeneralTag };
        // The name and text are escaped for the bbcode line. The plain line goes unescaped to the
        // routing.
        PostChat(ChatKinds[mode].Key, tab, $"{UiMessageList.Escape(name)} : {UiMessageList.Escape(text)}", $"{name} : {text}",
            null, Loc.T(ChatModeNames[mode]), tag);
    }

    /// A whisper, ours or to us; the last one who whispered is who "/r" answers.
    private void OnWhisper(string from, string to, string text)
    {
        bool mine = from == World.OwnName;
        string line = mine ? Loc.F("To {0}: {1}", to, text) : Loc.F("From {0}: {1}", from, text);
        // Only whispers from others set who "/r" answers, never our own.
        if (!mine) _lastWhisper = from;
        // An empty kind skips the routing, so whispers always show whatever the options say.
        PostChat("", LogWhisper, UiMessageList.Escape(line), line, WhisperColor, Loc.T("Whisper"), WhisperColor);
        if (_logWhispers) GD.Print($"[teste] cochicho: {line}");
    }

    /// Writes a talk line: routed by its kind (shown or not, recoloured, held), then into the chat window,
    /// the log's General tab and its own tab, and the modern chat with the time and a coloured tag.
    private void PostChat(string key, int tab, string bbcode, string plain, Color? color, string tag, Color tagColor)
    {
        Color shown = color ?? ChatNormal;
        if (key != "")
        {
            // Routing returns no colour for a kind the options hide, and the line then goes
            // nowhere.
            if (RouteMessage(key, plain, bbcode) is not Color routed) return;
            shown = color ?? routed;
        }
        _chatList?.AddRich(bbcode, shown);
        _logTabs[LogGeneral]?.AddRich(bbcode, shown);
        // Every line goes to the General tab. A line whose own tab is General is not written there
        // twice.
        if (tab != LogGeneral) _logTabs[tab]?.AddRich(bbcode, shown);
        if (_mcLog == null) return;
        // A newline goes before every line except the first, so the log never starts with a blank
        // line.
        if (_mcLineCount++ > 0) _mcLog.Newline();
        _mcLog.AppendText($"[color=#{McTime.ToHtml(false)}]{DateTime.Now:HH:mm}[/color] [color=#{tagColor.ToHtml(false)}][lb]{tag}][/color] " +
            $"[color=#{shown.ToHtml(false)}]{bbcode}[/color]");
        while (_mcLineCount > McMaxLines && _mcLog.RemoveParagraph(0)) _mcLineCount--;
    }

    /// Writes a system line of the given kind: routed (hidden, recoloured, held), then into the system
    /// window or the chat, the log's System tab (and <paramref name="tab"/>), the modern system box and a toast.
    private void PostSystem(string key, string text, Color? color, bool toast, int tab)
    {
        string bbcode = UiMessageList.Escape(text);
        if (RouteMessage(key, text, bbcode) is not Color routed) return;
        Color shown = color ?? routed;
        (_chatOpt.SystemWindow ? _sysList : _chatList)?.AddRich(bbcode, shown);
        _logTabs[LogSystem]?.AddRich(bbcode, shown);
        if (tab >= 0 && tab != LogSystem) _logTabs[tab]?.AddRich(bbcode, shown);
        _mcSysRecent.Add($"[color=#{McSystemTag.ToHtml(false)}]•[/color] [color=#{shown.ToHtml(false)}]{bbcode}[/color]");
        // The modern system box keeps only the newest McMaxLines lines.
        if (_mcSysRecent.Count > McMaxLines) _mcSysRecent.RemoveAt(0);
        if (_mcSys != null) RenderSystemBox();
        if (toast) Toast(text);
    }

    // -- Chat options helpers ------------------------------------------------------------

    /// The rows of a list in the options windows: the controls under <paramref name="list"/> whose name
    /// starts with <paramref name="prefix"/>, top to bottom.
    private static IEnumerable<Control> Rows(Node list, string prefix)
    {
        if (list == null) return Array.Empty<Control>();
        // Matches whose parent also matches the prefix are parts of a row, not rows. The order
        // uses global positions, so it needs the layout done.
        return list.FindChildren(prefix + "*", "", true, false).OfType<Control>()
            .Where(c => !c.GetParent().Name.ToString().StartsWith(prefix))
            .OrderBy(c => c.GlobalPosition.Y).ThenBy(c => c.GlobalPosition.X);
    }

    /// Sets the caption of a UI control: its "text" label, or the control itself when it is one.
    private static void SetLabel(Node control, string text)
    {
        if ((control?.FindChild("text", false, false) ?? control) is not Label label) return;
        label.RemoveMeta("ui_string");
        label.Text = text;
    }

    /// A colour as the six hex digits the options store.
    private static string Hex(Color c) => c.ToHtml(false).ToUpperInvariant();

    /// The chat palette entry nearest to a colour.
    private static int PaletteIndex(Color c)
    {
        int best = 0;
        float bestD = float.MaxValue;
        for (int i = 0; i < ChatPalette.Length; i++)
        {
            var p = ChatPalette[i];
            // Squared RGB distance with alpha ignored. On a tie the lower index stays.
            float d = (p.R - c.R) * (p.R - c.R) + (p.G - c.G) * (p.G - c.G) + (p.B - c.B) * (p.B - c.B);
            if (d < bestD) { bestD = d; best = i; }
        }
        return best;
    }

    // -- UI helpers ----------------------------------------------------------------------------

    /// Runs the action when the named button of a frame is pressed.
    private static void OnClick(UiFrame f, string name, Action a)
    {
        if (f.Get<BaseButton>(name) is { } b) b.Pressed += a;
    }

    /// A plain label in the tooltip style: text, colour and size.
    private static Label Lbl(string text, Color color, int size)
    {
        var l = new Label { Text = text, MouseFilter = Control.MouseFilterEnum.Ignore };
        l.AddThemeFontSizeOverride("font_size", size);
        l.AddThemeColorOverride("font_color", color);
        return l;
    }

    /// Quest text for bbcode: brackets escaped and the game's coloured spans in the NPC gold.
    private static string EscGold(string text) =>
        FreeTag.Replace(text.Replace("[", "[lb]"), m => m.Value.StartsWith("</") ? "[/color]" : $"[color=#{NpcGold}]");

    /// Tooltips of a panel's controls are lifted off while the panel is hidden (a popup kept in the tree
    /// must not answer the mouse with its hints) and put back when it shows again.
    private static class TooltipLift
    {
        private const string Kept = "lifted_tooltip";

        public static void HideKept(Control panel)
        {
            // The panel itself is included along with all its descendants.
            foreach (Node n in panel.FindChildren("*", "", true, false).Append(panel))
            {
                if (n is not Control c) continue;
                // A lifted control has an empty tooltip, so hiding twice never overwrites the
                // stored text.
                if (!panel.Visible && c.TooltipText != "")
                {
                    c.SetMeta(Kept, c.TooltipText);
                    c.TooltipText = "";
                }
                else if (panel.Visible && c.HasMeta(Kept))
                {
                    c.TooltipText = c.GetMeta(Kept).AsString();
                    c.RemoveMeta(Kept);
                }
            }
        }
    }

    // -- Buffs ------------------------------------------------------------------------------

    /// The server's buff list: each kept with the time it arrived, for the countdown.
    private void OnOwnBuffs(BuffInfo[] buffs)
    {
        double now = Time.GetTicksMsec() / 1000.0;
        _buffs.Clear();
        // Each buff keeps its arrival time, and its time left counts down from there.
        foreach (var b in buffs) _buffs.Add((b, now));
        // Resetting the refresh time makes the tick below run at once, past the quarter-second
        // throttle.
        _buffNextRefresh = 0;
        TickBuffs();
    }

    /// A few times a second: expired buffs leave, each slot shows its icon and the time left, and the
    /// bar shows only with a buff on.
    private void TickBuffs()
    {
        if (_buffSlots == null) return;
        double now = Time.GetTicksMsec() / 1000.0;
        if (now < _buffNextRefresh) return;
        _buffNextRefresh = now + 0.25;
        // A buff with Secs 0 or less never runs out. The others leave once their time left reaches
        // zero.
        _buffs.RemoveAll(b => b.Info.Secs > 0 && b.Info.SecsLeft - (now - b.At) <= 0);
        for (int i = 0; i < _buffSlots.Length; i++)
        {
            if (_buffSlots[i] is not UiSlot slot) continue;
            slot.Visible = i < _buffs.Count;
            if (i >= _buffs.Count) { slot.Id = 0; continue; }
            var (b, at) = _buffs[i];
            // Rounding up shows 0.2 s left as "1s". Labels take the largest unit: 3725 s shows
            // "1h", 125 s "2m" and 45 s "45s".
            int left = Mathf.CeilToInt(b.SecsLeft - (float)(now - at));
            slot.Id = b.Addition;
            slot.Set(ItemIcons.Load(b.Icon), b.Secs <= 0 ? "" : left >= 3600 ? $"{left / 3600}h" : left >= 60 ? $"{left / 60}m" : $"{left}s");
        }
        bool show = _buffs.Count > 0;
        if (_buffBar.Visible == show) return;
        _buffBar.Visible = show;
        // The party panel is laid out again only when the bar appears or disappears.
        LayoutModernParty();   // the modern party panel sits under the bar
    }

    /// The hint of the k-th buff: icon and name, the time left and what it does.
    private Control BuffTip(int k)
    {
        if (k >= _buffs.Count) return null;
        var (b, at) = _buffs[k];
        var (panel, box) = TipPanel();
        var header = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Ignore };
        header.AddThemeConstantOverride("separation", 8);
        header.AddChild(TipIcon(ItemIcons.Path(b.Icon)));
        var name = TipText(b.Name, EquipGreen, 13);
        name.SizeFlagsVertical = Control.SizeFlags.ShrinkCenter;
        header.AddChild(name);
        box.AddChild(header);
        if (b.Secs > 0)
        {
            // Floored at 0, since a buff can outlive its time until the next refresh removes it.
            int left = Math.Max(0, Mathf.CeilToInt(b.SecsLeft - (float)(Time.GetTicksMsec() / 1000.0 - at)));
            // 125 s reads as 2 minutes 5 seconds.
            box.AddChild(TipText(left >= 60 ? Loc.F("Time left : {0}Min{1}Sec", left / 60, left % 60) : Loc.F("Time left : {0}Sec", left), Colors.White));
        }
        if (b.Desc != "") { box.AddChild(TipLine()); box.AddChild(TipRich(b.Desc)); }
        return panel;
    }

    // -- NPC talk box ------------------------------------------------------------------------

    /// The classic talk box (text, next page, the npc's menu icons, close) and the choice list box.
    private void BuildNpcBox(UiLayer layer)
    {
        _npcBox = layer.Open("w_npc_talkbox");
        _npcBox.Visible = false;
        _npcText = new RichTextLabel
        {
            BbcodeEnabled = true, ScrollActive = true, ScrollFollowing = false,
            AutowrapMode = TextServer.AutowrapMode.WordSmart, MouseFilter = Control.MouseFilterEnum.Pass,
        };
        _npcText.AddThemeFontSizeOverride("normal_font_size", 13);
        _npcText.AddThemeColorOverride("default_color", Colors.White);
        _npcText.AddThemeConstantOverride("line_separation", 3);
        if (_npcBox.Get<Control>("talk_text") is { } area)
        {
            // The frame's own text label is hidden; the rich label added here takes its place.
            if (area.FindChild("text", false, false) is Control own) own.Visible = false;
            area.AddChild(_npcText);
            _npcText.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        }
        else
        {
            _npcBox.AddChild(_npcText);
            _npcText.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
            (_npcText.OffsetLeft, _npcText.OffsetTop, _npcText.OffsetRight, _npcText.OffsetBottom) = (16, 36, -16, -56);
        }
        // A click while the text still types shows it whole.
        _npcText.GuiInput += e =>
        {
            if (e is not InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left } || _npcText.VisibleRatio >= 1f) return;
            _typing?.Kill();
            _npcText.VisibleRatio = 1f;
        };
        // Buttons question_01 to question_11 become menu indices 0 to 10.
        for (int k = 1; k <= 11; k++)
        {
            if (_npcBox.Get<BaseButton>($"question_{k:00}") is not { } b) continue;
            int index = k - 1;
            b.Pressed += () => PickNpcButton(index);
            b.Visible = false;
            // A caption already there is left as it is, so building again adds no second one.
            if (b.GetNodeOrNull<Label>("caption") != null) continue;
            var caption = new Label
            {
                Name = "caption", MouseFilter = Control.MouseFilterEnum.Ignore, VerticalAlignment = VerticalAlignment.Center,
                Position = new Vector2(b.Size.X + 2, 0), Size = new Vector2(0, b.Size.Y),
            };
            caption.AddThemeFontSizeOverride("font_size", 12);
            caption.AddThemeColorOverride("font_outline_color", Colors.Black);
            caption.AddThemeConstantOverride("outline_size", 3);
            b.AddChild(caption);
        }
        if (_npcBox.Get<BaseButton>("pagedown_button") is { } next) next.Pressed += () => ShowNpcPage(_npcPage + 1);
        if (_npcBox.Get<BaseButton>("close") is { } close) close.Pressed += CloseNpcBox;

        _npcSelect = layer.Open("w_npc_selectbox");
        _npcSelect.Visible = false;
        if (_npcSelect.Get<UiList>("npc_selectbox") is { } list) list.Selected += PickNpcChoice;
    }

    /// Puts a page of npc talk in the box, typing it out; the box opens (with its sound) if it was closed.
    /// "[g]" spans are the npc gold.
    private void ShowNpcText(string text)
    {
        bool opening = !_npcBox.Visible;
        _npcText.Text = text.Replace("[g]", $"[color=#{NpcGold}]").Replace("[/g]", "[/color]");
        _npcText.ScrollToLine(0);
        _npcText.VisibleRatio = 0f;
        // The previous tween is stopped first, so two typings never fight over the visible ratio.
        _typing?.Kill();
        _typing = _npcText.CreateTween();
        // Typing takes 0.025 s per visible character, at least 0.15 s: 200 characters take 5 s.
        _typing.TweenProperty(_npcText, "visible_ratio", 1.0, Mathf.Max(.15, _npcText.GetParsedText().Length * .025));
        if (_talkNpc != null && GodotObject.IsInstanceValid(_talkNpc) && World.ViewOf(_talkNpc) is { } view)
            _npcBox.SetText("npc_name", view.DisplayName);
        if (!opening) return;
        _npcBox.Visible = true;
        _npcBox.MoveToFront();
        RoUi.PlaySoundPath(_npcBox, NpcOpenSound);
    }

    /// A lead text and a list of choices in the select box; the pick goes to <paramref name="pick"/>
    /// (not to the server's dialog), the npc's menu icons wait meanwhile.
    private void ShowNpcList(string lead, string[] items, Action<int> pick)
    {
        ShowNpcText(lead);
        // The pick is set after ShowNpcText, which leaves it alone.
        _npcList = pick;
        if (_npcBox.Get<Control>("pagedown_button") is { } next) next.Visible = false;
        RefreshNpcButtons(false);
        _npcSelect.Get<UiList>("npc_selectbox")?.SetItems(items);
        FitNpcSelect(items.Length);
        _npcSelect.Visible = true;
        _npcSelect.MoveToFront();
        PlaceNpcSelect();
    }

    /// Grows or shrinks the select box to the number of choices: the list takes one line per choice,
    /// what lies below it moves along and what surrounds it stretches.
    private void FitNpcSelect(int count)
    {
        if (_npcSelect.Get<UiList>("npc_selectbox") is not { } list) return;
        // The list gets one line per choice, with at least one line when there are none. 5 choices
        // of 20 on a 60-tall list grow it by 40.
        float grow = Mathf.Max(count, 1) * list.LineHeight - list.Size.Y;
        if (Mathf.IsZeroApprox(grow)) return;
        // The list's rect is taken before anything is resized, so every control is compared to the
        // old edges. A 1-pixel tolerance absorbs rounding.
        var before = list.GetGlobalRect();
        foreach (Node n in _npcSelect.GetChildren())
        {
            if (n is not Control c || c == list) continue;
            var r = c.GetGlobalRect();
            if (r.Position.Y >= before.End.Y - 1f) c.Position += new Vector2(0, grow);
            else if (r.Position.Y <= before.Position.Y && r.End.Y >= before.End.Y - 1f) c.Size += new Vector2(0, grow);
        }
        list.Size += new Vector2(0, grow);
        _npcSelect.Size += new Vector2(0, grow);
    }

    /// The select box sits over the talk box's right edge, or beside it when there is no room above.
    private void PlaceNpcSelect()
    {
        var area = _npcSelect.GetViewportRect().Size;
        var box = _npcBox.GetGlobalRect();
        var size = _npcSelect.GetGlobalRect().Size;
        var at = new Vector2(box.End.X - size.X, box.Position.Y - size.Y - 4f);
        // With less than 4 pixels above the talk box, the select box goes to its right, aligned to
        // its top.
        if (at.Y < 4f) at = new Vector2(box.End.X + 4f, box.Position.Y);
        // The Max keeps the clamp's upper bound at least 4 when the box is bigger than the screen.
        _npcSelect.GlobalPosition = new Vector2(Mathf.Clamp(at.X, 4f, Mathf.Max(area.X - size.X - 4f, 4f)),
            Mathf.Clamp(at.Y, 4f, Mathf.Max(area.Y - size.Y - 4f, 4f)));
    }

    /// Ends the talk: the boxes close (with the close sound) and the pending lists and menus are dropped.
    private void CloseNpcBox()
    {
        // The close sound plays only if the box was actually open.
        if (_npcBox.Visible) RoUi.PlaySound(_npcBox, NpcCloseSound);
        _typing?.Kill();
        _npcBox.Visible = false;
        _npcSelect.Visible = false;
        _npcList = null;
        _npcQuestList = false;
        _npcQuestsAsked = false;
        _talkTo = false;
    }

    // -- Menu bar --------------------------------------------------------------------------------

    /// The menu bar along the top: its buttons open their windows, a tip names each with its keys, and
    /// it shows the day and time. Unpinned, it slides away until the mouse comes up to it.
    private void BuildMenuBar(UiLayer layer)
    {
        _menuBar = layer.Open("w_menu");
        // A frame with no size yet falls back to MenuBarHeight.
        float height = _menuBar.Size.Y > 0 ? _menuBar.Size.Y : MenuBarHeight;
        _menuBar.OffsetTop = 0;
        _menuBar.OffsetBottom = height;
        foreach (var (name, key) in MenuButtons)
        {
            if (_menuBar.Get<BaseButton>(name) is not { } b) continue;
            string k = key;
            b.Pressed += () =>
            {
                switch (k)
                {
                    case "status": _status.Visible = !_status.Visible; break;
                    case "inventory": ToggleInventory(); break;
                    case "equipment": ShowEquipTab(0); break;
                    case "skills": _skillWin.Visible = !_skillWin.Visible; break;
                    case "emotes": _emoteWin.Visible = !_emoteWin.Visible; break;
                    case "quests": _questWin.Visible = !_questWin.Visible; break;
                    case "history": _logWin.Visible = !_logWin.Visible; break;
                    case "map": ToggleWorldMap(); break;
                    case "community": ToggleCommunity(); break;
                    // Any key not listed toggles the system menu.
                    default: _systemMenu.Visible = !_systemMenu.Visible; break;
                }
            };
            b.MouseEntered += () => ShowMenuTip(b, k);
            b.MouseExited += () => _menuTip.Visible = false;
        }
        _menuTip = new PanelContainer { Name = "MenuTip", Visible = false, MouseFilter = Control.MouseFilterEnum.Ignore };
        var style = HudBox.Gold(0.9f, 4, 1, 4, 0.8f, 0f);
        style.ContentMarginLeft = style.ContentMarginRight = MenuButtonPad / 2f;
        _menuTip.AddThemeStyleboxOverride("panel", style);
        var label = new Label { MouseFilter = Control.MouseFilterEnum.Ignore };
        label.AddThemeFontSizeOverride("font_size", 12);
        _menuTip.AddChild(label);
        layer.Root.AddChild(_menuTip);
        UpdateClockBar();
    }

    /// The tip under a menu button: its name and the keys bound to it.
    private void ShowMenuTip(Control button, string key)
    {
        if (_menuTip == null || _menuTip.GetChild(0) is not Label label) return;
        label.Text = MhTooltip(button.Name, key);
        // The tip shrinks to the new text before it is measured for centring.
        _menuTip.ResetSize();
        var r = button.GetGlobalRect();
        var at = HudToUi(new Vector2(r.GetCenter().X, r.End.Y + 4f));
        var area = _menuTip.GetParentAreaSize();
        // The tip is centred under the button, kept 4 pixels inside the screen edges.
        _menuTip.Position = new Vector2(Mathf.Clamp(at.X - _menuTip.Size.X / 2f, 4f, Mathf.Max(area.X - _menuTip.Size.X - 4f, 4f)), at.Y);
        _menuTip.Visible = true;
        _menuTip.MoveToFront();
    }

    /// Per frame: the unpinned bar slides in while the mouse is at the top edge and out after; the
    /// clock refreshes each second, and the minimap and world map follow the player.
    private void UpdateMenuBar()
    {
        float dt = (float)GetProcessDeltaTime();
        if (!Modern)
        {
            // The bar stays out while pinned, while a tip shows, or while the mouse is within a
            // bar's height of the top.
            bool show = _menuPinned || _menuTip.Visible || _uiLayer.Root.GetLocalMousePosition().Y < MenuBarHeight;
            // It slides at six bar heights per second, so a full slide takes a sixth of a second.
            // Both offsets move together to keep its height.
            float top = Mathf.MoveToward(_menuBar.OffsetTop, show ? 0f : -MenuBarHeight, dt * MenuBarHeight * 6f);
            if (!Mathf.IsEqualApprox(top, _menuBar.OffsetTop))
            {
                float height = _menuBar.OffsetBottom - _menuBar.OffsetTop;
                _menuBar.OffsetTop = top;
                _menuBar.OffsetBottom = top + height;
            }
        }
        if ((_menuTimer -= dt) <= 0f)
        {
            // The clock timer restarts at one second instead of carrying over the remainder.
            _menuTimer = 1f;
            UpdateClockBar();
        }
        UpdateMinimap(dt);
        UpdateWorldMap();
    }

    /// Shows or hides the world view's debug readout bar (frames per second).
    private void ToggleDebugBar()
    {
        if (GetParent().GetNodeOrNull<Control>("UI/Fps") is { } bar) bar.Visible = !bar.Visible;
    }

    // -- Minimap ------------------------------------------------------------------------------------

    /// One zoom step: the range between the closest and the farthest view in five steps.
    private float MinimapZoomStep => (_minimapMax - _minimapMin) / MinimapZoomSteps;

    /// The minimap: the map's own picture when minimap.json gives one for the map (its file, the world
    /// rectangle it covers and its zoom range), otherwise an overhead camera over the island. The own
    /// arrow sits in the middle, the zoom buttons step the range and the quest givers get their pins.
    private void BuildMinimap(UiLayer layer)
    {
        _minimap = layer.Open("w_minimap");
        string map = ((NetConnection)Server).CurrentMap;
        _minimap.SetText("map_area_name", MapTitle(map));
        _minimapMin = MinimapDefaultMin;
        _minimapMax = MinimapDefaultMax;
        _mapInfoId = 0;
        Texture2D picture = null;
        // Map names are looked up in lower case.
        if (_mapNames != null && _mapNames.TryGetValue(map.ToLowerInvariant(), out var entry)
            && entry.VariantType == Variant.Type.Dictionary)
        {
            var info = entry.AsGodotDictionary();
            if (info.TryGetValue("id", out var id)) _mapInfoId = id.AsInt32();
            if (info.TryGetValue("image", out var image) && ResourceLoader.Exists("res://assets/ui/minimap/" + image.AsString()))
                picture = GD.Load<Texture2D>("res://assets/ui/minimap/" + image.AsString());
            if (info.TryGetValue("area", out var area) && area.AsGodotArray() is { Count: 4 } a)
                _minimapWorld = new Rect2(a[0].AsSingle(), a[1].AsSingle(), a[2].AsSingle(), a[3].AsSingle());
            if (info.TryGetValue("zoom", out var zoom) && zoom.AsGodotArray() is { Count: 2 } z)
                (_minimapMin, _minimapMax) = (z[0].AsSingle(), z[1].AsSingle());
        }
        // The picture is used only with a world rectangle of positive size. Otherwise the overhead
        // camera takes over even when an image was found.
        _minimapImage = picture != null && _minimapWorld.Size.X > 0 && _minimapWorld.Size.Y > 0;
        // The view starts at the widest range.
        _minimapSize = _minimapMax;

        var holder = _minimap.Get<Control>("layermap") ?? _minimap;
        holder.ClipContents = true;
        _minimapShader = new ShaderMaterial
        {
            Shader = new Shader
            {
                Code = """
                    shader_type canvas_item;
                    uniform vec4 region = vec4(0.0, 0.0, 1.0, 1.0);
                    void fragment() {
                        vec2 uv = region.xy + UV * region.zw;
                        // past the picture's edge: nothing
                        float inside = step(0.0, uv.x) * step(0.0, uv.y) * step(uv.x, 1.0) * step(uv.y, 1.0);
                        COLOR = texture(TEXTURE, uv) * vec4(1.0, 1.0, 1.0, inside);
                    }
                    """,
            },
        };
        _minimapMap = new TextureRect
        {
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale,
            MouseFilter = Control.MouseFilterEnum.Ignore, Material = _minimapShader,
        };
        holder.AddChild(_minimapMap);
        _minimapMap.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        if (_minimapImage) _minimapMap.Texture = picture;
        else
        {
            _minimapShader.SetShaderParameter("region", new Vector4(0, 0, 1, 1));
            _minimapView = new SubViewport
            {
                Size = new Vector2I(MinimapPixels, MinimapPixels), RenderTargetUpdateMode = SubViewport.UpdateMode.Once,
            };
            _minimapCam = new Camera3D
            {
                Projection = Camera3D.ProjectionType.Orthogonal, CullMask = 0xFFF7FFFFu, Near = 0.05f, Far = 400f,
            };
            _minimapView.AddChild(_minimapCam);
            AddChild(_minimapView);
            _minimapCam.MakeCurrent();
            _minimapMap.Texture = _minimapView.GetTexture();
        }
        var arrow = ResourceLoader.Exists("res://assets/ui/image/icon_point_me.png") ? GD.Load<Texture2D>("res://assets/ui/image/icon_point_me.png") : null;
        // Without the arrow texture a 16 by 16 arrow is assumed, and the pivot stays centred on
        // that size.
        var arrowSize = arrow?.GetSize() ?? new Vector2(16, 16);
        _minimapMe = new TextureRect { Texture = arrow, Size = arrowSize, PivotOffset = arrowSize / 2f, MouseFilter = Control.MouseFilterEnum.Ignore };
        holder.AddChild(_minimapMe);
        if (_minimap.Get<Control>("minimap_points") == null)
        {
            var points = new Control { Name = "minimap_points", MouseFilter = Control.MouseFilterEnum.Ignore };
            holder.AddChild(points);
            points.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        }
        for (int i = 1; i <= 15; i++)
            if (_minimap.Get<Control>($"icon_point_questnpc_{i:00}") is { } icon) { icon.Visible = false; _minimapQuestIcons.Add(icon); }
        if (_minimap.Get<BaseButton>("zoomin") is { } zoomIn) zoomIn.Pressed += () => MinimapZoom(-1);
        if (_minimap.Get<BaseButton>("zoomout") is { } zoomOut) zoomOut.Pressed += () => MinimapZoom(1);
    }

    // -- Modern HUD -----------------------------------------------------------------------------------

    /// The modern portrait with its frame art: the frame top-left, the photo in the frame's ring, the HP
    /// and SP bars over the frame's own troughs, the name above them and the level on the ring's rim.
    private void LayoutPortraitFrame()
    {
        var pad = new Vector2(14f, 10f);
        float k = MhFrameScale;
        // The frame art's coordinates are scaled by MhFrameScale. A missing texture is treated as
        // 2100 by 700 before scaling.
        var size = (_mhFrame.Texture?.GetSize() ?? new Vector2(2100f, 700f)) * k;
        Set(_mhFrame, pad, size);
        var face = pad + MhFrameFace * k;
        float r = MhFrameFaceR * k;
        // The face clip is the square around the ring's centre, 2r on a side.
        var corner = face - new Vector2(r, r);
        Set(_mhFaceClip, corner, new Vector2(2 * r, 2 * r));
        PlaceFace(corner, 2 * r);
        Set(_mhHp, pad + MhFrameHp.Position * k, MhFrameHp.Size * k);
        Set(_mhSp, pad + MhFrameSp.Position * k, MhFrameSp.Size * k);
        _mhHp.TextLeft = _mhSp.TextLeft = 10;
        Set(_mhLp, pad + new Vector2(MhFrameSp.Position.X, MhFrameSp.End.Y) * k + new Vector2(4, 3), new Vector2(60, MhKeyRow));
        var nameAt = pad + new Vector2(MhFrameHp.Position.X * k, MhFrameHp.Position.Y * k - 26f);
        Set(_mhNameBg, nameAt - new Vector2(12, 0), new Vector2(200, 26));
        Set(_mhName, nameAt, new Vector2(188, 26));
        // 0.7r along each axis is about 0.99r diagonally (0.7·√2), so the level badge is centred
        // on the ring's rim.
        Set(_mhLevel, face + new Vector2(r * 0.7f, r * 0.7f) - new Vector2(15, 15), new Vector2(30, 30));
        PlaceAt(_infoMe, pad + new Vector2(96, size.Y + 8));
    }

    /// The modern quest panel on the right edge, left of its tab and under the clock.
    private void LayoutModernQuests()
    {
        if (_mq is null || !_mq.Visible) return;
        var area = _uiLayer.Root.Size;
        _mq.Size = new Vector2(MqWidth, 0);
        // The panel sits 30 pixels in from the right edge (22 plus 8), 178 down.
        _mq.Position = new Vector2(area.X - MqWidth - 22 - 8, 178);
        HudSelf("quests", _mq);
    }

    /// One objective line of a modern quest card: its mark (open, done, or the pin of the report-back
    /// line) and the text; a click opens the quest in the log.
    private Control QuestStepRow(string bbcode, bool done, bool report, QuestInfo q)
    {
        var row = new HBoxContainer { MouseFilter = Control.MouseFilterEnum.Stop };
        row.AddThemeConstantOverride("separation", 6);
        row.AddChild(new HudGlyph
        {
            Kind = report ? HudGlyph.Mark.Pin : done ? HudGlyph.Mark.StepDone : HudGlyph.Mark.Step,
            CustomMinimumSize = new Vector2(12, 12), SizeFlagsVertical = Control.SizeFlags.ShrinkCenter,
            MouseFilter = Control.MouseFilterEnum.Ignore,
        });
        var text = new RichTextLabel
        {
            BbcodeEnabled = true, FitContent = true, ScrollActive = false, Text = bbcode,
            AutowrapMode = TextServer.AutowrapMode.WordSmart, SizeFlagsHorizontal = Control.SizeFlags.ExpandFill,
            MouseFilter = Control.MouseFilterEnum.Ignore,
        };
        text.AddThemeFontSizeOverride("normal_font_size", 12);
        // Done steps are grey, the report-back line gold and open steps the quest text colour.
        text.AddThemeColorOverride("default_color", done ? new Color(0.6f, 0.6f, 0.6f) : report ? QuestGold : QuestText);
        row.AddChild(text);
        row.GuiInput += e =>
        {
            if (e is not InputEventMouseButton { Pressed: true, ButtonIndex: MouseButton.Left }) return;
            _questSelected = q.Id;
            _questWin.Visible = true;
            RefreshQuests();
        };
        return row;
    }

    /// The tracked quests: the classic tracker (title, and each quest's current step while open) and,
    /// in the modern style, the quests panel and its tab.
    private void RefreshTracker()
    {
        if (_tracker == null) return;
        // Done quests never show. The modern panel and tab go by the active quests, the classic
        // tracker by the tracked ones.
        var active = World.Quests.Values.Where(q => q.State != QuestState.Done).ToList();
        var tracked = active.Where(q => !_untracked.Contains(q.Id)).ToList();
        _tracker.Visible = !Modern && tracked.Count > 0;
        _trackerTitle.Text = $"{(_trackerOpen ? "▼" : "▶")} {Loc.T("Quests")} ({tracked.Count})";
        _trackerBody.Visible = _trackerOpen;
        var body = new StringBuilder();
        foreach (var q in tracked)
        {
            if (body.Length > 0) body.Append('\n');
            body.Append($"[color=#{QuestGold.ToHtml(false)}]{Esc(q.Name)}[/color]");
            if (q.State == QuestState.Ready) body.Append("\n  ").Append(Loc.F("Report to {0}", Esc(q.Finisher)));
            else if (q.Steps.Length > 0) body.Append("\n  ").Append(StepLine(q.Steps[Math.Min(q.Step, q.Steps.Length - 1)], q.State));
        }
        _trackerBody.Text = body.ToString();
        if (_mhQuestTab != null) _mhQuestTab.Visible = Modern && active.Count > 0;
        if (_mq == null) return;
        _mq.Visible = Modern && active.Count > 0;
        RefreshModernQuests();
    }

    /// The modern style dresses the classic windows: a frame with a title bar gets the HUD's dark glass
    /// box behind it and its title bar, background and bottom bar art hidden; the classic style puts the
    /// art back and takes the boxes away.
    private void ApplyModernWindows()
    {
        if (_uiLayer == null) return;
        if (!Modern)
        {
            // The classic style brings back only the parts dressing hid, so art that was hidden
            // before stays hidden.
            foreach (var (part, _) in _mwParts)
                if (GodotObject.IsInstanceValid(part)) part.Visible = true;
            foreach (var extra in _mwExtras)
                if (GodotObject.IsInstanceValid(extra)) extra.QueueFree();
            _mwParts.Clear();
            _mwExtras.Clear();
            _mwDressed.Clear();
            return;
        }
        foreach (var f in _uiLayer.Root.FindChildren("*", "", true, false).OfType<UiFrame>())
        {
            // Each frame with a title bar is dressed once. Later calls dress only frames opened
            // since.
            if (_mwDressed.Contains(f) || f.FindChild("titlebar", false, false) is not Control) continue;
            _mwDressed.Add(f);
            var rect = ContentRect(f);
            var box = new Panel { Name = "ModernDress", MouseFilter = Control.MouseFilterEnum.Ignore, Position = rect.Position, Size = rect.Size };
            box.AddThemeStyleboxOverride("panel", HudBox.Gold(0.9f, 8, 2, 0, 1f, 0f));
            f.AddChild(box);
            // Moved to the first child so the box draws behind the frame's own controls.
            f.MoveChild(box, 0);
            _mwExtras.Add(box);
            foreach (string art in new[] { "titlebar", "windowbg", "bottombar" })
                if (f.FindChild(art, false, false) is Control part && part.Visible)
                {
                    part.Visible = false;
                    _mwParts.Add((part, f));
                }
        }
    }

    // -- Mail alarm ------------------------------------------------------------------------------------

    /// Unread mail: the envelope near the hotbar with the count, pulsing; a toast when more arrive.
    private void OnUnreadMail(int unread)
    {
        // The envelope is built on the first unread mail and reused from then on.
        if (unread > 0 && _mailAlarm == null && _uiLayer != null)
        {
            var holder = new Control { Name = "MailAlarm", MouseFilter = Control.MouseFilterEnum.Ignore, Size = new Vector2(34f, 34f) };
            var icon = new TextureRect
            {
                Texture = RoUi.Tex("icon_alarm_post.png"), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
                StretchMode = TextureRect.StretchModeEnum.KeepAspectCentered, Size = holder.Size,
                MouseFilter = Control.MouseFilterEnum.Stop,
            };
            holder.AddChild(icon);
            if (icon.Texture == null)
            {
                var glyph = new Label { Text = "✉", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center,
                    Size = holder.Size, MouseFilter = Control.MouseFilterEnum.Ignore };
                glyph.AddThemeFontSizeOverride("font_size", 24);
                icon.AddChild(glyph);
            }
            var count = new Label { Name = "count", MouseFilter = Control.MouseFilterEnum.Ignore, HorizontalAlignment = HorizontalAlignment.Right,
                Position = new Vector2(0, holder.Size.Y - 16), Size = new Vector2(holder.Size.X + 4, 16) };
            count.AddThemeFontSizeOverride("font_size", 12);
            count.AddThemeColorOverride("font_color", MailAlarmColor);
            count.AddThemeColorOverride("font_outline_color", Colors.Black);
            count.AddThemeConstantOverride("outline_size", 4);
            holder.AddChild(count);
            _uiLayer.Root.AddChild(holder);
            _mailAlarm = holder;
        }
        // A toast comes only when the count rises, not when it falls or repeats.
        if (unread > _unreadShown) Toast(Loc.F("You have {0} unread mail.", unread));
        _unreadShown = unread;
        if (_mailAlarm == null) return;
        bool shown = _mailAlarm.Visible;
        _mailAlarm.Visible = unread > 0;
        if (_mailAlarm.GetChild(0) is Control envelope)
            envelope.TooltipText = Loc.F("You have {0} unread mail.\nVisit a mailbox to read it.", unread);
        if (_mailAlarm.GetNodeOrNull<Label>("count") is { } label) label.Text = unread.ToString();
        PlaceMailAlarm();
        // The pulse is rebuilt only when the envelope shows or hides, or when none runs yet.
        if (shown == _mailAlarm.Visible && _mailPulse != null) return;
        // A sine fade between a quarter and full alpha while mail waits.
        _mailPulse?.Kill();
        _mailPulse = null;
        if (!_mailAlarm.Visible || _mailAlarm.GetChild(0) is not Control pulsing) return;
        _mailPulse = CreateTween().SetLoops();
        // Each half of the loop takes 0.7 s, so one full pulse lasts 1.4 s.
        _mailPulse.TweenProperty(pulsing, "modulate:a", 0.25f, 0.7).SetTrans(Tween.TransitionType.Sine);
        _mailPulse.TweenProperty(pulsing, "modulate:a", 1.0f, 0.7).SetTrans(Tween.TransitionType.Sine);
    }

    /// The envelope sits left of the weapon alarm: above the modern hotbar, or low in the classic screen.
    private void PlaceMailAlarm()
    {
        if (_mailAlarm == null) return;
        Vector2 size = _mailAlarm.GetParentAreaSize();
        // The shift is one envelope width (34) plus an 8-pixel gap.
        float shift = 34f + 8f;
        _mailAlarm.Position = Modern
            ? new Vector2(size.X / 2 - _mailAlarm.Size.X / 2 - shift, size.Y - MhHotbarTop - _mailAlarm.Size.Y - 14)
            : new Vector2(size.X / 2 - 60f - shift, size.Y * 0.73f);
    }

    /// The post window closes when the mailman's talk ends or he is left behind.
    private void TickMail()
    {
        // The post window closes when the talk box is shut, when the mailman is gone or freed, or
        // when he is farther than TalkCloseRange on the ground.
        if (_post.Visible && (!_npcBox.Visible || _mailNpc == null || !GodotObject.IsInstanceValid(_mailNpc)
                || FlatDistance(_mailNpc) > TalkCloseRange))
            CloseMail();
    }

    // -- Zone alerts -------------------------------------------------------------------------------------

    /// The name of the zone just entered, across the upper screen: in after a short gap, held, faded out.
    private void ShowZoneAlert(string text, int zone)
    {
        if (_zoneAlert is null)
        {
            _zoneAlert = new RichTextLabel
            {
                BbcodeEnabled = true, FitContent = true, ScrollActive = false,
                MouseFilter = Control.MouseFilterEnum.Ignore, AutowrapMode = TextServer.AutowrapMode.WordSmart,
            };
            _zoneAlert.AddThemeFontSizeOverride("normal_font_size", 22);
            _zoneAlert.AddThemeColorOverride("default_color", QuestGold);
            _zoneAlert.AddThemeColorOverride("font_outline_color", new Color(0, 0, 0, 0.9f));
            _zoneAlert.AddThemeConstantOverride("outline_size", 6);
            _zoneAlert.AnchorLeft = .15f; _zoneAlert.AnchorRight = .85f;
            _zoneAlert.AnchorTop = _zoneAlert.AnchorBottom = .28f;
            _uiLayer.Root.AddChild(_zoneAlert);
        }
        ZoneShown = zone;
        // The literal two characters "/n" become line breaks before escaping, so the break
        // survives as text.
        _zoneAlert.Text = "[center]" + UiMessageList.Escape(text.Replace("/n", "\n")) + "[/center]";
        _zoneAlert.Visible = true;
        _zoneAlert.MoveToFront();
        // A new zone stops the running fade and starts over from transparent. The alert lasts the
        // gap, plus two fades, plus the hold.
        _zoneTween?.Kill();
        _zoneAlert.Modulate = new Color(1, 1, 1, 0);
        _zoneTween = _zoneAlert.CreateTween();
        _zoneTween.TweenInterval(ZoneAlertGap);
        _zoneTween.TweenProperty(_zoneAlert, "modulate:a", 1.0, ZoneAlertFade);
        _zoneTween.TweenInterval(ZoneAlertHold);
        _zoneTween.TweenProperty(_zoneAlert, "modulate:a", 0.0, ZoneAlertFade);
        _zoneTween.TweenCallback(Callable.From(() => _zoneAlert.Visible = false));
    }
}
