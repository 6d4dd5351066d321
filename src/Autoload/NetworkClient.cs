using System.Collections.Concurrent;
using Godot;
using Google.Protobuf;
using Sentry;

namespace RO2.Net;
