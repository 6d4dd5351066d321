using Godot;
using System.Net.Sockets;
using Google.Protobuf;
using Sentry;

public partial class RO2 : Node2D {}
