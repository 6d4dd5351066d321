using Godot;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using RO2.Net;
using RO2.UI;

namespace RO2;

// Weapon sets, the weapon tab and the equipment window layout.
public partial class PlayMode : Node
{
    // The client's square weapon art: weapon_icon/<Mesh tail>_s.dds,
    // falling back to WeaponIcon.
    private static Texture2D WeaponIconSquare(WeaponInfo w)
    {
        // A null weapon gets no icon at all, not the WeaponIcon fallback.
        if (w == null) return null;
        string dir = "res://assets/ui/weapon_icon/";
        // Only the last underscore-separated piece of Mesh is used, so "a_b_c" looks for
        // "c_s.dds". A Mesh with no underscore uses its whole name.
        string[] parts = w.Mesh.Split('_');
        string path = dir + parts[^1] + "_s.dds";
        if (!ResourceLoader.Exists(path))
            return WeaponIcon(w);
        return GD.Load<Texture2D>(path);
    }

    // The weapon a set points at, or null when its index is out of range.
    private WeaponInfo WeaponOfSet(int set)
    {
        // set must be a valid index into WeaponSets. A weapon index outside Weapons yields null,
        // which is shown as bare hands.
        int i = World.WeaponSets[set];
        return i < 0 || i >= World.Weapons.Length ? null : World.Weapons[i];
    }

    // The quick bar and the hand cells follow the weapon sets.
    private void RefreshWeaponSets()
    {
        if (_quick == null) return;
        // The swap markers show which set is active.
        Control sw1 = _quick.Get<Control>("weapon_swap1"), sw2 = _quick.Get<Control>("weapon_swap2");
        // Any WeaponSet other than 0 counts as the second set. Both markers stay hidden in Modern.
        if (sw1 != null) sw1.Visible = World.WeaponSet == 0 && !Modern;
        if (sw2 != null) sw2.Visible = World.WeaponSet != 0 && !Modern;
        // Quick slot 1: the active set's weapon; quick slot 2: the shield slot's gear.
        var w = WeaponOfSet(World.WeaponSet);
        _quick.Get<UiSlot>("qslot_1")?.Set(WeaponIconSquare(w));
        var q1 = _quick.Get<UiSlot>("qslot_1");
        if (q1 is not null)
        {
            // A null weapon shows "Bare hands" and has no rich tooltip.
            q1.TooltipText = w?.Name ?? Loc.T("Bare hands");
            q1.Tip = w is not null ? () => WeaponTip(w) : null;
        }
        bool hasSh = World.Equipment.TryGetValue(World.ShieldSlot, out var sh);
        _quick.Get<UiSlot>("qslot_2")?.Set(hasSh ? ItemIcons.Load(sh.ViewId) : null);
        var q2 = _quick.Get<UiSlot>("qslot_2");
        if (q2 is not null)
        {
            q2.TooltipText = hasSh ? sh.name : "";
            int shId = hasSh ? sh.id : 0; // capture by value so lingering
            q2.Tip = hasSh ? () => ItemTip(shId, null) : null; // tooltips survive re-equips
        }
        // The hand cells: the weapon each set loads.
        for (int n = 0; n < 2; n++)
        {
            var slot = _equip?.Get<UiSlot>($"slot_hand_r_{n + 1}");
            if (slot is null) continue;
            slot.Set(WeaponIconSquare(WeaponOfSet(n)));
            // A null weapon reads as bare hands.
            slot.TooltipText = WeaponOfSet(n) is var x ? $"SET {n + 1}: {x?.Name ?? Loc.T("bare hands")}" : "";
            slot.Tip = WeaponOfSet(n) is { } x2 ? () => WeaponTip(x2) : null;
        }
        // The hand slots just changed their icons, so the cell borders and photos must follow.
        RefreshEquipCells();
    }

    // Asks the server to flip between the two weapon sets.
    private void SwapWeaponSet() => _server.Send(new SwapWeaponSetIntent());

    // The five weapon slots: right-click or double-click equips or puts away.
    private void BuildWeaponTab()
    {
        // RefreshWeaponTab treats a slot's position in _weaponSlots as its weapon index.
        for (int i = 1; i <= 5; i++)
        {
            if (_equip.Get<UiSlot>($"slot_weapon_{i}") is not { } slot) continue;
            // Copied per iteration so each handler keeps its own index.
            int idx = i - 1;
            _weaponSlots.Add(slot);
            slot.Clicked += (button, twice) =>
            {
                // A left click handled by AugeClick goes no further.
                if (button == MouseButton.Left && AugeClick(idx)) return; // EquipWeaponAuge
                // Clicking the active slot sends -1, which puts the weapon away. Slots beyond the
                // owned weapons ignore clicks.
                if ((button == MouseButton.Right || twice) && idx < World.Weapons.Length)
                    _server.Send(new SelectWeaponIntent(World.ActiveWeaponSlot == idx ? -1 : idx));
            };
        }
        OnWeaponsUpdated();
    }

