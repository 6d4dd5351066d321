/*
 * Nested helper classes for scripted in-game checks. They pause on scene-tree timers, save
 * viewport screenshots under tagged names, print "[teste]" log lines, locate NPCs by display name,
 * and steer the player, camera and mouse through PlayMode's private state. Each helper keeps a
 * reference to the owning PlayMode, and most keep a base screenshot path. Callers set these fields
 * before any call and await each async step in order, so every action finishes before the next
 * snapshot or log.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RO2;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    private sealed partial class QuickBarCheck
    {
        internal async Task Wait(double s)
        {
            // Completes after s seconds of a one-shot SceneTreeTimer, so the owning node must be
            // in the tree when this runs.
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal void LogQuick(string when)
        {
            // The page index is shown 1-based. If a background control is not found, the
            // conditional access prints an empty value.
            GD.Print($"[teste] atalhos {when}: pagina {mode._quickPage + 1}, azul {mode._quick.Get<Control>("slot_ctrl_bg")?.Visible}, "
                + $"vermelha {mode._quick.Get<Control>("slot_alt_bg")?.Visible}");
        }

        internal void Snap(string tag)
        {
            // Builds the file name by replacing ".png" with "_tag.png", so "out/run.png" with tag
            // "a" gives "out/run_a.png". A path without ".png" stays unchanged, and each snapshot
            // then overwrites the same file.
            mode.GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_" + tag + ".png"));
        }
    }

    private sealed class ShotCheck
    {
        public PlayMode mode;
        public string shot;

        internal async Task Wait(double s)
        {
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal void Snap(string tag)
        {
            mode.GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_" + tag + ".png"));
        }
    }

    private sealed class PoseCheck
    {
        public PlayMode mode;
        public string shot;

        internal async Task Wait(double s)
        {
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal void Snap(string tag)
        {
            // Logs the player's current animation next to the tag so each saved image can be
            // matched to the pose it shows.
            GD.Print($"[teste] poses: {tag} = {mode._me.Player.CurrentAnimation}");
            mode.GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_" + tag + ".png"));
        }
    }

    private sealed class TrainingCheck
    {
        public PlayMode mode;
        public string shot;
        public string map;

        internal async Task Wait(double s)
        {
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal void Snap(string name)
        {
            mode.GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_" + name + ".png"));
        }

        internal Node3D FindNpc(string name)
        {
            // Returns the first pickable Node3D that has an Npc view and the exact display name,
            // or null when no visible node matches.
            return mode.GetTree().GetNodesInGroup("pickable").OfType<Node3D>().FirstOrDefault(v =>
            {
                EntityView view = mode.World.ViewOf(v);
                return view != null && view.Kind == EntityKind.Npc && v.GetMeta("display_name", "").AsString() == name;
            });
        }

        internal void LogQuest(string what)
        {
            // The quest is matched by its exact name. A null quest prints "-" and leaves the map
            // position empty.
            QuestInfo quest = mode.World.Quests.Values.FirstOrDefault(q => q.Name == "Quest Basics");
            // Only marks with value 2 are listed, each turned into the NPC's display name.
            string marks = string.Join(",", mode.World.NpcMarks.Where(m => m.Value == 2).Select(MarkName));
            GD.Print($"[teste] treino: {what}; missao {(quest == null ? "-" : $"{quest.State} passo {quest.Step}")}; balao em [{marks}]; mapa aponta {quest?.GiverPos}");
        }

        internal string MarkName(KeyValuePair<int, int> m)
        {
            // The mark key is matched against view ids, and "?" stands in when no view has that
            // id.
            EntityView view = mode.World.Views.FirstOrDefault(v => v.Id == m.Key);
            return view?.Character.Node.GetMeta("display_name", "").AsString() ?? "?";
        }

        internal async Task WarpAt(float x, float y, float face)
        {
            mode.Server.Call("DebugWarpAt", map, x, y, 300f);
            // Waits 2.5 seconds so the warp can take effect before the facing is set.
            await Wait(2.5);
            // The facing angle is given in degrees. TestFrontView runs before the half-turn is
            // added to _orbitYaw, so the camera ends up rotated by pi from that view.
            mode._yaw = Mathf.DegToRad(face);
            mode.Character.Basis = new Basis(Vector3.Back, mode._yaw);
            mode.TestFrontView();
            mode._orbitYaw += Mathf.Pi;
            await Wait(0.8);
        }

        internal async Task OpenQuests()
        {
            // IndexOf returns -1 when the menu has no Quests entry, and then the check only logs.
            int button = Array.IndexOf(mode._npcMenu, MenuQuests);
            if (button >= 0)
                mode.PickNpcButton(button);
            else
                GD.Print("[teste] treino: sem botao Quests");
            await Wait(1.5f);
            // Pages forward until the last page, at most 10 times. With 3 pages starting at page
            // 0, it advances twice.
            for (int i = 0; i < 10 && mode._npcPage < mode._npcPages.Length - 1; i++)
            {
                mode.ShowNpcPage(mode._npcPage + 1);
                await Wait(0.6);
            }
        }

        internal async Task Talk(string name)
        {
            Node3D npc = FindNpc(name);
            if (npc != null)
                mode.TalkTo(npc);
            else
                GD.Print("[teste] treino: " + name + " nao esta a vista");
            await Wait(2);
        }
    }

    private sealed class CursorCheck
    {
        public PlayMode mode;
        public Camera3D cam;
        public Vector2 size;

        internal async Task Wait(double s)
        {
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal async Task Hover(Vector2 at, string what)
        {
            // Warps the mouse and also injects a motion event so hover state updates, then waits
            // 0.4 seconds before reading the hovered control.
            mode.GetViewport().WarpMouse(at);
            var motion = new InputEventMouseMotion();
            motion.Position = at;
            motion.GlobalPosition = at;
            Input.ParseInputEvent(motion);
            await Wait(0.4);
            Control hovered = mode.GetViewport().GuiGetHoveredControl();
            GD.Print($"[teste] cursor em {what}: {GameCursor.Current} (interface: {(hovered == null ? "-" : (string)hovered.GetPath() + " filtro " + hovered.MouseFilter)})");
        }

        internal bool OnScreen(Vector3 p)
        {
            // The behind-camera test comes first because a point behind the camera can still
            // project inside the viewport rectangle.
            return !cam.IsPositionBehind(p) && new Rect2(Vector2.Zero, size).HasPoint(cam.UnprojectPosition(p));
        }
    }

    private sealed partial class NpcCheck
    {
        public PlayMode mode;
        public string shot;

        internal async Task Wait(double s)
        {
            await mode.ToSignal(mode.GetTree().CreateTimer(s), SceneTreeTimer.SignalName.Timeout);
        }

        internal void Snap(string name)
        {
            mode.GetViewport().GetTexture().GetImage().SavePng(shot.Replace(".png", "_" + name + ".png"));
        }

        internal EntityView FindView(string name)
        {
            // Unlike FindNpc, this accepts a view of any kind and skips matching nodes that have
            // no view.
            return mode.GetTree().GetNodesInGroup("pickable").OfType<Node3D>()
                .Where(n => n.GetMeta("display_name", "").AsString() == name)
                .Select(n => mode.World.ViewOf(n))
                .FirstOrDefault(v => v != null);
        }

        internal void Face(EntityView v)
        {
            // The offset from the player to the target is rotated by the map root's basis.
            // Atan2(-X, -Z) plus 0.5 rad gives the yaw, so d = (0, 0, -5) yields 0.5. Both
            // distance fields are set to 7 so the zoom does not ease toward a different goal.
            Vector3 d = mode.MapRoot.GlobalTransform.Basis * (v.Character.Node.Position - mode._me.Node.Position);
            mode._orbitYaw = Mathf.Atan2(-d.X, -d.Z) + 0.5f;
            mode._orbitPitch = -0.15f;
            mode._distance = mode._distanceGoal = 7f;
        }
    }
}
