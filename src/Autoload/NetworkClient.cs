using System.Collections.Concurrent;
using Godot;
using Game.Net;
using Google.Protobuf;
using Sentry;

namespace RO2.Net;
