// Stand-in for the game's login and world servers: trade between two players. A request and its answer
// open the table; what each side puts on it leaves its bag at once (and comes back if the trade is called
// off); any change unlocks both sides; when both confirm, the items and zeny change hands.
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>An open trade: each side's offer and whether it confirmed.</summary>
internal sealed class Trade
{
    public const int Slots = 8;   // the trade window's cells on each side
    public Link A, B;
    public readonly Dictionary<Link, List<(int Item, int Count)>> Items = new();
    public readonly Dictionary<Link, long> Zeny = new();
    public readonly HashSet<Link> Ok = new();

    public Link Other(Link l) => l == A ? B : A;
}

internal sealed partial class World
{
    private void OnTradeRequest(Link link, uint target)
    {
        var c = link.Character;
        var to = LinkById(target);
        if (to == null || to == link || to.Character.Map != c.Map) { Notice(link, "There is nobody to trade with."); return; }
        if (link.Dead || to.Dead) return;
        if (Flat(c.Pos, to.Character.Pos) > TalkReach) { Notice(link, "You are too far away."); return; }
        if (link.Trade != null || to.Trade != null) { Notice(link, $"{to.Character.Name} is busy."); return; }
        to.TradeInviteFrom = link.Id;
        to.Send(new ServerMsg { TradeInvite = new TradeInvite { From = link.Id, Name = c.Name } });
        Notice(link, $"You asked {to.Character.Name} to trade.");
    }

    private void OnTradeAnswer(Link link, uint from, bool accept)
    {
        if (link.TradeInviteFrom != from || from == 0) return;
        link.TradeInviteFrom = 0;
        var asker = LinkById(from);
        if (asker == null) { Notice(link, "The one who asked is gone."); return; }
        if (!accept) { Notice(asker, $"{link.Character.Name} declined to trade."); return; }
        if (asker.Trade != null || link.Trade != null) { Notice(link, $"{asker.Character.Name} is busy."); return; }
        var t = new Trade { A = asker, B = link };
        foreach (var l in new[] { asker, link })
        {
            t.Items[l] = new List<(int, int)>();
            t.Zeny[l] = 0;
            l.Trade = t;
        }
        SendTrade(t);
    }

    /// <summary>The side's whole offer, replacing the last: the old one goes back to the bag, the new one leaves it.</summary>
    private void OnTradeOffer(Link link, TradeOffer o)
    {
        var t = link.Trade;
        var c = link.Character;
        if (t == null) return;
        var offer = o.Items.GroupBy(i => i.Item).Select(g => (Item: g.Key, Count: g.Sum(i => i.Count))).ToList();
        int Held(int item) => c.Inventory.GetValueOrDefault(item) + t.Items[link].Where(i => i.Item == item).Sum(i => i.Count);
        if (offer.Count > Trade.Slots) { Notice(link, "No more room in the trade."); return; }
        foreach (var (item, count) in offer)
        {
            if (!Data.Items.TryGetValue(item, out var d) || count <= 0 || Held(item) < count) { Notice(link, "You don't have that many."); return; }
            if (d.NoTrade) { Notice(link, $"{d.Name} cannot be traded."); return; }
        }
        if (o.Zeny < 0 || o.Zeny > c.Zeny) { Notice(link, "You don't have enough Zeny."); return; }
        foreach (var (item, count) in t.Items[link]) AddItem(link, item, count, silent: true);
        foreach (var (item, count) in offer) TakeItem(link, item, count);
        t.Items[link] = offer;
        t.Zeny[link] = o.Zeny;
        t.Ok.Clear();
        SendTrade(t);
    }

    private void OnTradeConfirm(Link link)
    {
        var t = link.Trade;
        if (t == null) return;
        t.Ok.Add(link);
        if (t.Ok.Count < 2) { SendTrade(t); return; }
        if (t.A.Character.Zeny < t.Zeny[t.A] || t.B.Character.Zeny < t.Zeny[t.B]) { EndTrade(t, false, "Not enough Zeny."); return; }
        foreach (var l in new[] { t.A, t.B })
        {
            var other = t.Other(l);
            foreach (var (item, count) in t.Items[l]) AddItem(other, item, count);
            l.Character.Zeny -= t.Zeny[l];
            other.Character.Zeny += t.Zeny[l];
            t.Items[l].Clear();
        }
        _server.Say($"trade: {t.A.Character.Name} <-> {t.B.Character.Name}");
        EndTrade(t, true, "");
        SendStats(t.A);
        SendStats(t.B);
    }

    /// <summary>Closes the trade for both; what is still on the table goes back to whoever put it there.</summary>
    private void EndTrade(Trade t, bool done, string reason)
    {
        if (t == null) return;
        foreach (var l in new[] { t.A, t.B })
        {
            foreach (var (item, count) in t.Items[l]) AddItem(l, item, count, silent: true);
            t.Items[l].Clear();
            l.Trade = null;
            l.Send(new ServerMsg { TradeClosed = new TradeClosed { Done = done, Reason = reason } });
        }
    }

    private static void SendTrade(Trade t)
    {
        IEnumerable<TradeSlot> Slots(Link l) => t.Items[l].Select(i => new TradeSlot { Item = i.Item, Count = i.Count, Name = Data.Items[i.Item].Name, Icon = i.Item });
        foreach (var l in new[] { t.A, t.B })
        {
            var other = t.Other(l);
            var m = new TradeState
            {
                Partner = other.Id, PartnerName = other.Character.Name, MyZeny = t.Zeny[l], TheirZeny = t.Zeny[other],
                MyOk = t.Ok.Contains(l), TheirOk = t.Ok.Contains(other),
            };
            m.Mine.AddRange(Slots(l));
            m.Theirs.AddRange(Slots(other));
            l.Send(new ServerMsg { TradeState = m });
        }
    }
}
