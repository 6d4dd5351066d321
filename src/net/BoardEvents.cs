
/*
 * Server events for an NPC's board opening with its quests, and for gained experience.
 */
namespace RO2.Net
{
	public sealed record BoardOpened(int Npc, QuestInfo[] Quests) : ServerEvent;
	public sealed record ExpGained(long Cxp, long Jxp) : ServerEvent;
}
