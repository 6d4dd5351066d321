namespace RO2.Net.Pb;

/// <summary>
/// <c>Version</c> — the protocol version.
/// </summary>
public enum Version {
  [Google.Protobuf.Reflection.OriginalName("VERSION_UNSPECIFIED")] Unspecified = 0,
  /// <summary>
  /// Only the number 2 is encoded, not the name, so changing it changes what is sent.
  /// </summary>
  [Google.Protobuf.Reflection.OriginalName("VERSION_CURRENT")] Current = 2,
}

/// <summary>
/// <c>Weather</c> — the current weather in a map.
/// </summary>
public enum Weather {
  /// <summary>
  /// With no Unspecified member, an unset proto3 field decodes as Fine.
  /// </summary>
  [Google.Protobuf.Reflection.OriginalName("WEATHER_FINE")] Fine = 0,
  [Google.Protobuf.Reflection.OriginalName("WEATHER_BRIGHT")] Bright = 1,
  [Google.Protobuf.Reflection.OriginalName("WEATHER_CLOUDY")] Cloudy = 2,
  [Google.Protobuf.Reflection.OriginalName("WEATHER_DARK")] Dark = 3,
  [Google.Protobuf.Reflection.OriginalName("WEATHER_RAIN")] Rain = 4,
  [Google.Protobuf.Reflection.OriginalName("WEATHER_STORM")] Storm = 5,
}

/// <summary>
/// <c>EntityKind</c> — the type of entity (player, NPC, mob, pet) in the world.
/// </summary>
public enum EntityKind {
  /// <summary>
  /// Zero is the proto3 default, so an unset kind reads as Unspecified.
  /// </summary>
  [Google.Protobuf.Reflection.OriginalName("ENTITY_KIND_UNSPECIFIED")] Unspecified = 0,
  [Google.Protobuf.Reflection.OriginalName("ENTITY_KIND_PLAYER")] Player = 1,
  [Google.Protobuf.Reflection.OriginalName("ENTITY_KIND_NPC")] Npc = 2,
  [Google.Protobuf.Reflection.OriginalName("ENTITY_KIND_MOB")] Mob = 3,
  [Google.Protobuf.Reflection.OriginalName("ENTITY_KIND_PET")] Pet = 4,
}
