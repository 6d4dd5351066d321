namespace RO2.Net;

public enum EntityKind { Npc, Mob, Player, Pet }

/// <summary>Equipment slots.</summary>
public enum EquipSlot
{
    /// <summary>
    /// Members take their numeric values from their order, so inserting or reordering a slot
    /// renumbers every slot after it.
    /// </summary>
    HeadTop, HeadMiddle, HeadBottom, Ear, Neck, Back, Chest, Arm, Waist, Leg,
    Ammo, FingerL, Feet, FingerR, Shield, Shield2, Ticket, ApSlot,
}

/// <summary>
/// Quest lifecycle: 0 = Active, 1 = Ready, 2 = Done.
/// </summary>
public enum QuestState { Active, Ready, Done }

public static class Rules
{
    public const float PlayerRadius = 30f;
}
