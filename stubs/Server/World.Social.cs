// Stand-in for the game's login and world servers: people. Chat by mode as the client sends it (0 say,
// to those near; 1 shout, to the map; 2 channel, to everyone; 3 party; 4 whisper, to one name), the
// "!" commands and Debug requests the client's own checks use, parties, friends and blocks, and mail.
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

internal sealed partial class World
{
    private const float SayReach = 2000f;
    private const int Say = 0, Shout = 1, Channel = 2, PartyChat = 3, Whisper = 4;
    private const long MailDays = 30;

    private readonly HashSet<Party> _partyHp = new();   // parties whose HP bars changed since the last second
    private long _lastLetter;

    private void OnChat(Link link, Chat m)
    {
        var c = link.Character;
        string text = m.Text.Trim();
        if (text == "") return;
        if (text.StartsWith('!')) { Command(link, text); return; }
        ServerMsg Line(string to = "") => new() { Chat = new ChatMsg { Id = link.Id, Name = c.Name, Text = text, Mode = m.Mode, To = to } };
        switch (m.Mode)
        {
            case Say:
                foreach (var l in On(c.Map).Where(l => Flat(l.Character.Pos, c.Pos) <= SayReach)) l.Send(Line());
                break;
            case Shout: ToMap(c.Map, Line()); break;
            case Channel: foreach (var l in _links) l.Send(Line()); break;
            case PartyChat:
                if (c.Party == null) { Notice(link, "You are not in a party."); return; }
                foreach (var l in c.Party.Members.Select(LinkOf).Where(l => l != null)) l.Send(Line());
                break;
            case Whisper:
                var to = _links.FirstOrDefault(l => l.Character.Name.Equals(m.To.Trim(), StringComparison.OrdinalIgnoreCase));
                if (to == null) { Notice(link, $"{m.To} is not online."); return; }
                to.Send(Line());                         // to the one whispered to: from whom
                link.Send(Line(to.Character.Name));      // back to the sender: to whom
                break;
            default: Notice(link, "That chat mode does not exist."); break;
        }
    }

    // ---- commands typed in the chat ("!item 2 3"), and the same through Debug ----

