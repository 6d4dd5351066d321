using Godot;

namespace RO2;

/// <summary>
/// Seated-pose pacing: every pose has its own down/up transition clip, a held loop clip and an
/// occasional idle gesture clip, chosen by pose kind.
/// </summary>
public static class SitPose
{
    /// <summary>
    /// Stand and any value outside 1..4 fall to the default arms below: Transition treats them as
    /// standing up and picks the clip from `was`, while Loop and Gesture return an empty name.
    /// </summary>
    public const int Stand = 0;
    public const int Floor = 1;
    public const int Chair = 2;
    public const int Lie = 3;
    public const int Lap = 4;

    /// Bounds (s) of the delay before the next idle gesture.
    private const float GestureMin = 6f;
    /// <summary>
    /// NextGesture draws uniformly from 6 to 14 s, so gestures in a held pose are at least 6 s
    /// apart.
    /// </summary>
    private const float GestureMax = 14f;

    public const float Blend = 0.2f;
    public const float StandBlend = 0.3f;

    /// The transition clip for going from `was` to `kind`; standing up plays the previous
    /// pose's up clip.
    public static string Transition(int was, int kind) => kind switch
    {
        Floor => "NM_G_CMN_SquatDown01",
        Chair => "NM_G_CMN_SitDown01",
        Lie => "NM_G_CMN_LieDown01",
        Lap => "NM_G_CMN_LapDown01",
        _ => was switch
        {
            Floor => "NM_G_CMN_SquatUp01",
            Chair => "NM_G_CMN_SitUp01",
            Lie => "NM_G_CMN_Lieup01",
            Lap => "NM_G_CMN_LapUp01",
            _ => "",
        },
    };

    public static string Loop(int kind) => kind switch
    {
        Floor => "NM_G_CMN_SquatWatch01",
        Chair => "NM_G_CMN_SitWatch01",
        Lie => "NM_G_CMN_LieWatch01",
        Lap => "NM_G_CMN_LapLoop01",
        _ => "",
    };

    public static string Gesture(int kind) => kind switch
    {
        Floor => "NM_G_CMN_SquatGesture01",
        Chair => "NM_G_CMN_SitGesture01",
        Lie => "NM_G_CMN_LieGesture01",
        Lap => "NM_G_CMN_LapGesture01",
        _ => "",
    };

    /// Next idle-gesture delay: uniform between GestureMin and GestureMax.
    public static float NextGesture() => (float)GD.RandRange(GestureMin, GestureMax);
}
