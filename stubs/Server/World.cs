// Stand-in for the game's login and world servers: the world port. A link opens with Hello and a
// ticket from the login port, gets Welcome, and from then on each ClientMsg goes to Handle.
using System.Collections.Concurrent;
using Google.Protobuf;
using RO2.Net.Pb;

namespace RO2.ServerStandIn;

/// <summary>One character in the world over one TLS connection.</summary>
internal sealed class Link
{
    public uint Id;             // the entity id the client knows itself by
    public Character Character;
    public Stream Stream;
    public System.Net.Sockets.TcpClient Tcp;
    public volatile bool Closed;

    // what the world keeps for this link while it is online
    public uint Target;                                   // what its auto-attack strikes, 0 for none
    public DateTime NextSwing, LastMove;
    public int Combo;
    public readonly Dictionary<int, DateTime> Cooldowns = new();   // skill or item -> ready again at
    public Trade Trade;
    public uint TradeInviteFrom;                          // the link that asked this one to trade
    public long PartyInviteFrom;                          // the character that asked this one into a party
    public DateTime CastUntil;                            // a Promise Stone cast under way
    public uint PetId;                                    // the pet's entity while it follows
    public bool InPvp;
    public bool Dead => Character.Hp <= 0;

    // what goes out is queued and written by one thread, so no world change ever waits on a socket
    private readonly BlockingCollection<ServerMsg> _out = new();
    private Thread _writer;

    public void Start()
    {
        _writer = new Thread(() =>
        {
            try { foreach (var m in _out.GetConsumingEnumerable()) m.WriteDelimitedTo(Stream); }
            catch (Exception) { }
            finally { Tcp.Close(); }
        }) { IsBackground = true };
        _writer.Start();
    }

    public void Send(ServerMsg m)
    {
        lock (_out) { if (!_out.IsAddingCompleted) _out.Add(m); }
    }

    /// <summary>No more messages: what is queued still goes out, then the connection closes.</summary>
    public void Close()
    {
        Closed = true;
        lock (_out) { if (!_out.IsAddingCompleted) _out.CompleteAdding(); }
    }

    /// <summary>Closes at once, as a lost connection would.</summary>
    public void Drop()
    {
        Close();
        Tcp.Close();
    }

    /// <summary>Closes and waits (a little) for the queue to be written.</summary>
    public void Finish()
    {
        Close();
        _writer?.Join(2000);
    }
}

/// <summary>
/// The world: the characters online, the NPCs, monsters and drops of each map, what they say and what
/// they are told. Requests come in through Handle, a switch on the message case, to the handlers in the
/// World.*.cs files beside this one; a tick moves what moves by itself (auto-attacks, monsters, respawns,
/// buffs, drops). Every change of the world's state is made under the one lock, _gate.
/// </summary>
internal sealed partial class World
{
    // the client's read timeout is 30 s and it sends nothing while standing still: the clock goes out
    // every 10 s to keep a quiet link alive, as the real server's heartbeat does
    private const int HeartbeatMs = 10000;
    private const int TickMs = 200;
    // game time: it starts at 08:00 and one game minute passes every 5 real seconds
    private const double StartMinutes = 8 * 60;
    private const float MinuteSeconds = 5f;
    private const float MaxDive = 1000f;

    private readonly StandIn _server;
    private readonly object _gate = new();
    private readonly List<Link> _links = new();
    private readonly DateTime _born = DateTime.UtcNow;
    private readonly Random _rng = new();
    private readonly List<(DateTime At, System.Action Run)> _later = new();
    private uint _lastId;
    private Weather _weather = Weather.Fine;
    private Timer _heartbeat, _ticker;

    public World(StandIn server)
    {
        _server = server;
        SetUpMaps();
    }

    public int Count { get { lock (_gate) return _links.Count; } }

    public void Start()
    {
        _heartbeat = new Timer(_ => Broadcast(new ServerMsg { Clock = Clock() }), null, HeartbeatMs, HeartbeatMs);
        _ticker = new Timer(_ => { lock (_gate) Guarded("tick", () => Tick(DateTime.UtcNow)); }, null, TickMs, TickMs);
    }

    public void Stop()
    {
        _heartbeat?.Dispose();
        _ticker?.Dispose();
        DropAll();
    }

