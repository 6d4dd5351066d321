using Godot;

namespace RO2.Net;
