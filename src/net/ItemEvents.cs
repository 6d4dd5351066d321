/*
 * Immutable server event records for inventory changes, healing and item use, with item details
 * optionally attached to inventory changes.
 */
namespace RO2.Net
{
    /// <summary>
    /// Silent defaults to false and Details to null when omitted.
    /// </summary>
    public sealed record InventoryChanged(int ItemId, string Name, int Icon, int Count, int Delta, bool Silent = false, ItemDetails Details = null) : ServerEvent;
    public sealed record Healed(int Target, int Amount, int Hp, int MaxHp) : ServerEvent;
    public sealed record ItemUsed(int Id, int ItemId) : ServerEvent;
    public sealed record ItemDetails(int Type, int Part, int ReqClv, string Desc, string Stats, int MaxDur, bool NoTrade, float Cooldown, string[] Jobs, bool Capture = false, int Auge = 0);
}
