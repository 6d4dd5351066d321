using Godot;
using Sentry.Godot;

namespace RO2
{
    /// <summary>
    /// The game's entry point: the SceneTree the engine boots instead of the default window
    /// root node. It sets up crash reporting outside the editor.
    /// </summary>
    [GlobalClass]
    public partial class ProjectMainLoop : SceneTree
    {
        // https://docs.sentry.io/platforms/dotnet/guides/godot/configuration/options/
        private const string Dsn = "https://examplePublicKey@o0.ingest.sentry.io/0";

        public override void _Initialize()
        {
            if (!OS.HasFeature("editor"))
            {
                SentrySdk.Init(options =>
                {
                    options.Dsn = Dsn;
                    options.Release = "ro2-client@" + System.Reflection.Assembly
                        .GetExecutingAssembly().GetName().Version?.ToString(3);
                    // Trace one in ten transactions.
                    options.TracesSampleRate = 0.1;
                });
            }

            base._Initialize();
        }
    }
}