    public int DropAll()
    {
        List<Link> all;
        lock (_gate) all = _links.ToList();
        foreach (var l in all) l.Drop();
        return all.Count;
    }

    /// <summary>A world connection, from its Hello to its close.</summary>
    public void Serve(Stream stream, System.Net.Sockets.TcpClient tcp)
    {
        var link = new Link { Stream = stream, Tcp = tcp };
        link.Start();
        try
        {
            var first = ClientMsg.Parser.ParseDelimitedFrom(stream);
            string refusal = first.MsgCase != ClientMsg.MsgOneofCase.Hello ? "Say Hello first."
                : first.Hello.Version != StandIn.Version ? $"This game client is out of date (protocol {first.Hello.Version}, the server speaks {StandIn.Version})."
                : (link.Character = _server.Accounts.Redeem(first.Hello.Ticket.ToByteArray())) == null ? "Your ticket is not valid. Please log in again."
                : null;
            if (refusal != null)
            {
                _server.Say($"rejected: {refusal}");
                link.Send(new ServerMsg { Rejected = new Rejected { Reason = refusal } });
                return;
            }

            var c = link.Character;
            lock (_gate)
            {
                var old = _links.FirstOrDefault(l => l.Character == c);
                if (old != null)   // the same character again: the newer link is the one that counts
                {
                    old.Send(new ServerMsg { Rejected = new Rejected { Reason = "Logged in again from another connection." } });
                    Leave(old);
                    old.Close();
                }
                link.Id = ++_lastId;
                Enter(link);
            }
            _server.Say($"welcome: {c.Owner.Name}/{c.Name} as #{link.Id} on {c.Map}");
            while (!link.Closed)
            {
                var m = ClientMsg.Parser.ParseDelimitedFrom(stream);
                lock (_gate) Guarded(m.MsgCase.ToString(), () => Handle(link, m));
            }
        }
        catch (Exception)
        {
            if (!link.Closed && link.Character != null) _server.Say($"link lost: {link.Character.Name}");
        }
        finally
        {
            lock (_gate) Leave(link);
            link.Finish();
        }
    }

    // A mistake in one handler costs that request, not the connection or the tick.
    private void Guarded(string what, System.Action run)
    {
        try { run(); }
        catch (Exception e) { _server.Say($"error in {what}: {e.GetType().Name}: {e.Message}"); }
    }

