// Stand-in for what Godot's C# source generator writes for LoginScreen's [Signal] delegates: the signal's
// name in SignalName and a C# event over the object's signal handlers. Compiled into RO2.
using Godot;

namespace RO2
{
    public partial class LoginScreen
    {
        public new class SignalName : Node.SignalName
        {
            public static readonly StringName Entered = "Entered";
            public static readonly StringName SceneRequested = "SceneRequested";
        }
        public event EnteredEventHandler Entered { add => AddSignalHandler(SignalName.Entered, value); remove => RemoveSignalHandler(SignalName.Entered, value); }
        public event SceneRequestedEventHandler SceneRequested { add => AddSignalHandler(SignalName.SceneRequested, value); remove => RemoveSignalHandler(SignalName.SceneRequested, value); }
    }
}