    private void RefreshWeaponTab()
    {
        for (int i = 0; i < _weaponSlots.Count; i++)
        {
            var slot = _weaponSlots[i];
            // Slots past the end of Weapons are cleared, including the level label and the
            // tooltip.
            bool has = i < World.Weapons.Length;
            if (slot.Layers.TryGetValue("Select", out var sel))
                sel.Visible = has && i == World.ActiveWeaponSlot;
            if (!has)
            {
                slot.Set(null);
                if (_equip.Get<Label>($"weapon_lv_{i + 1}") is { } emptyLv) emptyLv.Text = "";
                slot.TooltipText = "";
                slot.Tip = null;
                continue;
            }
            var weapon = World.Weapons[i];
            string dir = "res://assets/ui/weapon_icon/";
            string[] parts = weapon.Mesh.Split('_');
            // Large "_l" art, with no fallback: a missing file leaves the slot empty.
            string path = dir + parts[^1] + "_l.dds";
            slot.Set(ResourceLoader.Exists(path) ? GD.Load<Texture2D>(path) : null);
            slot.Modulate = AugeDims(weapon) ? new Color(1, 1, 1, 0.3f) : Colors.White; // EquipWeaponAuge dim
            if (_equip.Get<Label>($"weapon_lv_{i + 1}") is { } lv) lv.Text = $"Lv{weapon.Level}";
            slot.TooltipText = $"{weapon.Name} Lv {weapon.Level}\nAttack {weapon.MinAtk}-{weapon.MaxAtk}   Range {weapon.Range:0}\n"
                + (i == World.ActiveWeaponSlot ? "Right-click: put away" : "Right-click: equip");
            // weapon is a fresh local each iteration, so every tooltip keeps its own weapon.
            slot.Tip = () => WeaponTip(weapon);
        }
    }

    // Waits up to 6 s for the stance book to reach the inventory, uses it,
    // then selects the learned weapon slot.
    public async void LearnStanceBook(int book, int slot)
    {
        // Up to 60 × 0.1 s = 6 s. The book is used even if it never shows up.
        for (int i = 0; i < 60 && !World.Inventory.ContainsKey(book); i++)
            await ToSignal(GetTree().CreateTimer(0.1), SceneTreeTimer.SignalName.Timeout);
        UseItem(book);
        await ToSignal(GetTree().CreateTimer(0.5), SceneTreeTimer.SignalName.Timeout);
        _server.Send(new SelectWeaponIntent(slot));
    }

    // Pins a control to the top-left corner at an absolute rect.
    private static void Place(Control c, float x, float y, float w, float h)
    {
        // With all anchors at 0, the offsets are absolute positions within the parent.
        c.AnchorLeft = c.AnchorTop = c.AnchorRight = c.AnchorBottom = 0f;
        c.OffsetLeft = x; c.OffsetTop = y;
        c.OffsetRight = x + w; c.OffsetBottom = y + h;
    }

    /// <summary>
    /// Keeps the current size, read from the offsets. This is only valid while the anchors are
    /// equal.
    /// </summary>
    private static void Move(Control c, float x, float y) =>
        Place(c, x, y, c.OffsetRight - c.OffsetLeft, c.OffsetBottom - c.OffsetTop);

    // A RoUi style node at an absolute rect that lets the mouse through.
    private static Control Styled(Control parent, string style,
        float x, float y, float w, float h)
    {
        var n = RoUi.Build(new XNode { Tag = "Control", A =
        {
            ["stylename"] = style,
            ["x"] = x.ToString(Inv), ["y"] = y.ToString(Inv),
            ["width"] = w.ToString(Inv), ["height"] = h.ToString(Inv),
        }});
        // Ignore lets clicks pass through backdrops to the slots beneath them.
        n.MouseFilter = Control.MouseFilterEnum.Ignore;
        parent.AddChild(n);
        return n;
    }

    private static Label Caption(Control parent, string text, float x, float y,
        Color color, int size = 13, float w = 0f,
        HorizontalAlignment align = HorizontalAlignment.Left)
    {
        var l = new Label { Text = text, Position = new Vector2(x, y),
            MouseFilter = Control.MouseFilterEnum.Ignore, HorizontalAlignment = align };
        // With w at 0, the label keeps its automatic size.
        if (w > 0) l.Size = new Vector2(w, 0);
        l.AddThemeFontSizeOverride("font_size", size);
        l.AddThemeColorOverride("font_color", color);
        parent.AddChild(l);
        return l;
    }

    // Hides every direct child of the frame not named in keep.
    private static void KeepOnly(UiFrame f, params string[] keep)
    {
        // Only Control children are hidden, and nothing is made visible again.
        var set = new HashSet<string>(keep);
        foreach (Node ch in f.GetChildren())
            if (ch is Control c && !set.Contains(c.Name)) c.Visible = false;
    }