    private void Handle(Link link, ClientMsg m)
    {
        switch (m.MsgCase)
        {
            case ClientMsg.MsgOneofCase.Logout:
                _server.Say($"logout: {link.Character.Name}");
                Leave(link);
                link.Close();
                break;
            case ClientMsg.MsgOneofCase.Move: OnMove(link, m.Move); break;
            case ClientMsg.MsgOneofCase.Jump: ToMap(link.Character.Map, new ServerMsg { Jumped = new Jumped { Id = link.Id } }, link); break;
            case ClientMsg.MsgOneofCase.Sit: OnSit(link, m.Sit.Kind); break;
            case ClientMsg.MsgOneofCase.CombatMode: OnCombatMode(link, m.CombatMode.On); break;
            case ClientMsg.MsgOneofCase.Emote: OnEmote(link, m.Emote.Skill); break;
            case ClientMsg.MsgOneofCase.Chat: OnChat(link, m.Chat); break;
            case ClientMsg.MsgOneofCase.Talk: OnTalk(link, m.Talk.Target); break;
            case ClientMsg.MsgOneofCase.NpcMenu: OnNpcMenu(link, m.NpcMenu.Npc, m.NpcMenu.Menu); break;
            case ClientMsg.MsgOneofCase.NpcChoice: OnNpcChoice(link, m.NpcChoice.Npc, m.NpcChoice.Dialog); break;
            case ClientMsg.MsgOneofCase.AcceptQuest: OnAcceptQuest(link, m.AcceptQuest.Npc, m.AcceptQuest.Quest); break;
            case ClientMsg.MsgOneofCase.CompleteQuest: OnCompleteQuest(link, m.CompleteQuest); break;
            case ClientMsg.MsgOneofCase.Attack: OnAttack(link, m.Attack.Target); break;
            case ClientMsg.MsgOneofCase.Swing: OnSwing(link, m.Swing.Yaw); break;
            case ClientMsg.MsgOneofCase.Stop: link.Target = 0; break;
            case ClientMsg.MsgOneofCase.UseSkill: OnUseSkill(link, m.UseSkill.Skill, m.UseSkill.Target); break;
            case ClientMsg.MsgOneofCase.Revive: OnRevive(link, m.Revive.Choice); break;
            case ClientMsg.MsgOneofCase.AllocateStats: OnAllocateStats(link, m.AllocateStats); break;
            case ClientMsg.MsgOneofCase.ChangeJob: OnJobChanger(link, m.ChangeJob.Npc, m.ChangeJob.Job); break;
            case ClientMsg.MsgOneofCase.PvpRanking: SendPvpRanking(link); break;
            case ClientMsg.MsgOneofCase.PickUp: OnPickUp(link, m.PickUp.Drop); break;
            case ClientMsg.MsgOneofCase.UseItem: OnUseItem(link, m.UseItem.Item, m.UseItem.Target); break;
            case ClientMsg.MsgOneofCase.Unequip: OnUnequip(link, m.Unequip.Slot); break;
            case ClientMsg.MsgOneofCase.SelectWeapon: OnSelectWeapon(link, m.SelectWeapon.Slot); break;
            case ClientMsg.MsgOneofCase.SwapWeaponSet: OnSwapWeaponSet(link); break;
            case ClientMsg.MsgOneofCase.ApplyAuge: OnApplyAuge(link, m.ApplyAuge.Item, m.ApplyAuge.Weapon); break;
            case ClientMsg.MsgOneofCase.ShopBuy: OnShopBuy(link, m.ShopBuy); break;
            case ClientMsg.MsgOneofCase.ShopSell: OnShopSell(link, m.ShopSell); break;
            case ClientMsg.MsgOneofCase.Repair: OnRepair(link, m.Repair); break;
            case ClientMsg.MsgOneofCase.WeaponUpgrade: OnWeaponUpgrade(link, m.WeaponUpgrade.Npc, m.WeaponUpgrade.Slot); break;
            case ClientMsg.MsgOneofCase.WeaponRetype: OnWeaponRetype(link, m.WeaponRetype); break;
            case ClientMsg.MsgOneofCase.WeaponRename: OnWeaponRename(link, m.WeaponRename); break;
            case ClientMsg.MsgOneofCase.KafraStore: OnKafraStore(link, m.KafraStore); break;
            case ClientMsg.MsgOneofCase.KafraSave: OnKafraSave(link, m.KafraSave.Npc); break;
            case ClientMsg.MsgOneofCase.KafraTeleport: OnKafraTeleport(link, m.KafraTeleport.Npc, m.KafraTeleport.Dest); break;
            case ClientMsg.MsgOneofCase.WarpTo: OnWarpTo(link, m.WarpTo.Npc, m.WarpTo.Warp); break;
            case ClientMsg.MsgOneofCase.SupplyExchange: OnSupplyExchange(link, m.SupplyExchange); break;
            case ClientMsg.MsgOneofCase.UsePromise: OnUsePromise(link, m.UsePromise); break;
            case ClientMsg.MsgOneofCase.TradeRequest: OnTradeRequest(link, m.TradeRequest.Target); break;
            case ClientMsg.MsgOneofCase.TradeAnswer: OnTradeAnswer(link, m.TradeAnswer.From, m.TradeAnswer.Accept); break;
            case ClientMsg.MsgOneofCase.TradeOffer: OnTradeOffer(link, m.TradeOffer); break;
            case ClientMsg.MsgOneofCase.TradeConfirm: OnTradeConfirm(link); break;
            case ClientMsg.MsgOneofCase.TradeCancel: EndTrade(link.Trade, false, $"{link.Character.Name} cancelled the trade."); break;
            case ClientMsg.MsgOneofCase.PartyInvite: OnPartyInvite(link, m.PartyInvite); break;
            case ClientMsg.MsgOneofCase.PartyAnswer: OnPartyAnswer(link, m.PartyAnswer.From, m.PartyAnswer.Accept); break;
            case ClientMsg.MsgOneofCase.PartyLeave: LeaveParty(link.Character, "left"); break;
            case ClientMsg.MsgOneofCase.PartyKick: OnPartyKick(link, m.PartyKick.Char); break;
            case ClientMsg.MsgOneofCase.PartyLeader: OnPartyLeader(link, m.PartyLeader.Char); break;
            case ClientMsg.MsgOneofCase.PartyRules: OnPartyRules(link, m.PartyRules); break;
            case ClientMsg.MsgOneofCase.FriendAdd: OnFriendAdd(link, m.FriendAdd.Name); break;
            case ClientMsg.MsgOneofCase.FriendRemove: link.Character.Friends.Remove(m.FriendRemove.Char); SendFriends(link); break;
            case ClientMsg.MsgOneofCase.FriendsRefresh: SendFriends(link); break;
            case ClientMsg.MsgOneofCase.BlockAdd: OnBlockAdd(link, m.BlockAdd.Name, m.BlockAdd.Reason); break;
            case ClientMsg.MsgOneofCase.BlockRemove: link.Character.Blocks.Remove(m.BlockRemove.Char); SendBlocks(link); break;
            case ClientMsg.MsgOneofCase.MailList: SendMailBox(link); break;
            case ClientMsg.MsgOneofCase.MailSend: OnMailSend(link, m.MailSend); break;
            case ClientMsg.MsgOneofCase.MailRead: OnMailRead(link, m.MailRead.Id); break;
            case ClientMsg.MsgOneofCase.MailTake: OnMailTake(link, m.MailTake.Id); break;
            case ClientMsg.MsgOneofCase.MailDelete: OnMailDelete(link, m.MailDelete.Id); break;
            case ClientMsg.MsgOneofCase.UpdatePet: OnUpdatePet(link, m.UpdatePet); break;
            case ClientMsg.MsgOneofCase.ReleasePet: OnReleasePet(link); break;
            case ClientMsg.MsgOneofCase.Debug: OnDebug(link, m.Debug); break;
            default: Notice(link, "The server does not know that request."); break;
        }
    }

