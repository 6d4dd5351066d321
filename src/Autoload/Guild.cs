using Game.Net;
using Godot;

namespace RO2.Net;
