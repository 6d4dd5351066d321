/*
 * Runs the editor that lets the player drag and rescale groups of modern-HUD controls, and it also
 * places the classic HUD's info panel. The same part of the class handles sitting on the ground
 * and on chairs, and sets the hover cursor and tooltip. In the editor, OpenHudEditor loads and
 * backs up `_hudPos`, then adds an overlay that calls HudEditRects, HudEditMove, HudEditScale and
 * HudEditDone. Each move or scale goes through HudStore, which turns a screen rect into an anchor,
 * a delta and a scale, then lays the HUD out again. For sitting, `_sitting` holds 0 when standing
 * and otherwise a sit kind. ClickChair sets `_moveTo` and `_chairGoal`; once the walk ends,
 * TickChairGoal places the player and calls SitDown(2), and TickSitting then drives the loop and
 * gesture animations each frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode
{
    /// <summary>
    /// Drops null and freed controls, then drops any control whose ancestor is also listed, so a
    /// nested control is not counted twice. For example, if a panel and its own label are both
    /// listed, only the panel is kept.
    /// </summary>
    private List<Control> HudParts(Control[] parts)
    {
        var set = parts.Where(c => c is not null && GodotObject.IsInstanceValid(c)).ToList();
        return set.Where(c => !set.Any(o => o != c && o.IsAncestorOf(c))).ToList();
    }

    /// <summary>
    /// Returns the union of the group's visible parts that are at least one pixel in each
    /// dimension. It returns null when no part qualifies, so HudEditRects leaves that group out.
    /// </summary>
    private Rect2? HudRect(Control[] parts)
    {
        Rect2? all = null;
        foreach (Control c in HudParts(parts))
        {
            if (!c.IsVisibleInTree() || c.Size.X < 1f || c.Size.Y < 1f) { continue; }
            Rect2 r = c.GetGlobalRect();
            // Position goes through HudToUi, and size is divided by the UI root's scale. At root
            // scale 2, a 200x100 global rect becomes 100x50.
            var ui = new Rect2(HudToUi(r.Position), r.Size / _uiLayer.Root.Scale);
            all = all is { } a ? a.Merge(ui) : ui;
        }
        return all;
    }

    private void LoadHudModern()
    {
        // The flag is set before the file is read, so a missing or unparsable file is not read
        // again on later calls.
        if (_hudPosLoaded) { return; }
        _hudPosLoaded = true;
        if (!FileAccess.FileExists(HudModernFile)) { return; }
        Variant data = Json.ParseString(FileAccess.GetFileAsString(HudModernFile));
        if (data.VariantType != Variant.Type.Dictionary) { return; }
        foreach (var (key, value) in data.AsGodotDictionary())
        {
            if (value.VariantType != Variant.Type.Array) { continue; }
            var v = value.AsGodotArray();
            // Each entry is [anchorX, anchorY, deltaX, deltaY, scale?]. Entries with fewer than
            // four values are skipped, and a missing fifth value means scale 1.
            if (v is null || v.Count < 4) { continue; }
            _hudPos[key.AsString()] = new HudPlace(
                new Vector2((float)v[0].AsDouble(), (float)v[1].AsDouble()),
                new Vector2((float)v[2].AsDouble(), (float)v[3].AsDouble()),
                v.Count < 5 ? 1f : (float)v[4].AsDouble());
        }
    }

    private void SaveHudModern()
    {
        var data = new Godot.Collections.Dictionary();
        foreach (var (id, place) in _hudPos)
        {
            // Delta is rounded to whole pixels and scale to hundredths, so the stored values can
            // differ slightly from what is in memory.
            data[id] = new Godot.Collections.Array {
                place.Anchor.X, place.Anchor.Y,
                Mathf.Round(place.Delta.X), Mathf.Round(place.Delta.Y),
                Mathf.Snapped(place.Scale, 0.01f),
            };
        }
        using var f = FileAccess.Open(HudModernFile, FileAccess.ModeFlags.Write);
        // If the file cannot be opened for writing, the save is dropped silently.
        if (f is null) { return; }
        f.StoreString(Json.Stringify(data, "", true, false));
    }

    public void OpenHudEditor()
    {
        // Works only in modern mode, and only while no editor is already open.
        if (!Modern || _hudEdit is not null) { return; }
        LoadHudModern();
        // HudStore always replaces entries rather than changing them, so this copy of the
        // dictionary stays a correct snapshot for Cancel.
        _hudPosBackup = new Dictionary<string, HudPlace>(_hudPos);
        foreach (Control c in new Control[] { _optGame, _systemMenu }) { c.Visible = false; }
        // Applies the loaded placements before the overlay is created and built.
        LayoutModernHud();
        _hudEdit = new HudEditOverlay { Owner2 = this };
        _hudEdit.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        _uiLayer.Root.AddChild(_hudEdit);
        _hudEdit.Build();
    }

    private void CloseHudEditor(bool save)
    {
        if (_hudEdit is null) { return; }
        // Cancel restores the snapshot by rewriting `_hudPos` in place. This also undoes a
        // ResetHudLayout made during the session.
        if (save) { SaveHudModern(); }
        else if (_hudPosBackup is not null)
        {
            _hudPos.Clear();
            foreach (var (id, place) in _hudPosBackup) { _hudPos[id] = place; }
        }
        _hudEdit.QueueFree();
        // Clearing the reference is what lets OpenHudEditor open an editor again.
        _hudEdit = null;
        LayoutModernHud();
    }

    private void ResetHudLayout()
    {
        // The reset happens in memory only; nothing is written until the editor closes with save.
        _hudPos.Clear();
        LayoutModernHud();
        _hudEdit?.QueueRedraw();
    }

    internal List<(string, string, Rect2)> HudEditRects()
    {
        var rects = new List<(string, string, Rect2)>();
        foreach (var (id, label, parts) in HudGroups())
        {
            if (HudRect(parts) is { } r) { rects.Add((id, label, r)); }
        }
        return rects;
    }

    /// <summary>
    /// A group with no stored placement counts as scale 1.
    /// </summary>
    internal float HudScaleOf(string id) => _hudPos.TryGetValue(id, out var place) ? place.Scale : 1f;

    internal void HudEditMove(string id, Vector2 size, Vector2 pos, bool snap)
    {
        Vector2 screen = _uiLayer.Root.Size;
        if (snap)
        {
            // Snapping rounds to the HudGrid step and then pulls the rect flush to an edge closer
            // than HudSnapEdge. For example, with screen width 1280, size 200 and pos.X 1075, the
            // right-side gap is 5; if that is under HudSnapEdge, pos.X becomes 1080.
            pos = (pos / HudGrid).Round() * HudGrid;
            if (pos.X < HudSnapEdge) { pos.X = 0f; }
            if (pos.Y < HudSnapEdge) { pos.Y = 0f; }
            // The right and bottom checks run after the left and top ones, so a rect near both
            // edges ends up flush with the far edge.
            if (screen.X - (pos.X + size.X) < HudSnapEdge) { pos.X = screen.X - size.X; }
            if (screen.Y - (pos.Y + size.Y) < HudSnapEdge) { pos.Y = screen.Y - size.Y; }
        }
        HudStore(id, pos, size, HudScaleOf(id));
    }

    internal void HudEditScale(string id, Rect2 start, float startScale, float s, bool snap)
    {
        // Snapping uses 0.05 steps before clamping to HudMinScale..HudMaxScale.
        s = Mathf.Clamp(snap ? Mathf.Snapped(s, 0.05f) : s, HudMinScale, HudMaxScale);
        // Size is rebuilt from the unscaled size at the start of the drag, and the top-left corner
        // stays fixed. For example, 200x100 at scale 2 with s = 1.5 gives 150x75. The Max guards
        // against division by zero.
        HudStore(id, start.Position, start.Size / Mathf.Max(0.01f, startScale) * s, s);
    }

    private void HudStore(string id, Vector2 pos, Vector2 size, float s)
    {
        // Picks anchor 0, 0.5 or 1 on each axis from which third of the screen the rect's center
        // falls in.
        static float Third(float v, float total) => v < total / 3f ? 0f : v > total * 2f / 3f ? 1f : 0.5f;
        Vector2 screen = _uiLayer.Root.Size;
        Vector2 center = pos + size / 2f;
        var anchor = new Vector2(Third(center.X, screen.X), Third(center.Y, screen.Y));
        // The delta is the offset from the position the anchor alone would give. For example, with
        // screen width 1200, size 200 and pos.X 900, the center is 1000, above 800, so the anchor
        // is 1 and the delta is 900 - 1000 = -100.
        _hudPos[id] = new HudPlace(anchor, pos - anchor * (screen - size), s);
        LayoutModernHud();
    }

    internal void HudEditResetOne(string id)
    {
        // Lays the HUD out again only when an entry was actually removed.
        if (_hudPos.Remove(id)) { LayoutModernHud(); }
    }

    internal void HudEditDone(bool save) => CloseHudEditor(save);

    internal void HudEditReset() => ResetHudLayout();

    private void BuildHudLayout(UiLayer layer)
    {
        var saved = LoadHud();
        // When the key is missing, the menu bar counts as pinned.
        _menuPinned = !saved.TryGetValue("menu_pinned", out var pinned) || pinned.AsBool();
        _startMenu = layer.Open("w_startmenu", null);
        if (_startMenu.Get<BaseButton>("btn_mainmenu") is { } menuBtn) { menuBtn.Pressed += ToggleMenuBar; }
        Vector2 size = _infoMe.Size;
        // Applying the preset can change the panel's offsets, so the size read beforehand is put
        // back.
        _infoMe.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.TopLeft);
        _infoMe.Size = size;
        bool placed = false;
        // All four keys must be present; otherwise the deferred call below uses the default
        // placement.
        if (saved.TryGetValue("info_me_x", out var x) && saved.TryGetValue("info_me_y", out var y)
            && saved.TryGetValue("info_me_ax", out var ax) && saved.TryGetValue("info_me_ay", out var ay))
        {
            PinToCorner(_infoMe, (float)ax.AsDouble(), (float)ay.AsDouble(), new Vector2((float)x.AsDouble(), (float)y.AsDouble()));
            placed = true;
        }
        _infoMe.Draggable = true;
        _infoMe.ItemRectChanged += RefreshParty;
        // After a drag, the panel is clamped inside its parent before its corner is chosen, so the
        // corner comes from the clamped position.
        _infoMe.Moved += () => {
            KeepOnScreen(_infoMe);
            PinToNearestCorner(_infoMe);
            SaveHud();
            RefreshParty();
        };
        // Deferred so that sizes reflect the finished layout. The default placement puts the
        // panel's bottom-right at the parent's bottom-right corner, shifted by InfoMeOffset.
        Callable.From(() => {
            if (!placed) { PinToCorner(_infoMe, 1f, 1f, -_infoMe.Size + InfoMeOffset); }
            KeepOnScreen(_infoMe);
            PinToNearestCorner(_infoMe);
            RefreshParty();
            ApplyHudStyle();
        }).CallDeferred();
    }

    private void ToggleMenuBar()
    {
        _menuPinned = !_menuPinned;
        SaveHud();
    }

    /// <summary>
    /// Collapses both anchors of each axis to one point, so the offsets keep a fixed distance from
    /// that corner when the parent resizes. Size is read first because changing the anchors can
    /// change Size.
    /// </summary>
    private static void PinToCorner(Control c, float ax, float ay, Vector2 offset)
    {
        Vector2 size = c.Size;
        c.AnchorLeft = c.AnchorRight = ax;
        c.AnchorTop = c.AnchorBottom = ay;
        c.OffsetLeft = offset.X;
        c.OffsetTop = offset.Y;
        c.OffsetRight = offset.X + size.X;
        c.OffsetBottom = offset.Y + size.Y;
    }

    private static void PinToNearestCorner(Control c)
    {
        Vector2 area = c.GetParentAreaSize();
        Vector2 center = c.Position + c.Size / 2f;
        // For example, in a 1920x1080 area, a 200x150 panel at (1700, 900) has its center at
        // (1800, 975). That gives anchors (1, 1) and offset (-220, -180).
        float ax = center.X > area.X / 2f ? 1f : 0f;
        float ay = center.Y > area.Y / 2f ? 1f : 0f;
        PinToCorner(c, ax, ay, c.Position - new Vector2(ax * area.X, ay * area.Y));
    }

    private static void KeepOnScreen(Control c)
    {
        Vector2 area = c.GetParentAreaSize();
        c.Position = new Vector2(
            Mathf.Clamp(c.Position.X, 0f, Mathf.Max(area.X - c.Size.X, 0f)),
            Mathf.Clamp(c.Position.Y, 0f, Mathf.Max(area.Y - c.Size.Y, 0f)));
    }

    private static Godot.Collections.Dictionary LoadHud()
    {
        if (!FileAccess.FileExists(HudFile)) { return new Godot.Collections.Dictionary(); }
        // A missing file yields an empty dictionary, and `??` does the same for a null result.
        return Json.ParseString(FileAccess.GetFileAsString(HudFile)).AsGodotDictionary() ?? new Godot.Collections.Dictionary();
    }

    private void SaveHud()
    {
        float ax = _infoMe.AnchorLeft, ay = _infoMe.AnchorTop, x = _infoMe.OffsetLeft, y = _infoMe.OffsetTop;
        // When `_infoMe` has an entry in `_classic`, that entry's anchors and offsets are saved
        // instead of the control's current ones.
        if (_classic.TryGetValue(_infoMe, out var classic))
        {
            ax = classic.Anchors.X;
            ay = classic.Anchors.Y;
            x = classic.Offsets.X;
            y = classic.Offsets.Y;
        }
        using var f = FileAccess.Open(HudFile, FileAccess.ModeFlags.Write);
        if (f is null) { return; }
        f.StoreString(Json.Stringify(new Godot.Collections.Dictionary {
            ["menu_pinned"] = _menuPinned,
            ["info_me_ax"] = ax,
            ["info_me_ay"] = ay,
            ["info_me_x"] = x,
            ["info_me_y"] = y,
        }, "", true, false));
    }

    public void ToggleSit()
    {
        // Standing up happens from any sit kind; from standing, the player sits on the ground
        // (kind 1).
        if (_sitting != 0) { StandUp(); return; }
        SitDown(1);
    }

    public void LieDown()
    {
        // Lying down (kind 3) is reached only from a ground sit.
        if (_sitting == 1) { SitDown(3); }
    }

    private void SitDown(int kind)
    {
        // Refuses while dead, airborne or swimming, and when already in the requested kind.
        if (_dead || _airborne || _swimming || _sitting == kind) { return; }
        StopPursuit();
        // Clears movement because TickSitting stands the player up whenever `_moveTo` is set or
        // `_talkTo` is true.
        _moveTo = null;
        _autoForward = false;
        // The transition is chosen from the old kind, so it must run before `_sitting` is
        // overwritten.
        PlayOwnOnce(SitPose.Transition(_sitting, kind));
        _sitting = kind;
        _gestureIn = SitPose.NextGesture();
        _server.Send(new SitIntent(kind));
    }

    private void StandUp(bool quick = false)
    {
        if (_sitting == 0) { return; }
        // Remembers where a chair sit ended so OnChair keeps reporting a chair until the player
        // walks ChairClear away.
        if (_sitting == 2) { _leftChair = _me.FeetPos; }
        if (quick) { BlendOut(); }
        else
        {
            PlayOwnOnce(SitPose.Transition(_sitting, 0));
            // With `_standingUp` set, TickSitting calls BlendOut once the transition finishes or
            // the player moves.
            _standingUp = true;
        }
        _sitting = 0;
        _server.Send(new SitIntent(0));
    }

    private void PlayOwnOnce(string anim)
    {
        // If the animation is missing, nothing plays and the state change goes ahead without it.
        if (!_me.HasAnim(anim)) { return; }
        PlayAct(AnimAct.Scripted, anim, SitPose.Blend, -1f, 1f, false);
    }

    private void BlendOut()
    {
        _act.Clear();
        _standingUp = false;
        _nextBlend = SitPose.StandBlend;
    }

    private bool TickSitting(Vector2 input)
    {
        // Returns true when sitting controls the animation this frame.
        bool moving = input != Vector2.Zero || _moveTo.HasValue || _talkTo;
        if (_sitting == 0)
        {
            if (_standingUp && (!_act.Active || moving)) { BlendOut(); }
            return false;
        }
        if (moving || _dead)
        {
            // Movement gives a quick stand that cuts the animation; death plays the full stand
            // transition.
            StandUp(!_dead);
            return false;
        }
        // The gesture countdown runs only while no act is playing, so a transition or gesture is
        // never interrupted.
        if (_act.Active) { return true; }
        _gestureIn -= (float)GetProcessDeltaTime();
        if (_gestureIn <= 0f)
        {
            _gestureIn = SitPose.NextGesture();
            PlayOwnOnce(SitPose.Gesture(_sitting));
        }
        else { Play(SitPose.Loop(_sitting)); }
        return true;
    }

    private void TickChairGoal()
    {
        // Waits until the walk started by ClickChair has ended, meaning `_moveTo` is empty.
        if (_chairGoal is not { } goal || _moveTo.HasValue) { return; }
        var off = new Vector2(goal.X - _me.FeetPos.X, goal.Y - _me.FeetPos.Y);
        _chairGoal = null;
        // The goal is used up either way; arriving more than 120 units short cancels the sit.
        if (off.Length() > 120f) { return; }
        float yaw = SeatYaw(_me.Yaw);
        // The first placement applies the seat yaw so PelvisOffset is measured in that facing. The
        // second placement shifts the body so the pelvis, not the feet origin, lands on the goal.
        _me.Place(goal, yaw);
        Vector2 pelvis = PelvisOffset(AnimChairLoop);
        _me.Place(new Vector3(goal.X - pelvis.X, goal.Y - pelvis.Y, goal.Z), yaw);
        SitDown(2);
        SendPosition();
    }

    private bool OnChair()
    {
        if (_sitting == 2) { return true; }
        // While airborne this returns false but keeps `_leftChair`; only walking ChairClear away
        // clears it.
        if (_leftChair is not { } left || _airborne) { return false; }
        if ((new Vector2(left.X, left.Y) - new Vector2(_me.FeetPos.X, _me.FeetPos.Y)).Length() < ChairClear) { return true; }
        _leftChair = null;
        return false;
    }

    private Vector2 PelvisOffset(string anim)
    {
        if (!_me.HasAnim(anim) || _me.Node.Get("skeleton").As<Skeleton3D>() is not { } sk)
        { return Vector2.Zero; }
        int b = sk.FindBone("N_Pelvis");
        if (b < 0) { return Vector2.Zero; }
        // Poses the first frame of the animation so the pelvis bone can be measured. This leaves
        // that animation on the player.
        _me.Player.Play(anim, 0, 1f, false);
        _me.Player.Seek(0, true);
        // Converts the bone pose from skeleton space to world space, then into MapRoot space, to
        // match `_me.Node.Position`.
        Vector3 p = MapRoot.GlobalTransform.AffineInverse() * (sk.GlobalTransform * sk.GetBoneGlobalPose(b).Origin);
        return new Vector2(p.X - _me.Node.Position.X, p.Y - _me.Node.Position.Y);
    }

    private void LoadChairs()
    {
        // Set first, so a map without an Actors node is not scanned again.
        _chairsLoaded = true;
        if (MapRoot.GetNodeOrNull("Actors") is not { } actors) { return; }
        foreach (Node c in actors.GetChildren())
        {
            if (c is not Node3D n || !n.HasMeta("actor")) { continue; }
            var d = n.GetMeta("actor", default).AsGodotDictionary();
            if (!d.TryGetValue("class", out var cls) || cls.AsString() != "Rag2PickingMesh"
                || !d.TryGetValue("props", out var props)
                || !props.AsString().Contains("MapPickingObjetType_Chair"))
            { continue; } //only client-marked chairs
            if (n is not MeshInstance3D mi || mi.Mesh?.GenerateTriangleMesh() is not { } tri) { continue; }
            // The stored position is the node's local Position under Actors, not its global one.
            _chairs.Add((mi, tri, n.Position));
        }
    }

    private (MeshInstance3D Node, TriangleMesh Tri, Vector3 Pos)? ChairNodeAt(Vector2 screen)
    {
        if (!_chairsLoaded) { LoadChairs(); }
        Vector3 origin = Camera.ProjectRayOrigin(screen);
        Vector3 dir = Camera.ProjectRayNormal(screen);
        (MeshInstance3D, TriangleMesh, Vector3)? best = null;
        float bestD = ChairPickRange; //picking range
        foreach (var ch in _chairs)
        {
            // Skips chairs that are hidden or more than 44 units from the camera.
            if (!ch.Node.IsVisibleInTree() || ch.Node.GlobalPosition.DistanceTo(origin) > 44f) { continue; }
            //mesh is in its own space: march the ray through its transform into there
            var inv = ch.Node.GlobalTransform.AffineInverse();
            // The direction is normalized again after the basis transform because a scaled mesh
            // stretches it.
            var hit = ch.Tri.IntersectRay(inv * origin, (inv.Basis * dir).Normalized());
            if (hit.Count == 0) { continue; }
            // The hit point is mapped back to world space so distances compare fairly across
            // meshes with different scales.
            float d = origin.DistanceTo(ch.Node.GlobalTransform * (Vector3)hit["position"]);
            if (d >= bestD) { continue; }
            bestD = d;
            best = ch;
        }
        return best;
    }

    private Vector3? ChairAt(Vector2 screen) => ChairNodeAt(screen) is { } h ? h.Pos : null;

    /// <summary>Benches in this map come from the same object type as hang spots, so
    /// only the mesh's name tells them apart.</summary>
    private static string ChairName(MeshInstance3D n)
    {
        // A missing mesh key gives an empty string, which names the object "Chair".
        string mesh = n.GetMeta("actor", default).AsGodotDictionary().TryGetValue("mesh", out var m)
            ? m.AsString() : "";
        return Loc.T(mesh.Contains("bench", StringComparison.OrdinalIgnoreCase) ? "Bench" : "Chair");
    }

    /// <summary>Walk onto a chair and seat. The sit only starts once the trip finishes,
    /// and ClickTerrain bails on <c>_sitting != 0</c>, so nothing can hijack it.</summary>
    private bool ClickChair(Vector2 at)
    {
        if (ChairNodeAt(at) is not { } ch) { return false; }
        StopPursuit();
        _autoForward = false;
        _moveTo = ch.Pos; //the gates walk the player right up to it
        // TickChairGoal uses this goal once the walk to `ch.Pos` ends.
        _chairGoal = new Vector3(ch.Pos.X, ch.Pos.Y, SeatFeetZ(ch.Node, ch.Tri, ch.Pos.Z));
        _chairAxis = BenchAxis(ch.Node);
        ShowDestRing(null); //the hover light already shows what was clicked
        return true;
    }

    /// <summary>A bench faces through its long side, in the mesh's own space. Thin or
    /// square props have no facing, the sit just keeps yours.</summary>
    private static Vector2? BenchAxis(MeshInstance3D node)
    {
        var size = node.Mesh.GetAabb().Size;
        var b = node.Transform.Basis;
        // A side must be more than 1.5 times the other to count as long. For example, an AABB of
        // 3x1 uses the basis X axis.
        if (size.X > size.Y * 1.5f) { return new Vector2(b.X.X, b.X.Y).Normalized(); }
        if (size.Y > size.X * 1.5f) { return new Vector2(b.Y.X, b.Y.Y).Normalized(); }
        return null;
    }

    /// <summary>Sit yaw for the chair: the bench's own axis where it has one, end
    /// side to end side so you land back in the finisher stance either way, your own
    /// yaw where it doesn't.</summary>
    private float SeatYaw(float yaw)
    {
        if (_chairAxis is not { } axis) { return yaw; }
        // `b` is perpendicular to the bench axis and flips by pi when more than 90 degrees from
        // the current yaw. For example, with axis (1, 0) and yaw -pi/2, b is pi/2, the difference
        // is pi, and the result is 3pi/2.
        float b = Mathf.Atan2(axis.Y, axis.X) + Mathf.Pi / 2f;
        return Mathf.Abs(Mathf.AngleDifference(yaw, b)) > Mathf.Pi / 2f ? b + Mathf.Pi : b;
    }

    /// <summary>Height of the bench top from its top face, falling back to the full
    /// height the ray misses gaps between parts.</summary>
    private float SeatFeetZ(MeshInstance3D node, TriangleMesh tri, float fallback)
    {
        var aabb = node.Mesh.GetAabb();
        // Casts straight down at the mesh's local origin from one unit above the AABB top. On a
        // miss, the AABB top height is used.
        var from = new Vector3(0f, 0f, aabb.End.Z + 1f);
        var hit = tri.IntersectRay(from, new Vector3(0f, 0f, -1f));
        var p = hit.Count > 0 ? (Vector3)hit["position"] : new Vector3(0f, 0f, aabb.End.Z);
        float z = (MapRoot.GlobalTransform.AffineInverse() * (node.GlobalTransform * p)).Z;
        // The fallback applies only when the ray misses and the AABB has no height.
        return hit.Count > 0 || aabb.Size.Z > 0f ? z - SeatAboveFeet : fallback;
    }

    private void SetHoverLight(Node3D? n)
    {
        if (n == _hoverLit) { return; }
        // The old overlay is cleared only if that node has not been freed.
        if (_hoverLit is not null && GodotObject.IsInstanceValid(_hoverLit)) { Overlay(Body(_hoverLit), null); }
        _hoverLit = n;
        if (n is not null) { Overlay(Body(n), HoverOverlay); }
    }

    private static Node Body(Node n) => n.GetNodeOrNull("Mesh") ?? n;

    private static void Overlay(Node n, Material? m)
    {
        // Label3D nodes are skipped so their text does not get the overlay material.
        if (n is GeometryInstance3D g && n is not Label3D) { g.MaterialOverlay = m; }
        foreach (Node c in n.GetChildren()) { Overlay(c, m); }
    }

    /// <summary>One place out of world-view: cursor and tooltip from what's there.</summary>
    private void UpdateHover(Vector2 at)
    {
        string kind = "standard";
        string hover = "";
        Node3D? lit = null;
        // A picked entity takes priority over a chair, and only chairs show a tooltip.
        if (Pick(at) is { } n)
        {
            kind = n is DropView ? "loot" : HoverKind(World.ViewOf(n));
            lit = n;
        }
        else if (ChairNodeAt(at) is { } ch)
        {
            kind = "chair";
            hover = ChairName(ch.Node);
            lit = ch.Node;
        }
        SetHoverLight(lit);
        SetCursor(kind);
        if (_hoverTip is null)
        {
            // Created once, on first hover, and reused afterwards.
            _hoverTip = new() { MouseFilter = Control.MouseFilterEnum.Ignore };
            _hoverTip.AddThemeFontSizeOverride("font_size", 13);
            _hoverTip.AddThemeColorOverride("font_color", Colors.White);
            _hoverTip.AddThemeStyleboxOverride("normal", new StyleBoxFlat {
                BgColor = new Color(0.1f, 0.1f, 0.12f, 0.85f),
                ContentMarginLeft = 5, ContentMarginRight = 5, ContentMarginTop = 1, ContentMarginBottom = 1,
                CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
            });
            //top level so workspace chrome can't paint over it
            _uiLayer.AddChild(_hoverTip);
        }
        _hoverTip.Visible = hover != "";
        _hoverTip.Text = hover;
        // Places the tooltip 8 pixels right of and 26 pixels above the cursor.
        _hoverTip.Position = at + new Vector2(8f, -26f);
    }

    private static string HoverKind(EntityView? v)
    {
        if (v is null) { return "standard"; }
        // The checks run in order, so the first match decides the result. Mobs come first, and any
        // entity that is not a pet or an NPC gets "talk".
        if (v.Kind == EntityKind.Mob) { return v.Alive ? "attack" : "attack_disable"; }
        if (v.Kind == EntityKind.Pet) { return "standard"; }
        if (v.Kind != EntityKind.Npc) { return "talk"; }
        if (v.Model.StartsWith("Rag2Npcs.Cafra_")) { return "kafra"; }
        if (v.Model.Contains("Regenbogen")) { return "regen"; }
        if (v.Model.Contains("board", StringComparison.OrdinalIgnoreCase)) { return "board"; }
        if (!v.Model.StartsWith("Mesh:")) { return "talk"; }
        return "active";
    }

    private void SetCursor(string kind)
    {
        // Calls GameCursor.Show only when the cursor kind actually changes.
        if (kind == _cursorKind) { return; }
        _cursorKind = kind;
        GameCursor.Show(kind);
    }
}