    // ---- entering, leaving, moving between maps ----

    /// <summary>Welcome, everything the character carries, and everything on its map; the others see it arrive.</summary>
    private void Enter(Link link)
    {
        var c = link.Character;
        if (!c.Ready) SetUpCharacter(c);
        if (!Data.Maps.ContainsKey(c.Map)) { c.Map = Data.Start; c.Pos = Data.Map(c.Map).Start.Clone(); }
        c.MaxHp = c.MaxHpNow;
        if (c.Hp <= 0) c.Hp = c.MaxHp;   // nobody comes back dead
        c.Sitting = 0;
        link.LastMove = DateTime.UtcNow;
        _links.Add(link);
        SendWelcome(link);
        SendCarried(link);
        ShowMap(link);
        RefreshParty(c.Party);
        RefreshFriendsOf(c);
    }

    /// <summary>Takes the link out of the world (once): trade called off, the others see it go.</summary>
    private void Leave(Link link)
    {
        if (!_links.Remove(link)) return;
        var c = link.Character;
        if (link.Trade != null) EndTrade(link.Trade, false, $"{c.Name} left.");
        HideFromMap(link);
        foreach (var mob in _mobs.Where(m => m.Foe == link)) mob.Foe = null;
        RefreshParty(c.Party);
        RefreshFriendsOf(c);
    }

    private void SendWelcome(Link link)
    {
        var c = link.Character;
        var w = new Welcome
        {
            Id = link.Id, Name = c.Name, Pos = c.Pos.Clone(), Yaw = c.Yaw, Map = c.Map,
            Hp = c.Hp, MaxHp = c.MaxHp, Look = c.Look.Clone(), MaxDive = MaxDive,
        };
        w.Portals.AddRange(Data.Map(c.Map).Portals.Select(p => new PortalMark { Pos = p.Pos.Clone(), Radius = p.Radius, To = p.To }));
        link.Send(new ServerMsg { Welcome = w });
    }

