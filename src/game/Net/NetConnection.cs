/*
 * Keeps the game client connected to a world server and turns its messages into game events.
 * Connect starts a background task in which Run opens one Session at a time. Each Session queues a
 * Hello carrying the ticket, starts WriteLoop to drain _outbox, and blocks in ReadLoop, which
 * converts each incoming ServerMsg with Convert and queues the result in _inbox. On the main
 * thread, _Process drains _inbox and raises EventReceived. A Welcome for a different map is held
 * until the scene calls Resume. When a session that reached the world drops, Run gets a fresh
 * ticket from the login server through NextTicket and rejoins, until ReconnectWindow runs out.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Google.Protobuf;
using Godot;
using RO2.Net.Pb;

namespace RO2.Net;

public partial class NetConnection : Node, IServerConnection
{
    /// <summary>
    /// Emitted by _Process when a Welcome names a map other than CurrentMap. Whoever loads that
    /// stage is expected to call Resume with it, because events stay held until then.
    /// </summary>
    [Signal] public delegate void MapRequestedEventHandler(string map);

    /// <summary>
    /// Compared against every Welcome's map and set only by Resume. It starts empty, so the first
    /// Welcome that names any map goes through the map request.
    /// </summary>
    public string CurrentMap = "";

    /// <summary>
    /// Written from the socket task (converted server messages and the unreachable notice) and by
    /// Send (the not-available notice). It is read only by _Process on the main thread, which is
    /// why a concurrent queue is used.
    /// </summary>
    private readonly ConcurrentQueue<ServerEvent> _inbox = new();
    /// <summary>
    /// One queue shared by every session, bounded at 256 messages. Send and SendDebug use TryAdd,
    /// which returns false instead of blocking when the queue is full, so a message that does not
    /// fit is dropped.
    /// </summary>
    private readonly BlockingCollection<ClientMsg> _outbox = new(256);
    /// <summary>
    /// Cancelled only in _ExitTree. Every delay, connect attempt and writer token is linked to it,
    /// so cancelling it ends them all.
    /// </summary>
    private readonly System.Threading.CancellationTokenSource _stop = new();
    /// <summary>
    /// Intent types that have already produced the not-available notice, so each unsupported type
    /// warns the player once per node lifetime.
    /// </summary>
    private readonly System.Collections.Generic.HashSet<System.Type> _warned = new();
    //Read timeout of the world connection: nothing is sent while standing still, so the server's 10s
    //heartbeat is what keeps a healthy connection inside it\; a fresh login can also queue up to ten
    //seconds of characters being saved before its answer\; and the skill walk to it runs the whole
    //ground ray again server-side after 3 s without a shorter one. The old 15 s lost all three fights
    
    //at 15 and 24 accounts and cost the world for good
    private const int ReadTimeoutMs = 30000;
    //how long one attempt to reach the world gets: the case it guards is nobody — the VPN gone, the
    //server down — and that would otherwise show nothing at all for as long as the OS feels like trying
    private const int TryTimeoutMs = 8000;
    //the gap between ticket attempts. The old 5 s retry only ever met a back that had to be restarted\;
    //a transient refusal is a few seconds wide, so this listens at half the rate and still hears it
    private const int RetryDelayMs = 3000;
    //how long a lost link tries to get back before saying it is gone
    private static readonly TimeSpan ReconnectWindow = TimeSpan.FromSeconds(90);

    /// <summary>
    /// Always raised on the main thread, from _Process or Resume, never from the socket task.
    /// </summary>
    public event System.Action<ServerEvent> EventReceived;
    /// <summary>
    /// Set true only when a Welcome is actually handed to listeners, and set false by Run when an
    /// entered session ends. Send, SendDebug and Logout do nothing while it is false.
    /// </summary>
    public bool InWorld { get; private set; }

    //ip:port the last login handed us (the connection is by IP only); Relog is the ticket that gets the
    //character back after a reset. They come straight off the Welcome.
    public string LoginAddr = "";
    /// <summary>
    /// Sent with _name to LoginClient.Reenter, and replaced by the rotated ticket after each
    /// successful reenter.
    /// </summary>
    public byte[] Relog = System.Array.Empty<byte>();
    /// <summary>
    /// Taken from the last Welcome, so NextTicket asks for the same character by name.
    /// </summary>
    private string _name = "";
    /// <summary>
    /// Written on the socket task and read every frame by ShowStatus. Volatile so the main thread
    /// sees the newest text.
    /// </summary>
    private volatile string _status = "";

    /// <summary>
    /// Returns at once; the whole life of the link runs on a thread-pool task. Only
    /// OperationCanceledException is caught here, which is what the delays and linked tokens throw
    /// once _ExitTree cancels _stop.
    /// </summary>
    public void Connect(string addr, byte[] ticket)
    {
        Task.Run(async () => { try { await Run(addr, ticket); } catch (OperationCanceledException) { } });
    }

    //Keeps a character online: when the link drops it goes back to the login server for a
    //ticket and rejoins the same character, for a while, before saying the link is lost.
    private async Task Run(string addr, byte[] ticket)
    {
        // DateTime.MaxValue is the marker for the first join. Session is told it is reconnecting
        // exactly when a real deadline has been set.
        var until = DateTime.MaxValue;   //not reconnecting yet — first join keeps its own timeout
        // Each pass runs one session. Afterwards the loop either stops, gives up, or fetches a new
        // ticket and goes around again.
        while (true)
        {
            // Returns when the link closes or fails. Session logs the error itself, so the loop
            // only looks at the flags the session left behind.
            await Session(addr, ticket, until != DateTime.MaxValue);
            // _leaving comes from Logout, so a deliberate goodbye never turns into a reconnect.
            if (_stop.IsCancellationRequested || _leaving) return;
            // _entered means this session received a Welcome. Only a session that got into the
            // world starts a new reconnect window.
            if (_entered)
            {
                // Cleared first, so Send stops queueing into a link that is gone.
                InWorld = false;
                // The server refused this link, and ReadLoop has already queued the refusal as a
                // Notice, so retrying would only be refused again.
                if (_refused) return;
                // The window restarts every time a reconnected session reaches the world and then
                // drops. For example, a drop at 0 s, a rejoin at 20 s and another drop at 50 s
                // give a new deadline at 140 s.
                until = DateTime.UtcNow + ReconnectWindow;
                _status = Loc.T("Connection lost. Reconnecting...");
            }
            else if (until == DateTime.MaxValue)
            {
                //the first attempt never found the world. Saying so once is the whole point: the old
                //loop ended without a word, and a player on a dead link got a window that did nothing
                //and no way to know why
                if (!_refused) _inbox.Enqueue(new Notice(Loc.T("Cannot reach the server.")));
                // A refused first attempt has already shown the refusal text, so no second notice
                // is added before giving up.
                return;
            }
            // Reached after a new window is opened, or after a reconnect session that never got a
            // Welcome. In that case the earlier deadline still applies, so failed rejoins cannot
            // stretch the window.
            var t = await NextTicket(until);
            // A null ticket means the deadline passed. The banner keeps the final text because
            // nothing clears _status afterwards.
            if (t == null) { _status = Loc.T("Disconnected from the server."); return; }
            (addr, ticket) = (t.Addr, t.Ticket.ToByteArray());
        }
    }

    //keeps asking the login server until it has a ticket for this character, or until
    //until it has been here too long
    private async Task<WorldTicket> NextTicket(DateTime until)
    {
        // The deadline is checked only at the top of the loop, so an attempt that starts just
        // before it may finish after it. Each pass takes at least the 3 s delay and at most 3 + 8
        // = 11 s, so a 90 s window allows roughly 8 to 30 attempts.
        while (DateTime.UtcNow < until)
        {
            // The wait comes before the first try, so a dropped link is retried 3 s later. On
            // shutdown this throws OperationCanceledException, which travels up to Connect.
            await Task.Delay(RetryDelayMs, _stop.Token);
            // A linked source per attempt: it ends on shutdown or after TryTimeoutMs, whichever
            // comes first.
            try { using var step = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(_stop.Token);
                step.CancelAfter(TryTimeoutMs); var t = await LoginClient.Reenter(LoginAddr, Relog, _name, TryTimeoutMs, step.Token);
                Relog = t.Relog.ToByteArray(); return t; }   //the server rotates the ticket — keep the new one or the next reconnect is refused
            catch (Exception e) when (!_stop.IsCancellationRequested) { GD.PrintErr("reconexao: " + e.Message); }
        }
        // Only reached once the deadline has passed without a ticket.
        return null;
    }

    //one connection to a world server, speaking the same binary protocol the login
    //uses, under the signed ticket
    private async Task Session(string addr, byte[] ticket, bool reconnecting)
    {
        // The address is split into host and port, with 7777 passed as the port to use by default.
        var (host, port) = Tls.Split(addr, 7777);
        // Reset before anything is read, so Run judges only this session's outcome.
        _entered = _refused = false;
        // NoDelay sends small messages such as moves at once instead of batching them. The client
        // is disposed when Session returns.
        using var tcp = new System.Net.Sockets.TcpClient { NoDelay = true };
        // Kept so _ExitTree can close the socket and wake the read that is blocked in ReadLoop.
        _tcp = tcp;
        //the attempt is bounded only here: once the game is being played, silence is not failure — the
        //server says nothing between positions, and the old 15 s read timeout was dropping everyone
        //who stood still for it
        using var end = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(_stop.Token);
        // Any failure lands in the catch below while the node is still alive, including a connect
        // timeout, a TLS error, a stream error or a read timeout. Each one ends the session with a
        // log line.
        try
        {
            // This token bounds only the connect and handshake. After that, `end` governs the
            // writer.
            using var connecting = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(_stop.Token);
            // With TryTimeoutMs at 8000, a world that never answers gives up after 8 s instead of
            // waiting on the operating system.
            connecting.CancelAfter(TryTimeoutMs);
            var stream = await Tls.Connect(tcp, host, port, connecting.Token);
            // ReceiveTimeout affects synchronous reads on the socket, so a blocked read that lasts
            // longer than 30 s throws and ends ReadLoop.
            tcp.ReceiveTimeout = ReadTimeoutMs;
            //anything queued against the last character must not follow onto this one
            while (_outbox.TryTake(out _)) { }
            // Hello is queued right after the outbox is emptied and before the writer starts.
            // InWorld is false at this point, so Send adds nothing ahead of it and the ticket is
            // always the first thing written.
            _outbox.Add(new ClientMsg { Hello = new Hello { Version = 2, Ticket = Google.Protobuf.ByteString.CopyFrom(ticket) } });
            // The writer runs on its own task until `end` is cancelled after the read loop
            // returns.
            _writer = Task.Run(() => WriteLoop(stream, end.Token));
            // Blocks this task's thread. It returns only by an exception from the stream or once
            // _stop is cancelled.
            ReadLoop(stream, reconnecting);
        }
        catch (Exception e) when (!_stop.IsCancellationRequested) { GD.PrintErr($"mundo {host}:{port}: {e.Message}"); }
        // Stops the writer's consuming loop, so the writer does not keep waiting on a socket that
        // is about to be disposed.
        end.Cancel();
    }

    /// <summary>
    /// A Welcome waiting for its map to load. While it is set, _Process delivers nothing at all, so
    /// later events stay queued behind it in order.
    /// </summary>
    private ServerEvent _held;
    private System.Net.Sockets.TcpClient _tcp;
    private Task _writer;
    /// <summary>
    /// Written by ReadLoop and read by Run only after Session has returned on the same task chain.
    /// </summary>
    private bool _entered;
    private bool _refused;
    private volatile bool _leaving;     //logging out on purpose: no retry, nothing fails
    /// <summary>
    /// Created lazily the first time there is status text to show.
    /// </summary>
    private Label _banner;

    //enter/leave of the 3D scene runs on the main thread; the socket threads only queue
    private void ReadLoop(System.IO.Stream stream, bool reconnecting)
    {
        while (!_stop.IsCancellationRequested)
        {
            // Blocks until one length-prefixed message arrives. This matches WriteDelimitedTo on
            // the sending side.
            var msg = ServerMsg.Parser.ParseDelimitedFrom(stream);
            // A Welcome marks the session as in the world, remembers the character name for later
            // reenter requests, and clears any reconnect banner.
            if (msg.MsgCase == ServerMsg.MsgOneofCase.Welcome) { _entered = true; _name = msg.Welcome.Name; _status = ""; }
            else if (msg.MsgCase == ServerMsg.MsgOneofCase.Rejected)
            {
                if (reconnecting && !_entered) continue;   //stale goodbye for the old link,
                                                           //the one just opened is the one talking now
                _refused = true;
            }
            // Convert returns null for message kinds it does not map, and those are dropped here.
            // A Rejected that was not skipped above becomes a Notice carrying its reason.
            var ev = Convert(msg);
            if (ev != null) _inbox.Enqueue(ev);
        }
    }

    /// <summary>
    /// GetConsumingEnumerable blocks until a message arrives, the token is cancelled, or adding is
    /// completed and the queue is empty. Write errors and cancellation both end the writer quietly;
    /// the read side is what notices a dead link.
    /// </summary>
    private void WriteLoop(System.IO.Stream stream, System.Threading.CancellationToken ct)
    {
        try { foreach (var m in _outbox.GetConsumingEnumerable(ct)) m.WriteDelimitedTo(stream); }
        catch (Exception) { /* link gone */ }
    }

    //The link's state, visible instead of silent. A dead world used to read as a window that did
    //nothing — no transition, no text — and it read as a broken login rather than an offline
    //server. This sits above everything
    //else and says what the connection knows: that it reconnects if it will be heard.
    private void ShowStatus()
    {
        // Called every frame from _Process, so status changes made on the socket task show up
        // within a frame.
        if (_banner == null)
        {
            // No node is created until there is something to say.
            if (_status == "") return;
            // Layer 128 keeps the label above lower canvas layers such as the game UI.
            var layer = new CanvasLayer { Layer = 128 };
            AddChild(layer);
            // Stretched across the full width and centred. It ignores the mouse so clicks pass
            // through, and it sits in a band 72 to 104 pixels from the top.
            _banner = new Label { HorizontalAlignment = HorizontalAlignment.Center,
                MouseFilter = Control.MouseFilterEnum.Ignore, AnchorLeft = 0, AnchorRight = 1, OffsetTop = 72, OffsetBottom = 104 };
            _banner.AddThemeFontSizeOverride("font_size", 20);
            _banner.AddThemeColorOverride("font_color", new Color(1.0f, 0.85f, 0.5f));
            _banner.AddThemeColorOverride("font_outline_color", Colors.Black); _banner.AddThemeConstantOverride("outline_size", 5);
            layer.AddChild(_banner);
        }
        // Once created, the banner stays in the tree; an empty status simply blanks its text.
        _banner.Text = _status;
    }

    public override void _Process(double delta)
    {
        ShowStatus();
        //Held back over any scene change, not only a map change: until every node of the old scene is gone, a
        //welcome built on top of it aliases the two scenes (a world bounce could do exactly
        //that). Hammering the connect button no longer restarts a scene mid-transition either.
        if (_held != null) return;
        // Drains everything queued this frame, unless a Welcome has to stop and wait for a map.
        while (_inbox.TryDequeue(out var ev))
        {
            //a map change is a scene change: hold everything real until the player
            //is off the loading screen, and ask for the stage instead
            if (ev is Welcome w && w.Map != "" && w.Map != CurrentMap) { _held = ev; EmitSignal(SignalName.MapRequested, w.Map); return; }
            // InWorld turns true only here or in Resume, so Send keeps dropping intents while a
            // map is loading. For example, if CurrentMap is "" and a Welcome for map "x" arrives,
            // the Welcome is held and MapRequested("x") fires; Resume("x") then delivers it.
            if (ev is Welcome wm) { InWorld = true; Loc.PlayerName = wm.Name; }
            // Listeners run synchronously, on the main thread, in arrival order.
            EventReceived?.Invoke(ev);
        }
    }

    //The foreign stage is loaded: open the world the welcome was waiting for.
    public void Resume(string map)
    {
        // Recorded first, so a later Welcome for the same map is delivered directly by _Process.
        CurrentMap = map;
        // Clearing _held lets _Process drain the rest of the inbox on the next frame.
        var ev = _held; _held = null;
        // If nothing was held, Resume only records the map.
        if (ev != null) { InWorld = true; EventReceived?.Invoke(ev); }
    }

    public void Logout()
    {
        // The IsAddingCompleted check makes a second Logout, or one after _ExitTree, do nothing.
        if (!InWorld || _outbox.IsAddingCompleted) return;
        _leaving = true;   //the character is leaving on purpose — don't count the close as trouble
        _outbox.TryAdd(new ClientMsg { Logout = new Logout() });
        _outbox.CompleteAdding();      //flush waits until the goodbye has gone out whole
        // Blocks the caller for at most 500 ms while the writer sends what is left, including the
        // goodbye.
        _writer?.Wait(500);
    }

    /// <summary>
    /// Order matters here. Cancelling _stop first makes the catch filters treat what follows as
    /// shutdown rather than as an error to log. Completing the outbox ends the writer. Closing the
    /// socket wakes the read blocked in ReadLoop.
    /// </summary>
    public override void _ExitTree()
    {
        _stop.Cancel();
        _outbox.CompleteAdding();
        _tcp?.Close();
    }

    /// <summary>
    /// Each intent record maps to exactly one ClientMsg field. Entity ids are cast to uint for the
    /// wire. Any intent not listed falls to the null arm.
    /// </summary>
    public void Send(Intent intent)
    {
        ClientMsg msg = intent switch
        {
            MoveIntent i => new ClientMsg { Move = new Pb.Move { Pos = Vec(i.Pos), Yaw = i.Yaw, Sprint = i.Sprint } },
            ChatIntent i => new ClientMsg { Chat = new Chat { Text = i.Text, Mode = i.Mode, To = i.To } },
            TalkIntent i => new ClientMsg { Talk = new Talk { Target = (uint)i.Target } },
            AttackIntent i => new ClientMsg { Attack = new Attack { Target = (uint)i.Target } },
            SwingIntent i => new ClientMsg { Swing = new Swing { Yaw = i.Yaw } },
            PvpRankingIntent _ => new ClientMsg { PvpRanking = new PvpRankingRequest() },
            StopIntent => new ClientMsg { Stop = new Stop() },
            PickUpIntent i => new ClientMsg { PickUp = new PickUp { Drop = (uint)i.DropId } },
            UseItemIntent i => new ClientMsg { UseItem = new UseItem { Item = i.ItemId, Target = (uint)i.Target } },
            ReleasePetIntent => new ClientMsg { ReleasePet = new ReleasePet() },
            MailListIntent => new ClientMsg { MailList = new MailList() },
            MailSendIntent i => new ClientMsg { MailSend = new MailSend { To = i.To, Subject = i.Subject, Text = i.Text, Item = i.Item, Count = i.Count, Zeny = i.Zeny } },
            MailReadIntent i => new ClientMsg { MailRead = new MailRead { Id = i.Id } },
            MailTakeIntent i => new ClientMsg { MailTake = new MailTake { Id = i.Id } },
            MailDeleteIntent i => new ClientMsg { MailDelete = new MailDelete { Id = i.Id } },
            ReviveIntent i => new ClientMsg { Revive = new Revive { Choice = i.Choice } },
            UpdatePetIntent i => new ClientMsg { UpdatePet = new UpdatePet { Name = i.Name, SplitXp = i.SplitXp } },
            AcceptQuestIntent i => new ClientMsg { AcceptQuest = new AcceptQuest { Npc = (uint)i.Npc, Quest = i.Quest } },
            NpcMenuIntent i => new ClientMsg { NpcMenu = new NpcMenu { Npc = (uint)i.Npc, Menu = i.Menu } },
            NpcChoiceIntent i => new ClientMsg { NpcChoice = new NpcChoice { Npc = (uint)i.Npc, Dialog = i.Dialog } },
            ShopBuyIntent i => new ClientMsg { ShopBuy = new ShopBuy { Npc = (uint)i.Npc, Item = i.Item, Count = i.Count, BuyBack = i.BuyBack } },
            RepairIntent i => new ClientMsg { Repair = new Repair { Npc = (uint)i.Npc, Items = { i.Items } } },
            WeaponUpgradeIntent i => new ClientMsg { WeaponUpgrade = new WeaponUpgrade { Npc = (uint)i.Npc, Slot = i.Slot } },
            WeaponRetypeIntent i => new ClientMsg { WeaponRetype = new WeaponRetype { Npc = (uint)i.Npc, Slot = i.Slot, Type = (int)i.Type, AddName = i.AddName } },
            WeaponRenameIntent i => new ClientMsg { WeaponRename = new WeaponRename { Npc = (uint)i.Npc, Slot = i.Slot, AddName = i.AddName } },
            ShopSellIntent i => new ClientMsg { ShopSell = new ShopSell { Npc = (uint)i.Npc, Item = i.Item, Count = i.Count } },
            TradeRequestIntent i => new ClientMsg { TradeRequest = new TradeRequest { Target = (uint)i.Target } },
            TradeAnswerIntent i => new ClientMsg { TradeAnswer = new TradeAnswer { From = (uint)i.From, Accept = i.Accept } },
            PartyInviteIntent i => new ClientMsg { PartyInvite = new PartyInvite { Target = (uint)i.Target, Name = i.Name } },
            PartyAnswerIntent i => new ClientMsg { PartyAnswer = new PartyAnswer { From = i.From, Accept = i.Accept } },
            PartyLeaveIntent _ => new ClientMsg { PartyLeave = new PartyLeave() },
            PartyKickIntent i => new ClientMsg { PartyKick = new PartyKick { Char = i.Char } },
            PartyLeaderIntent i => new ClientMsg { PartyLeader = new PartyLeader { Char = i.Char } },
            PartyRulesIntent i => new ClientMsg { PartyRules = new PartyRules { Loot = i.Loot, Exp = i.Exp } },
            UsePromiseIntent i => new ClientMsg { UsePromise = new UsePromise { Confirm = i.Confirm, Cancel = i.Cancel } },
            FriendAddIntent i => new ClientMsg { FriendAdd = new FriendAdd { Name = i.Name } },
            FriendRemoveIntent i => new ClientMsg { FriendRemove = new FriendRemove { Char = i.Char } },
            FriendsRefreshIntent _ => new ClientMsg { FriendsRefresh = new FriendsRefresh() },
            BlockAddIntent i => new ClientMsg { BlockAdd = new BlockAdd { Name = i.Name, Reason = i.Reason } },
            BlockRemoveIntent i => new ClientMsg { BlockRemove = new BlockRemove { Char = i.Char } },
            TradeOfferIntent i => new ClientMsg { TradeOffer = Offer(i) },
            TradeConfirmIntent _ => new ClientMsg { TradeConfirm = new TradeConfirm() },
            TradeCancelIntent _ => new ClientMsg { TradeCancel = new TradeCancel() },
            CombatModeIntent i => new ClientMsg { CombatMode = new CombatMode { On = i.On } },
            SitIntent i => new ClientMsg { Sit = new Sit { Kind = i.Kind } },
            KafraStoreIntent i => new ClientMsg { KafraStore = new KafraStore { Npc = (uint)i.Npc, Item = i.Item, Count = i.Count, Deposit = i.Deposit } },
            KafraSaveIntent i => new ClientMsg { KafraSave = new KafraSave { Npc = (uint)i.Npc } },
            KafraTeleportIntent i => new ClientMsg { KafraTeleport = new KafraTeleport { Npc = (uint)i.Npc, Dest = i.Dest } },
            WarpToIntent i => new ClientMsg { WarpTo = new WarpTo { Npc = (uint)i.Npc, Warp = i.Warp } },
            SupplyExchangeIntent i => new ClientMsg { SupplyExchange = new SupplyExchange { Npc = (uint)i.Npc, Trade = i.Trade, Group = i.Group } },
            ChangeJobIntent i => new ClientMsg { ChangeJob = new ChangeJob { Npc = (uint)i.Npc, Job = i.Job } },
            CompleteQuestIntent i => new ClientMsg { CompleteQuest = new CompleteQuest { Npc = (uint)i.Npc, Quest = i.Quest, Choice = i.Choice } },
            UseSkillIntent i => new ClientMsg { UseSkill = new UseSkill { Skill = i.Skill, Target = (uint)i.Target } },
            EmoteIntent i => new ClientMsg { Emote = new Emote { Skill = i.Skill } },
            JumpIntent _ => new ClientMsg { Jump = new Jump() },
            SelectWeaponIntent i => new ClientMsg { SelectWeapon = new SelectWeapon { Slot = i.Slot } },
            ApplyAugeIntent i => new ClientMsg { ApplyAuge = new ApplyAuge { Item = i.ItemId, Weapon = i.Weapon } },
            SwapWeaponSetIntent _ => new ClientMsg { SwapWeaponSet = new SwapWeaponSet() },
            UnequipIntent i => new ClientMsg { Unequip = new Unequip { Slot = (int)i.Slot } },
            AllocateStatsIntent i => new ClientMsg { AllocateStats = new AllocateStats { Str = i.Str, Dex = i.Dex, Con = i.Con, Intel = i.Int, Luk = i.Luk } },
            _ => null
        };
        // A known intent is queued only while InWorld, and is dropped silently otherwise or when
        // the outbox is full. An unknown intent type gets one notice, the first time it is seen.
        if (msg != null) { if (InWorld) _outbox.TryAdd(msg); }
        //Say why nothing happens instead of doing nothing (WebTest Finding 9, the only P1) — anywhere a
        //click is live, not just the login menu's own greeting function.
        else if (_warned.Add(intent.GetType())) _inbox.Enqueue(new Notice(Loc.T("Not available online yet.")));
    }

    //developer commands are a real request now: the world checks the
    //developer bit before acting, so this no longer ships together with
    //everyone's build
    private void SendDebug(Debug d) { if (InWorld) _outbox.TryAdd(new ClientMsg { Debug = d }); }
    /// <summary>
    /// Each debug call fills one field of a single Debug message and goes out through SendDebug, so
    /// like Send it does nothing outside the world.
    /// </summary>
    public void DebugGivePlayer(int item, int count) => SendDebug(new Debug { GiveItem = new DebugItem { Item = item, Count = count } });
    public void DebugHitPlayer(int amount) => SendDebug(new Debug { Hit = amount });
    public void DebugGiveExp(long cxp, long jxp) => SendDebug(new Debug { Exp = new DebugExp { Cxp = cxp, Jxp = jxp } });
    public void DebugKillCredit(string model, int count) => SendDebug(new Debug { KillCredit = new DebugKill { Model = model, Count = count } });
    public void DebugFillSp() => SendDebug(new Debug { FillSp = true });
    public void DebugGiveZeny(long zeny) => SendDebug(new Debug { Zeny = zeny });
    public void DebugAllWeapons() => SendDebug(new Debug { AllWeapons = true });
    public void DebugWeaponLevel(int level) => SendDebug(new Debug { WeaponLevel = level });
    /// <summary>
    /// The int is cast straight to the wire enum without checking it.
    /// </summary>
    public void DebugWeather(int weather) => SendDebug(new Debug { Weather = (Pb.Weather)weather });
    public void DebugWarp(string map) => SendDebug(new Debug { Warp = new DebugWarp { Map = map } });
    /// <summary>
    /// Same as DebugWarp, plus a target position.
    /// </summary>
    public void DebugWarpAt(string map, float x, float y, float z) => SendDebug(new Debug { Warp = new DebugWarp { Map = map, Pos = new Vec3 { X = x, Y = y, Z = z } } });

    /// <summary>
    /// Converts a Godot vector to the wire vector, field by field.
    /// </summary>
    private static Vec3 Vec(Godot.Vector3 v) => new() { X = v.X, Y = v.Y, Z = v.Z };
    /// <summary>
    /// A missing wire vector becomes the origin, so events never carry a null position.
    /// </summary>
    private static Godot.Vector3 Vec(Vec3 v) => v == null ? Godot.Vector3.Zero : new Godot.Vector3(v.X, v.Y, v.Z);
    /// <summary>
    /// Copies each offered item as an id and count; the zeny travels alongside them.
    /// </summary>
    private static TradeOffer Offer(TradeOfferIntent o)
    {
        var m = new TradeOffer { Zeny = o.Zeny };
        m.Items.AddRange(System.Linq.Enumerable.Select(o.Items, i => new TradeSlot { Item = i.ItemId, Count = i.Count }));
        return m;
    }
    /// <summary>
    /// Passes the text through Loc.T for localisation.
    /// </summary>
    private static string L(string s) => Loc.T(s);
    /// <summary>
    /// Passes the name through Loc.ItemName for localisation.
    /// </summary>
    private static string I(string s) => Loc.ItemName(s);
    /// <summary>
    /// Supply items carry a count but no price, so 0 is passed where ShopItem expects one.
    /// </summary>
    private static ShopItem SupplyItem(Pb.ShopItem i) => new ShopItem(i.Item, I(i.Name), i.Icon, 0, i.Count);
    /// <summary>
    /// Returns null when the message has no look.
    /// </summary>
    public static Look LookOf(Pb.Look l) => l == null ? null : new Look(l.Hair, l.HairColor, l.Brow, l.Eye, l.EyeColor, l.Race, l.Sex);
    /// <summary>
    /// Turns wire trade slots into an array of slot info, localising each item name.
    /// </summary>
    private static TradeSlotInfo[] Slots(Google.Protobuf.Collections.RepeatedField<TradeSlot> s)
        => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(s, i => new TradeSlotInfo(i.Item, i.Count, I(i.Name), i.Icon)));
    /// <summary>
    /// Copies a mail message field by field, localising only the attached item's name.
    /// </summary>
    private static MailInfo MailOf(Mail x) => new(x.Id, x.Name, x.Subject, x.Text, x.Item, I(x.ItemName), x.ItemIcon,
        x.Count, x.Zeny, x.SentAt, x.ArrivesAt, x.ExpiresAt, x.Read, x.Taken);
    /// <summary>
    /// Wraps the quest info built by QuestOf in a QuestChanged event.
    /// </summary>
    private static QuestChanged Quest(Pb.QuestChanged q) => new(QuestOf(q));
    /// <summary>
    /// Fills in wire defaults. An empty Kind becomes "official", an empty Finisher falls back to
    /// the giver, and a missing giver position stays null rather than becoming the origin.
    /// </summary>
    private static QuestInfo QuestOf(Pb.QuestChanged q) => new(q.Id, L(q.Name), L(q.Giver), L(q.Description), L(q.Objective), q.Count, q.Need,
        (QuestState)q.State, q.Cxp, q.Jxp, q.Zeny,
        System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(q.Items, i => new QuestReward(i.Item, I(i.Name), i.Icon, i.Count))),
        q.GiverPos != null ? Vec(q.GiverPos) : (Godot.Vector3?)null, q.GiverMap)
    { Kind = q.Kind == "" ? "official" : q.Kind, Level = q.Level, Story = L(q.Story), HowTo = L(q.Howto),
      Step = q.Step, Finisher = L(q.Finisher == "" ? q.Giver : q.Finisher), Board = q.Board,
      Choices = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(q.Choices,
            i => new QuestReward(i.Item, I(i.Name), i.Icon, i.Count))),
      Steps = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(q.Steps,
            s => new QuestStepInfo(L(s.Text), s.Count, s.Need, s.Done))) };
    /// <summary>
    /// Builds the stats event, localising the job name and copying the base and bonus arrays.
    /// </summary>
    private static StatsChanged Stats(Pb.StatsChanged s)
    {
        // A missing combat block is replaced by an empty message, so every combat value reads as
        // its wire default. Full still keeps the raw message.
        var c = s.Combat ?? new Pb.CombatStats();
        return new StatsChanged(L(s.Job), s.Clv, s.Jlv, s.Cxp, s.CxpNext, s.Jxp, s.JxpNext, System.Linq.Enumerable.ToArray(s.Base), System.Linq.Enumerable.ToArray(s.Bonus),
            s.StatPoints, s.Sp, s.MaxSp, s.Zeny, new CombatStats(c.Melee, c.MeleeBonus, c.Ranged, c.RangedBonus, c.Magic, c.MagicBonus, c.Defense, c.MagicEvasion, c.MeleeEvasion, c.RangedEvasion, System.Linq.Enumerable.ToArray(c.Resist))
            { Full = c }, s.MoveSpeed, s.Lp);
    }
    /// <summary>
    /// Any kind not listed, including values unknown to this client, is treated as a player.
    /// </summary>
    private static EntityKind Kind(Pb.EntityKind k) => k switch { Pb.EntityKind.Npc => EntityKind.Npc, Pb.EntityKind.Mob => EntityKind.Mob, Pb.EntityKind.Pet => EntityKind.Pet, _ => EntityKind.Player };

    /// <summary>
    /// Runs on the socket task for every message. Text that can be translated is localised here,
    /// but a player's name in Spawned and chat text are passed through unchanged. A MaxDive of zero
    /// or less becomes 1000. A missing held weapon gives type 0 and an empty mesh. A missing own
    /// PvP row becomes an empty row. ToDictionary throws on a duplicate key, which ends the session
    /// through Session's catch. Unmapped cases return null.
    /// </summary>
    private static ServerEvent Convert(ServerMsg m) => m.MsgCase switch
    {
        ServerMsg.MsgOneofCase.Welcome => new Welcome((int)m.Welcome.Id, m.Welcome.Name, Vec(m.Welcome.Pos), m.Welcome.Hp, m.Welcome.MaxHp, m.Welcome.Yaw, LookOf(m.Welcome.Look), m.Welcome.Map,
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.Welcome.Portals, p => new PortalMark(Vec(p.Pos), p.Radius, p.To))), m.Welcome.MaxDive > 0 ? m.Welcome.MaxDive : 1000f),
        ServerMsg.MsgOneofCase.Spawned => new Spawned((int)m.Spawned.Id, Kind(m.Spawned.Kind), m.Spawned.Model,
            m.Spawned.Kind == Pb.EntityKind.Player ? m.Spawned.Name : L(m.Spawned.Name), Vec(m.Spawned.Pos),
            m.Spawned.Yaw, m.Spawned.Hp, m.Spawned.MaxHp, m.Spawned.Radius, LookOf(m.Spawned.Look),
            System.Linq.Enumerable.ToDictionary(m.Spawned.Gear, g => (EquipSlot)g.Slot, g => g.Icon),
            (WeaponType)(m.Spawned.Held?.Type ?? 0), m.Spawned.Held?.Mesh ?? "", m.Spawned.Swimming, m.Spawned.Stance, m.Spawned.Combat, m.Spawned.Sitting, m.Spawned.Level, (int)m.Spawned.Owner, m.Spawned.Aggressive, m.Spawned.PvpRank),
        ServerMsg.MsgOneofCase.SatDown => new SatDown((int)m.SatDown.Id, m.SatDown.Kind),
        ServerMsg.MsgOneofCase.Clock => new ClockChanged(m.Clock.GameMinutes, m.Clock.MinuteSeconds, (int)m.Clock.Weather),
        ServerMsg.MsgOneofCase.NpcMarks => new NpcMarksChanged(System.Linq.Enumerable.ToDictionary(m.NpcMarks.Marks, k => (int)k.Npc, k => k.Mark)),
        ServerMsg.MsgOneofCase.CombatModeChanged => new CombatModeChanged((int)m.CombatModeChanged.Id, m.CombatModeChanged.On),
        ServerMsg.MsgOneofCase.StanceChanged => new StanceChanged((int)m.StanceChanged.Id, m.StanceChanged.Skill),
        ServerMsg.MsgOneofCase.Despawned => new Despawned((int)m.Despawned.Id),
        ServerMsg.MsgOneofCase.Moved => new Moved((int)m.Moved.Id, Vec(m.Moved.Pos), m.Moved.Yaw, m.Moved.Speed, m.Moved.Swimming),
        ServerMsg.MsgOneofCase.Corrected => new Corrected(Vec(m.Corrected.Pos), m.Corrected.Yaw),
        ServerMsg.MsgOneofCase.Attacked => new Attacked((int)m.Attacked.Id, (int)m.Attacked.Target, m.Attacked.Combo, m.Attacked.Whiff),
        ServerMsg.MsgOneofCase.Damaged => new Damaged((int)m.Damaged.Target, m.Damaged.Amount, m.Damaged.Hp, m.Damaged.MaxHp, m.Damaged.Miss, m.Damaged.Crit, (int)m.Damaged.Attacker, m.Damaged.Skill, m.Damaged.Block),
        ServerMsg.MsgOneofCase.Died => new Died((int)m.Died.Id, m.Died.RespawnIn),
        ServerMsg.MsgOneofCase.HpChanged => new HpChanged((int)m.HpChanged.Id, m.HpChanged.Hp, m.HpChanged.MaxHp),
        ServerMsg.MsgOneofCase.Respawned => new Respawned((int)m.Respawned.Id, Vec(m.Respawned.Pos), m.Respawned.Yaw, m.Respawned.Hp, m.Respawned.MaxHp),
        ServerMsg.MsgOneofCase.ItemDropped => new ItemDropped((int)m.ItemDropped.Drop, m.ItemDropped.Item, I(m.ItemDropped.Name), m.ItemDropped.Icon,
            m.ItemDropped.Count, Vec(m.ItemDropped.Pos), (int)m.ItemDropped.Owner, m.ItemDropped.OwnerFor, (int)m.ItemDropped.From),
        ServerMsg.MsgOneofCase.DropRemoved => new DropRemoved((int)m.DropRemoved.Drop, (int)m.DropRemoved.PickedBy),
        ServerMsg.MsgOneofCase.InventoryChanged => new InventoryChanged(m.InventoryChanged.Item, I(m.InventoryChanged.Name), m.InventoryChanged.Icon, m.InventoryChanged.Count, m.InventoryChanged.Delta, m.InventoryChanged.Silent,
            new ItemDetails(m.InventoryChanged.Type, m.InventoryChanged.Part, m.InventoryChanged.ReqClv, L(m.InventoryChanged.Desc), L(m.InventoryChanged.Stats), m.InventoryChanged.MaxDur, m.InventoryChanged.NoTrade, m.InventoryChanged.Cooldown, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.InventoryChanged.Jobs, L)), m.InventoryChanged.Capture, m.InventoryChanged.Auge)),
        ServerMsg.MsgOneofCase.Healed => new Healed((int)m.Healed.Target, m.Healed.Amount, m.Healed.Hp, m.Healed.MaxHp),
        ServerMsg.MsgOneofCase.ItemUsed => new ItemUsed((int)m.ItemUsed.Id, m.ItemUsed.Item),
        ServerMsg.MsgOneofCase.StatsChanged => Stats(m.StatsChanged),
        ServerMsg.MsgOneofCase.EquipChanged => new EquipChanged((EquipSlot)m.EquipChanged.Slot, m.EquipChanged.Item, I(m.EquipChanged.Name), m.EquipChanged.Icon),
        ServerMsg.MsgOneofCase.WeaponsChanged => new WeaponsChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.WeaponsChanged.Weapons,
                w => new WeaponInfo((WeaponType)w.Type, w.Level, w.Name, w.Mesh, w.Range, w.Interval, w.MinAtk, w.MaxAtk, w.Xp, w.XpNext, w.Dur, w.MaxDur, L(w.KindName), w.UpgradeCost, w.AddName, w.BaseName))), m.WeaponsChanged.Active, m.WeaponsChanged.Set, System.Linq.Enumerable.ToArray(m.WeaponsChanged.Sets)),
        ServerMsg.MsgOneofCase.WeaponShown => new WeaponShown((int)m.WeaponShown.Id, (WeaponType)(m.WeaponShown.Held?.Type ?? 0), m.WeaponShown.Held?.Mesh ?? ""),
        ServerMsg.MsgOneofCase.MapsChanged => new MapsChanged(System.Linq.Enumerable.ToArray(m.MapsChanged.Pieces)),
        ServerMsg.MsgOneofCase.SkillsChanged => new SkillsChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.SkillsChanged.Skills,
                s => new SkillInfo(s.Skill, s.Level, L(s.Name), s.Icon, s.Type, s.Target, s.Sp, s.Range, s.Cooldown, s.Anim, L(s.Desc), s.Cast, System.Linq.Enumerable.ToArray(s.Weapons))))),
        ServerMsg.MsgOneofCase.SkillUsed => new SkillUsed((int)m.SkillUsed.Id, m.SkillUsed.Skill, (int)m.SkillUsed.Target, m.SkillUsed.Cooldown, m.SkillUsed.Cast, m.SkillUsed.CastAnim, m.SkillUsed.WaitAnim, m.SkillUsed.ActAnim),
        ServerMsg.MsgOneofCase.Emoted => new Emoted((int)m.Emoted.Id, m.Emoted.Skill),
        ServerMsg.MsgOneofCase.Jumped => new Jumped((int)m.Jumped.Id),
        ServerMsg.MsgOneofCase.LeveledUp => new LeveledUp((int)m.LeveledUp.Id, m.LeveledUp.Kind),
        ServerMsg.MsgOneofCase.Oxygen => new OxygenChanged(m.Oxygen.Left, m.Oxygen.Max),
        ServerMsg.MsgOneofCase.NpcDialog => new NpcDialog((int)m.NpcDialog.Npc, m.NpcDialog.Dialog, System.Linq.Enumerable.ToArray(m.NpcDialog.Menu), L(m.NpcDialog.Text)),
        ServerMsg.MsgOneofCase.Wear => new WearChanged(System.Linq.Enumerable.ToDictionary(m.Wear.Items, w => w.Item, w => w.Dur)),
        ServerMsg.MsgOneofCase.RepairOpened => new RepairOpened((int)m.RepairOpened.Npc, System.Linq.Enumerable.ToDictionary(m.RepairOpened.Items, c => c.Item, c => c.Cost)),
        ServerMsg.MsgOneofCase.Scene => new SceneReached(m.Scene.Name),
        ServerMsg.MsgOneofCase.SmithTitles => new SmithTitles((int)m.SmithTitles.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.SmithTitles.Titles,
                t => new SmithTitle(t.Id, (WeaponType)t.Type, t.Wlv, t.Cost, L(t.Text)))), System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.SmithTitles.Kinds,
                k => ((WeaponType)k.Type, L(k.Name))))),
        ServerMsg.MsgOneofCase.ShopOpened => new ShopOpened((int)m.ShopOpened.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.ShopOpened.Items,
                i => new ShopItem(i.Item, I(i.Name), i.Icon, i.Price, 0, System.Linq.Enumerable.ToArray(i.Jobs)))), m.ShopOpened.SellPercent,
            System.Linq.Enumerable.ToDictionary(m.ShopOpened.Sell, s => s.Item, s => s.Price), m.ShopOpened.Books),
        ServerMsg.MsgOneofCase.ShopBuyBack => new ShopBuyBack(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.ShopBuyBack.Items,
                i => new ShopItem(i.Item, I(i.Name), i.Icon, i.Price, i.Count)))),
        ServerMsg.MsgOneofCase.TradeInvite => new TradeInvite((int)m.TradeInvite.From, m.TradeInvite.Name),
        ServerMsg.MsgOneofCase.Friends => new FriendsChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.Friends.Friends_,
                f => new FriendInfo(f.Char, f.Name, f.Online, f.Clv, f.Jlv, L(f.Job), f.Map)))),
        ServerMsg.MsgOneofCase.Blocks => new BlocksChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.Blocks.Blocked,
                b => new BlockedInfo(b.Char, b.Name, b.Reason)))),
        ServerMsg.MsgOneofCase.PartyInvited => new PartyInvited(m.PartyInvited.From, m.PartyInvited.Name),
        ServerMsg.MsgOneofCase.Party => new PartyChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.Party.Members,
                p => new PartyMemberInfo(p.Char, p.Name, p.Leader, p.Map, (int)p.Entity, p.Hp, p.MaxHp, p.Clv, LookOf(p.Look), p.Sp, p.MaxSp))), m.Party.Loot, m.Party.Exp),
        ServerMsg.MsgOneofCase.TradeState => new TradeState((int)m.TradeState.Partner, m.TradeState.PartnerName,
            Slots(m.TradeState.Mine), Slots(m.TradeState.Theirs), m.TradeState.MyZeny, m.TradeState.TheirZeny, m.TradeState.MyOk, m.TradeState.TheirOk),
        ServerMsg.MsgOneofCase.TradeClosed => new TradeClosed(m.TradeClosed.Done, m.TradeClosed.Reason),
        ServerMsg.MsgOneofCase.KafraOpened => new KafraOpened((int)m.KafraOpened.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.KafraOpened.Destinations,
                d => new KafraDestInfo(d.Map, L(d.Name), d.Price))), m.KafraOpened.StorageSlots),
        ServerMsg.MsgOneofCase.SupplyOpened => new SupplyOpened((int)m.SupplyOpened.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.SupplyOpened.Trades,
                t => new SupplyTradeInfo(t.Id, L(t.Name), t.Fee, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(t.Groups,
                    g => new SupplyGroupInfo(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(g.Give, SupplyItem)),
                                             System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(g.Get, SupplyItem))))))))),
        ServerMsg.MsgOneofCase.WarpOpened => new WarpOpened((int)m.WarpOpened.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.WarpOpened.Destinations,
                d => new WarpDestInfo(d.Id, L(d.Name), d.Price))), m.WarpOpened.Menu),
        ServerMsg.MsgOneofCase.StorageChanged => new StorageChanged(Slots(m.StorageChanged.Items)),
        ServerMsg.MsgOneofCase.NpcOptions => new NpcOptions((int)m.NpcOptions.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.NpcOptions.Options,
                o => new NpcOption(o.Quest, L(o.Title), o.Complete, L(o.Description))))),
        ServerMsg.MsgOneofCase.QuestChanged => Quest(m.QuestChanged),
        ServerMsg.MsgOneofCase.BoardOpened => new BoardOpened((int)m.BoardOpened.Npc, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.BoardOpened.Quests, q => QuestOf(q)))),
        ServerMsg.MsgOneofCase.ExpGained => new ExpGained(m.ExpGained.Cxp, m.ExpGained.Jxp),
        ServerMsg.MsgOneofCase.PetInfo => new PetInfo(m.PetInfo.Name, m.PetInfo.Level, m.PetInfo.Cxp, m.PetInfo.CxpNext, m.PetInfo.SplitXp),
        ServerMsg.MsgOneofCase.MailBox => new MailBoxOpened(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.MailBox.Inbox, MailOf)),
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.MailBox.Sent, MailOf)), m.MailBox.FeeZeny, m.MailBox.DelayMinutes),
        ServerMsg.MsgOneofCase.MailNew => new MailNew(m.MailNew.Unread),
        ServerMsg.MsgOneofCase.StatusChanged => new StatusChanged((int)m.StatusChanged.Id, m.StatusChanged.Kind, m.StatusChanged.Secs),
        ServerMsg.MsgOneofCase.Stamina => new StaminaChanged(m.Stamina.Value, m.Stamina.Max),
        ServerMsg.MsgOneofCase.PvpTitle => new PvpTitleChanged((int)m.PvpTitle.Id, m.PvpTitle.Rank),
        ServerMsg.MsgOneofCase.PvpKill => new PvpKillFeed(m.PvpKill.Killer, m.PvpKill.Victim, m.PvpKill.Streak, m.PvpKill.Ended),
        ServerMsg.MsgOneofCase.PvpZone => new PvpZoneChanged(m.PvpZone.Inside, Vec(m.PvpZone.Center), m.PvpZone.Radius, m.PvpZone.Height, L(m.PvpZone.Name)),
        ServerMsg.MsgOneofCase.PvpRanking => new PvpRankingInfo(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.PvpRanking.Top, e => new PvpRankRow(e.Name, e.Kills, e.Deaths))),
            new PvpRankRow(m.PvpRanking.Mine?.Name ?? "", m.PvpRanking.Mine?.Kills ?? 0, m.PvpRanking.Mine?.Deaths ?? 0), m.PvpRanking.MyRank),
        ServerMsg.MsgOneofCase.DeathChoice => new DeathChoice(m.DeathChoice.HomeMap, m.DeathChoice.CampMap, m.DeathChoice.WaitSeconds),
        ServerMsg.MsgOneofCase.PromiseOffer => new PromiseOffer(L(m.PromiseOffer.Destination), m.PromiseOffer.Zeny, m.PromiseOffer.Back),
        ServerMsg.MsgOneofCase.Casting => new Casting((int)m.Casting.Id, m.Casting.Seconds, m.Casting.Kind),
        ServerMsg.MsgOneofCase.Buffs => new BuffsChanged(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(m.Buffs.Buffs_,
            b => new BuffInfo(b.Addition, L(b.Name), L(b.Desc), b.Icon, b.SecsLeft, b.Secs, b.Item)))),
        ServerMsg.MsgOneofCase.GearChanged => new GearChanged((int)m.GearChanged.Id, (EquipSlot)m.GearChanged.Slot, m.GearChanged.Icon),
        ServerMsg.MsgOneofCase.Said => new Said((int)m.Said.Id, (int)m.Said.To, L(m.Said.Text)),
        ServerMsg.MsgOneofCase.Chat => new ChatReceived((int)m.Chat.Id, m.Chat.Name, m.Chat.Text, m.Chat.Mode, m.Chat.To),
        ServerMsg.MsgOneofCase.Notice => new Notice(L(m.Notice.Text), m.Notice.Announce),
        ServerMsg.MsgOneofCase.Rejected => new Notice("Connection refused: " + m.Rejected.Reason),
        _ => null
    };
}
