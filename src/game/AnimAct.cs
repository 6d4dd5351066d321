/*
 * Declares a ten-value enum; None is first, so it is the default value.
 */
namespace RO2;

public enum AnimAct
{
    None, Flinch, Land, Gesture, Item, Channel, Attack, Skill, Air, Scripted,
}