    /// <summary>Everything on the link's map, to it; and it (and its pet), to the others there.</summary>
    private void ShowMap(Link link)
    {
        var c = link.Character;
        foreach (var other in On(c.Map).Where(l => l != link))
        {
            link.Send(new ServerMsg { Spawned = SpawnOf(other) });
            if (other.PetId != 0) link.Send(new ServerMsg { Spawned = PetSpawn(other) });
        }
        foreach (var npc in _npcs.Where(n => n.Def.Map == c.Map)) link.Send(new ServerMsg { Spawned = SpawnOf(npc) });
        foreach (var mob in _mobs.Where(m => m.Map == c.Map && !m.Dead)) link.Send(new ServerMsg { Spawned = SpawnOf(mob) });
        foreach (var d in _drops.Where(d => d.Map == c.Map)) link.Send(new ServerMsg { ItemDropped = DropOf(d) });
        SendMarks(link);
        if (c.Pet != null && link.PetId == 0) link.PetId = ++_lastId;
        ToMap(c.Map, new ServerMsg { Spawned = SpawnOf(link) }, link);
        if (link.PetId != 0) ToMap(c.Map, new ServerMsg { Spawned = PetSpawn(link) });
        link.InPvp = false;
        CheckPvpZone(link);
    }

    private void HideFromMap(Link link)
    {
        var map = link.Character.Map;
        ToMap(map, new ServerMsg { Despawned = new Despawned { Id = link.Id } }, link);
        if (link.PetId != 0) ToMap(map, new ServerMsg { Despawned = new Despawned { Id = link.PetId } }, link);
        link.Target = 0;
    }

    /// <summary>
    /// Puts the character at pos on map: on its own map a Corrected (the others see it move); on another,
    /// a new Welcome (the client's loading screen), that map's contents, and the others there see it arrive.
    /// </summary>
    private void Warp(Link link, string map, Vec3 pos)
    {
        var c = link.Character;
        if (!Data.Maps.ContainsKey(map)) { Notice(link, $"There is no map named {map}."); return; }
        if (map == c.Map)
        {
            c.Pos = pos.Clone();
            link.Send(new ServerMsg { Corrected = new Corrected { Pos = c.Pos.Clone(), Yaw = c.Yaw } });
            ToMap(c.Map, new ServerMsg { Moved = new Moved { Id = link.Id, Pos = c.Pos.Clone(), Yaw = c.Yaw } }, link);
            CheckPvpZone(link);
            return;
        }
        if (link.Trade != null) EndTrade(link.Trade, false, $"{c.Name} left the map.");
        HideFromMap(link);
        c.Map = map;
        c.Pos = pos.Clone();
        SendWelcome(link);
        ShowMap(link);
        RefreshParty(c.Party);
        _server.Say($"map: {c.Name} -> {map}");
    }

    private void OnMove(Link link, Move m)
    {
        var c = link.Character;
        if (link.Dead || m.Pos == null) return;
        var now = DateTime.UtcNow;
        float dist = Flat(c.Pos, m.Pos);
        float secs = (float)Math.Max((now - link.LastMove).TotalSeconds, 0.05);
        link.LastMove = now;
        c.Pos = m.Pos.Clone();
        c.Yaw = m.Yaw;
        if (c.Sitting != 0) { c.Sitting = 0; ToMap(c.Map, new ServerMsg { SatDown = new SatDown { Id = link.Id, Kind = 0 } }); }
        ToMap(c.Map, new ServerMsg { Moved = new Moved { Id = link.Id, Pos = c.Pos.Clone(), Yaw = c.Yaw, Speed = dist / secs } }, link);
        if (link.PetId != 0)
            ToMap(c.Map, new ServerMsg { Moved = new Moved { Id = link.PetId, Pos = Behind(c.Pos, c.Yaw), Yaw = c.Yaw, Speed = dist / secs } });
        if (m.Sprint && dist > 0)
        {
            c.Stamina = Math.Max(0f, c.Stamina - dist / 50f);   // a sprint costs a point of stamina every 50 units
            link.Send(new ServerMsg { Stamina = new Stamina { Value = c.Stamina, Max = Character.MaxStamina } });
        }
        var portal = Data.Map(c.Map).Portals.FirstOrDefault(p => Flat(p.Pos, c.Pos) <= p.Radius);
        if (portal != null) { Warp(link, portal.To, portal.Arrive); return; }
        CheckPvpZone(link);
    }

    private void OnSit(Link link, int kind)
    {
        var c = link.Character;
        if (link.Dead) return;
        c.Sitting = kind;
        ToMap(c.Map, new ServerMsg { SatDown = new SatDown { Id = link.Id, Kind = kind } });
    }

