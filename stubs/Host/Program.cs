// Stand-in for the Godot engine's host program: it does the engine's part of a start. It builds the
// game's main loop (ProjectMainLoop, whose _Initialize runs), puts the main node that the main scene
// would hold under the root, and runs frames headless until the game quits or the time is up.
//   dotnet run --project stubs/Host -- [--seconds=N] [--fps=60] -- [the game's own arguments]
using System.Diagnostics;
using Godot;

double seconds = 0, fps = 60;
foreach (var a in args.TakeWhile(a => a != "--"))
{
    if (a.StartsWith("--seconds=")) seconds = double.Parse(a["--seconds=".Length..], System.Globalization.CultureInfo.InvariantCulture);
    else if (a.StartsWith("--fps=")) fps = double.Parse(a["--fps=".Length..], System.Globalization.CultureInfo.InvariantCulture);
}
OS.Arguments = args;   // the game reads its own arguments after "--"

var tree = new RO2.ProjectMainLoop();
tree._Initialize();
tree.Root.AddChild(new RO2.Main { Name = "Main" });

var clock = Stopwatch.StartNew();
var frame = TimeSpan.FromSeconds(1 / fps);
var last = clock.Elapsed;
while (seconds <= 0 || clock.Elapsed.TotalSeconds < seconds)
{
    var now = clock.Elapsed;
    if (tree.Iteration((now - last).TotalSeconds)) break;
    last = now;
    var wait = frame - (clock.Elapsed - now);
    if (wait > TimeSpan.Zero) Thread.Sleep(wait);
}
tree._Finalize();
Console.WriteLine(tree.Quitting ? $"[host] the game quit ({tree.ExitCode})" : $"[host] {seconds} s are up");
return tree.ExitCode;
