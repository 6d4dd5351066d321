using Godot;
using System.Net.Sockets;
using Google.Protobuf;
using Sentry;

namespace RO2.Root;

public partial class RO2 : Node2D {}
