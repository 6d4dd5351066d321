using Godot;

namespace RO2.Net;

// -----------------------------------------------------------------------------
// SERVER -> CLIENT
// Facts the simulation reports.
// -----------------------------------------------------------------------------

/// <summary>An NPC warp menu opened: the chooser screen with its destinations.</summary>
public sealed record WarpOpened(
    int Npc,
    WarpDestInfo[] Destinations,
    int Menu)
    : ServerEvent;

/// <summary>One reward row in the journal reward card: what is given and how many.</summary>
public sealed record QuestReward(int ItemId, string Name, int Icon, int Count);

/// <summary>One row of a journal step ladder (goal detail): the line, the count
/// toward it, and whether it is done. Progress as the server computes it.</summary>
public sealed record QuestStepInfo(string Text, int Count, int Need, bool Done);

/// <summary>One row of the journal's quest list. The fields after GiverMap are
/// set by initializer; left out, they describe an ordinary quest with no steps
/// and no reward choices.</summary>
public sealed record QuestInfo(
    int Id, string Name, string Giver, string Description,
    string Objective, int Count, int Need, QuestState State,
    long Cxp, long Jxp, long Zeny,
    QuestReward[] Items,
    Vector3? GiverPos = null, string GiverMap = "")
{
    public string Kind { get; init; } = "official";
    public int Level { get; init; }
    public string Story { get; init; } = "";
    public string HowTo { get; init; } = "";
    /// <summary>
    /// Defaults to an empty array, so a row built without steps never holds null here.
    /// </summary>
    public QuestStepInfo[] Steps { get; init; } = System.Array.Empty<QuestStepInfo>();
    public int Step { get; init; }
    public string Finisher { get; init; } = "";
    public bool Board { get; init; }
    /// <summary>
    /// Defaults to an empty array, so code reading reward choices never needs a null check.
    /// </summary>
    public QuestReward[] Choices { get; init; } = System.Array.Empty<QuestReward>();
}

/// <summary>A quest changed: its row as the journal shows it.</summary>
public sealed record QuestChanged(QuestInfo Quest)
    : ServerEvent;
