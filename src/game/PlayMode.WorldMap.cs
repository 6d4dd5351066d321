/*
 * Rearranges the status window's widgets into one panel and drives its HP/SP/CXP/JXP bars, and
 * builds a world map that shows either a prebuilt image set from a JSON table or a live top-down
 * render of the level. RelayoutStatus moves nodes out of the status and equipment tabs into
 * _status and stores each bar's fill and number label in _charBars, which SetCharBar reads.
 * BuildWorldMap creates an orthographic camera inside a SubViewport whose rendering starts
 * disabled. ToggleWorldMap first tries the image set and otherwise frames that camera on
 * _mapBounds, which ComputeMapBounds fills. UpdateWorldMap then moves the player marker and
 * redraws portal and entity dots through DrawWorldMapMarks.
 */
using Godot;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// <summary>Recoloca os blocos da janela de status num só painel.</summary>
    private void RelayoutStatus()
    {
        var f = _status;
        // Searches every descendant of from for the name, moves the node into the status panel
        // without keeping its global transform, and shows it; the name is assumed to exist,
        // because the cast result is used directly.
        Control Take(Control from, string name)
        {
            var im = (Control)from.FindChild(name, true, false);
            im.Reparent(f, false);
            im.Visible = true;
            return im;
        }
        // Both tabs are looked up before KeepOnly prunes the panel's children, and they later
        // serve as sources for Take.
        var stats = f.Get<Control>("status_tab");
        var extra = f.Get<Control>("stp_edit_tab");
        KeepOnly(f, "titlebar", "window", "bottombar", "w_title_name", "close");
        Resize(f, 610, 448, 12);
        if (f.Get<Control>("w_title_name") is { } title) Place(title, 0, 10, 570, 15);

        // The backgrounds are inserted just after "window" in child order, so they draw over the
        // window frame but under every node added later; at++ keeps the five in sequence.
        int at = f.Get<Control>("window").GetIndex() + 1;
        // The right column starts at 14+288+6 = 308. The right half below y 166 splits into a
        // 156-high tile and a 100-high tile starting at 166+6+156 = 328, which matches the
        // resistances caption at 328+6.
        foreach (var (x, y, w, h) in new[] { (14f, 46f, 288f, 112f), (14f + 288 + 6, 46f, 288f, 112f),
                (14f, 166f, 288f, 262f), (14f + 288 + 6, 166f, 288f, 166 - 10), (14f + 288 + 6, 166f + 6 + 156, 288f, 100f) })
            f.MoveChild(Styled(f, "WallpaperScale_TableBG_03", x, y, w, h), at++);
        var cap = new Color(0.92f, 0.92f, 0.92f, 1f);
        Caption(f, Loc.T("Information"), 26, 30 + 22, cap, 13, 0, HorizontalAlignment.Left);
        Caption(f, Loc.T("Attributes"), 26, 166 + 6, cap, 13, 0, HorizontalAlignment.Left);
        Caption(f, Loc.T("Combat Status"), 320, 166 + 6, cap, 13, 0, HorizontalAlignment.Left);
        Caption(f, Loc.T("Elemental Resistances"), 320, 328 + 6, cap, 13, 0, HorizontalAlignment.Left);

        Place(Take(stats, "race_icon"), 30, 78, 60, 60);
        Place(Take(stats, "job_name"), 102, 86, 110, 14);
        Place(Take(stats, "chr_name"), 102, 112, 110, 16);
        Place(Take(stats, "clv_title"), 222, 86, 30, 15);
        Place(Take(stats, "clv_parameter"), 258, 86, 30, 15);
        Place(Take(stats, "jlv_title"), 222, 112, 30, 15);
        Place(Take(stats, "jlv_parameter"), 258, 112, 30, 15);

        // The rows sit 24 px apart (56, 80, 104, 128); each gets a caption at x 320 and a track at
        // x 364.
        foreach (var (name, color, y) in new[]
        {
            ("HP", new Color(0.55f, 0.88f, 0.29f), 56f), ("SP", new Color(0.23f, 0.65f, 0.94f), 80),
            ("CXP", new Color(0.66f, 0.33f, 0.97f), 104), ("JXP", new Color(0.95f, 0.54f, 0.31f), 128),
        })
        {
            Caption(f, name, 320, y, color.Lightened(0.15f), 13, 0, HorizontalAlignment.Left);
            var stat = new StyleBoxFlat
            {
                BgColor = new Color(0, 0, 0, 0.55f), BorderColor = new Color(1, 1, 1, 0.12f),
                BorderWidthTop = 1, BorderWidthBottom = 1, BorderWidthLeft = 1, BorderWidthRight = 1,
                CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3,
            };
            var bar = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore };
            bar.AddThemeStyleboxOverride("panel", stat);
            f.AddChild(bar);
            Place(bar, 364, y + 1, CharBarW, 18);
            var fill = new Panel { MouseFilter = Control.MouseFilterEnum.Ignore };
            fill.AddThemeStyleboxOverride("panel", new StyleBoxFlat
            { BgColor = color, CornerRadiusTopLeft = 3, CornerRadiusTopRight = 3, CornerRadiusBottomLeft = 3, CornerRadiusBottomRight = 3 });
            bar.AddChild(fill);
            // The fill starts at zero width, inset 2 px inside the 18-high track, and only
            // SetCharBar widens it.
            Place(fill, 2, 2, 0, 14);

            // The number label spans 216 px right-aligned across the bar; only JXP takes a tinted
            // text colour instead of white.
            var num = Caption(bar, "", 0, -1, name == "JXP" ? color.Lightened(0.2f) : Colors.White, 12, 216, HorizontalAlignment.Right);
            // 218 is stored as the full fill width that SetCharBar scales, independent of the
            // track width CharBarW.
            _charBars[name] = (fill, num, 218);
        }

        Caption(f, Loc.T("Available Points"), 150, 175, new Color(0.8f, 0.8f, 0.8f), 11);
        Place(Take(extra, "stp_parameter_add"), 254, 170, 36, 16);
        var group = Take(extra, "status_group");
        Place(group, 20, 192, 276, 170);
        // Five attribute rows 31 px apart from y 8, found by StatKeys[i] plus a suffix; missing
        // parts are skipped. Minus and plus buttons sit 2 px higher, are 18 high and are scaled by
        // 1.25.
        for (int i = 0; i < 5; i++)
        {
            float y = 8 + i * 31;
            foreach (var (key, x, w) in new[] { ("title", 18f, 40f), ("parameter_add", 92, 19), ("minus", 196f, 18), ("plus", 232, 18) })
                if (group.FindChild(StatKeys[i] + "_" + key, true, false) is Control c)
                { int sz = key == "minus" || key == "plus" ? 18 : 16; Place(c, x, key == "minus" || key == "plus" ? y - 2 : y, w, sz); if (key == "minus" || key == "plus") c.Scale = new Vector2(1.25f, 1.25f); }
        }
        Place(Take(extra, "button_confirm"), 28, 384, 120, 32);
        Place(Take(extra, "button_cancel"), 162, 384, 120, 32);

        if (_equip.Get<Control>("attack_dmg") is { } atk)
        {
            atk.Reparent(f, false);
            atk.Visible = true;
            Place(atk, 362 - 36, 192, 260, 50);
            int n = 0;
            // Children are laid out three per row: n / 3 gives the row (16 px apart) and n % 3 the
            // slot. The first slot goes at x 0, 160 wide with its label left-aligned; the others
            // go at 168 and 204, 30 wide. For example, the fifth child (n = 4) lands at (168, 16).
            foreach (Node n2 in atk.GetChildren())
                if (n2 is Control c) { int col = n / 3, ro = n % 3; Place(c, ro == 0 ? 0 : ro == 1 ? 168 : 204, col * 16, ro == 0 ? 160 : 30, 12); if (ro == 0 && c.FindChild("text", false, false) is Label lb) lb.HorizontalAlignment = HorizontalAlignment.Left; n++; }
        }

        var frame = new ColorRect { Color = new Color(1, 1, 1, 0.25f), MouseFilter = Control.MouseFilterEnum.Ignore };
        f.AddChild(frame);
        Place(frame, 320, 242f, 264, 1);

        if (_equip.Get<Control>("avo_def") is { } avo)
        {
            avo.Reparent(f, false);
            avo.Visible = true;
            Place(avo, 326, 248, 260, 66);
            // Titles move to x 0 and values to x 168, keeping each child's current top offset.
            foreach (Node n2 in avo.GetChildren()) if (n2 is Control c) Move(c, c.Name.ToString().EndsWith("_title") ? 0 : 168, c.OffsetTop);
        }

        if (_equip.Get<Control>("resistance") is { } resist)
        {
            resist.Reparent(f, false);
            resist.Visible = true;
            Place(resist, 322, 360f, 290, 40);
            resist.Scale = new Vector2(0.92f, 1.2f);
        }

        if (f.Get<Control>("status") is { } sys) sys.Visible = false;
    }

    /// <summary>Ajusta o preenchimento da barra à sua fração.</summary>
    private void SetCharBar(string name, long cur, long max)
    {
        if (!_charBars.TryGetValue(name, out var bar)) return;
        // A non-positive max counts as a full bar and shows "MAX". For example, cur 30 and max 120
        // give f = 0.25, so a 218-wide bar fills 54.5 px; the clamp keeps cur > max from
        // overflowing.
        float f = max > 0 ? Mathf.Clamp((float)cur / max, 0, 1) : 1;
        bar.fill.Size = new Vector2(bar.width * f, bar.fill.Size.Y);
        // A zero-width fill is hidden so its rounded panel does not show as a stray sliver.
        bar.fill.Visible = f > 0;
        bar.num.Text = max > 0 ? $"{cur} / {max}" : "MAX";
    }

    private void ComputeMapBounds(List<Vector3> faces)
    {
        if (faces.Count == 0) return;
        // The stride grows with the vertex count so the sample stays below about 400000 points;
        // 500000 vertices give step 2 and 250000 samples.
        int step = Math.Max(1, faces.Count / 200000);
        List<float> xs = [], zs = [];
        float top = float.MinValue, low = float.MaxValue;
        for (int i = 0; i < faces.Count; i += step) { xs.Add(faces[i].X); zs.Add(faces[i].Z); top = Math.Max(top, faces[i].Y); low = Math.Min(low, faces[i].Y); }
        xs.Sort(); zs.Sort();
        // X and Z are sorted separately and cut at percentiles, dropping outliers below
        // WorldMapTrim and above 98%; with 1000 samples b is index 979. Height uses the untrimmed
        // minimum and maximum.
        int a = (int)(xs.Count * WorldMapTrim), b = (int)(xs.Count * 0.98f) - 1;
        _mapBounds = new Aabb(new Vector3(xs[a], low, zs[a]), new Vector3(xs[b] - xs[a], top - low, zs[b] - zs[a]));
    }

    /// <summary>Mapa-mundi aberto pelo botão do minimapa: a posição do jogador e os portais.</summary>
    private void BuildWorldMap(UiLayer layer)
    {
        _worldMap = layer.Open("w_worldmap");
        _worldMap.Visible = false;
        // The viewport stays unrendered until ToggleWorldMap sets it to render when visible.
        _worldMapView = new SubViewport { Size = new Vector2I(WorldMapPixels, WorldMapPixels), RenderTargetUpdateMode = SubViewport.UpdateMode.Disabled };
        // The cull mask clears bit 19, so visual layer 20 never appears in the map render.
        _worldMapCam = new Camera3D { Projection = Camera3D.ProjectionType.Orthogonal, CullMask = 0xFFF7FFFFu };
        _worldMapView.AddChild(_worldMapCam);
        AddChild(_worldMapView);
        // MakeCurrent applies to the SubViewport that holds this camera.
        _worldMapCam.MakeCurrent();
        var holder = _worldMap.Get<Control>("layermapcontainer");
        // The viewport texture is stretched over the whole container; the dots layer and the
        // player marker are added after it and draw above it.
        _worldMapTop = new TextureRect { Texture = _worldMapView.GetTexture(), ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale, MouseFilter = Control.MouseFilterEnum.Ignore };
        _worldMapTop.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        holder.AddChild(_worldMapTop);
        _worldMapDots = new Control { MouseFilter = Control.MouseFilterEnum.Ignore };
        _worldMapDots.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        _worldMapDots.Draw += DrawWorldMapMarks;
        holder.AddChild(_worldMapDots);
        if (_worldMap.Get<Control>("map_point_me") is { } slot) slot.Visible = false;
        foreach (var quadro in new[] { "icon_point_navigation", "icon_point_party_01", "icon_point_party_02", "icon_point_party_03", "icon_point_party_04" })
            if (_worldMap.Get<Control>(quadro) is { } q) q.Visible = false;
        var meTex = GD.Load<Texture2D>("res://assets/ui/image/icon_point_me.png");
        _worldMapMe = new TextureRect { Texture = meTex, MouseFilter = Control.MouseFilterEnum.Ignore, Size = meTex.GetSize(), PivotOffset = meTex.GetSize() / 2f };
        holder.AddChild(_worldMapMe);
        // The title copies the minimap's area name when that label exists, otherwise the server
        // connection's CurrentMap.
        if (_worldMap.Get<Control>("map_area_name_01")?.FindChild("map_area_name_01", true, false)?.FindChild("text", false, false) is Label title)
            title.Text = _minimap.Get<Control>("map_area_name")?.FindChild("text", false, false) is Label name ? name.Text : ((Net.NetConnection)Server).CurrentMap;
        if (_worldMap.Get<BaseButton>("close") is { } close) close.Pressed += () => _worldMap.Visible = false;
        BuildOriginalWorldMap();
        if (_minimap.Get<BaseButton>("worldmap") is { } button) button.Pressed += ToggleWorldMap;
    }

    private void ToggleWorldMap()
    {
        _worldMap.Visible = !_worldMap.Visible;
        if (!_worldMap.Visible) return;
        // When the image set loads, the live render and dots are hidden and the camera is left
        // alone.
        bool original = ShowOriginalWorldMap();
        _worldMapTop.Visible = _worldMapDots.Visible = !original;
        if (original) return;
        // The map root's local down axis, taken into world space, is passed as LookAt's up
        // direction for a camera that looks straight down.
        var down = (MapRoot.GlobalTransform.Basis * new Vector3(0, -1, 0)).Normalized();
        var c = _mapBounds.GetCenter();
        float top = _mapBounds.End.Y + 1f;
        // The orthographic size covers the larger horizontal extent, at least 10, plus 5%; a 200
        // by 150 area gives 210.
        _worldMapCam.Size = Mathf.Max(Mathf.Max(_mapBounds.Size.X, _mapBounds.Size.Z), 10f) * 1.05f;
        _worldMapCam.Near = 0.5f;
        // The camera sits 1 unit above the top, so a far plane of height plus 50 reaches past the
        // lowest point.
        _worldMapCam.Far = _mapBounds.Size.Y + 50f;
        _worldMapCam.GlobalPosition = new Vector3(c.X, top, c.Z);
        _worldMapCam.LookAt(new Vector3(c.X, _mapBounds.Position.Y, c.Z), down);
        _worldMapCam.Environment = WorldMapEnvironment();
        _worldMapView.RenderTargetUpdateMode = SubViewport.UpdateMode.WhenVisible;
    }

    private Godot.Environment WorldMapEnvironment()
    {
        // Duplicating the environment lets fog be turned off for the map camera alone; a fresh
        // environment is used when the world has none.
        var plate = Camera.GetWorld3D().Environment?.Duplicate() as Godot.Environment ?? new Godot.Environment();
        plate.FogEnabled = false;
        plate.VolumetricFogEnabled = false;
        plate.BackgroundMode = Godot.Environment.BGMode.Color;
        plate.BackgroundColor = new Color(0.05f, 0.07f, 0.10f);
        return plate;
    }

    private void UpdateWorldMap()
    {
        if (!_worldMap.Visible) return;
        if (_worldMapOriginal) { UpdateOriginalWorldMap(); return; }
        // The marker is offset by half its size so its centre sits on the player's feet.
        _worldMapMe.Position = ToWorldMap(MapRoot.GlobalTransform * _me.FeetPos) - _worldMapMe.Size / 2;
        _worldMapMe.Rotation = _yaw + Mathf.Pi / 2;
        _worldMapDots.QueueRedraw();
    }

    private Vector2 ToWorldMap(Vector3 world)
    {
        // UnprojectPosition returns viewport pixels, and scaling by the dots layer width turns
        // them into layer coordinates; this assumes a square layer. A point at (100, 200) on a
        // layer half the viewport's width becomes (50, 100).
        return _worldMapCam.UnprojectPosition(world) * (_worldMapDots.Size.X / WorldMapPixels);
    }

    private void DrawWorldMapMarks()
    {
        // The counters restart on every redraw, and TestWorldMap reads them.
        _worldMapShown = _worldMapPortals = 0;
        var t = MapRoot.GlobalTransform;
        var font = ThemeDB.FallbackFont;
        var labeled = new HashSet<string>();
        var area = _worldMapDots.Size;
        foreach (var p in World.Portals)
        {
            var pt = ToWorldMap(t * p.Pos);
            // Portals outside the layer are neither drawn nor counted.
            if (pt.X < 0 || pt.Y < 0 || pt.X > area.X || pt.Y > area.Y) continue;
            _worldMapDots.DrawCircle(pt, 4f, Colors.Black);
            _worldMapDots.DrawCircle(pt, 3f, PortalColor);
            _worldMapPortals++;
            // Um rótulo por destino.
            if (!labeled.Add(p.To)) continue;
            // The label is centred horizontally 6 px above the dot, with its black outline drawn
            // before the fill.
            var s = font.GetStringSize(p.To, HorizontalAlignment.Left, -1, 12);
            var o = pt + new Vector2(-s.X / 2, -6);
            _worldMapDots.DrawStringOutline(font, o, p.To, HorizontalAlignment.Left, -1, 12, 4, Colors.Black);
            _worldMapDots.DrawString(font, o, p.To, HorizontalAlignment.Left, -1, 12, PortalColor);
        }
        foreach (var e in World.Views)
        {
            // Dead or hidden entities are skipped and not counted in _worldMapShown.
            if (!e.Alive || !e.Character.Node.Visible) continue;
            var pt = ToWorldMap(e.Character.Node.GlobalTransform * new Vector3(0, 0, e.Character.FootHeight));
            var color = e.Kind == Net.EntityKind.Player ? new Color(1f, 0.85f, 0.2f)
                : e.Kind == Net.EntityKind.Mob ? new Color(0.95f, 0.25f, 0.2f)
                : new Color(0.35f, 1f, 0.45f);
            _worldMapDots.DrawCircle(pt, 3f, Colors.Black);
            _worldMapDots.DrawCircle(pt, 2.2f, color);
            _worldMapShown++;
        }
    }

    /// <summary>Abre o mapa como o jogador faria e diz o que o quadro mostra.</summary>
    public async void TestWorldMap()
    {
        // Emitting Pressed runs the real toggle, so a map that is already open gets closed
        // instead.
        _minimap.Get<BaseButton>("worldmap")?.EmitSignal(BaseButton.SignalName.Pressed);
        // Waiting five frames gives the viewport time to render and the dots time to redraw before
        // their counters are read.
        for (int i = 0; i < 5; i++) await ToSignal(GetTree(), SceneTree.SignalName.ProcessFrame);
        var dot = ToWorldMap(MapRoot.GlobalTransform * _me.FeetPos);
        var title = _worldMap.Get<Control>("map_area_name_01")?.FindChild("map_area_name_01", true, false)?.FindChild("text", false, false) as Label;
        GD.Print($"[teste] mapa-mundi: aberto = {_worldMap.Visible}, titulo = '{title?.Text}', area = {_worldMapCam.Size:0} m, "
            + $"jogador no quadro = ({dot.X:0}, {dot.Y:0}) de {_worldMapDots.Size.X:0}, portais = {_worldMapPortals}, pontos = {_worldMapShown}");
    }

    private void BuildOriginalWorldMap()
    {
        TextureRect Layer(string name)
        {
            // Each named slot receives a hidden, stretched TextureRect and stops taking mouse
            // input.
            var rect = _worldMap.Get<Control>(name);
            var layer = new TextureRect { Visible = false, ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize, StretchMode = TextureRect.StretchModeEnum.Scale, MouseFilter = Control.MouseFilterEnum.Ignore };
            rect.AddChild(layer);
            rect.MouseFilter = Control.MouseFilterEnum.Ignore;
            return layer;
        }
        _worldMapBack = Layer("layermapbackimage");
        for (int i = 0; i < 8; i++) _worldMapPieces[i] = Layer($"mapitemimage{i:00}");
        _worldMapLabels = new Control { MouseFilter = Control.MouseFilterEnum.Ignore };
        _worldMapLabels.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        _worldMap.Get<Control>("layermapcontainer").AddChild(_worldMapLabels);
        // Quest icons 01 to 15 that exist are hidden and collected in order.
        for (int i = 1; i <= 15; i++)
            if (_worldMap.Get<Control>($"icon_point_questnpc_{i:00}") is { } icon) { icon.Visible = false; _worldMapQuestIcons.Add(icon); }
    }

    /// <summary>
    /// The JSON table is parsed on first use and cached afterwards.
    /// </summary>
    private Godot.Collections.Dictionary WorldMapTable => _worldMapTable ??= Json.ParseString(Godot.FileAccess.GetFileAsString("res://assets/ui/worldmap.json")).AsGodotDictionary();

    private bool PlacePiece(TextureRect t, int piece)
    {
        // Each entry is an array of x, y, map width, map height and texture file name.
        if (WorldMapTable["pieces"].AsGodotDictionary().TryGetValue(piece.ToString(), out var entry) && entry.AsGodotArray() is { } bloco && GD.Load<Texture2D>("res://assets/ui/worldmap/" + bloco[4].AsString()) is { } tex)
        {
            // The grandparent is the container that holds the slot, so pieces are placed in
            // container space.
            var holder = ((Control)t.GetParent().GetParent()).Size;
            var map = new Vector2(bloco[2].AsSingle(), bloco[3].AsSingle());
            t.Texture = tex;
            t.Position = new Vector2(bloco[0].AsSingle(), bloco[1].AsSingle()) * holder / map;
            // Textures wider than the map width are scaled down to it, and narrower ones are never
            // enlarged. A 2048-wide texture on a 1024-wide map gives zoom 2, then holder / map
            // scales the result.
            float zoom = Mathf.Max(1, tex.GetWidth() / map.X);
            t.Size = tex.GetSize() / zoom * holder / map;
            t.Visible = true;
            return true;
        }
        // A missing entry or texture hides the layer and reports failure.
        t.Visible = false;
        return false;
    }

    private bool ShowOriginalWorldMap()
    {
        // The background is entry _mapInfoId * 10 and the pieces are the next eight ids; id 12
        // uses 120, then 121 to 128.
        _worldMapOriginal = _mapInfoId > 0 && PlacePiece(_worldMapBack, _mapInfoId * 10);
        if (!_worldMapOriginal)
        {
            // When falling back to the live render, old pieces are hidden and old labels freed so
            // none show over it.
            foreach (var piece in _worldMapPieces) piece.Visible = false;
            foreach (Node icon in _worldMapLabels.GetChildren()) icon.QueueFree();
            return false;
        }
        for (int i = 0; i < 8; i++) if (!PlacePiece(_worldMapPieces[i], _mapInfoId * 10 + 1 + i)) _worldMapPieces[i].Visible = false;
        BuildWorldMapLabels();
        return true;
    }
}
