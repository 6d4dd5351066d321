// Stand-in for what Godot's C# source generator writes for the [Signal] delegates of the game's classes:
// the signal's name in SignalName and a C# event over the object's signal handlers. Compiled into RO2.
using Godot;

namespace RO2
{
    public partial class ScenePlayer
    {
        public new class SignalName : Control.SignalName
        {
            public static readonly StringName Finished = "Finished";
        }
        public event FinishedEventHandler Finished { add => AddSignalHandler(SignalName.Finished, value); remove => RemoveSignalHandler(SignalName.Finished, value); }
    }
}

namespace RO2.Net
{
    public partial class NetConnection
    {
        public new class SignalName : Node.SignalName
        {
            public static readonly StringName MapRequested = "MapRequested";
        }
        public event MapRequestedEventHandler MapRequested { add => AddSignalHandler(SignalName.MapRequested, value); remove => RemoveSignalHandler(SignalName.MapRequested, value); }
    }
}

namespace RO2.UI
{
    public partial class LoadingScreen
    {
        public new class SignalName : UiLayer.SignalName
        {
            public static readonly StringName Faded = "Faded";
        }
        public event FadedEventHandler Faded { add => AddSignalHandler(SignalName.Faded, value); remove => RemoveSignalHandler(SignalName.Faded, value); }
    }
}
