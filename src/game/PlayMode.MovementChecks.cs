/*
 * Test probes on PlayMode that drive the running game and print their findings to the Godot
 * console, each line tagged "[teste]". ClosetTest applies a chosen language and opens one UI
 * window picked by CloArgs values. WalkProbe casts rays through the map's physics and walks the
 * player in eight directions, counting server corrections. SitProbe exercises chair sitting or the
 * sit and lie gestures. All three are async void and await timers or frames between steps, so they
 * interleave with normal processing and act on the same player state (_me, _sitting, _act,
 * AutoInput).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Godot;
using Google.Protobuf;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node {
    public async void ClosetTest() {
        await ToSignal(GetTree().CreateTimer(3), SceneTreeTimer.SignalName.Timeout);
        // The saved language is swapped in only for ApplySettings and then put back, so the UI
        // shows the test language while GameSettings keeps the player's own choice.
        var lang = GameSettings.Current.Language;
        GameSettings.Current.Language = CloArgs("lang", "pt");
        ApplySettings();
        GameSettings.Current.Language = lang;
        switch (CloArgs("win", "menu")) {
            case "video": OpenOptions(_optVideo); break;
            case "audio": OpenOptions(_optAudio); break;
            case "game": OpenOptions(_optGame); break;
            case "menutip":
                if (_menuBar.Get<Control>("mainmenu_01") is { } status) ShowMenuTip(status, "status");
                break;
            case "keys":
                OpenKeyConfig();
                // The "tab" argument is parsed with int.Parse, so a non-numeric value throws here;
                // the default is tab 0.
                if (_keyWin.Get<UiTab>("key_option_tab") is { } keys) keys.Select(int.Parse(CloArgs("tab", "0")));
                break;
            case "tips":
                OpenInventory();
                // An empty inventory yields 0 from FirstOrDefault, which the next line treats as
                // "no item tip".
                int unid = World.Inventory.Keys.FirstOrDefault();
                Control[] tips = [unid != 0 ? ItemTip(unid) : null, World.Skills.Length == 0 ? null : SkillTip(World.Skills[^1])];
                foreach (var tip in tips) {
                    if (tip == null) continue;
                    _uiLayer.Root.AddChild(tip);
                    // Tips alternate between x 40 and x 520 by the parity of the root's child
                    // count after adding, so two tips land side by side instead of overlapping.
                    tip.Position = new Vector2(_uiLayer.Root.GetChildCount() % 2 == 0 ? 40 : 520, 120);
                }
                break;
            default: OnEscape(); break;
        }
        GD.Print($"[teste] lingua {RoUi.Language}: 2000 \"{RoUi.Text("2000")}\", 1000 \"{RoUi.Text("1000")}\"");
    }

    // sonda: anda em varias direcoes e mostra onde cada passo para e o que barrou.
    public async void WalkProbe() {
        await ToSignal(GetTree().CreateTimer(3), SceneTreeTimer.SignalName.Timeout);
        var start = _me.FeetPos;
        GD.Print($"[teste] sonda: comeco {start.X:0} {start.Y:0} {start.Z:0}");

        var toInv = MapRoot.GlobalTransform.AffineInverse();
        var space = ((Node3D)_body).GetWorld3D().DirectSpaceState;
        // Vertical scan: 29 rows, with heights from 0 to 7000 above the start in steps of 250.
        for (float up = 0f; up <= 7000f; up += 250f) {
            var cols = new List<string>();
            var origin = new Vector3(start.X, start.Y + up, start.Z + 400f);
            for (int i = 0; i < 6; i++) {
                // Positions are built in map-local space and converted to world space with
                // MapRoot's transform; each ray runs straight down from 400 above the start to
                // 1500 below it.
                var hit = space.IntersectRay(Ray(MapRoot.GlobalTransform * origin, MapRoot.GlobalTransform * new Vector3(origin.X, origin.Y, start.Z - 1500f)));
                if (hit.Count == 0) break;
                float z = (toInv * (Vector3)hit["position"]).Z;
                cols.Add(z.ToString("0"));
                // The next ray starts 5 units below the last hit so it does not hit the same
                // surface again; at most 6 stacked surfaces are listed per row.
                origin.Z = z - 5f;
            }
            GD.Print($"[teste] sonda coluna y {start.Y + up:0}: {string.Join(' ', cols)}");
        }

        Vector3[] around = [
            new(start.X, start.Y + 700f, start.Z), new(start.X, start.Y + 1500f, start.Z),
            new(start.X, start.Y + 3000f, start.Z), new(start.X, start.Y + 4500f, start.Z),
            new(start.X, start.Y + 6000f, start.Z), new(start.X - 1500f, start.Y + 4500f, start.Z),
            new(start.X + 1500f, start.Y + 4500f, start.Z)];
        foreach (var point in around) {
            var local = MapRoot.GlobalTransform * point;
            foreach (var mi in MapRoot.FindChildren("*", "MeshInstance3D").Cast<MeshInstance3D>()) {
                // Meshes whose basis has a zero determinant are skipped because AffineInverse
                // needs an invertible transform.
                if (mi.Mesh == null || Mathf.IsZeroApprox(mi.GlobalTransform.Basis.Determinant())) continue;
                var inv = mi.GlobalTransform.AffineInverse();
                // The point is tested in the mesh's own space against its bounding box, grown by
                // 0.5 so points lying on a face still count.
                var aabb = mi.GetAabb().Grow(0.5f);
                var p = inv * local;
                if (!aabb.HasPoint(p)) continue;
                string actor = mi.HasMeta("actor") ? mi.GetMeta("actor").AsGodotDictionary().TryGetValue("name", out var an) ? (string)an : "" : "";
                string malha = mi.HasMeta("actor") && mi.GetMeta("actor").AsGodotDictionary().TryGetValue("mesh", out var om)
                    ? (string)om : mi.Mesh.ResourcePath;
                GD.Print($"[teste] sonda malha em y {point.Y:0}: {mi.Name} ator={actor} malha={malha} bloqueia={BlocksPlayers(mi)} sem_colisao={mi.IsInGroup("no_collision")}");
            }
        }

        int corrections = 0;
        // Local handler so the same delegate can be unsubscribed at the end; the per-direction
        // count is the difference from cA.
        void OnCorrected(Vector3 position, float distance) => corrections++;
        World.Corrected += OnCorrected;
        for (int sonda = 0; sonda < 8; sonda++) {
            // Eight directions, 45 degrees apart, in the X/Y plane; Z is the vertical axis in map
            // space.
            float ang = sonda * MathF.PI / 4f;
            var dir = new Vector3(MathF.Cos(ang), MathF.Sin(ang), 0f);
            int cA = corrections;
            string parou = "";
            float andou = 0f;
            var inicioA = _me.FeetPos;
            for (int i = 0; i < 400 && andou < 3000f; i++) {
                // One frame's worth of running at an assumed 60 fps; for example, RunSpeed 600
                // would give 10 units per step and a lookahead ray of 40.
                float passo = RunSpeed / 60f;
                // The wall ray starts 60 units above foot height, so low steps do not count as
                // walls and only taller obstacles stop the walk.
                var cab = Character.Transform.Origin + new Vector3(0f, 0f, _me.FootHeight + 60f);
                var fim = MapRoot.GlobalTransform * (cab + dir * (passo + 30f));
                var bloqueio = ((Node3D)_body).GetWorld3D().DirectSpaceState.IntersectRay(Ray(MapRoot.GlobalTransform * cab, fim));
                if (bloqueio.Count > 0) {
                    var parede = bloqueio["collider"].AsGodotObject() as Node;
                    parou = parede != null ? $"{parede.GetParent()?.Name}/{parede.Name}" : "?";
                    break;
                }
                var antes = _me.FeetPos;
                Step(dir, passo);
                SendPosition();
                await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
                var moved = _me.FeetPos - antes;
                moved.Z = 0f;
                // Less than 0.5 units of horizontal motion after a Step with no wall ahead is
                // taken to mean the ground itself refused the move.
                if (moved.Length() < 0.5f) { parou = "sem chao a frente (degrau/borda)"; break; }
                // The walk ends at 3000 units of horizontal distance from this direction's start
                // or after 400 frames, whichever comes first.
                andou = new Vector2(_me.FeetPos.X - inicioA.X, _me.FeetPos.Y - inicioA.Y).Length();
            }
            await ToSignal(GetTree().CreateTimer(0.4), SceneTreeTimer.SignalName.Timeout);
            var fimA = _me.FeetPos;
            GD.Print($"[teste] sonda {sonda * 45,3} graus: andou {andou:0}, parou em {fimA.X:0} {fimA.Y:0} {fimA.Z:0}, barrado por: {(parou == "" ? "nada (3000)" : parou)}, correcoes do servidor {corrections - cA}");
            // volta ao inicio, com margem de 20 u
            for (int v = 0; v < 600 && new Vector2(_me.FeetPos.X - start.X, _me.FeetPos.Y - start.Y).Length() > 20f; v++) {
                var delta = start - _me.FeetPos;
                delta.Z = 0f;
                Step(delta.Normalized(), MathF.Min(RunSpeed / 60f, delta.Length()));
                SendPosition();
                await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            }
            await ToSignal(GetTree().CreateTimer(0.4), SceneTreeTimer.SignalName.Timeout);
        }
        // Unsubscribing here stops the event from keeping this coroutine's counter alive.
        World.Corrected -= OnCorrected;
    }

    // com chair: vai ate a cadeira mais perto e senta; sem: os dois gestos de sentar e quem anda enquanto esta deitado
    public async void SitProbe(bool chair) {
        if (chair) {
            if (!_chairsLoaded) LoadChairs();
            (MeshInstance3D mesh, TriangleMesh tris, Vector3 center)? nearest = null;
            // Nearest is judged by horizontal distance only, ignoring chair height.
            foreach (var c in _chairs)
                if (nearest == null || new Vector2(c.center.X - _me.FeetPos.X, c.center.Y - _me.FeetPos.Y).Length() < new Vector2(nearest.Value.center.X - _me.FeetPos.X, nearest.Value.center.Y - _me.FeetPos.Y).Length())
                    nearest = c;
            if (nearest == null) { GD.Print("[teste] cadeira: nenhuma cadeira neste mapa"); return; }
            _moveTo = nearest.Value.center;
            // Movement aims at the chair center, while the sit goal uses the seat height from
            // SeatFeetZ instead of the center's Z.
            _chairGoal = new Vector3(nearest.Value.center.X, nearest.Value.center.Y, SeatFeetZ(nearest.Value.mesh, nearest.Value.tris, nearest.Value.center.Z));
            _chairAxis = BenchAxis(nearest.Value.mesh);
            // Polls up to 100 times at 0.1 s, about 10 s, for _sitting to become nonzero, then
            // allows 2 s to settle before reporting.
            for (int i = 0; i < 100 && _sitting == 0; i++) await WaitSeconds(0.1);
            await WaitSeconds(2);
            GD.Print($"[teste] cadeira: {_chairs.Count} no mapa, sentado = {_sitting}, animacao = {_me.Player.CurrentAnimation}, " +
                $"distancia da cadeira = {new Vector2(nearest.Value.center.X - _me.FeetPos.X, nearest.Value.center.Y - _me.FeetPos.Y).Length():0}, pe Z = {_me.FeetPos.Z:0} (cadeira {nearest.Value.center.Z:0}), quadril fora do centro = {PelvisOffset(AnimChairLoop) + new Vector2(_me.FeetPos.X - nearest.Value.center.X, _me.FeetPos.Y - nearest.Value.center.Y):0}, correcoes = {_corrections}");
            return;
        }
        ToggleSit();
        await WaitSeconds(2);
        GD.Print($"[teste] sentar: sentado = {_sitting}, animacao = {_me.Player.CurrentAnimation}");
        // Sets _gestureIn to 0.1, then the animation playing one second later is printed to show
        // which gesture ran.
        _gestureIn = 0.1f;
        await WaitSeconds(1);
        GD.Print($"[teste] sentar: gesto = {_me.Player.CurrentAnimation}");
        // _act is cleared before LieDown so leftover state from the sit test does not affect the
        // lie test.
        _act.Clear();
        LieDown();
        await WaitSeconds(2);
        GD.Print($"[teste] deitar (/lie): sentado = {_sitting}, animacao = {_me.Player.CurrentAnimation}");
        _gestureIn = 0.1f;
        await WaitSeconds(1);
        GD.Print($"[teste] deitar: gesto = {_me.Player.CurrentAnimation}");
        await WaitSeconds(3);
        GD.Print($"[teste] deitar: depois do gesto = {_me.Player.CurrentAnimation}");
        var antes = _me.FeetPos;
        // Holds forward input for 0.3 s; the distance printed is compared with RunSpeed × 0.3 to
        // show whether lying down slows or stops movement.
        AutoInput = new(0f, 1f);
        await WaitSeconds(0.3);
        GD.Print($"[teste] andar deitado: sentado = {_sitting}, animacao = {_me.Player.CurrentAnimation}, preso = {_act.Active}, " +
            $"andou {new Vector2(_me.FeetPos.X - antes.X, _me.FeetPos.Y - antes.Y).Length():0} em 0,3 s (correndo ~{RunSpeed * 0.3f:0})");
        // Input is reset, or the player would keep walking after the probe ends.
        AutoInput = Vector2.Zero;
    }
}
