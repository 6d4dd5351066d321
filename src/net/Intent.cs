/*
 * Sealed record intents for emotes, jumps, weapon-slot selection and weapon-set swaps.
 */
namespace RO2.Net;

public sealed record EmoteIntent(int Skill) : Intent;

public sealed record JumpIntent : Intent;

public sealed record SelectWeaponIntent(int Slot) : Intent;

public sealed record SwapWeaponSetIntent : Intent;
