/*
 * Drives the skill window and the blacksmith's weapon windows of the HUD. The skill window exists
 * as a tile frame and a list frame that share one page counter: BuildSkillFrame wires each,
 * RefreshSkills fills the current slots from World.Skills, and UseSkill turns a slot click into an
 * emote, a direct server request or a pending skill that waits for a hostile target. Smith frames
 * open only when smith titles arrive after the NPC button was pressed. They are filled from
 * World.Weapons and the received titles, and send upgrade, retype or rename intents through
 * SmithSend, which flags RefreshSmith to close them on its next run. RefreshSmith also shows a
 * pulsing alarm marker while any weapon is ready to upgrade.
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
	/// <summary>
	/// The list frame must already be stored in _skillList when this runs, because that comparison
	/// decides whether the slots are read from the skill_list or the skill_tile child.
	/// </summary>
	private void BuildSkillFrame(UiFrame frame)
	{
		frame.Visible = false;
		// Showing either frame repaints it, so the page toggle and the layout switch both end in
		// RefreshSkills.
		frame.VisibilityChanged += RefreshSkills;
		foreach (string hidden in new[] { "speciality_title", "pageup_effect", "pagedown_effect" })
		{
			Control control = frame.Get<Control>(hidden);
			if (control != null) control.Visible = false;
		}
		var change = frame.Get<BaseButton>("change_list");
		if (change != null)
			change.Pressed += () =>
			{
				// Swaps to the other layout at the same screen spot and restarts at page 0, since
				// the two layouts may hold different slot counts and so different page sizes.
				var other = frame == _skillTile ? _skillList : _skillTile;
				other.GlobalPosition = frame.GlobalPosition;
				// UpdateSkillCooldowns reads this flag to choose the idle label under each icon.
				_skillAsList = other == _skillList;
				_skillPage = 0;
				frame.Visible = false;
				other.Visible = true;
				other.MoveToFront();
			};
		var up = frame.Get<BaseButton>("pageup_button");
		if (up != null) up.Pressed += () =>
		{
			// The page may step out of range here; RefreshSkills clamps it, so pressing up on page
			// 0 gives -1 and is pulled back to 0.
			_skillPage--;
			RefreshSkills();
		};
		var down = frame.Get<BaseButton>("pagedown_button");
		if (down != null) down.Pressed += () =>
		{
			_skillPage++;
			RefreshSkills();
		};
		// Skills fill the slots in this child order.
		var slots = new List<UiSlot>();
		foreach (Node node in frame.Get<Control>(frame == _skillList ? "skill_list" : "skill_tile").GetChildren())
			if (node is UiSlot slot)
			{
				slots.Add(slot);
				slot.Clicked += (button, twice) =>
				{
					// Right-click or double-click uses the skill; Id 0 marks an empty slot.
					if (slot.Id != 0 && (button == MouseButton.Right || twice)) UseSkill(slot.Id);
				};
				// Active skills and emotes can be dragged to the shortcut bar.
				slot.DragData = () =>
				{
					var info = Array.Find(World.Skills, s => s.Skill == slot.Id);
					// Type 4 skills can be used but not dragged; returning default offers no drag.
					return info is { Type: 3 or 9 } ? DragInfo("skill", slot.Id) : default;
				};
			}

		// Kept per frame so each layout has its own slot list.
		_skillSlotsOf[frame] = slots;
	}

	private void RefreshSkills()
	{
		if (_skillTile == null) return;
		// Emotes (type 9) are not listed in the skill window.
		var learned = Array.FindAll(World.Skills, s => s.Type != 9);
		List<UiSlot> slots = _skillSlots;
		// At least one slot per page, so an empty frame cannot divide by zero.
		int perPage = Math.Max(1, slots.Count);
		// Ceiling division: 25 skills on 12 slots gives (25 + 11) / 12 = 3 pages; no skills still
		// gives one page.
		int pages = Math.Max(1, (learned.Length + perPage - 1) / perPage);
		_skillPage = Math.Clamp(_skillPage, 0, pages - 1);
		_skillWin.SetText("page_number", $"{_skillPage + 1}/{pages}");
		for (int i = 0; i < slots.Count; i++)
		{
			UiSlot slot = slots[i];
			// Example: third page (index 2), 12 per page, slot 4 gives skill 28.
			int index = _skillPage * perPage + i;
			Label name = slot.Texts.GetValueOrDefault("Name");
			Label text = slot.Texts.GetValueOrDefault("Jlv");
			if (index >= learned.Length)
			{
				// Clearing every field and setting Id 0 stops a skill from the previous page
				// lingering and disables click and drag on the slot.
				slot.Set(null, "");
				slot.Id = 0;
				slot.TooltipText = "";
				slot.Tip = null;
				if (name != null) name.Text = "";
				if (text != null) text.Text = "";
				continue;
			}

			SkillInfo skill = learned[index];
			// Tile items keep the level under the icon; list items show the name and SP cost instead.
			slot.Set(skill.Icon != 0 ? GD.Load<Texture2D>($"res://assets/ui/skill_icon/{skill.Icon}.dds") : null,
				name != null ? "" : $"Lv{skill.Level}");
			if (name != null) name.Text = skill.Name;
			if (text != null)
			{
				// Types 3 and 4 show their SP cost, type 10 is labelled a stance, every other type
				// a passive.
				text.Text = skill.Type switch
				{
					3 or 4 => $"Lv {skill.Level}    SP {skill.Sp}",
					10 => $"Lv {skill.Level}    {Loc.T("Stance")}",
					_ => $"Lv {skill.Level}    {Loc.T("Passive")}",
				};
				text.AddThemeColorOverride("font_color", new Color(0.78f, 0.78f, 0.78f));
			}

			slot.Id = skill.Skill;
			slot.TooltipText = skill.Type is 3 or 4
				? $"{skill.Name} Lv {skill.Level}\nSP {skill.Sp}   Cooldown {skill.Cooldown:0.#} s\nRight-click: use"
				: $"{skill.Name} Lv {skill.Level}\nPassive";
			// Passive and stance icons are dimmed; UpdateSkillCooldowns later reapplies white or
			// grey for type 3 only.
			slot.Icon.Modulate = skill.Type is 3 or 4 ? Colors.White : new Color(0.75f, 0.75f, 0.75f);
			SkillInfo tipSkill = skill;
			slot.Tip = () => SkillTip(tipSkill);
		}
	}

	public void UseSkill(int skill)
	{
		// Checks run in order: dead, unknown skill, emote, stance, passive, non-hostile target,
		// then hostile target.
		if (_dead) return;
		SkillInfo info = Array.Find(World.Skills, s => s.Skill == skill);
		if (info == null) return;
		if (info.Type == 9) // emotion packages
		{
			// An emote is only sent when a local animation of that name exists.
			if (AnimByName(info.Anim) == null)
			{
				Toast(Loc.T("This emote has no animation yet."));
				return;
			}

			_server.Send(new EmoteIntent(skill));
			return;
		}

		if (info.Type == 10) // stances cast on self
		{
			_server.Send(new UseSkillIntent(skill));
			return;
		}

		if (info.Type is not (3 or 4))
		{
			Toast(Loc.T("Passive skills are always active."));
			return;
		}

		if (info.Target != 2) // casts without a hostile target go straight to the server
		{
			// Target mode 5 passes the selected player's id; otherwise, or with no player
			// selected, the target is 0.
			int target = info.Target == 5 && World.ViewOf(_target) is { Kind: EntityKind.Player } p ? p.Id : 0;
			_server.Send(new UseSkillIntent(skill, target));
			return;
		}

		if (ActionMode)
		{
			// In action mode a mob in sight replaces the current target before the hostility
			// check.
			Node3D fallback = ActionMobInSight();
			if (fallback != _target && fallback != null) SetTarget(fallback);
		}

		if (!Hostile(World.ViewOf(_target)))
		{
			Toast(Loc.T("Select a target first."));
			return;
		}

		// Hostile-target skills are not sent from here; the skill stays pending.
		_pendingSkill = info;
	}

	private void OnOwnSkillUsed(int skill, float cooldown)
	{
		// Ready time in seconds on the same clock UpdateSkillCooldowns reads: at 120000 ms with an
		// 8 s cooldown the skill is ready at 128.0.
		_skillReadyAt[skill] = Time.GetTicksMsec() / 1000.0 + cooldown;
	}

	private void OnOwnSkillAnim(SkillUsed su)
	{
		_combat = 5f;
		// A negative result means no animation was played; a non-negative one is passed on as the
		// locked time.
		float locked = _me.PlaySkill(su.CastAnim, su.WaitAnim, su.ActAnim, su.Cast);
		if (locked >= 0f)
		{
			_act.BeginSkill(locked, su.Cast);
			_nextBlend = 0f;
		}
		else if (su.Target != 0)
		{
			OnOwnAttacked(su.Target); // no animation to play
		}
	}

	private void UpdateSkillCooldowns()
	{
		// Countdowns are drawn only while the skill window is open, and only type 3 skills get
		// one.
		if (!_skillWin.Visible) return;
		double now = Time.GetTicksMsec() / 1000.0;
		foreach (UiSlot slot in _skillSlots)
		{
			if (slot.Id == 0) continue;
			SkillInfo skill = Array.Find(World.Skills, s => s.Skill == slot.Id);
			if (skill is not { Type: 3 }) continue;
			double left = _skillReadyAt.GetValueOrDefault(slot.Id) - now;
			// Seconds are rounded up, so 2.3 s left shows "3s"; when done, tiles get their level
			// back and list items an empty label, as RefreshSkills leaves them.
			slot.Set(slot.Icon.Texture, left > 0 ? $"{Math.Ceiling(left)}s" : _skillAsList ? "" : $"Lv{skill.Level}");
			slot.Icon.Modulate = left > 0 ? new Color(0.35f, 0.35f, 0.35f) : Colors.White;
		}
	}

	// Targets the nearest living mob.
	private void AliveTarget()
	{
		Node3D nearest = null;
		foreach (Node node in GetTree().GetNodesInGroup("pickable"))
		{
			EntityView view = World.ViewOf(node);
			if (view is not { Kind: EntityKind.Mob, Alive: true }) continue;
			// Compares distances to the player's own position; with no living mob, nearest stays
			// null and SetTarget receives null.
			if (nearest == null || view.Character.Node.Position.DistanceTo(Character.Position) <
				nearest.Position.DistanceTo(Character.Position))
				nearest = view.Character.Node;
		}

		SetTarget(nearest);
	}

	// Smith: weapon upgrade, type change and renaming.
	private void BuildSmith(UiLayer layer)
	{
		// All three frames are opened once here and later only shown or hidden.
		_wpnLvUp = layer.Open("w_smith_wpnlvup");
		_wpnType = layer.Open("w_smith_wpntype");
		_wpnName = layer.Open("w_smith_wpnname");
		// The next-level field keeps its top and moves right.
		Control close = _wpnLvUp.Get<Control>("next_wlv");
		if (close != null) Move(close, 110f, close.OffsetTop);
		foreach (UiFrame sub in new[] { _wpnLvUp, _wpnType, _wpnName })
		{
			sub.Visible = false;
			Control ok = sub.Get<Control>("button_confirm");
			// OK and Cancel sit side by side at the bottom: OK spans x 22 to 128, Cancel starts 6
			// px later at 134.
			if (ok != null) Place(ok, 22f, sub.Size.Y - 52, 106, 32);
			Control back = sub.Get<Control>("button_back");
			if (back != null)
			{
				Place(back, 22f + 106 + 6, sub.Size.Y - 52, 106, 32);
				if (back is BaseButton b) b.Pressed += () => sub.Visible = false;
			}

			sub.SetText("button_confirm", Loc.T("OK"));
			sub.SetText("button_back", Loc.T("Cancel"));
		}

		// Upgrade: five weapon rows.
		for (int slot = 0; slot < 5; slot++)
		{
			UiSlot row = _wpnLvUp.Get<UiSlot>($"enablewpnlist_line_{slot + 1}");
			if (row == null) continue;
			// Rows are spaced 36 px apart.
			Move(row, 0, slot * 36);
			// The for loop has a single variable shared by every lambda, so each row captures its
			// own copy.
			int i = slot;
			row.Clicked += (_, _) => SelectUpgradeWeapon(i);
			// Rows beyond the weapon count show no tooltip.
			row.Tip = () => i < World.Weapons.Length ? WeaponTip(World.Weapons[i]) : null;
		}

		_wpnLvUp.Get<BaseButton>("button_confirm")?.Pressed += () =>
		{
			// Ignored until a valid weapon is selected and smith data has arrived.
			if (_smithSlot < 0 || _smithSlot >= World.Weapons.Length || _smith == null) return;
			WeaponInfo w = World.Weapons[_smithSlot];
			if (!w.Ready)
			{
				Toast(Loc.T("This weapon has not gathered enough experience yet."));
			}
			else if ((World.OwnStats?.Zeny ?? 0) < w.UpgradeCost)
			{
				Toast(Loc.T("You don't have enough Zeny."));
			}
			else
			{
                SmithSend(new WeaponUpgradeIntent(_smith.Npc, _smithSlot));
			}
		};

		// wType / wName: picked weapon in slot, kind list, title list, fee, OK.
		_wpnType.Get<UiList>("weapon_type_list")?.Selected += i =>
		{
			// The index points into the filtered SmithTypes list, and the confirm handler reads
			// that list again with it.
			_smithTypeIndex = i;
			var (type, _) = SmithTypes().ElementAtOrDefault(i);
			FillTitles(_wpnType, type);
		};
		_wpnType.Get<UiList>("weapon_addname_list")?.Selected += i => ShowSmithCost(_wpnType, i);
		_wpnType.Get<BaseButton>("button_confirm")?.Pressed += () =>
		{
			SmithTitle title = PickedTitle(_wpnType);
			if (_smith == null || title == null || _smithTypeIndex < 0)
			{
				Toast(Loc.T("Select the weapon type and name."));
			}
			else
			{
				SmithSend(new WeaponRetypeIntent(_smith.Npc, _smithSlot, SmithTypes()[_smithTypeIndex].Type, title.Id));
			}
		};
		_wpnName.Get<UiList>("weapon_addname_list")?.Selected += i => ShowSmithCost(_wpnName, i);
		_wpnName.Get<BaseButton>("button_confirm")?.Pressed += () =>
		{
			SmithTitle title = PickedTitle(_wpnName);
			if (_smith != null && title != null) SmithSend(new WeaponRenameIntent(_smith.Npc, _smithSlot, title.Id));
			else Toast(Loc.T("Select a weapon name."));
		};
		World.SmithTitlesReceived += OnSmithTitles;
	}

	/// <summary>
	/// Only a title arrival that follows this button press opens the smith menu.
	/// </summary>
	private void OnSmithButton() => _smithAsked = true;

	private void OnSmithTitles(SmithTitles s)
	{
		// Titles are always stored and open windows refreshed, even when the menu is not
		// requested.
		_smith = s;
		if (_wpnType.Visible) RefreshWeaponType();
		if (_wpnName.Visible) RefreshWeaponName();
		if (!_smithAsked) return;
		_smithAsked = false;
		ShowNpcList(_npcText.Text, SmithOptions.Select(Loc.T).ToArray(), pick =>
		{
			_npcSelect.Visible = false;
			// Pick 0 opens repair, 1 type change, 2 upgrade, anything else renaming.
			if (pick == 0)
			{
				OpenRepairWindows();
				return;
			}

			if (World.Weapons.Length == 0)
			{
				Toast(Loc.T("You have no weapon."));
				return;
			}

			// Starts on the active weapon when its slot is valid, otherwise on slot 0.
			_smithSlot = World.ActiveWeaponSlot >= 0 && World.ActiveWeaponSlot < World.Weapons.Length
				? World.ActiveWeaponSlot : 0;
			UiFrame main = pick switch { 2 => _wpnLvUp, 1 => _wpnType, _ => _wpnName };
			foreach (UiFrame sub in new[] { _wpnLvUp, _wpnType, _wpnName })
				sub.Visible = sub == main;
			main.MoveToFront();
			if (pick == 1)
			{
				// Type change starts with no type picked, so titles stay filtered by the -1 type.
				_smithTypeIndex = -1;
				RefreshWeaponType();
			}
			else if (pick == 2) RefreshWeaponUpgrade();
			else RefreshWeaponName();
		});
	}

	// A sent smith request closes the smith windows on the next refresh.
	private void SmithSend(Intent intent)
	{
		// Set before sending so the next RefreshSmith closes the windows and the NPC box.
		_smithDone = true;
		_server.Send(intent);
	}

	// Closes the smith windows after a request and refreshes the open ones.
	private void RefreshSmith()
	{
		if (_smithDone)
		{
			_smithDone = false;
			foreach (UiFrame sub in new[] { _wpnLvUp, _wpnType, _wpnName })
				sub.Visible = false;
			CloseNpcBox();
		}

		if (_wpnLvUp.Visible) RefreshWeaponUpgrade();
		if (_wpnType.Visible) RefreshWeaponType();
		if (_wpnName.Visible) RefreshWeaponName();
		// An upgrade-ready weapon lights the alarm.
		RefreshWeaponAlarm(World.Weapons.Any(w => w.Ready));
	}

	// The upgrade-ready sign: the home point's switch effect plus a marker that opens the equipment window.
	private void RefreshWeaponAlarm(bool ready)
	{
		if (ready && _wpnAlarm == null && _homePoint != null)
		{
			// The holder ignores the mouse so only the marker button takes clicks.
			var holder = new Control { MouseFilter = Control.MouseFilterEnum.Ignore, Size = new Vector2(34f, 34f) };
			Control sign = _homePoint?.Get<Control>("other_user_switch_effect");
			if (sign != null)
			{
				var glow = (Control)sign.Duplicate(15);
				glow.Visible = true;
				glow.MouseFilter = Control.MouseFilterEnum.Ignore;
				Place(glow, -8, sign.Size);
				holder.AddChild(glow);
			}

			var marker = new TextureButton
			{
				TextureNormal = GD.Load<Texture2D>("res://assets/ui/image/icon_alarm_maxwxp.png"),
				IgnoreTextureSize = true,
				StretchMode = TextureButton.StretchModeEnum.Scale,
				Size = new Vector2(34f, 34f),
				TooltipText = Loc.T("Your weapon is ready to grow.\nVisit a Blacksmith to upgrade it."),
			};
			marker.Pressed += () => _equip.Visible = true;
			holder.AddChild(marker);
			_uiLayer.Root.AddChild(holder);
			_wpnAlarm = holder;
		}

		// Once built, the alarm is shown or hidden on every call and repositioned.
		if (_wpnAlarm == null) return;
		bool shown = _wpnAlarm.Visible;
		_wpnAlarm.Visible = ready;
		PlaceWeaponAlarm();
		// The pulse restarts only when visibility changed or no tween exists yet.
		if (ready == shown && _wpnPulse != null) return;
		// A sine fade between a quarter and full alpha.
		_wpnPulse?.Kill();
		_wpnPulse = null;
		// Child 0 is the glow only when the sign was found; with just the marker there is nothing
		// to pulse.
		if (ready && _wpnAlarm.GetChildCount() >= 2 && _wpnAlarm.GetChild(0) is Control icon)
		{
			// SetLoops without a count repeats forever; the two 0.7 s steps make one 1.4 s cycle.
			_wpnPulse = CreateTween().SetLoops();
			_wpnPulse.TweenProperty(icon, "modulate:a", 0.25f, 0.7).SetTrans(Tween.TransitionType.Sine);
			_wpnPulse.TweenProperty(icon, "modulate:a", 1.0f, 0.7).SetTrans(Tween.TransitionType.Sine);
		}
	}

	private void PlaceWeaponAlarm()
	{
		if (_wpnAlarm == null) return;
		Vector2 size = _wpnAlarm.GetParentAreaSize();
		// The Modern layout centres the alarm 14 px above the hotbar; the other layout puts it 60
		// px left of centre at 73% of the height.
		_wpnAlarm.Position = Modern
			? new Vector2(size.X / 2 - _wpnAlarm.Size.X / 2, size.Y - MhHotbarTop - _wpnAlarm.Size.Y - 14)
			: new Vector2(size.X / 2 - 60f, size.Y * 0.73f);
	}

	private void RefreshWeaponUpgrade()
	{
		for (int slot = 0; slot < 5; slot++)
		{
			UiSlot row = _wpnLvUp.Get<UiSlot>($"enablewpnlist_line_{slot + 1}");
			if (row == null) continue;
			// Rows beyond the weapon count are filled with null.
			bool filled = slot < World.Weapons.Length;
			FillWeaponLine(row, filled ? World.Weapons[slot] : null);
			if (row.Layers.TryGetValue("Select", out TextureRect select)) select.Visible = filled && slot == _smithSlot;
		}

		// The upgrade cost field follows the selected weapon.
		if (_smithSlot >= 0 && _smithSlot < World.Weapons.Length)
		{
			WeaponInfo w = World.Weapons[_smithSlot];
			// XpNext 0 marks the top level, shown as MAX with a cost of 0; a level 3 weapon at
			// 40/100 shows "Lv 4  (40/100)".
			_wpnLvUp.SetText("next_wlv", w.XpNext == 0 ? "MAX" : w.Ready ? $"Lv {w.Level + 1}" : $"Lv {w.Level + 1}  ({w.Xp}/{w.XpNext})");
			_wpnLvUp.SetText("zeny_parameter", w.XpNext == 0 ? "0" : $"{w.UpgradeCost}");
		}
	}

	private void SelectUpgradeWeapon(int i)
	{
		// An out-of-range row keeps the old selection but still refreshes.
		if (i < World.Weapons.Length) _smithSlot = i;
		RefreshWeaponUpgrade();
	}

	private List<(WeaponType Type, string Text)> SmithTypes()
	{
		// A change list: the selected weapon's own class is never offered.
		var current = _smithSlot >= 0 && _smithSlot < World.Weapons.Length ? World.Weapons[_smithSlot].Type : (WeaponType)(-1);
		return _smith?.Kinds.Where(k => k.Type != current).ToList() ?? [];
	}

	private void RefreshWeaponType()
	{
		FillSelectedWeapon(_wpnType);
		_wpnType.Get<UiList>("weapon_type_list")?.SetItems(SmithTypes().Select(k => k.Text).ToArray());
		// SetItems replaces the items, so the chosen type is selected again.
		if (_smithTypeIndex >= 0) _wpnType.Get<UiList>("weapon_type_list")?.Select(_smithTypeIndex);
		FillTitles(_wpnType, _smithTypeIndex >= 0 ? SmithTypes().ElementAtOrDefault(_smithTypeIndex).Type : (WeaponType)(-1));
	}

	private void RefreshWeaponName()
	{
		FillSelectedWeapon(_wpnName);
		// The weapon's current title is left out of the list.
		WeaponInfo w = _smithSlot >= 0 && _smithSlot < World.Weapons.Length ? World.Weapons[_smithSlot] : null;
		// Passing the current AddName leaves that title out; with no weapon, 0 is passed.
		FillTitles(_wpnName, w?.Type ?? (WeaponType)(-1), w?.AddName ?? 0);
	}

	private void FillTitles(UiFrame f, WeaponType type, int except = 0)
	{
		// Titles above the weapon's level are hidden; with no weapon, level 1 is used.
		int level = _smithSlot >= 0 && _smithSlot < World.Weapons.Length ? World.Weapons[_smithSlot].Level : 1;
		// Duplicate texts keep only the cheapest entry, so "Sharp" at 500 and 300 leaves the 300
		// one. Both frames share _smithList, so ShowSmithCost and PickedTitle use whichever frame
		// FillTitles filled last.
		_smithList = _smith?.Titles.Where(t => t.Type == type && t.Wlv <= level && t.Id != except).
			GroupBy(t => t.Text).Select(g => g.OrderBy(t => t.Cost).First()).ToArray() ?? [];
		f.Get<UiList>("weapon_addname_list")?.SetItems(_smithList.Select(t => $"###{t.Text}").ToArray());
		// A new list clears the shown fee until a title is picked.
		f.SetText("zeny_parameter", "0");
	}

	private void ShowSmithCost(UiFrame f, int i) => f.SetText("zeny_parameter", i >= 0 && i < _smithList.Length ? $"{_smithList[i].Cost}" : "0");

	private SmithTitle PickedTitle(UiFrame f)
	{
		UiList list = f.Get<UiList>("weapon_addname_list");
		return list != null && list.Current >= 0 && list.Current < _smithList.Length ? _smithList[list.Current] : null;
	}

	private void FillSelectedWeapon(UiFrame f)
	{
		WeaponInfo w = _smithSlot >= 0 && _smithSlot < World.Weapons.Length ? World.Weapons[_smithSlot] : null;
		// Every descendant named selected_wpn is filled, including nodes not owned by the scene.
		foreach (Node n in f.FindChildren("selected_wpn", recursive: true, owned: false))
			if (n is UiSlot row) FillWeaponLine(row, w);
	}
}
