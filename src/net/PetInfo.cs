

/*
 * A server event carrying a pet's name, level, current and next experience, and a split flag.
 */
namespace RO2.Net
{
	public sealed record PetInfo(string Name, int Level, long Cxp, long CxpNext, bool SplitXp) : ServerEvent;
}
