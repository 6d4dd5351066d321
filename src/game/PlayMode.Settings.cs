using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
  // graphic options
  void ApplyDetails(GameSettings s)
  {
    // Bumped on every apply, even when nothing changed.
    GameSettings.Version++;

    // render scale: windowed renders 1.0; fullscreen = chosen resolution height / display height
    float rs = 1f;
    if (!s.Windowed)
    {
      // An out-of-range stored index takes the nearest end of the list.
      var res = GameSettings.Resolutions[Math.Clamp(s.Resolution, 0, GameSettings.Resolutions.Length - 1)];
      // The resolution height is divided by the display height and clamped to 0.25–2. For example,
      // 1080 on a 2160 display gives 0.5, and 4320 on a 1080 display gives 4, clamped to 2.
      rs = Mathf.Clamp((float)res.Y / DisplayServer.ScreenGetSize().Y, 0.25f, 2f);
    }
    ProjectSettings.SetSetting("ro2/render_scale", rs);

    // top texture detail and top shadow level switch on the ultra sizes
    bool ultra = s.TextureDetail >= 3;
    bool bigShadow = Math.Max(s.ShadowSelf, s.ShadowOthers) >= 3;
    ProjectSettings.SetSetting("ro2/ultra_textures", ultra);
    ProjectSettings.SetSetting("ro2/ultra_shadows", bigShadow);
    // the parent's quality is set again only when these values change
    string graphics = $"{s.Quality} {rs} {ultra} {bigShadow}";
    // The render scale is part of the key. In fullscreen, a resolution change re-runs set_quality
    // even when the preset is the same.
    if (graphics != _appliedGraphics)
    {
      _appliedGraphics = graphics;
      GetParent().Call("set_quality", s.Quality);
    }

    var vp = GetViewport();
    // texture detail: mip bias and anisotropy
    vp.TextureMipmapBias = s.TextureDetail switch { 0 => 1f, 1 => 0.5f, 2 => 0f, _ => -0.5f };
    vp.AnisotropicFilteringLevel = ultra ? Viewport.AnisotropicFiltering.X16
                                         : Viewport.AnisotropicFiltering.X4;
    Camera.Far = ViewFar[Math.Clamp(s.ViewDistance, 0, 3)];

    // frame rate
    int limit = GameSettings.FrameLimits[Math.Clamp(s.FrameLimit, 0, GameSettings.FrameLimits.Length - 1)];
    // A limit of 0 or below follows the screen's refresh rate, so 59.94 Hz gives 60.
    Engine.MaxFps = limit > 0 ? limit : Mathf.RoundToInt(DisplayServer.ScreenGetRefreshRate());

    // own character's shadow
    SetShadows(_me.Node.GetNodeOrNull("Mesh") ?? _me.Node, s.ShadowSelf > 0);
    UpdateRainOpacity();
  }

  /// <summary>Toggles the shadow-casting flag on every geometry instance in the subtree.</summary>
  public static void SetShadows(Node n, bool on)
  {
    // Non-geometry nodes are skipped but still searched, so nested meshes are reached.
    if (n is GeometryInstance3D g && g is not (Label3D or Sprite3D))
      // labels and sprites are left as they are
      g.CastShadow = on ? GeometryInstance3D.ShadowCastingSetting.On : GeometryInstance3D.ShadowCastingSetting.Off;
    foreach (var c in n.GetChildren())
      SetShadows(c, on);
  }

  /// <summary>Adds the high-res textures checkbox and its title beside the FXAA row.</summary>
  private void AddHdTexturesCheck()
  {
      // the FXAA checkbox and the row titled by string 2028 are copied as templates
      var ref_btn = _optVideo.Get<BaseButton>("fxaa_enable");
      if (ref_btn?.GetParent() is not Control reg)
        return;
      Control refRow = null;
      // If several rows match, the last one is used.
      foreach (Node n in reg.GetChildren())
        if (n is Control cc && cc != ref_btn
            && cc.FindChild("text", true, false) is Label t && t.HasMeta("ui_string")
            && t.GetMeta("ui_string").AsString() == "2028")
          refRow = cc;
      var cb = (BaseButton)ref_btn.Duplicate();
      cb.Name = "hd_textures";
      // The copy sits 150 px to the right of the FXAA checkbox.
      cb.Position += new Vector2(150, 0);
      reg.AddChild(cb);
      cb.Toggled += v => { GameSettings.Current.HdTextures = v; ApplySettings(); };
      // The checkbox is added even when no title row was found.
      if (refRow?.Duplicate() is Control title)
      {
        title.Name = "hd_textures_title";
        title.Position += new Vector2(150, 0);
        // "High-res textures" is too long for the reference column's label size.
        title.Size = new Vector2(170, title.Size.Y);
        if (title.FindChild("text", true, false) is Label tl)
        {
          // The copy no longer carries the template's string id 2028.
          tl.RemoveMeta("ui_string");
          tl.Text = Loc.T("High-res textures");
        }
        reg.AddChild(title);
      }
  }

  /// <summary>UI scale row: the index of the preset scale nearest to the current one.</summary>
  private static int UiScaleIndex()
  {
    int i = 0;
    // The strict comparison keeps the lower index on ties. For scales 0.75, 1, 1.25 and a current
    // scale of 1.1, the result is 1.
    for (int k = 1; k < GameSettings.UiScales.Length; k++)
      if (Math.Abs(GameSettings.UiScales[k] - GameSettings.Current.UiScale)
          < Math.Abs(GameSettings.UiScales[i] - GameSettings.Current.UiScale)) i = k;
    return i;
  }

  /// <summary>The detail combos: menu name, getter and setter of the setting each one drives.</summary>
  static (string Menu, System.Func<int> Get, System.Action<int> Set)[] DetailCombos() => new (string, System.Func<int>, System.Action<int>)[]
  {
    ("texture_detail_menu", () => GameSettings.Current.TextureDetail, v => GameSettings.Current.TextureDetail = v),
    ("scenic_detail_menu", () => GameSettings.Current.ViewDistance, v => GameSettings.Current.ViewDistance = v),
    ("object_detail_menu", () => GameSettings.Current.CharacterView, v => GameSettings.Current.CharacterView = v),
    ("shadow_user_detail", () => GameSettings.Current.ShadowSelf, v => GameSettings.Current.ShadowSelf = v),
    ("shadow_other_detail", () => GameSettings.Current.ShadowOthers, v => GameSettings.Current.ShadowOthers = v),
  };

  void SetQuality(int q)
  {
    var s = GameSettings.Current;
    s.Quality = q;
    s.Custom = false;
    // the detail combos follow the preset
    foreach (var (_, _, set) in DetailCombos()) set(q);
    ApplySettings();
    FillOptions();
  }


  /// <summary>Audio rows: master, effects, music and ambient volume and mute.</summary>
  static void SetVolume(int bus, float v) { var s = GameSettings.Current;
    // Any bus index other than 0–2 writes the ambient volume.
    switch (bus) { case 0: s.Master = v; break; case 1: s.Effects = v; break; case 2: s.Music = v; break; default: s.Ambient = v; break; } }
  static void SetMute(int bus, bool v) { var s = GameSettings.Current;
    switch (bus) { case 0: s.MuteMaster = v; break; case 1: s.MuteEffects = v; break; case 2: s.MuteMusic = v; break; default: s.MuteAmbient = v; break; } }

  // Opening an option screen backs up the settings; cancelling restores that backup.
  // Resetting sets the shown panel's values back to their defaults.
  void OpenOptions(UiFrame w) { _settingsBackup = GameSettings.Current.Clone(); _systemMenu.Visible = false; FillOptions(); w.Visible = true; }
  void CancelOptions(UiFrame w) { // revert to the backup
    // This has to be compared before Current is replaced, or the difference is lost. The HUD style
    // is only re-applied when the game panel is cancelled.
    bool hudStyleChanged = w == _optGame && GameSettings.Current.ModernHud != _settingsBackup.ModernHud;
    // Cloning again leaves the backup untouched, so a later cancel still restores the values from
    // when the screen was opened.
    GameSettings.Current = _settingsBackup.Clone();
    ApplySettings();
    if (hudStyleChanged) ApplyHudStyle();
    w.Visible = false;
  }
  /// <summary>
  /// d holds fresh defaults. s is Current itself, so the panel's fields change in place.
  /// </summary>
  void ResetOptions(UiFrame w) { var d = new GameSettings(); var s = GameSettings.Current;
    // video panel: display, graphics, UI scale, look and HD textures
    if (w == _optVideo) { s.Quality = d.Quality; s.Windowed = d.Windowed; s.Borderless = d.Borderless; s.Resolution = d.Resolution; s.Brightness = d.Brightness; s.Foliage = d.Foliage; s.Fxaa = d.Fxaa; s.ReducedEffects = d.ReducedEffects; s.Custom = d.Custom; s.TextureDetail = d.TextureDetail; s.ViewDistance = d.ViewDistance; s.CharacterView = d.CharacterView; s.ShadowSelf = d.ShadowSelf; s.ShadowOthers = d.ShadowOthers; s.FrameLimit = d.FrameLimit; s.Weather = d.Weather;
      s.UiScale = d.UiScale; s.ModernStyle = d.ModernStyle; s.HdTextures = d.HdTextures; }
    else if (w == _optAudio) { s.Master = d.Master; s.Effects = d.Effects; s.Music = d.Music; s.Ambient = d.Ambient;
      s.MuteMaster = d.MuteMaster; s.MuteEffects = d.MuteEffects; s.MuteMusic = d.MuteMusic; s.MuteAmbient = d.MuteAmbient; s.CombatMusic = d.CombatMusic; s.Sound3D = d.Sound3D; s.MuteUnfocused = d.MuteUnfocused; }
    else { s.ShowOtherNames = d.ShowOtherNames; s.ShowNpcNames = d.ShowNpcNames; s.ShowDamage = d.ShowDamage;
      s.MouseSensitivity = d.MouseSensitivity; s.CameraSpeed = d.CameraSpeed;
      s.ShowMyName = d.ShowMyName; s.BubbleNpcs = d.BubbleNpcs; s.FriendNotify = d.FriendNotify; s.AutoAcceptTrade = d.AutoAcceptTrade; s.AutoRefuseTrade = d.AutoRefuseTrade; s.ActionControls = d.ActionControls;
      // Interface modern/classic: applied immediately.
      if (GameSettings.Current.ModernHud != d.ModernHud) { GameSettings.Current.ModernHud = d.ModernHud; ApplyHudStyle(); } }
  }
  void FillOptions()
  {
    // SetPressedNoSignal keeps the toggled handlers quiet. Without it, filling the panel would
    // write back into the settings and re-apply them.
    void SetCheck(UiFrame h, string n, bool v) { if (h.Get<BaseButton>(n) is BaseButton b) b.SetPressedNoSignal(v); }
    void SetSlide(UiFrame h, string n, float v) { if (h.Get<UiSlider>(n) is UiSlider b) b.Value = v; }

    var s = GameSettings.Current;
    // quality preset, window mode, resolution, brightness, foliage, anti aliasing
    SetCheck(_optVideo, "spec_pc_high", s.Quality == 2);
    SetCheck(_optVideo, "spec_pc_mid", s.Quality == 1);
    SetCheck(_optVideo, "spec_pc_low", s.Quality == 0);
    SetCheck(_optVideo, "display_window_mode", s.Windowed);
    SetCheck(_optVideo, "display_window_full", s.Borderless);
    _optVideo.Get<UiCombo>("display_resolution_menu")?.Select(s.Resolution, false);
    SetSlide(_optVideo, "display_bright_slider", s.Brightness);
    SetCheck(_optVideo, "graphic_decolayer", s.Foliage);
    SetCheck(_optVideo, "fxaa_enable", s.Fxaa);
    // a custom setup clears the preset checkboxes
    if (s.Custom) foreach (var n in new[] { "spec_pc_high", "spec_pc_mid", "spec_pc_low" }) SetCheck(_optVideo, n, false);
    SetCheck(_optVideo, "spec_pc_custom", s.Custom);
    foreach (var (menu, get, _) in DetailCombos()) _optVideo.Get<UiCombo>(menu)?.Select(get(), false);
    _optVideo.Get<UiCombo>("display_frequency_menu")?.Select(s.FrameLimit, false);
    _optVideo.Get<UiCombo>("display_color_menu")?.Select(UiScaleIndex(), false);
    _optVideo.SetText("display_color", Loc.T("UI Scale"));   // the color row is used for UI scale
    SetCheck(_optVideo, "graphic_rendertarget", s.ModernStyle);
    SetCheck(_optVideo, "hd_textures", s.HdTextures);
    _optVideo.SetText("graphic_rendertarget_title", Loc.T("Modern look"));
    SetSlide(_optVideo, "graphic_weather_slider", s.Weather);
    SetCheck(_optVideo, "reduced_effects", s.ReducedEffects);
    SetCheck(_optAudio, "audio_mute_when_not_in_focus_check", s.MuteUnfocused);
    // names, npc speech bubbles, friend login, interface style, controls, auto trade
    SetCheck(_optGame, "game_name_user", s.ShowMyName);
    SetCheck(_optGame, "game_talkbox_npc", s.BubbleNpcs);
    SetCheck(_optGame, "friend_login", s.FriendNotify);
    SetCheck(_optGame, "hud_modern", s.ModernHud);
    SetCheck(_optGame, "action_controls", s.ActionControls);
    SetCheck(_optGame, "game_autotrade", s.AutoAcceptTrade);
    SetCheck(_optGame, "game_autotrade_refuse", s.AutoRefuseTrade);
    // audio volumes and their mute flags
    SetSlide(_optAudio, "audio_master_slider", s.Master);
    SetSlide(_optAudio, "audio_effect_slider", s.Effects);
    SetSlide(_optAudio, "audio_bgm_slider", s.Music);
    SetSlide(_optAudio, "audio_environment_slider", s.Ambient);
    SetCheck(_optAudio, "audio_master_mute", s.MuteMaster);
    SetCheck(_optAudio, "audio_effect_mute", s.MuteEffects);
    SetCheck(_optAudio, "audio_bgm_mute", s.MuteMusic);
    SetCheck(_optAudio, "audio_environment_mute", s.MuteAmbient);
    SetCheck(_optAudio, "audio_3dsound_check", s.Sound3D);
    SetCheck(_optAudio, "audio_combat_check", s.CombatMusic);
    SetCheck(_optGame, "game_name_other", s.ShowOtherNames);
    SetCheck(_optGame, "game_name_npc", s.ShowNpcNames);
    SetCheck(_optGame, "game_damage", s.ShowDamage);
    SetSlide(_optGame, "option_mouse_slider", s.MouseSensitivity);
    SetSlide(_optGame, "option_view_slider", s.CameraSpeed);
    // A language not in the list gives -1 from IndexOf, which selects the first entry.
    _optGame.Get<UiCombo>("language_select")?.Select(Math.Max(0, Array.IndexOf(RoUi.Languages, s.Language)), false);
  }

  void ApplySettings()
  {
    var s = GameSettings.Current;
    // The language is set before the other settings are applied.
    RoUi.SetLanguage(s.Language, GetTree().Root);
    // the environment and style list are properties of the parent node
    var modeNode = GetParent();
    using (var envV = modeNode.Get("env"))
      if (envV.AsGodotObject() is Godot.Environment env)
      {
        env.AdjustmentEnabled = true;
        // A brightness of 0 gives 0.6 and 1 gives SprintMul. A brightness of 0.5 gives (0.6 +
        // SprintMul) / 2.
        env.AdjustmentBrightness = Mathf.Lerp(0.6f, SprintMul, s.Brightness);
      }
    GetViewport().ScreenSpaceAA = s.Fxaa ? Viewport.ScreenSpaceAAEnum.Fxaa
                                           : Viewport.ScreenSpaceAAEnum.Disabled;
    ApplyDetails(s);
    ScreenScale.Refresh();                  // UI scale changes
    int want = s.ModernStyle ? 1 : 0;
    using (var sl = modeNode.Get("style_list")) // the selected entry is the style index
      if ((int)sl.AsGodotObject().Get("selected") != want) modeNode.Call("set_style", want);
    ProjectSettings.SetSetting("ro2/hd_textures", s.HdTextures);
    // Without a map nothing is sent and _hdApplied stays as it was, so a later call with a map
    // applies the setting.
    if (s.HdTextures != _hdApplied && MapRoot != null)
    {
      _hdApplied = s.HdTextures;
      GD.Load<GDScript>("res://graphics.gd").Call("set_hd_textures", MapRoot, s.HdTextures);
    }
    var mode = s.Windowed ? DisplayServer.WindowMode.Windowed : DisplayServer.WindowMode.Fullscreen;
    // Headless runs never change the window mode.
    if (DisplayServer.WindowGetMode() != mode
        && !OS.HasFeature("headless") && DisplayServer.GetName() != "headless")
      DisplayServer.WindowSetMode(mode);
    if (DisplayServer.WindowGetFlag(DisplayServer.WindowFlags.Borderless) != s.Borderless)
      DisplayServer.WindowSetFlag(DisplayServer.WindowFlags.Borderless, s.Borderless);
    // the window is resized only while the video panel is open
    var res = GameSettings.Resolutions[Math.Clamp(s.Resolution, 0, GameSettings.Resolutions.Length - 1)];
    // Windows are only resized in windowed mode with the video panel open. Applying from the other
    // panels leaves the window size alone.
    if (s.Windowed && DisplayServer.WindowGetSize() != res && _optVideo.Visible)
      DisplayServer.WindowSetSize(res);
    s.ApplyAudio();
    GetTree().CallGroup("deco_layers", Node3D.MethodName.SetVisible, s.Foliage);
  }

  // the party dock: member rows, the row menu and the community party list.
  // Offline the dock shows nobody.
  void BuildParty(UiLayer layer)
  {
    _partyInfo = layer.Open("w_info_party", null);
    _partyInfo.Visible = false;                          // shown once the member list arrives
    _partyInfo.MouseFilter = Control.MouseFilterEnum.Ignore;
    // the member menu button opens the row menu, clicking the portrait targets the member
    for (int i = 0; i < PartySlots; i++)
    {
      // Row names are 1-based with two digits, so slot 0 is party_member_01.
      var row = _partyInfo.Get<Control>($"party_member_{i + 1:00}");
      if (row == null) continue;
      // Rows are stacked 58 px apart, so slot 2 sits at y = 116.
      row.Position = new Vector2(0, i * 58);
      // unused row parts are hidden
      foreach (var n in row.FindChildren("*", "", true, false))
        if (n is Control cc)
        {
          string nm = cc.Name;
          if (nm.StartsWith("addition") || nm == "icon_rooter" || nm == "chr_fullname"
              || nm == "lp_gage_set") cc.Visible = false;
        }
      // The loop variable is copied here. The handlers below would otherwise all share i and act
      // on the last slot.
      int slot = i;
      if (row.FindChild("chr_menu", true, false) is BaseButton menu)
      {
        menu.Pressed += () => OpenPartyMenu(slot);
        if (menu.FindChild("text", false, false) is Label l) l.Text = "MENU";
      }
      if (row.FindChild("window_flat", true, false) is Control face)
      {
        face.MouseFilter = Control.MouseFilterEnum.Stop;
        face.GuiInput += e =>
        {
          if (e is InputEventMouseButton btn && btn.Pressed && btn.ButtonIndex == MouseButton.Left)
            TargetPartyMember(slot);
        };
      }
    }
    _partyMenu = layer.Open("w_menu_line3", null);
    GhostWhenHidden(_partyMenu);
    _partyMenu.Visible = false;
    _partyMenu.SetText("menu_button_1", RoUi.Text("1704"));   // passes leadership
    _partyMenu.SetText("menu_button_2", RoUi.Text("1705"));   // kicks
    _partyMenu.SetText("menu_button_3", RoUi.Text("1702"));   // leaves the party
    OnPress(_partyMenu, "menu_button_1", () => PartyMenuAction(m=> _server.Send(new PartyLeaderIntent(m))));
    OnPress(_partyMenu, "menu_button_2", () => PartyMenuAction(m => _server.Send(new PartyKickIntent(m))));
    OnPress(_partyMenu, "menu_button_3", () => PartyMenuAction(_ => _server.Send(new PartyLeaveIntent())));
    OnPress(_partyMenu, "close", () => _partyMenu.Visible = false);
    // the menu's icon and back button are not used
    foreach (var n in new[] { "menu_icon", "back_button" })
    {
      var g = _partyMenu.Get<Control>(n);
      if (g != null) g.Visible = false;
    }
    BuildCommunity(layer);
    RefreshParty();
  }
  static void OnPress(UiFrame f, string name, Action a) { var b = f.Get<BaseButton>(name); if (b != null) b.Pressed += a; }

  /// <summary>
  /// The player is excluded by name.
  /// </summary>
  PartyMemberInfo[] PartyMates => World.Party.Where(m => m.Name != World.OwnName).ToArray();

  void RefreshParty()
  {
    var mates = PartyMates;
    // the party dock hides while the modern interface is on
    _partyInfo.Visible = mates.Length != 0 && !Modern;
    if (_partyInfo.Visible)
    {
      // The height only matters when the dock goes above the frame, where it is shifted up by the
      // whole list.
      float h = PartyMates.Length * PartyRowHeight;
      // the dock goes below the own info frame in the upper half of the screen, above it otherwise
      bool below = _infoMe.Position.Y < _infoMe.GetParentAreaSize().Y / 2;
      _partyInfo.Position = _infoMe.Position
        + new Vector2(-40, below ? _infoMe.Size.Y + 4 : -h - 4);
    }
    for (int i = 0; i < PartySlots; i++)
    {
      var row = _partyInfo.Get<Control>($"party_member_{i + 1:00}");
      if (row == null) continue;
      row.Visible = i < mates.Length;
      if (i >= mates.Length)
      {
        // an unused row's portrait is cleared
        if (_partyFaceNode[i] != null)
          (_partyFaces[i] ?? row.FindChild("chr_face", true, false) as UiPortrait)?.ShowSubject(null);
        _partyFaceNode[i] = null;
        continue;
      }
      var m = mates[i];
      // Entity 0 marks a member not in view. Such a member shows the map title beside the name and
      // is faded.
      bool near = m.Entity != 0;
      SetRowText(row, "chr_name", near ? m.Name : $"{m.Name} ({MapTitle(m.Map)})");
      SetRowText(row, "clv_parameter", m.Clv.ToString());
      if (row.FindChild("hp_gage", true, false) is UiGage hp)
        hp.Value = m.MaxHp > 0 ? (float)m.Hp / m.MaxHp : 0;
      if (row.FindChild("sp_gage", true, false) is UiGage sp)
        sp.Value = m.MaxSp > 0 ? (float)m.Sp / m.MaxSp : 0;
      ShowPartyFace(i, row, m);
      if (row.FindChild("icon_party", true, false) is Control plate)
        plate.Visible = m.Leader;
      // members out of range are shown faded
      row.Modulate = near ? Colors.White : new Color(1, 1, 1, 0.55f);
    }

    // community party list: one line per party member, empty slots hidden
    for (int i = 0; i < PartyMax; i++)
    {
      var line = _community.Get<Control>($"party_list_line_{i + 1}");
      if (line == null) continue;
      // This list comes from World.Party, so it includes the player, unlike the dock rows.
      var m = i < World.Party.Length ? World.Party[i] : null;
      line.Visible = m != null;
      if (m == null)
        continue;
      // The label is created on the first fill and reused afterwards.
      if (line.GetNodeOrNull<Label>("party_text") is not Label txt)
      {
        txt = new Label { Name = "party_text", MouseFilter = Control.MouseFilterEnum.Ignore,
                   Position = new Vector2(12f, 7),
                   Size = new Vector2(line.Size.X - 24, line.Size.Y - 12f) };
        txt.AddThemeFontSizeOverride("font_size", 13);
        txt.AddThemeColorOverride("font_color", new Color(0.92f, 0.92f, 0.92f));
        txt.AddThemeConstantOverride("line_spacing", 2);
        line.AddChild(txt);
      }
      txt.Text = $"{(m.Leader ? "★ " : "")}{m.Name}\nLv {m.Clv}   {MapTitle(m.Map)}";
    }

    // the own frame carries the leader mark only for a party leader
    bool imLeader = World.Party.Any(m => m.Leader && m.Name == World.OwnName);
    if (_infoMe.Get<Control>("icon_party") is Control own)
      own.Visible = imLeader;

    if (_infoMe.Get<Control>("icon_rooter") is Control r)
      r.Visible = false;
    RefreshCommunityParty(imLeader);
    RefreshModernParty();
  }

  /// <summary>The map's name from minimap.json, the code itself when it has none;
  /// an empty code reads as offline.</summary>
  internal static string MapTitle(string map) => map == ""
    ? Loc.T("Offline")
    : (_mapNames ??= Json.ParseString(FileAccess.GetFileAsString("res://assets/ui/minimap.json")).AsGodotDictionary()) is var t
      && t.TryGetValue(map.ToLowerInvariant(), out var e) && e.AsGodotDictionary().TryGetValue("name", out var nm)
      ? nm.AsString() : map;

  void ShowPartyFace(int slot, Control row, PartyMemberInfo m)
  {
    EntityView view = m.Entity == 0 ? null : World.ViewById(m.Entity);
    Node3D body = view?.Character.Node;
    var portrait = _partyFaces[slot] ?? row.FindChild("chr_face", true, false) as UiPortrait;
    // Returns early when this slot already shows the same body and that body is still a live
    // instance, or when both are null. A freed body fails the validity check, so the portrait is
    // rebuilt.
    if (portrait == null || (body == _partyFaceNode[slot] && (body == null
        || GodotObject.IsInstanceValid(body))))
      return;
    _partyFaceNode[slot] = body;
    // Each slot gets its own render layer bit so the portraits don't draw each other's subjects.
    // Slot 0 uses bit 10 (1024), slot 2 uses bit 12 (4096).
    portrait.LayerBit = 1u << (10 + slot);
    portrait.ShowSubject(view != null ? PortraitOf(view.Character, view.Radius, true) : null);
  }

  static void SetRowText(Control row, string name, string text)
  {
    if (row.FindChild(name, true, false)?.FindChild("text", false, false) is Label l) l.Text = text;
  }
}
