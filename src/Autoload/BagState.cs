using Godot;
using Game.Net;

namespace RO2.Net;