    // Resizes the frame: title bar, body tiles, bottom bar and close button.
    private static void Resize(UiFrame f, float w, float h, float bottom)
    {
        f.Size = new Vector2(w, h);
        // The body fills the space between the title bar and the bottom bar. With h = 486 and
        // bottom = 12, it is 474 − CommunityTop tall.
        if (f.Get<Control>("titlebar") is { } tb) Place(tb, 0, 0, w, CommunityTop);
        foreach (string n in new[] { "windowbg", "window" })
            if (f.FindChild(n, false, false) is Control tile) Place(tile, 0, CommunityTop, w, h - CommunityTop - bottom);
        if (f.Get<Control>("bottombar") is { } bb) Place(bb, 0, h - bottom, w, bottom);
        if (f.Get<Control>("close") is { } cl) Place(cl, w - TitleGap, 9, 18, 18);
    }

    // One item cell: a flat panel with a 1px border, gold once it holds an item.
    private static Panel Cell(Control parent, float x, float y, float w, float h)
    {
        var p = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore };
        p.AddThemeStyleboxOverride("panel", CellStyle(false));
        parent.AddChild(p);
        Place(p, x, y, w, h);
        return p;
    }

    private static StyleBoxFlat CellStyle(bool filled) => new()
    {
        BgColor = CellBg,
        BorderColor = filled ? CellGold : CellBorder,
        BorderWidthLeft = 1, BorderWidthTop = 1, BorderWidthRight = 1, BorderWidthBottom = 1,
        CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3,
        CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
    };

    // The empty-cell art, drawn with the ghost material.
    private static TextureRect Ghost(string icon)
    {
        // RefreshEquipCells finds this layer by the name "ghost". A missing icon file leaves it
        // without a texture.
        var g = new TextureRect { Name = "ghost",
            Texture = ResourceLoader.Exists(icon) ? GD.Load<Texture2D>(icon) : null,
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.KeepAspectCovered,
            MouseFilter = Control.MouseFilterEnum.Ignore, Material = GhostMaterial };
        return g;
    }

    // The equipment window relaid out as cells: portrait, gear grid, hand
    // cells and the weapon bar. The slots keep their click and tooltip wiring.
    private void RelayoutEquipment()
    {
        var f = _equip;
        KeepOnly(f, "titlebar", "windowbg", "bottombar", "window_title", "close",
            "my_face", "lotate_chr_left", "lotate_chr_right");
        Resize(f, 470f, 486, 12f);
        if (f.Get<Control>("window_title") is { } title) Place(title, 0, 10, 470f, 15);
        // Backdrops go right above the window background.
        int at = f.Get<Control>("windowbg").GetIndex() + 1;
        foreach (var (ax, ay, aw, ah) in new[] {
            (10f, 44f, 224f, 350f),  // portrait
            (240f, 44f, 220f, 350f), // gear grid
            (10f, 400f, 450f, 74f),  // weapon bar
        }) f.MoveChild(Styled(f, "WallpaperScale_TableBG_03", ax, ay, aw, ah), at++);
        if (f.Get<Control>("my_face") is { } face) Place(face, 14, 48, 216, 342);
        if (f.Get<Control>("lotate_chr_left") is { } left) Move(left, 18, 52);
        if (f.Get<Control>("lotate_chr_right") is { } right) Move(right, 208, 52);

        // Without the slot table, only the backdrops and portrait are laid out.
        if (f.Get<Control>("slot_equipment") is not { } table) return;
        var grid = new Control { Name = "equip_grid", MouseFilter = Control.MouseFilterEnum.Ignore };
        f.AddChild(grid);
        Place(grid, 240f, 44f, 220f, 350f);
        // Gear cells from the slot table, each with ghost art, photo and caption.
        foreach (var (name, idid, slotX, slotY, key) in EquipCells)
        {
            if (table.FindChild(name, false, false) is not UiSlot src) continue;
            var cell = Cell(grid, 25 + slotX * CellStepX, 8 + slotY * CellStepY, CellW, CellH);
            var ghost = Ghost($"res://assets/ui/item_icon/{idid}.dds");
            cell.AddChild(ghost);
            Place(ghost, 1, 1, 44, 44);
            AddPhoto(cell, 1, 1, 44, 44);
            // The slot itself moves into its cell.
            src.Reparent(cell, false);
            Place(src, 0, 0, 36, 36);
            // 36 × 46/36 = 46, the full cell size.
            src.Scale = new Vector2(46f / 36f, 46f / 36f); // fills the 46px cell
            // Spaces become line breaks, so each word of the caption stacks inside the 46px cell.
            var cap = Caption(cell, Loc.T(key).Replace(" ", "\n"), 0, 0, CellText, 10, 46, HorizontalAlignment.Center);
            cap.VerticalAlignment = VerticalAlignment.Bottom;
            cap.Size = new Vector2(46, 45);
            cap.AddThemeConstantOverride("line_spacing", -3);
            cap.AddThemeColorOverride("font_outline_color", Colors.Black);
            cap.AddThemeConstantOverride("outline_size", 3);
            _equipCells.Add((cell, src));
        }
        for (int i = 0; i < 2; i++) // the two set marks, each in its own cell
        {
            // The two marks sit at y = 258 and 302, left of the hand cells, which start at x = 42.
            var cell = Cell(grid, 8, 258 + i * (40 + 4), 30, 40);
            if (table.FindChild($"wpn_eqmark_{i + 1}", false, false) is Control m)
            {
                m.Reparent(cell, false);
                Place(m, 4, -3, 22f, 48);
                m.Scale = new Vector2(1f, 0.95f);
            }
        }
        foreach (var (name, icon, slotX, slotY, key) in HandCells)
        {
            if (table.FindChild(name, false, false) is not UiSlot src) continue;
            // slotY picks the column and slotX the row. For example, slotY = 1 and slotX = 0 lands
            // at (130, 258).
            var cell = Cell(grid, 42 + slotY * 88, 258 + slotX * 44, 84, 40);
            var ghost = Ghost(icon);
            cell.AddChild(ghost);
            Place(ghost, 2, 2, 36, 36);
            AddPhoto(cell, 2, 2, 36, 36);
            src.Reparent(cell, false);
            Place(src, 2, 2, 36, 36);
            var cap = Caption(cell, Loc.T(key), 41, 0, CellText, 10);
            cap.VerticalAlignment = VerticalAlignment.Center;
            cap.Size = new Vector2(42, 40);
            cap.AddThemeConstantOverride("line_spacing", -3);
            _equipCells.Add((cell, src));
        }
        // Hidden only after all of its slots have been moved out.
        table.Visible = false;
        // The weapon bar: five cells under a caption, each with a level label.
        Caption(f, Loc.T("Weapons"), 22, 404, Colors.White);
        if (f.Get<Control>("weapon_slot") is { } tbbar)
        {
            tbbar.Reparent(f, false);
            Place(tbbar, 18, 424, 440, 46);
            for (int i = 1; i <= 5; i++)
            {
                if (tbbar.FindChild($"slot_weapon_{i}", false, false) is not Control src) continue;
                // A stride of 88 with a width of 84 leaves a 4px gap. Moving the cell to index 0
                // draws it behind the slots. For example, i = 3 gives x = 176.
                var cell = Cell(tbbar, (i - 1) * 88, 0, 84, 46);
                tbbar.MoveChild(cell, 0);
                // 104 × 0.75 = 78, which fits inside the 84-wide cell.
                Place(src, (i - 1) * 88 + 3, 4, 104, 36);
                src.Scale = new Vector2(0.75f, 0.75f);
                var lv = Caption(tbbar, "", (i - 1) * 88 + 5, 30, Colors.White, 11);
                // RefreshWeaponTab finds this label by name.
                lv.Name = $"weapon_lv_{i}";
            }
        }
        if (f.Get<Control>("equip_weapon") is { } ew) ew.Visible = false; // relaid out, replaces the old bar
        RefreshEquipCells();
    }

    // A cell follows its slot's item: gold for worn items, muted for empty.
    private void RefreshEquipCells()
    {
        foreach (var (cell, slot) in _equipCells)
        {
            bool filled = slot.Icon.Texture != null;
            var box = CellStyle(filled);
            // Wear 0 paints the border red.
            if (filled && slot.Id > 0 && World.Wear.TryGetValue(slot.Id, out int wear) && wear == 0)
                box.BorderColor = CellBroken;
            cell.AddThemeStyleboxOverride("panel", box);
            if (cell.GetNodeOrNull<Control>("ghost") is { } g) g.Visible = !filled;
            if (cell.GetNodeOrNull<TextureRect>("photo") is { } ph)
            {
                // The photo shows the item; the slot's own icon is hidden but keeps its texture.
                ph.Texture = slot.Icon.Texture;
                ph.Visible = filled;
                slot.Icon.SelfModulate = new Color(1, 1, 1, 0); // the cell photographs it
            }
        }
    }

    // A hidden photo layer that shows the slot's item once it holds one.
    private static void AddPhoto(Panel cell, float x, float y, float w, float h)
    {
        // Stays hidden until RefreshEquipCells sees an item.
        var n = new TextureRect { Name = "photo", ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.KeepAspectCovered,
            MouseFilter = Control.MouseFilterEnum.Ignore, Visible = false };
        cell.AddChild(n);
        Place(n, x, y, w, h);
    }
}