    private void Command(Link link, string line)
    {
        var c = link.Character;
        var a = line[1..].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        int N(int i, int or = 0) => i < a.Length && int.TryParse(a[i], out int n) ? n : or;
        float F(int i, float or) => i < a.Length && float.TryParse(a[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : or;
        _server.Say($"command: {c.Name}: {line}");
        switch (a[0].ToLowerInvariant())
        {
            case "item": GiveItem(link, N(1), N(2, 1)); break;
            case "exp": GainExp(link, N(1), N(2)); break;
            case "cash": case "zeny": GiveZeny(link, N(1)); break;
            case "die": HitPlayer(link, c.Hp, false, false, 0, 0); break;
            case "jump": Warp(link, c.Map, new Vec3 { X = F(1, c.Pos.X), Y = F(2, c.Pos.Y), Z = F(3, c.Pos.Z) }); break;
            case "warp": Warp(link, a.Length > 1 ? a[1] : Data.Start, Data.Map(a.Length > 1 ? a[1] : Data.Start).Start); break;
            case "job":
                var job = Data.JobList.FirstOrDefault(j => a.Length > 1 && j.Name.Equals(a[1], StringComparison.OrdinalIgnoreCase));
                if (job == null) Notice(link, "Jobs: " + string.Join(", ", Data.JobList.Select(j => j.Name)));
                else OnChangeJob(link, job.Id, false);
                break;
            case "skills":
                int lv = Math.Max(1, N(1, 1));
                foreach (int s in c.JobDef.Skills) c.SkillLevels[s] = lv;
                SendSkills(link);
                Notice(link, $"Skills of {c.Job} at level {lv}.");
                break;
            case "ready":
                link.Cooldowns.Clear();
                c.Sp = c.MaxSp;
                SendStats(link);
                Notice(link, "Ready.");
                break;
            case "reset":
                c.Clv = c.Jlv = 1;
                c.Cxp = c.Jxp = 0;
                c.StatPoints = 0;
                for (int i = 0; i < 5; i++) c.Base[i] = 5;
                c.MaxHp = c.MaxHpNow;
                c.Hp = c.MaxHp;
                c.Sp = c.MaxSp;
                ToMap(c.Map, new ServerMsg { HpChanged = new HpChanged { Id = link.Id, Hp = c.Hp, MaxHp = c.MaxHp } });
                SendStats(link);
                Notice(link, "Level, experience and stats are back to the start.");
                break;
            case "weather": SetWeather((Weather)Math.Clamp(N(1), 0, 5)); break;
            case "broadcast": foreach (var l in _links) Notice(l, line[(line.IndexOf(' ') + 1)..], true); break;
            default: Notice(link, $"Unknown command: {a[0]}"); break;
        }
    }

    private void OnDebug(Link link, Debug d)
    {
        var c = link.Character;
        _server.Say($"debug: {c.Name}: {d.CmdCase}");
        switch (d.CmdCase)
        {
            case Debug.CmdOneofCase.GiveItem: GiveItem(link, d.GiveItem.Item, d.GiveItem.Count); break;
            case Debug.CmdOneofCase.Hit: HitPlayer(link, d.Hit, false, false, 0, 0); break;
            case Debug.CmdOneofCase.Exp: GainExp(link, d.Exp.Cxp, d.Exp.Jxp); break;
            case Debug.CmdOneofCase.KillCredit: QuestCredit(link, d.KillCredit.Model, Math.Max(1, d.KillCredit.Count)); break;
            case Debug.CmdOneofCase.FillSp: c.Sp = c.MaxSp; SendStats(link); break;
            case Debug.CmdOneofCase.AllWeapons:
                for (int type = 1; type <= 6; type++)
                    if (c.Weapons.All(w => w.Type != type))
                        c.Weapons.Add(new Weapon { Type = type, Base = Data.WeaponKinds[type], Mesh = Weapon.MeshOf(type) });
                SendWeapons(link);
                break;
            case Debug.CmdOneofCase.Warp:
                Warp(link, d.Warp.Map == "" ? c.Map : d.Warp.Map, d.Warp.Pos ?? Data.Map(d.Warp.Map == "" ? c.Map : d.Warp.Map).Start);
                break;
            case Debug.CmdOneofCase.Zeny: GiveZeny(link, d.Zeny); break;
            case Debug.CmdOneofCase.Weather: SetWeather(d.Weather); break;
            case Debug.CmdOneofCase.WeaponLevel:
                if ((c.Held ?? c.Weapons.FirstOrDefault()) is { } held)
                {
                    held.Level = Math.Max(1, d.WeaponLevel);
                    SendWeapons(link);
                    SendStats(link);
                }
                break;
        }
    }

    private void GiveItem(Link link, int item, int count)
    {
        if (!Data.Items.ContainsKey(item)) { Notice(link, $"There is no item {item}."); return; }
        AddItem(link, item, Math.Max(1, count));
    }

    private void GiveZeny(Link link, long zeny)
    {
        link.Character.Zeny = Math.Max(0, link.Character.Zeny + zeny);
        SendStats(link);
    }

    private void SetWeather(Weather w)
    {
        _weather = w;
        var clock = Clock();
        foreach (var l in _links) l.Send(new ServerMsg { Clock = clock });
    }

    // ---- parties ----

    private void OnPartyInvite(Link link, PartyInvite p)
    {
        var c = link.Character;
        var to = p.Target != 0 ? LinkById(p.Target)
            : _links.FirstOrDefault(l => l.Character.Name.Equals(p.Name.Trim(), StringComparison.OrdinalIgnoreCase));
        if (to == null || to.Character.Owner == null) { Notice(link, $"{(p.Name != "" ? p.Name : "That player")} is not online."); return; }
        if (to == link) return;
        if (c.Party != null && c.Party.Leader != c) { Notice(link, "Only the party leader can invite."); return; }
        if (c.Party is { } party && party.Members.Count >= Data.PartyMax) { Notice(link, "The party is full."); return; }
        if (to.Character.Party != null) { Notice(link, $"{to.Character.Name} is already in a party."); return; }
        to.PartyInviteFrom = c.Id;
        to.Send(new ServerMsg { PartyInvited = new PartyInvited { From = c.Id, Name = c.Name } });
        Notice(link, $"You invited {to.Character.Name} to your party.");
    }

    private void OnPartyAnswer(Link link, long from, bool accept)
    {
        var c = link.Character;
        if (link.PartyInviteFrom != from || from == 0) return;
        link.PartyInviteFrom = 0;
        var inviter = _links.FirstOrDefault(l => l.Character.Id == from);
        if (inviter == null) { Notice(link, "The one who invited you is gone."); return; }
        var ic = inviter.Character;
        if (!accept) { Notice(inviter, $"{c.Name} declined your invitation."); return; }
        if (c.Party != null) { Notice(link, "You already are in a party."); return; }
        var party = ic.Party;
        if (party == null)
        {
            party = ic.Party = new Party { Leader = ic };
            party.Members.Add(ic);
        }
        if (party.Members.Count >= Data.PartyMax) { Notice(link, "The party is full."); return; }
        party.Members.Add(c);
        c.Party = party;
        RefreshParty(party);
        foreach (var l in party.Members.Select(LinkOf).Where(l => l != null)) Notice(l, $"{c.Name} joined the party.");
    }

    /// <summary>The character leaves its party; a party of one is no party.</summary>
    private void LeaveParty(Character c, string how)
    {
        var p = c.Party;
        if (p == null) return;
        p.Members.Remove(c);
        c.Party = null;
        LinkOf(c)?.Send(new ServerMsg { Party = new RO2.Net.Pb.Party() });
        foreach (var l in p.Members.Select(LinkOf).Where(l => l != null)) Notice(l, $"{c.Name} {how} the party.");
        if (p.Members.Count <= 1)
        {
            foreach (var m in p.Members) { m.Party = null; LinkOf(m)?.Send(new ServerMsg { Party = new RO2.Net.Pb.Party() }); }
            return;
        }
        if (p.Leader == c) p.Leader = p.Members[0];
        RefreshParty(p);
    }

    private Party LedParty(Link link)
    {
        var p = link.Character.Party;
        if (p != null && p.Leader == link.Character) return p;
        Notice(link, "Only the party leader can do that.");
        return null;
    }

    private void OnPartyKick(Link link, long who)
    {
        if (LedParty(link) is not { } p) return;
        var m = p.Members.FirstOrDefault(x => x.Id == who);
        if (m == null || m == link.Character) return;
        LeaveParty(m, "was removed from");
        if (LinkOf(m) is { } kicked) Notice(kicked, "You were removed from the party.");
    }

    private void OnPartyLeader(Link link, long who)
    {
        if (LedParty(link) is not { } p) return;
        var m = p.Members.FirstOrDefault(x => x.Id == who);
        if (m == null) return;
        p.Leader = m;
        RefreshParty(p);
    }

    private void OnPartyRules(Link link, PartyRules r)
    {
        if (LedParty(link) is not { } p) return;
        p.Loot = r.Loot;
        p.Exp = r.Exp;
        RefreshParty(p);
    }

    /// <summary>The party as it stands, to each member online.</summary>
    private void RefreshParty(Party p)
    {
        if (p == null) return;
        var m = new RO2.Net.Pb.Party { Loot = p.Loot, Exp = p.Exp };
        foreach (var c in p.Members)
        {
            var l = LinkOf(c);
            m.Members.Add(new PartyMember
            {
                Char = c.Id, Name = c.Name, Leader = c == p.Leader, Map = l != null ? c.Map : "", Entity = l?.Id ?? 0,
                Hp = c.Hp, MaxHp = c.MaxHp, Clv = c.Clv, Look = c.Look.Clone(), Sp = c.Sp, MaxSp = c.MaxSp,
            });
        }
        foreach (var l in p.Members.Select(LinkOf).Where(l => l != null)) l.Send(new ServerMsg { Party = m });
    }

    private void TickParties()
    {
        foreach (var p in _partyHp) RefreshParty(p);
        _partyHp.Clear();
    }

    // ---- friends and blocks ----

    private void OnFriendAdd(Link link, string name)
    {
        var c = link.Character;
        var f = _server.Accounts.Named(name);
        if (f == null) { Notice(link, $"There is no character named {name}."); return; }
        if (f == c) { Notice(link, "You cannot add yourself."); return; }
        if (!c.Friends.Contains(f.Id)) c.Friends.Add(f.Id);
        SendFriends(link);
    }

    private void SendFriends(Link link)
    {
        var m = new Friends();
        foreach (long id in link.Character.Friends)
            if (_server.Accounts.ById(id) is { } f)
            {
                bool on = LinkOf(f) != null;
                m.Friends_.Add(new Friend { Char = f.Id, Name = f.Name, Online = on, Clv = f.Clv, Jlv = f.Jlv, Job = f.Job, Map = on ? f.Map : "" });
            }
        link.Send(new ServerMsg { Friends = m });
    }

    // those who count the character among their friends see it come, go and change
    private void RefreshFriendsOf(Character c)
    {
        foreach (var l in _links.Where(l => l.Character.Friends.Contains(c.Id))) SendFriends(l);
    }

    private void OnBlockAdd(Link link, string name, int reason)
    {
        var c = link.Character;
        var b = _server.Accounts.Named(name);
        if (b == null) { Notice(link, $"There is no character named {name}."); return; }
        if (b == c) { Notice(link, "You cannot block yourself."); return; }
        c.Blocks[b.Id] = reason;
        SendBlocks(link);
    }

    private void SendBlocks(Link link)
    {
        var m = new Blocks();
        foreach (var (id, reason) in link.Character.Blocks)
            if (_server.Accounts.ById(id) is { } b) m.Blocked.Add(new Blocked { Char = id, Name = b.Name, Reason = reason });
        link.Send(new ServerMsg { Blocks = m });
    }

    // ---- mail: letters reach any character, online or not; the fee is 10 zeny ----

    private static Mail MailOf(Letter l, bool inbox)
    {
        var d = l.Item != 0 ? Data.Items[l.Item] : null;
        return new Mail
        {
            Id = l.Id, Name = inbox ? l.From : l.To, Subject = l.Subject, Text = l.Text, Item = l.Item, Count = l.Count, Zeny = l.Zeny,
            SentAt = l.SentAt, ArrivesAt = l.SentAt, ExpiresAt = l.SentAt + MailDays * 86400, Read = l.Read, Taken = l.Taken,
            ItemName = d?.Name ?? "", ItemIcon = l.Item,
        };
    }

    private static void SendMailBox(Link link)
    {
        var c = link.Character;
        var m = new MailBox { FeeZeny = Data.MailFee, DelayMinutes = 0 };
        m.Inbox.AddRange(c.Inbox.AsEnumerable().Reverse().Select(l => MailOf(l, true)));
        m.Sent.AddRange(c.Outbox.AsEnumerable().Reverse().Select(l => MailOf(l, false)));
        link.Send(new ServerMsg { MailBox = m });
        link.Send(new ServerMsg { MailNew = new MailNew { Unread = c.Inbox.Count(l => !l.Read) } });
    }

    private void OnMailSend(Link link, MailSend s)
    {
        var c = link.Character;
        var to = _server.Accounts.Named(s.To);
        if (to == null) { Notice(link, $"There is no character named {s.To}."); return; }
        if (to == c) { Notice(link, "You cannot send mail to yourself."); return; }
        if (s.Zeny < 0) return;
        if (s.Item != 0)
        {
            if (!Data.Items.TryGetValue(s.Item, out var d) || s.Count <= 0 || c.Inventory.GetValueOrDefault(s.Item) < s.Count)
            { Notice(link, "You don't have that many."); return; }
            if (d.NoTrade) { Notice(link, "That item cannot be sent."); return; }
        }
        if (c.Zeny < s.Zeny + Data.MailFee) { Notice(link, "You don't have enough Zeny."); return; }
        if (s.Item != 0) TakeItem(link, s.Item, s.Count);
        c.Zeny -= s.Zeny + Data.MailFee;
        var letter = new Letter
        {
            Id = ++_lastLetter, From = c.Name, To = to.Name, Text = s.Text, Item = s.Item, Count = s.Item != 0 ? s.Count : 0, Zeny = s.Zeny,
            Subject = s.Subject != "" ? s.Subject : s.Item != 0 ? Data.Items[s.Item].Name : "(no subject)",
            SentAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
        };
        c.Outbox.Add(letter);
        to.Inbox.Add(letter);
        SendStats(link);
        SendMailBox(link);
        if (LinkOf(to) is { } reader) reader.Send(new ServerMsg { MailNew = new MailNew { Unread = to.Inbox.Count(l => !l.Read) } });
        _server.Say($"mail: {c.Name} -> {to.Name}");
    }

    private void OnMailRead(Link link, long id)
    {
        var l = link.Character.Inbox.FirstOrDefault(x => x.Id == id);
        if (l == null) return;
        l.Read = true;
        SendMailBox(link);
    }

    private void OnMailTake(Link link, long id)
    {
        var c = link.Character;
        var l = c.Inbox.FirstOrDefault(x => x.Id == id);
        if (l == null || l.Taken || (l.Item == 0 && l.Zeny == 0)) return;
        l.Taken = l.Read = true;
        if (l.Item != 0) AddItem(link, l.Item, l.Count);
        c.Zeny += l.Zeny;
        SendStats(link);
        SendMailBox(link);
    }

    /// <summary>A letter goes from the box it is in; one still holding what it carries must be emptied first.</summary>
    private void OnMailDelete(Link link, long id)
    {
        var c = link.Character;
        var l = c.Inbox.FirstOrDefault(x => x.Id == id);
        if (l != null && !l.Taken && (l.Item != 0 || l.Zeny != 0)) { Notice(link, "Take what the letter carries first."); return; }
        if (l != null) c.Inbox.Remove(l);
        else c.Outbox.RemoveAll(x => x.Id == id);
        SendMailBox(link);
    }
}
