using Godot;

namespace RO2.Tests;

/// <summary>Runs the stand-in engine's frames, as the host does, until a condition holds.</summary>
public sealed class Frames
{
    public readonly SceneTree Tree;

    public Frames(SceneTree tree = null) => Tree = tree ?? new SceneTree();

    public T Add<T>(T node) where T : Node
    {
        Tree.Root.AddChild(node);
        return node;
    }

    /// <summary>
    /// Steps one 1/60 s frame at a time with a 5 ms sleep between, so timers running on real time
    /// can advance; the condition is checked once more after the deadline.
    /// </summary>
    public bool Until(Func<bool> done, double seconds = 10)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < end)
        {
            Tree.Iteration(1 / 60.0);
            if (done()) return true;
            Thread.Sleep(5);
        }
        return done();
    }
}
