/*
 * Runs several PlayMode UI features: a pair of repair windows that move item numbers between an
 * offered list and a repair queue, cutscene playback that pauses map music, the player's own name
 * tag and friend login notices, dropping a distant target, and the NPC shop with buy, buy-back and
 * drag-to-sell. Server data arrives through World events and handlers (OnRepairOpened,
 * OnShopOpened, OnShopBuyBack), which store costs and prices in fields and then call Refresh
 * methods that redraw from that state. Clicks and page buttons change page or selection fields and
 * redraw the same way. Purchases, sales and repairs go out through _server.Send as intents, and
 * the windows change only when later server data arrives. The Build methods open the frames and
 * subscribe the events that the Refresh and Tick methods rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>Builds both repair windows on one page layout from the
    /// captured smith UI: 5 rows of 1 slot in each window, each list with
    /// page controls.</summary>
    void BuildRepair(UiLayer layer)
    {
        // _repairMine shows offered items that aren't queued and _repairOrder shows the queue in
        // _repairList; both take their prices from _repairCosts.
        _repairMine = layer.Open("w_smith_repairmylist");
        _repairOrder = layer.Open("w_smith_repairaddlist");
        // Both frames are wired the same way; mine decides which page counter and which list a row
        // click or page button affects.
        foreach (var (f, p) in new[] { (_repairMine, "smith_mylist_line_"), (_repairOrder, "smith_addlist_line_") })
        {
            f.Visible = false;
            var mine = f == _repairMine;
            // 5 rows of 1 slot, 37 px apart.
            for (int i = 0; i < RepairLines; i++)
            {
                // Slot names are 1-based, so row 0 uses "smith_mylist_line_1"; a missing slot is
                // skipped.
                var slot = f.Get<UiSlot>(p + (i + 1));
                if (slot == null) continue;
                Move(slot, 0, i * 37);
                // Each lambda captures its own copy of the row; MoveRepairItem turns the row into
                // a list index using the current page.
                int ix = i;
                slot.Clicked += (_, _) => MoveRepairItem(mine, ix);
            }
            var ctl = f.Get<Control>("pagecontrol");
            if (ctl != null) Move(ctl, 82, 238);
            var up = f.Get<BaseButton>("pageup_button");
            // The counter may go below zero or past the last page here; FillRepairList clamps it
            // on the refresh that follows.
            if (up != null) up.Pressed += () => { if (mine) _repairMinePage--; else _repairOrderPage--; RefreshRepair(); };
            var down = f.Get<BaseButton>("pagedown_button");
            if (down != null) down.Pressed += () => { if (mine) _repairMinePage++; else _repairOrderPage++; RefreshRepair(); };
        }
        // Hiding either window hides the other, so the pair always closes together.
        _repairMine.VisibilityChanged += () => { if (!_repairMine.Visible) _repairOrder.Visible = false; };
        _repairOrder.VisibilityChanged += () => { if (!_repairOrder.Visible) _repairMine.Visible = false; };
        // Hide the leftover controls below the list in the Mine frame.
        foreach (var c in _repairMine.GetChildren())
            if (c is Control k && k.OffsetTop >= 400) k.Visible = false;
        var addAll = _repairMine.Get<Control>("add_all");
        if (addAll != null)
        {
            Place(addAll, 28, 280, 212, 32);
            if (addAll is BaseButton ab) ab.Pressed += () =>
            {
                // RepairMine returns a new list, so adding to _repairList inside the loop is
                // allowed; it yields only unqueued items, so nothing is added twice.
                foreach (var i in RepairMine()) _repairList.Add(i);
                RefreshRepair();
            };
        }

        // Repair order frame: summary boxes and buttons.
        var result = _repairOrder.Get<Control>("repair_result");
        if (result != null) Move(result, 18, 262);
        var costBox = _repairOrder.Get<Control>("total_costbox");
        if (costBox != null) Move(costBox, 18, 284);
        // Only X is changed; each label keeps the Y it already had.
        foreach (var (name, x) in new[] { ("repair_result_value", 130f), ("t_zeny_parameter", 104f),
            ("t_zeny_title", 160f) })
        {
            var r = _repairOrder.Get<Control>(name);
            if (r != null) Move(r, x, r.OffsetTop);
        }
        var repairAll = _repairOrder.Get<Control>("repair_all");
        if (repairAll != null)
        {
            Place(repairAll, 26f, 306, 106, 32);
            if (repairAll is BaseButton rb) rb.Pressed += () =>
            {
                // An empty queue sends nothing.
                if (_repairList.Count == 0) return;
                // Missing stats count as 0 Zeny, so any positive total is refused with a toast.
                if (RepairTotal() > (World.OwnStats?.Zeny ?? 0))
                    Toast(Loc.T("You don't have enough Zeny."));
                else _server.Send(new RepairIntent(_repairNpc, _repairList.ToArray()));
            };
        }
        var deleteAll = _repairOrder.Get<Control>("delete_all");
        if (deleteAll != null)
        {
            Place(deleteAll, 138, 306, 106, 32);
            if (deleteAll is BaseButton db) db.Pressed += () =>
            {
                _repairList.Clear();
                RefreshRepair();
            };
        }
        World.RepairOpenedReceived += OnRepairOpened;
        World.WearUpdated += OnWearUpdated;
    }

    /// <summary>
    /// A wear change updates the equipment cells, both repair lists and the durability alarm
    /// together.
    /// </summary>
    void OnWearUpdated() { RefreshEquipCells(); RefreshRepair(); RefreshDurabilityAlarm(); }
    void OnRepairOpened(RepairOpened r)
    {
        // The NPC is kept for RepairIntent; Costs maps item number to Zeny, with negative numbers
        // for equipped weapons.
        _repairNpc = r.Npc;
        _repairCosts = r.Costs;
        // Drop queued items the server no longer offers.
        _repairList.RemoveAll(i => !_repairCosts.ContainsKey(i));
        RefreshRepair();
    }

    void OpenRepairWindows()
    {
        // Windows are placed only when they were closed, so reopening while visible keeps them
        // where they are; the order window sits 4 px to the right of the Mine window.
        if (!_repairMine.Visible)
        {
            _repairMine.Visible = _repairOrder.Visible = true;
            _repairOrder.Position = _repairMine.Position + new Vector2(_repairMine.Size.X + 4, 0);
            _repairMine.MoveToFront();
            _repairOrder.MoveToFront();
        }
        // The windows still open and refresh when nothing is offered.
        if (_repairCosts.Count == 0) Toast(Loc.T("Nothing to repair."));
        RefreshRepair();
    }
    /// <summary>Items offered for repair that aren't queued, by item number.</summary>
    List<int> RepairMine() => _repairCosts.Keys.Where(i => !_repairList.Contains(i)).OrderBy(i => i).ToList();
    /// <summary>
    /// A queued item with no cost entry adds 0 to the total.
    /// </summary>
    long RepairTotal() => _repairList.Sum(i => _repairCosts.GetValueOrDefault(i));
    /// <summary>
    /// The index is page × 5 + row, e.g. page 1, row 2 gives 7; both lists are rebuilt here in the
    /// same order FillRepairList drew them, and a row past the end is ignored.
    /// </summary>
    void MoveRepairItem(bool fromMine, int line)
    {
        var from = fromMine ? RepairMine() : _repairList.ToList();
        var i = (fromMine ? _repairMinePage : _repairOrderPage) * 5 + line;
        if (i >= from.Count) return;
        if (fromMine) _repairList.Add(from[i]);
        else _repairList.Remove(from[i]);
        RefreshRepair();
    }

    void RefreshRepair()
    {
        // Both windows close together, so the Mine window's visibility stands for the pair.
        if (!_repairMine.Visible) return;
        FillRepairList(_repairMine, "smith_mylist_line_", RepairMine(), ref _repairMinePage);
        FillRepairList(_repairOrder, "smith_addlist_line_", _repairList.ToList(), ref _repairOrderPage);
        var zeny = World.OwnStats?.Zeny ?? 0;
        _repairMine.SetText("zeny_parameter", zeny.ToString());
        // The readout shows "100%" whenever anything is queued and is blank otherwise.
        _repairOrder.SetText("repair_result_value", _repairList.Count > 0 ? "100%" : "");
        _repairOrder.SetText("t_zeny_parameter", RepairTotal().ToString());
    }
    void FillRepairList(UiFrame f, string prefix, List<int> items, ref int page)
    {
        // Ceiling division with at least one page: 0 items gives "1/1", 5 gives 1 page, 6 gives 2.
        int pages = Math.Max(1, (items.Count + 4) / 5);
        page = Math.Clamp(page, 0, pages - 1);
        f.SetText("page_number", $"{page + 1}/{pages}");
        for (int line = 0; line < 5; line++)
        {
            var slot = f.Get<UiSlot>(prefix + (line + 1));
            if (slot == null) continue;
            int i = page * 5 + line;
            var nameLabel = slot.Texts.GetValueOrDefault("Name");
            // Rows past the end are cleared and given Id 0, so items from a previous page don't
            // stay on screen.
            if (i >= items.Count)
            {
                slot.Set(null, "");
                slot.Id = 0;
                slot.TooltipText = "";
                if (nameLabel != null) nameLabel.Text = "";
                continue;
            }
            int item = items[i];
            var cost = _repairCosts.GetValueOrDefault(item);
            // Equipped weapons use -(slot + 1), so -1 reads World.Weapons[0] and -3 reads index 2;
            // an index past the array shows an empty icon and a blank readout.
            if (item < 0)
            {
                // Equipped weapon (id = -(slot + 1)): weapon icon and
                // durability readout.
                var w = -item - 1 < World.Weapons.Length ? World.Weapons[-item - 1] : null;
                slot.Set(w != null ? WeaponIconSquare(w) : null, w != null ? $"{w.Dur}/{w.MaxDur}" : "");
                slot.Id = item;
                slot.TooltipText = $"{w?.Name}\nRepair: {cost} Zeny";
                slot.Tip = w != null ? () => WeaponTip(w) : null;
                if (nameLabel != null) nameLabel.Text = w?.Name ?? "";
                continue;
            }
            var info = World.ItemInfo.TryGetValue(item, out var iinfo);
            int max = info ? iinfo.Details.MaxDur : 0;
            // An item with no wear entry is shown at full durability, max/max.
            int dur = World.Wear.GetValueOrDefault(item, max);
            slot.Set(info ? ItemIcons.Load(iinfo.Icon) : null, $"{dur}/{max}");
            slot.Id = item;
            // Items without ItemInfo are shown as "#" followed by their number, with a maximum
            // durability of 0.
            slot.TooltipText = $"{(info ? iinfo.Name : $"#{item}")}\nDurability {dur}/{max}\nRepair: {cost} Zeny";
            slot.Tip = null;
            if (nameLabel != null) nameLabel.Text = info ? iinfo.Name : $"#{item}";
        }
    }

    bool SceneActive => _scene != null;
    void TickScenes(float dt)
    {
        // Scenes play one at a time and never while the loading layer is visible; the next queued
        // name is taken on a later tick after EndScene clears _scene.
        if (_scene != null || World.PendingScenes.Count == 0 || LoadingVisible()) return;
        // An open NPC dialog is closed before the scene starts.
        if (Talking) CloseNpcBox();
        StartScene(World.PendingScenes.Dequeue());
    }
    /// <summary>
    /// True only when the parent's "loading" value is a CanvasLayer that is currently visible.
    /// </summary>
    bool LoadingVisible() => GetParent()?.Get("loading").AsGodotObject() is CanvasLayer c && c.Visible;
    void StartScene(string name)
    {
        var scene = new ScenePlayer
        {
            Name = "Scene", PlayerName = World.OwnName,
            DataDir = (string)GetParent().Call("_data_dir"),
        };
        _uiLayer.Root.AddChild(scene);
        scene.Size = _uiLayer.Root.Size;
        // If Play fails the node is freed and _scene stays null, so the next tick can start the
        // next queued scene.
        if (!scene.Play(name)) { scene.QueueFree(); return; }
        // The scene fades in from fully transparent over 0.6 s.
        scene.Modulate = new Color(1, 1, 1, 0);
        scene.CreateTween().TweenProperty(scene, "modulate:a", 1.0, 0.6);
        scene.Finished += EndScene;
        _scene = scene;
        // Pause the map music while the scene plays; EndScene resumes it.
        if (GetParent()?.Get("map_audio").AsGodotObject() is Node ma &&
            ma.Get("_music").AsGodotObject() is AudioStreamPlayer mm)
        { _mapMusic = mm; mm.StreamPaused = true; }
    }
    /// <summary>
    /// True only while a scene is playing and its HandleKey reports the key as handled.
    /// </summary>
    bool HandleSceneInput(InputEvent e) => _scene?.HandleKey(e) == true;
    void EndScene()
    {
        // The instance check skips resuming if the music player was freed during the scene.
        if (_mapMusic != null && GodotObject.IsInstanceValid(_mapMusic)) _mapMusic.StreamPaused = false;
        _mapMusic = null;
        // _scene is cleared at once so TickScenes can start the next scene while this one fades
        // out over 0.4 s; the tween frees the node when the fade ends.
        var scene = _scene;
        if (scene != null)
        {
            var tw = scene.CreateTween();
            tw.TweenProperty(scene, "modulate:a", 0.0, 0.4);
            tw.TweenCallback(Callable.From(scene.QueueFree));
        }
        _scene = null;
    }

    void BuildSelfTags()
    {
        // TopLevel keeps the label from following the player's transform, so TickSelfTags sets its
        // position every tick.
        _selfName = new Label3D { Billboard = BaseMaterial3D.BillboardModeEnum.Enabled,
            FixedSize = true, PixelSize = 0.0015f, FontSize = 28, OutlineSize = 8,
            TopLevel = true };
        // The tag is drawn only on visual layer bit 19 and stays hidden until TickSelfTags shows
        // it.
        _selfName.Layers = 1 << 19; _selfName.Visible = false;
        _selfName.Modulate = new Color(0.7f, 0.9f, 1f);
        _me.Node.AddChild(_selfName);
        World.CommunityUpdated += NotifyFriends;
    }
    void TickSelfTags()
    {
        _selfName.Text = World.OwnName;
        // The tag is shown only when the ShowMyName setting is on and the player node is visible.
        _selfName.Visible = GameSettings.Current.ShowMyName && _me.Node.Visible;
        _selfName.GlobalPosition = _me.AboveHead(25);
    }
    void NotifyFriends()
    {
        // On the first call _friendsOnline is null, so nothing is announced and only the starting
        // set is recorded; after that, each friend online now but absent from the last set is
        // announced.
        var now = World.Friends.Where(f => f.Online).ToList();
        if (_friendsOnline != null && GameSettings.Current.FriendNotify)
            foreach (var f in now)
                if (!_friendsOnline.Contains(f.Char))
                    SystemMessage(Loc.T(f.Name + " logged in."), new Color(0.6f, 1, 0.6f));
        _friendsOnline = now.Select(f => f.Char).ToHashSet();
    }
    void TickTargetRange()
    {
        // A self target, or one being attacked or talked to, is never dropped here; a freed target
        // is skipped as well.
        if (_target == null || _selfTarget || _attacking || _talkTo || !GodotObject.IsInstanceValid(_target)) return;
        // Drop the target once it wanders 25 m away without an attack started.
        Vector2 d = _target is DropView dv ? new(dv.FeetPos.X - _me.FeetPos.X, dv.FeetPos.Y - _me.FeetPos.Y)
            : new(_target.Position.X - _me.Node.Position.X, _target.Position.Y - _me.Node.Position.Y);
        // Dropping the target also hides the target info panel.
        if (d.Length() > TargetLoseDistance) { SetTarget(null); _infoTarget.Visible = false; }
    }
    void BuildShop(UiLayer layer)
    {
        _shop = layer.Open("w_npc_shop");
        _shop.Visible = false;
        var close = _shop.Get<BaseButton>("close");
        if (close != null) close.Pressed += CloseShop;
        // Eight rows in each list; slots are added in row order, so a slot's list index equals its
        // row on the page.
        for (int i = 1; i <= 8; i++)
        {
            var buy = _shop.Get<UiSlot>("npcshop_list_line_" + i);
            if (buy != null) AddShopSlot(buy, _shopBuySlots, ShopAsk.Buy);
            var sell = _shop.Get<UiSlot>("npcshop_sell_list_line_" + i);
            if (sell != null) AddShopSlot(sell, _shopBackSlots, ShopAsk.BuyBack);
        }
        // Page buttons under "buy_list" turn the buy page and those under "sell_list" turn the
        // buy-back page.
        foreach (var (tab, back) in new[] { ("buy_list", false), ("sell_list", true) })
        {
            var t = _shop.Get<Control>(tab);
            if (t == null) continue;
            if (t.FindChild("pageup_button", true, false) is BaseButton up)
                up.Pressed += () => TurnShopPage(back, -1);
            if (t.FindChild("pagedown_button", true, false) is BaseButton down)
                down.Pressed += () => TurnShopPage(back, 1);
        }
    }
    void AddShopSlot(UiSlot slot, List<UiSlot> list, ShopAsk kind)
    {
        list.Add(slot);
        if (slot.Texts.TryGetValue("Rufi", out var rufi)) rufi.Visible = false;
        slot.Clicked += (button, twice) =>
        {
            // Empty slots (Id 0) ignore clicks; a left click only selects, while a right click or
            // double click also opens the count prompt.
            if (slot.Id == 0) return;
            if (kind == ShopAsk.Buy) _shopSelBuy = slot.Id;
            else _shopSelBack = slot.Id;
            RefreshShop();
            if (button == MouseButton.Right || twice) AskShopCount(kind, slot.Id);
        };
        // Drops are accepted only while a shop is open and the data is an inventory item; a drop
        // onto either list opens the sell prompt for that item.
        slot.CanDrop = d => _shopOpen != null && IsInventoryDrag(d);
        slot.Dropped = d => AskShopCount(ShopAsk.Sell, d.AsGodotDictionary()["id"].AsInt32());
    }
    static bool IsInventoryDrag(Variant data) => data.VariantType == Variant.Type.Dictionary &&
        data.AsGodotDictionary().TryGetValue("kind", out var k) && k.AsString() == "item";
    void OnShopOpened(ShopOpened shop)
    {
        // This Zeny snapshot lets OnShopStats tell when money changed while the shop is open.
        _shopZeny = World.OwnStats?.Zeny ?? 0;
        // Book shops are handed to OpenBooks and don't open this window.
        if (shop.Books) { OpenBooks(shop); return; }
        _shopOpen = shop;
        // The talking NPC is kept so TickShop can close the shop when it is gone or too far away.
        _shopNpc = _talkNpc;
        _shopSell.Clear();
        // Server prices come first, and TryAdd only fills gaps; price 250 at 40% gives 100, price
        // 2 at 10% gives 0 and is raised to 1, and price 0 stays 0.
        foreach (var (item, price) in shop.Sell) _shopSell[item] = price;
        // Catalog items the server gave no sell price for: SellPercent of the purchase price.
        foreach (var i in shop.Items)
            _shopSell.TryAdd(i.ItemId, i.Price > 0 ? Math.Max(1, i.Price * shop.SellPercent / 100) : 0);
        // Each opening starts both lists on page 0 with no selection.
        _shopBackPage = _shopBuyPage = _shopSelBack = _shopSelBuy = 0;
        KeepTalking();
        _shop.Visible = true;
        OpenInventory();
        PlaceTalkWindows(_shop);
        RefreshShop();
    }
    void OnShopBuyBack(ShopItem[] items)
    {
        _shopBack = items;
        // Buy-back prices also replace those items' entries in _shopSell.
        foreach (var i in items) _shopSell[i.ItemId] = i.Price;
        RefreshShop();
    }
    void OnShopStats(StatsChanged _)
    {
        var zeny = World.OwnStats?.Zeny ?? 0;
        // The money sound plays only when a shop is open, a snapshot exists (not -1) and Zeny
        // differs from it; the snapshot becomes -1 once the shop is closed.
        if (_shopOpen != null && _shopZeny >= 0 && zeny != _shopZeny)
            RoUi.PlaySoundPath(_shop, ShopMoneySound, 0.8f);
        _shopZeny = _shopOpen != null ? zeny : -1;
        RefreshShop();
        RefreshBooks();
    }
    void CloseShop()
    {
        _shop.Visible = false;
        CancelCount();
        _shopOpen = null;
        _shopNpc = null;
        RebuildInventory();
    }
    void TurnShopPage(bool back, int delta)
    {
        if (back) _shopBackPage += delta;
        else _shopBuyPage += delta;
        RefreshShop();
    }
    void RefreshShop()
    {
        // Nothing is drawn while no shop is open or the window is hidden.
        if (_shopOpen == null || !_shop.Visible) return;
        _shop.SetText("zeny_parameter", (World.OwnStats?.Zeny ?? 0).ToString("N0"));
        FillShopList(_shopBuySlots, _shopOpen.Items, ref _shopBuyPage, _shopSelBuy, "buy_list");
        FillShopList(_shopBackSlots, _shopBack, ref _shopBackPage, _shopSelBack, "sell_list");
        RebuildInventory();
    }
    void FillShopList(List<UiSlot> slots, ShopItem[] items, ref int page, int selected, string tab)
    {
        // Ceiling division by ShopPageSize with at least one page, so an empty list still shows
        // "1/1".
        int pages = Math.Max(1, (items.Length + ShopPageSize - 1) / ShopPageSize);
        page = Math.Clamp(page, 0, pages - 1);
        // The page label is the "text" Label inside the tab's "page_number" control.
        if ((_shop.Get<Control>(tab)?.FindChild("page_number", true, false) as Control)?
            .FindChild("text", false, false) is Label pl) pl.Text = $"{page + 1}/{pages}";
        for (int i = 0; i < slots.Count; i++)
        {
            var slot = slots[i];
            // Slot i shows entry page × ShopPageSize + i; slots past the end get Id 0 and blank
            // text.
            int p = page * ShopPageSize + i;
            var it = p < items.Length ? items[p] : null;
            slot.Id = it?.ItemId ?? 0;
            slot.Set(it != null ? ItemIcons.Load(it.Icon) : null, it?.Count ?? 0);
            if (slot.Texts.TryGetValue("Name", out var name)) name.Text = it?.Name ?? "";
            if (slot.Texts.TryGetValue("Zeny", out var zeny))
                zeny.Text = it != null ? it.Price.ToString("N0") : "";
            if ((slot.FindChild("npcshop_cost", true, false) as Control) is { } cost) cost.Visible = it != null;
            if (slot.Layers.TryGetValue("Select", out var sel))
                sel.Visible = it != null && it.ItemId == selected;
            slot.TooltipText = it?.Name ?? "";
        }
    }
    string ShopSellTip(int item)
    {
        // No sell tip is shown without a shop or for a book shop; a missing or non-positive price
        // shows only the right-click hint.
        if (_shopOpen is not { Books: false }) return null;
        if (!_shopSell.TryGetValue(item, out var price) || price <= 0)
            return Loc.T("Right-click: sell");
        return Loc.F("Sell: {0:N0} Zeny each", price) + "\n" + Loc.T("Right-click: sell");
    }
    void AskShopCount(ShopAsk kind, int item)
    {
        // Selling is not offered in a book shop.
        if (_shopOpen == null || (kind == ShopAsk.Sell && _shopOpen.Books)) return;
        int max;
        if (kind == ShopAsk.Sell)
            max = World.Inventory.TryGetValue(item, out var q) ? q.Count : 0;
        else
        {
            var list = kind == ShopAsk.Buy ? _shopOpen.Items : _shopBack;
            var it = list.FirstOrDefault(i => i.ItemId == item);
            var price = it?.Price ?? 0;
            var zeny = World.OwnStats?.Zeny ?? 0;
            // The limit is Zeny ÷ price, capped at 999, e.g. 5000 Zeny at 120 each allows 41;
            // buy-back is further capped by the stock count.
            max = price > 0 ? (int)Math.Clamp(zeny / price, 0, 999) : 0;
            if (kind == ShopAsk.BuyBack) max = Math.Min(max, it?.Count ?? 0);
            // The toast appears only for a listed item; an unknown item returns silently through
            // the check below.
            if (it != null && max == 0) { Toast(Loc.T("You don't have enough Zeny.")); return; }
        }
        if (max == 0) return;
        AskCount(kind == ShopAsk.Sell
            ? Loc.F("How many will you sell? (1-{0})", max)
            : Loc.F("How many will you buy? (1-{0})", max),
            max, count =>
        {
            // The shop may close while the prompt is open, and then nothing is sent.
            if (_shopOpen == null) return;
            _server.Send(kind == ShopAsk.Sell
                ? new ShopSellIntent(_shopOpen.Npc, item, count)
                : new ShopBuyIntent(_shopOpen.Npc, item, count, kind == ShopAsk.BuyBack));
        });
    }
    void TickShop()
    {
        // The shop closes once the NPC box is hidden, the NPC is null or freed, or it is farther
        // than TalkCloseRange.
        if (_shop.Visible && (!_npcBox.Visible || _shopNpc == null ||
            !GodotObject.IsInstanceValid(_shopNpc) || FlatDistance(_shopNpc) > TalkCloseRange))
            CloseShop();
        // TickBooks runs every tick whether or not the shop is visible.
        TickBooks();
    }
    void BuildSkillWindow(UiLayer layer)
    {
        _skillTile = layer.Open("w_skill_tile");
        _skillList = layer.Open("w_skill_list");
        // Both skill frames are built the same way and then filled by a single refresh.
        foreach (var f in new[] { _skillTile, _skillList })
            BuildSkillFrame(f);
        RefreshSkills();
    }
}
