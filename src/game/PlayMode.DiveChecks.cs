using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

/// <summary>
/// O modo de jogo: testes automatizados de nado, mergulho e retratos do alvo.
/// </summary>
public partial class PlayMode : Node

{
    /// <summary>
    /// The members carry explicit numbers, so reordering them does not change the integer each one
    /// stands for.
    /// </summary>
    private enum ShopAsk
    {
        Buy = 0,
        BuyBack = 1,
        Sell = 2,
    }

    /// <summary>
    /// Teste automatizado de nado e mergulho: pula, mergulha por 4 s medindo a fundura máxima, segura no fundo até
    /// o fôlego acabar (com fotos da câmera, também olhando pra cima), sobe até a tona e, por fim, nada 8 s rumo a
    /// uma direção com água funda, medindo a distância, os quadros nadando e as correções do servidor.
    /// </summary>
    private async void DiveTest(string shot)
    {
        // Snapshot taken before anything moves, so the final report counts only the corrections
        // that arrive during this test.
        int corr0 = _corrections;
        var oxygen = new List<float>();
        // Every oxygen reading is kept. The report later treats their count as seconds, so that
        // figure is only as accurate as the rate at which readings arrive.
        Action<float, float> onOxygen = (cur, _) => oxygen.Add(cur);
        // Removed again after the swim. No path through this method returns before that removal.
        World.OwnOxygen += onOxygen;
        Jump();
        // Read right after Jump, so it shows whether the jump took effect at once.
        bool airborne0 = _airborne;
        // Depth is the water level minus the feet height, so larger means deeper. The report
        // expects 100 here.
        float nadoTest = _waterZ - _me.FeetPos.Z;
        AutoDive = -1;
        // minZ starts at 0, so a dive that never gets below the surface reports 0.
        float minZ = 0, downT = 0;
        // Frame deltas are summed so the descent lasts 4 s at any frame rate.
        while (downT < 4f) // desce até o fundo e assenta
        {
            minZ = Mathf.Max(minZ, _waterZ - _me.FeetPos.Z);
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            downT += (float)GetProcessDeltaTime();
        }
        var lake = DeepWater(_me.FeetPos);
        // -1 marks a spot where DeepWater returned null.
        float lakeBottom = lake == null ? -1f : lake.Value.Item1 - lake.Value.Item2;
        bool cam0 = _cameraUnderwater;
        int hp0 = World.OwnHp;
        downT = 0;
        // Stops on the first reading at or below zero, or after 55 s. With no readings at all it
        // runs the full 55 s.
        while (downT < 55f && !(oxygen.Count > 0 && oxygen[oxygen.Count - 1] <= 0)) // segura até o folego acabar
        {
            // Polling in 0.25 s steps, so the end of the breath is noticed up to 0.25 s late.
            await ToSignal(GetTree().CreateTimer(0.25), SceneTreeTimer.SignalName.Timeout);
            downT += 0.25f;
        }
        float drownSec = oxygen.Count;
        // Gives the drowning damage about 3 s to land before hp1 is read.
        await ToSignal(GetTree().CreateTimer(3.2), SceneTreeTimer.SignalName.Timeout); // ~3 s de afogamento, sem folego
        if (shot != "")
        {
            GetViewport().GetTexture().GetImage().SavePng(shot); // camera embaixo d'agua
            // The pitch is saved and restored so the rest of the test keeps the player's camera.
            float savePitch = _orbitPitch;
            _orbitPitch = 0.35f; // olha pra cima no fundo
            // Lets the camera settle on the new pitch before the second capture.
            for (int v = 0; v < 3; v++)
            {
                await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame); // 3 frames
            }
            GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_up.png"));
            _orbitPitch = savePitch;
        }
        int hp1 = World.OwnHp; // vida depois do afogamento
        AutoDive = 1; // sobe nadando até a tona
        downT = 0;
        // Rises until the feet are within 101 of the surface, just past the 100 expected while
        // floating, or for at most 15 s.
        while (downT < 15f && _waterZ - _me.FeetPos.Z > 101f)
        {
            await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
            downT += (float)GetProcessDeltaTime();
        }
        AutoDive = 0;
        // Na tona: espera o folego e a barra se ajustarem.
        await ToSignal(GetTree().CreateTimer(5), SceneTreeTimer.SignalName.Timeout);
        // -1 means no oxygen reading ever arrived.
        float breathNow = oxygen.Count > 0 ? oxygen[oxygen.Count - 1] : -1f;
        bool camSurface = _cameraUnderwater;
        // A gauge that was never built counts as hidden.
        bool gaugeHidden = _breathGauge == null || !_breathGauge.Visible; // cheio fica oculta; avisa quando gasta
        // Nado longe: procura, em 16 direções, uma reta com água funda até 1800 e nada até lá por 8 s.
        var land0 = _me.FeetPos;
        var landDir = land0;
        // landDir still equal to land0 means no direction has been found yet. If none of the 16
        // works, the walk targets the current spot and the distance stays near 0. For example, li
        // = 4 gives a quarter turn, d = (0, 1, 0).
        for (int li = 0; li < 16 && landDir == land0; li++)
        {
            var d = new Vector3(Mathf.Cos(li * Mathf.Tau / 16f), Mathf.Sin(li * Mathf.Tau / 16f), 0f);
            bool landOk = true;
            // Nine samples per direction, at 200, 400, …, 1800. A single dry sample rejects the
            // direction.
            for (float m = 200f; m <= 1800f && landOk; m += 200f)
            { landOk = DeepWater(land0 + d * m) != null; }
            if (landOk) landDir = land0 + d * 1800f;
        }
        WalkTo(landDir);
        int tilesSwim = 0, framesSwim = 0;
        downT = 0;
        // tilesSwim counts frames spent swimming, out of framesSwim frames in total.
        while (downT < 8f) { if (_swimming) tilesSwim++; framesSwim++; await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame); downT += (float)GetProcessDeltaTime(); }
        AutoWalkTo = null;
        // Only the horizontal X-Y distance is measured.
        var landReach = new Vector2(_me.FeetPos.X - land0.X, _me.FeetPos.Y - land0.Y);
        float landDist = landReach.Length();
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        World.OwnOxygen -= onOxygen;
        GD.Print($"[teste] nado: pe abaixo da agua no inicio = {nadoTest:0} (esperado {100f:0}), pulou = {airborne0}");
        GD.Print($"[teste] mergulho: mais fundo = {minZ:0} (fundo do lago a {lakeBottom:0}), folego acabou em ~{drownSec:0} s "
            + $"(avisos: {string.Join(" ", oxygen.GetRange(0, Math.Min(oxygen.Count, 32)).ConvertAll(o => o.ToString("0")))})");
        GD.Print($"[teste] afogando: vida {hp0} -> {hp1} em ~3 s sem folego; depois de subir: folego = {breathNow:0}, barra escondida = {gaugeHidden}");
        GD.Print($"[teste] camera embaixo d'agua: no fundo = {cam0} (esperado True), na tona = {camSurface} (esperado False)");
        GD.Print($"[teste] nado longe: {landDist:0} em 8 s ({landDist / 8f:0}/s, esperado ate {RunSpeed:0}), quadros nadando = {tilesSwim}/{framesSwim}, "
            + $"correcoes do servidor = {_corrections - corr0}");
    }
    /// <summary>
    /// Mira cada entidade viva (uma por nome, até seis, fora os jogadores) e tira fotos do painel do alvo e do
    /// retrato na HUD; lista os ossos de cabeça, pescoço, coluna e pélvis e a caixa do rosto no retrato.
    /// </summary>
    private async void PortraitTest(string shot)
    {
        await Wait(1.0);
        // One entity per display name, falling back to the node name, and at most six.
        var members = World.Views.Where(v => v.Alive && v.Kind != EntityKind.Player)
            .GroupBy(v => ((Node)v.Character.Node).GetMeta("display_name", ((Node)v.Character.Node).Name).AsString())
            .Select(g => g.First()).Take(6).ToList(); // um por nome
        foreach (EntityView m in members)
        {
            SetTarget(m.Character.Node);
            for (int i = 0; i < 3; i++)
            {
                await Wait(0.7);
                // Without the portrait control the whole test stops, not just this entity.
                if (_infoTarget.Get<UiPortrait>("target_face") is not { } face)
                    return;
                // Pass 0 captures the target panel. Passes 1 and 2 both capture the portrait, 0.7
                // s apart.
                var rr = (i == 0 ? (Control)_infoTarget : face).GetGlobalRect(); // o painel do alvo ou o retrato
                var img = GetViewport().GetTexture().GetImage();
                // k converts UI coordinates to image pixels. For example, a 1920-pixel-wide image
                // over a 960-wide visible rect gives k = 2.
                float k = (float)img.GetWidth() / GetViewport().GetVisibleRect().Size.X;
                var crop = img.GetRegion(new Rect2I((int)(rr.Position.X * k), (int)(rr.Position.Y * k), (int)(rr.Size.X * k), (int)(rr.Size.Y * k)));
                // Nearest keeps hard pixel edges. The panel is doubled in size and the portrait is
                // forced to 192×192.
                crop.Resize(i == 0 ? crop.GetWidth() * 2 : 192, i == 0 ? crop.GetHeight() * 2 : 192, Image.Interpolation.Nearest); // pixel art
                crop.SavePng(shot.Replace(".png", $"_{members.IndexOf(m)}_{i}.png"));
            }
            Variant skeletonVar = ((GodotObject)m.Character.Node).Get("skeleton");
            Skeleton3D skeleton = skeletonVar.As<Skeleton3D>();
            // Bone names are matched case-insensitively.
            string bones = skeleton == null ? "sem esqueleto" : string.Join(",", Enumerable.Range(0, skeleton.GetBoneCount()).Select(skeleton.GetBoneName).Where(b => b.Contains("Head", StringComparison.OrdinalIgnoreCase) || b.Contains("Neck", StringComparison.OrdinalIgnoreCase) || b.Contains("Spine", StringComparison.OrdinalIgnoreCase) || b.Contains("Pelvis", StringComparison.OrdinalIgnoreCase)));
            GD.Print($"[teste] retrato {members.IndexOf(m)}: {((GodotObject)m.Character.Node).GetMeta("display_name", ((Node)m.Character.Node).Name)} ({m.Kind})");
            GD.Print($"[teste]   ossos: {bones}; caixa {_infoTarget.Get<UiPortrait>("target_face")?.LastBox}");
        }
    }
}

/// <summary>
/// A mira da ação: um anel com um ponto no centro.
/// </summary>
public partial class ActionCrosshair : Control
{
    public override void _Draw()
    {
        Vector2 c = Size / 2f;
        DrawArc(c, 8f, 0f, Mathf.Tau, 24, new Godot.Color(1f, 1f, 1f, 0.75f), 1.5f, antialiased: true);
        DrawCircle(c, 1.6f, new Godot.Color(1f, 1f, 1f, 0.9f));
    }
}

/// <summary>
/// Onde pôr um controle da HUD: <c>Anchor</c> é a âncora, <c>Delta</c> o deslocamento a partir dela e
/// <c>Scale</c> a escala.
/// </summary>
public record struct HudPlace(Vector2 Anchor, Vector2 Delta, float Scale);