    private void OnCombatMode(Link link, bool on)
    {
        link.Character.CombatOn = on;
        ToMap(link.Character.Map, new ServerMsg { CombatModeChanged = new CombatModeChanged { Id = link.Id, On = on } }, link);
    }

    // ---- the tick ----

    private void Tick(DateTime now)
    {
        foreach (var (at, run) in _later.Where(l => l.At <= now).ToList())
        {
            _later.Remove((at, run));
            run();
        }
        TickCombat(now);
        TickMobs(now);
        TickDrops(now);
        TickBuffs(now);
        TickRest(now);
    }

    private void After(float secs, System.Action run) => _later.Add((DateTime.UtcNow.AddSeconds(secs), run));

    // Sitting mends 5% of HP and SP every two seconds; standing still brings stamina back 5 points a second.
    private DateTime _nextRest;
    private int _rests;
    private void TickRest(DateTime now)
    {
        if (now < _nextRest) return;
        _nextRest = now.AddSeconds(1);
        bool heal = ++_rests % 2 == 0;
        TickParties();
        foreach (var l in _links.Where(l => !l.Dead))
        {
            var c = l.Character;
            if (c.Stamina < Character.MaxStamina && (now - l.LastMove).TotalSeconds > 1)
            {
                c.Stamina = Math.Min(Character.MaxStamina, c.Stamina + 5f);
                l.Send(new ServerMsg { Stamina = new Stamina { Value = c.Stamina, Max = Character.MaxStamina } });
            }
            if (heal && c.Sitting != 0 && (c.Hp < c.MaxHp || c.Sp < c.MaxSp))
            {
                int amount = Math.Min(Math.Max(1, c.MaxHp / 20), c.MaxHp - c.Hp);
                c.Sp = Math.Min(c.MaxSp, c.Sp + Math.Max(1, c.MaxSp / 20));
                if (amount > 0) HealBy(l, l, amount);
                SendStats(l);
            }
        }
    }

    // ---- who is where, and telling them ----

    private IEnumerable<Link> On(string map) => _links.Where(l => l.Character.Map == map).ToList();
    private Link LinkOf(Character c) => c == null ? null : _links.FirstOrDefault(l => l.Character == c);
    private Link LinkById(uint id) => _links.FirstOrDefault(l => l.Id == id);

    private void ToMap(string map, ServerMsg m, Link except = null)
    {
        foreach (var l in On(map)) if (l != except) l.Send(m);
    }

    private void Broadcast(ServerMsg m)
    {
        List<Link> all;
        lock (_gate) all = _links.ToList();
        foreach (var l in all) l.Send(m);
    }

    private static void Notice(Link link, string text, bool announce = false)
        => link.Send(new ServerMsg { Notice = new Notice { Text = text, Announce = announce } });

    private void SendStats(Link link) => link.Send(new ServerMsg { StatsChanged = link.Character.Stats(DateTime.UtcNow) });

    private Clock Clock() => new()
    {
        GameMinutes = StartMinutes + (DateTime.UtcNow - _born).TotalSeconds / MinuteSeconds,
        MinuteSeconds = MinuteSeconds, Weather = _weather,
    };

    private static float Flat(Vec3 a, Vec3 b) => MathF.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    private static Vec3 Behind(Vec3 p, float yaw) => new() { X = p.X - MathF.Cos(yaw) * 80f, Y = p.Y - MathF.Sin(yaw) * 80f, Z = p.Z };

    private Spawned SpawnOf(Link link)
    {
        var c = link.Character;
        var s = new Spawned
        {
            Id = link.Id, Name = c.Name, Model = Data.PlayerModel, Pos = c.Pos.Clone(), Yaw = c.Yaw, Kind = EntityKind.Player,
            Hp = c.Hp, MaxHp = c.MaxHp, Radius = Data.PlayerRadius, Look = c.Look.Clone(), Stance = c.Stance,
            Combat = c.CombatOn, Sitting = c.Sitting, Level = c.Clv, PvpRank = PvpRank(c),
            Held = c.Held is { } w ? new HeldWeapon { Type = w.Type, Mesh = w.Mesh } : null,
        };
        s.Gear.AddRange(c.Equipment.Select(e => new Gear { Slot = e.Key, Icon = e.Value }));
        return s;
    }
}
