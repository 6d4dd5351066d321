/*
 * Keeps the client's picture of the game world in step with the server and turns each server event
 * into scene changes, cached state and C# events for the UI. Attach subscribes OnEvent to the
 * connection. Each event first goes through OnFxEvent for visual and sound effects, then to
 * AnyEvent, then to a type switch. The switch updates the player's own fields (hp, inventory,
 * equipment, quests, skills) and the EntityView of other entities, keyed by id in _views. Because
 * effects run before the state update, OnFxEvent compares incoming skills and quests against the
 * values still cached. Hit effects can be held in _pendingDamageFx until the matching Damaged
 * event arrives.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RO2
{
	public partial class WorldView : Node
	{
		/// <summary>
		/// Set only by ClockChanged; ClockAt records Time.GetTicksMsec at that moment, so a reader
		/// can add the milliseconds elapsed since then to the server clock.
		/// </summary>
		public Net.ClockChanged Clock;
		public ulong ClockAt;
		/// <summary>
		/// PartyLoot and PartyExp are assigned together from each PartyChanged event, next to the
		/// Party member array.
		/// </summary>
		public int PartyLoot;
		public int PartyExp;
		/// <summary>
		/// Used as the loader for character models, gear and weapons, and its "data_dir" property
		/// is the path LoadFx passes to the effect library.
		/// </summary>
		public GodotObject Loader;
		public Node3D MapRoot;
		/// <summary>
		/// The own character is never placed in _views; handlers compare ids with OwnId and use
		/// this node instead, and skip visuals while it is null.
		/// </summary>
		public Node3D OwnCharacterNode;
		/// <summary>
		/// Replaced by each Welcome; stays 1000 until the first one arrives.
		/// </summary>
		public float MaxDive { get; private set; } = 1000f;
		/// <summary>
		/// Appended on each SceneReached in arrival order; nothing in this class removes entries.
		/// </summary>
		public readonly Queue<string> PendingScenes = new Queue<string>();
		/// <summary>
		/// Replaced as a whole, not merged, on every WearChanged.
		/// </summary>
		public Dictionary<int, int> Wear { get; private set; } = new Dictionary<int, int>();
		/// <summary>
		/// Friends, Blocked and Party are each replaced as a whole by their change event; Blocked
		/// also filters incoming chat by name.
		/// </summary>
		public Net.FriendInfo[] Friends = System.Array.Empty<Net.FriendInfo>();
		public Net.BlockedInfo[] Blocked = System.Array.Empty<Net.BlockedInfo>();
		public Net.PartyMemberInfo[] Party = System.Array.Empty<Net.PartyMemberInfo>();
		/// <summary>
		/// Keyed and ordered by quest id; QuestChanged overwrites an entry and nothing here removes
		/// one.
		/// </summary>
		public readonly SortedDictionary<int, Net.QuestInfo> Quests = new SortedDictionary<int, Net.QuestInfo>();
		/// <summary>
		/// Notices that arrive while no handler of their kind is subscribed wait here, up to 20;
		/// later ones are dropped until TakeEarlyNotices empties the list.
		/// </summary>
		readonly List<Net.Notice> _earlyNotices = new List<Net.Notice>();
		public int UnreadMail { get; private set; }
		/// <summary>
		/// Keyed by slot; an EquipChanged with item id 0 removes the slot. The tuple's ViewId is
		/// filled from the event's Icon.
		/// </summary>
		public readonly Dictionary<Net.EquipSlot, (int id, string name, int ViewId)> Equipment = new Dictionary<Net.EquipSlot, (int id, string name, int ViewId)>();
		public Net.SkillInfo[] Skills { get; private set; } = System.Array.Empty<Net.SkillInfo>();
		public HashSet<int> MapPieces { get; } = new HashSet<int>();
		public Net.PortalMark[] Portals { get; private set; } = System.Array.Empty<Net.PortalMark>();
		public Net.WeaponInfo[] Weapons { get; private set; } = System.Array.Empty<Net.WeaponInfo>();
		/// <summary>
		/// -1 means no active weapon; ActiveWeapon returns null for -1 or any index outside
		/// Weapons.
		/// </summary>
		public int ActiveWeaponSlot { get; private set; } = -1;
		public int WeaponSet { get; private set; }
		/// <summary>
		/// Always two entries. When a WeaponsChanged has no two-element Sets, it becomes the active
		/// slot followed by -1.
		/// </summary>
		public int[] WeaponSets { get; private set; } = new[] { -1, -1 };
		/// <summary>
		/// Weapon set 0 maps to Shield; any other set maps to Shield2.
		/// </summary>
		public Net.EquipSlot ShieldSlot => WeaponSet == 0 ? Net.EquipSlot.Shield : Net.EquipSlot.Shield2;
		public int OwnStance { get; private set; }
		/// <summary>
		/// Holds only items with a positive count. ItemInfo keeps name, icon and details separately
		/// and is never pruned, so details remain after the count reaches zero.
		/// </summary>
		public readonly Dictionary<int, (string Name, int Icon, int Count)> Inventory = new Dictionary<int, (string Name, int Icon, int Count)>();
		public readonly Dictionary<int, (string Name, int Icon, Net.ItemDetails Details)> ItemInfo = new Dictionary<int, (string Name, int Icon, Net.ItemDetails Details)>();
		public Net.WeaponInfo ActiveWeapon =>
			ActiveWeaponSlot >= 0 && ActiveWeaponSlot < Weapons.Length ? Weapons[ActiveWeaponSlot] : null;
		public event System.Action WeaponsUpdated;
		public event System.Action EquipmentUpdated;
		/// <summary>
		/// Drop views keyed by DropId. _openBoxes only has entries for drops that flew out of an
		/// opened box.
		/// </summary>
		readonly Dictionary<int, DropView> _drops = new Dictionary<int, DropView>();
		readonly Dictionary<int, BoxOpen> _openBoxes = new Dictionary<int, BoxOpen>();
		public IEnumerable<DropView> Drops => _drops.Values;
		public int OwnId { get; private set; }
		public Net.Look OwnLook { get; private set; }
		/// <summary>
		/// If the user command-line args contain "--hair=N" with an integer N, returns a copy of
		/// the look with Hair set to N; Substring(7) skips the seven characters of "--hair=". For
		/// example "--hair=3" gives Hair 3. A null look, a missing argument or a non-integer value
		/// returns the look unchanged.
		/// </summary>
		static Net.Look TestHair(Net.Look look)
		{
			if (look != null)
			{
				string a = System.Array.Find(OS.GetCmdlineUserArgs(), a => a.StartsWith("--hair="));
				if (a != null && int.TryParse(a.Substring(7), out int h))
					return look with { Hair = h };
			}
			return look;
		}
		public string OwnName { get; private set; } = "";
		public int OwnHp { get; private set; }
		/// <summary>
		/// Starts at 1 rather than 0 until the first Welcome or hp event replaces it.
		/// </summary>
		public int OwnMaxHp { get; private set; } = 1;
		public event System.Action<int> OwnAttacked;
		public event System.Action<int, int, int> OwnDamaged;
		public event System.Action<float> OwnDied;
		public event System.Action<int, int> OwnHpChanged;
		public event System.Action<Vector3, float> OwnRespawned;
		public event System.Action<Vector3, float> Corrected;
		public event System.Action<int> OwnSat;
		public event System.Action<Net.StatusChanged> StatusShown;
		public event System.Action<string, string> NpcSaid;
		public event System.Action<int, Net.NpcOption[]> NpcOptionsReceived;
		public event System.Action<int, int, int[], string> NpcDialogReceived;
		public event System.Action<Net.KafraOpened> KafraOpenedReceived;
		public event System.Action<Net.WarpOpened> WarpOpenedReceived;
		public event System.Action<Net.SupplyOpened> SupplyOpenedReceived;
		public event System.Action<Net.ServerEvent> AnyEvent;
		public event System.Action<Net.MailBoxOpened> MailBoxReceived;
		public event System.Action<int> UnreadMailChanged;
		public event System.Action<Net.DeathChoice> DeathChoiceReceived;
		public event System.Action<Net.TradeSlotInfo[]> StorageUpdated;
		public event System.Action<Net.ShopOpened> ShopOpenedReceived;
		public event System.Action<Net.RepairOpened> RepairOpenedReceived;
		public event System.Action<Net.SmithTitles> SmithTitlesReceived;
		public event System.Action WearUpdated;
		public event System.Action<Net.ShopItem[]> ShopBuyBackReceived;
		public event System.Action<Net.TradeInvite> TradeInvited;
		public event System.Action<Net.PartyInvited> PartyInvitedYou;
		public event System.Action PartyUpdated;
		public event System.Action CommunityUpdated;
		public event System.Action<Net.TradeState> TradeUpdated;
		public event System.Action<Net.TradeClosed> TradeEnded;
		public event System.Action<Net.QuestInfo> QuestUpdated;
		public event System.Action<Net.QuestInfo> QuestCompleted;
		public event System.Action<Net.BoardOpened> BoardOpenedYou;
		public event System.Action<Net.PromiseOffer> PromiseOffered;
		/// <summary>
		/// Kinds carried by Casting events. Only CastPromise drives the caster's Casting flag and
		/// the cast-bar effect; CastInvestigate calls Investigating.
		/// </summary>
		public const int CastPromise = 1;
		public const int CastInvestigate = 2;
		public event System.Action<float, int> OwnCasting;
		public event System.Action<Net.BuffInfo[]> OwnBuffs;
		public event System.Action<float, float> OwnStamina;
		public event System.Action<Net.PvpZoneChanged> OwnPvpZone;
		public Net.PvpZoneChanged PvpZone { get; private set; }
		public event System.Action<Net.PvpRankingInfo> PvpRankingReceived;
		public event System.Action<Net.PvpKillFeed> PvpKillReceived;
		public event System.Action<string, int, int> OwnObtained;
		public event System.Action InventoryUpdated;
		public event System.Action<string> NoticeReceived;
		public event System.Action<string> AnnounceReceived;
		/// <summary>
		/// Returns the buffered notices in arrival order and empties the buffer, so each early
		/// notice is handed out once.
		/// </summary>
		public Net.Notice[] TakeEarlyNotices()
		{
			var a = _earlyNotices.ToArray();
			_earlyNotices.Clear();
			return a;
		}
		public event System.Action<Net.Damaged> DamageShown;
		public event System.Action<int, string, string, int> ChatReceived;
		public event System.Action<string, string, string> WhisperReceived;
		public event System.Action<int> OwnUsedItem;
		public event System.Action<Net.StatsChanged> OwnStatsChanged;
		public Net.StatsChanged OwnStats { get; private set; }
		public Net.StatsChanged PrevOwnStats { get; private set; }
		public event System.Action<Net.PetInfo> OwnPetChanged;
		public Net.PetInfo OwnPet { get; private set; }
		public event System.Action SkillsUpdated;
		public event System.Action<int, float> OwnSkillUsed;
		public event System.Action<Net.SkillUsed> OwnSkillAnim;
		public event System.Action<string> OwnEmoted;
		public event System.Action<float, float> OwnOxygen;
		Net.IServerConnection _server;

		public override void _ExitTree()
		{
			// Unsubscribes so the connection no longer calls OnEvent on a node that has left the
			// tree.
			if (_server != null) _server.EventReceived -= OnEvent;
			// Collected RefCounted packets hold native StringName/child-node refs;
			// reclaiming them on exit avoids engine-exit degradation.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
		}

		public void Attach(Node server)
		{
			// The cast throws if the node does not implement Net.IServerConnection. From here on,
			// every event the connection raises goes through OnEvent.
			_server = (Net.IServerConnection)server;
			_server.EventReceived += OnEvent;
		}

		public IEnumerable<EntityView> Views => _views.Values;

		/// <summary>
		/// Returns null for unknown ids, and also for OwnId, because the own character is never
		/// spawned into _views.
		/// </summary>
		public EntityView ViewById(int id) => _views.GetValueOrDefault(id);

		/// <summary>
		/// Maps a scene node back to its view through the "entity_id" meta that Spawn sets. A null
		/// or freed node gives null, and a node without the meta is looked up as id 0.
		/// </summary>
		public EntityView ViewOf(Node character)
			=> character != null && GodotObject.IsInstanceValid(character)
				&& _views.TryGetValue(character.GetMeta("entity_id", 0).AsInt32(), out var view) ? view : null;

		void OnEvent(Net.ServerEvent e)
		{
			// Effects must run before the switch below: OnFxEvent's SkillsChanged and QuestChanged
			// cases compare the event with Skills and Quests as they were before this event
			// replaces them.
			OnFxEvent(e);
			AnyEvent?.Invoke(e);
			if (e is Net.Damaged dmg) DamageShown?.Invoke(dmg);
			switch (e)
			{
				case Net.Welcome m:
					// Frees every entity node, mark effect and drop view from the previous map
					// before the new own id is stored.
					ClearEntities();
					OwnId = m.Id;
					OwnName = m.Name;
					MaxDive = m.MaxDive;
					// A Welcome without a Look keeps the previous OwnLook and the character's
					// current yaw; the character is still moved to the new position.
					OwnLook = TestHair(m.Look) ?? OwnLook;
					Portals = m.Portals ?? System.Array.Empty<Net.PortalMark>();
					if (OwnCharacterNode != null)
					{
						var o = new CharacterRef(OwnCharacterNode);
						o.Place(m.Pos, m.Look != null ? m.Yaw : o.Yaw);
						if (m.Look != null) o.ApplyLook(Loader, OwnLook);
					}
					OwnHp = m.Hp; OwnMaxHp = m.MaxHp;
					OwnHpChanged?.Invoke(m.Hp, m.MaxHp);
					break;
				case Net.Spawned s:
					// Spawned events for the own id are ignored, since the own character is
					// OwnCharacterNode, not an EntityView.
					if (s.Id != OwnId) Spawn(s);
					break;
				case Net.Despawned d:
					// Only a known id does cleanup: love hearts under the positive id, the model
					// effect Spawn stored under the negated id, the NPC mark, and OwnPet if this
					// was the player's pet.
					if (_views.Remove(d.Id, out EntityView removed))
					{
						LoveHearts(d.Id, false);
						if (_hearts.Remove(-d.Id, out var heart) && GodotObject.IsInstanceValid(heart)) heart.QueueFree();
						HideMark(d.Id);
						if (removed.Kind == Net.EntityKind.Pet && removed.OwnerId == OwnId) OwnPet = null;
						removed.Character.Node.QueueFree();
					}
					break;
				case Net.Moved m:
					if (_views.TryGetValue(m.Id, out EntityView mover)) mover.OnMoved(m);
					break;
				case Net.Corrected c:
					Corrected?.Invoke(c.Pos, c.Yaw);
					break;
				case Net.Attacked a:
					// An own attack raises OwnAttacked and leaves the switch; there is no own view
					// to animate.
					if (a.Id == OwnId) { OwnAttacked?.Invoke(a.Target); break; }
					if (_views.TryGetValue(a.Id, out var av)) av.OnAttacked(a.Combo, a.Whiff);
					break;
				case Net.Damaged d:
					if (d.Target == OwnId)
					{
						OwnHp = d.Hp; OwnMaxHp = d.MaxHp;
						// Font size 64 is used for crits and 52 for normal hits. A miss or a block
						// shows a sign instead of a number.
						if (OwnCharacterNode != null && GameSettings.Current.ShowDamage)
						{
							var o = new CharacterRef(OwnCharacterNode);
							if (d.Miss) o.FloatingSign(EntityView.MissSign, Loc.T("Miss"), EntityView.MissBlue, 1f);
							else if (d.Block) o.FloatingSign(EntityView.BlockSign, $"{Loc.T("Block")} -{d.Amount}", EntityView.BlockBlue, 1f);
							else o.FloatingText(d.Crit ? $"-{d.Amount}!" : $"-{d.Amount}",
								new Color(1f, 0.3f, 0.25f), d.Crit ? 64 : 52);
						}
						// Misses skip OwnDamaged, but OwnHpChanged still fires with the server's
						// hp and max hp.
						if (!d.Miss) OwnDamaged?.Invoke(d.Amount, d.Hp, d.MaxHp);
						OwnHpChanged?.Invoke(d.Hp, d.MaxHp);
					}
					else if (_views.TryGetValue(d.Target, out var dv)) dv.OnDamaged(d);
					break;
				case Net.Died d:
					if (d.Id == OwnId) OwnDied?.Invoke(d.RespawnIn);
					else if (_views.TryGetValue(d.Id, out var deadView)) deadView.OnDied();
					break;
				case Net.Respawned r:
					if (r.Id == OwnId)
					{
						OwnHp = r.Hp; OwnMaxHp = r.MaxHp;
						OwnRespawned?.Invoke(r.Pos, r.Yaw);
						OwnHpChanged?.Invoke(r.Hp, r.MaxHp);
					}
					else if (_views.TryGetValue(r.Id, out var respawned)) respawned.OnRespawned(r);
					break;
				case Net.HpChanged h:
					if (h.Id == OwnId) { OwnHp = h.Hp; OwnMaxHp = h.MaxHp; OwnHpChanged?.Invoke(h.Hp, h.MaxHp); }
					else if (_views.TryGetValue(h.Id, out var hpView)) hpView.OnHpChanged(h);
					break;
				case Net.ItemDropped d:
				{
					// The last argument marks the drop as belonging to the player when its OwnerId
					// equals OwnId.
					var view = DropView.Create(d, MapRoot, d.OwnerId == OwnId);
					_drops[d.DropId] = view;
					// When the drop names a known source entity, a box opens at that entity toward
					// the own character. The drop then flies from the box mouth for
					// BoxOpen.OpenSeconds, and the box is remembered so DropRemoved can close it.
					if (d.From != 0 && _views.TryGetValue(d.From, out EntityView killed) && OwnCharacterNode != null)
					{
						var box = BoxOpen.Open(killed.Character.Node, OwnCharacterNode.GlobalPosition);
						if (box != null) { _openBoxes[d.DropId] = box; view.FlyFrom(box.Mouth(), BoxOpen.OpenSeconds); }
					}
					break;
				}
				case Net.DropRemoved d:
					// A DropRemoved for an unknown drop id is ignored.
					if (!_drops.Remove(d.DropId, out var dropView)) break;
					dropView.QueueFree();
					if (_openBoxes.Remove(d.DropId, out var box2) && GodotObject.IsInstanceValid(box2)) box2.Close();
					// Only other known pickers play PickedUp; the player's own pickups skip it.
					if (d.PickedBy != OwnId && _views.TryGetValue(d.PickedBy, out EntityView picker)) picker.PickedUp();
					break;
				// Example: Count 0 removes the item from Inventory; Delta 3 without Silent also
				// raises OwnObtained(name, 3, icon). Details, when present, are cached whatever
				// the count.
				case Net.InventoryChanged i:
					if (i.Details != null)
						ItemInfo[i.ItemId] = (i.Name, i.Icon, i.Details);
					if (i.Count > 0) Inventory[i.ItemId] = (i.Name, i.Icon, i.Count);
					else Inventory.Remove(i.ItemId);
					if (i.Delta > 0 && !i.Silent) OwnObtained?.Invoke(i.Name, i.Delta, i.Icon);
					InventoryUpdated?.Invoke();
					break;
				case Net.Healed h:
					if (h.Target == OwnId)
					{
						OwnHp = h.Hp; OwnMaxHp = h.MaxHp;
						if (OwnCharacterNode != null)
							new CharacterRef(OwnCharacterNode).FloatingText($"+{h.Amount}", new Color(0.4f, 1f, 0.45f), 52);
						OwnHpChanged?.Invoke(h.Hp, h.MaxHp);
					}
					else if (_views.TryGetValue(h.Target, out var hv))
					{
						// Heals on other entities are passed through the same HpChanged path, and
						// their floating text uses the smaller size 40.
						hv.OnHpChanged(new Net.HpChanged(h.Target, h.Hp, h.MaxHp));
						hv.Character.FloatingText($"+{h.Amount}", new Color(0.4f, 1f, 0.45f), 40);
					}
					break;
				case Net.ItemUsed iu:
					if (iu.Id == OwnId) OwnUsedItem?.Invoke(iu.ItemId);
					break;
				case Net.MapsChanged mp:
					MapPieces.Clear();
					MapPieces.UnionWith(mp.Pieces);
					break;
				case Net.SkillsChanged sc:
					Skills = sc.Skills;
					SkillsUpdated?.Invoke();
					break;
				case Net.SkillUsed u:
					if (u.Id == OwnId) { OwnSkillUsed?.Invoke(u.Skill, u.Cooldown); OwnSkillAnim?.Invoke(u); }
					else if (_views.TryGetValue(u.Id, out var user)) user.OnSkill(u);
					break;
				case Net.Emoted em:
					if (em.Id == OwnId)
					{
						// Emote animations are looked up in the player's own Skills list for every
						// emoter. Another entity's emote plays only if that skill id is in the
						// list with a non-empty Anim.
						var mine = Array.Find(Skills, s => s.Skill == em.Skill);
						if (mine != null && mine.Anim != "") OwnEmoted?.Invoke(mine.Anim);
					}
					else if (_views.TryGetValue(em.Id, out var emoter))
					{
						var si = Array.Find(Skills, s => s.Skill == em.Skill);
						if (si != null && si.Anim != "") emoter.PlayEmote(si.Anim);
					}
					break;
				case Net.OxygenChanged o:
					OwnOxygen?.Invoke(o.Left, o.Max);
					break;
				case Net.Jumped j:
					if (_views.TryGetValue(j.Id, out var jumper)) jumper.OnJumped();
					break;
				case Net.WeaponsChanged w:
					Weapons = w.Weapons; ActiveWeaponSlot = w.Active; WeaponSet = w.Set;
					// Example: Sets is null and Active is 2, so WeaponSets becomes {2, -1}.
					WeaponSets = w.Sets is { Length: 2 } ? w.Sets : new[] { w.Active, -1 };
					WeaponsUpdated?.Invoke();
					break;
				case Net.ChatReceived c:
				{
					// The blocked-name check is case-insensitive and comes before the whisper
					// branch, so whispers from blocked names are dropped as well.
					if (Blocked.Any(b => string.Equals(b.Name, c.Name, StringComparison.OrdinalIgnoreCase)))
						break;
					// Mode 4 goes to WhisperReceived with the sender and recipient and never
					// reaches ChatReceived.
					if (c.Mode == 4)
					{
						WhisperReceived?.Invoke(c.Name, c.To, c.Text);
						break;
					}
					// Only lines from entities known to be NPCs have their text and name localized
					// through Loc.T; they show as bubbles when BubbleNpcs is on.
					bool npc = _views.TryGetValue(c.Id, out var v) && v.Kind == Net.EntityKind.Npc;
					string text = npc ? Loc.T(c.Text) : c.Text;
					string name = npc ? Loc.T(c.Name) : c.Name;
					if (npc && GameSettings.Current.BubbleNpcs) v.Say(text);
					ChatReceived?.Invoke(c.Id, name, text, c.Mode);
					break;
				}
				case Net.NpcOptions o:
					NpcOptionsReceived?.Invoke(o.Npc, o.Options);
					break;
				case Net.NpcDialog d:
					// A dialog from an NPC that is not in _views is dropped, and no event fires.
					if (!_views.TryGetValue(d.Npc, out var npc2)) break;
					npc2.OnSaid();
					NpcDialogReceived?.Invoke(d.Npc, d.Dialog, d.Menu, d.Text);
					break;
				case Net.WearChanged w:
					Wear = w.Wear;
					WearUpdated?.Invoke();
					break;
				case Net.RepairOpened r:
					RepairOpenedReceived?.Invoke(r);
					break;
				case Net.SceneReached sc:
					PendingScenes.Enqueue(sc.Name);
					break;
				case Net.SmithTitles st:
					SmithTitlesReceived?.Invoke(st);
					break;
				case Net.ShopOpened t:
					ShopOpenedReceived?.Invoke(t);
					break;
				case Net.ShopBuyBack bb:
					ShopBuyBackReceived?.Invoke(bb.Items);
					break;
				case Net.PartyInvited pi:
					PartyInvitedYou?.Invoke(pi);
					break;
				case Net.FriendsChanged f:
					Friends = f.Friends;
					CommunityUpdated?.Invoke();
					break;
				case Net.BlocksChanged bl:
					Blocked = bl.Blocked;
					CommunityUpdated?.Invoke();
					break;
				case Net.PartyChanged p:
					Party = p.Members;
					(PartyLoot, PartyExp) = (p.Loot, p.Exp);
					PartyUpdated?.Invoke();
					break;
				case Net.TradeInvite ti:
					TradeInvited?.Invoke(ti);
					break;
				case Net.TradeState ts:
					TradeUpdated?.Invoke(ts);
					break;
				case Net.TradeClosed tc:
					TradeEnded?.Invoke(tc);
					break;
				case Net.SupplyOpened us:
					SupplyOpenedReceived?.Invoke(us);
					break;
				case Net.WarpOpened wo:
					WarpOpenedReceived?.Invoke(wo);
					break;
				case Net.KafraOpened ko:
					KafraOpenedReceived?.Invoke(ko);
					break;
				case Net.StorageChanged sg:
					StorageUpdated?.Invoke(sg.Items);
					break;
				case Net.QuestChanged qc:
					// True only when an earlier entry existed and was not Done. A quest first seen
					// already Done raises QuestUpdated but not QuestCompleted.
					bool newlyCompleted = qc.Quest.State == Net.QuestState.Done
						&& Quests.TryGetValue(qc.Quest.Id, out var prior) && prior.State != Net.QuestState.Done;
					Quests[qc.Quest.Id] = qc.Quest;
					QuestUpdated?.Invoke(qc.Quest);
					if (newlyCompleted) QuestCompleted?.Invoke(qc.Quest);
					break;
				case Net.PromiseOffer ph:
					PromiseOffered?.Invoke(ph);
					break;
				case Net.BuffsChanged bs:
					OwnBuffs?.Invoke(bs.Buffs);
					break;
				case Net.Casting wc:
					if (wc.Id == OwnId) OwnCasting?.Invoke(wc.Seconds, wc.Kind);
					else if (_views.TryGetValue(wc.Id, out var caster))
					{
						// Seconds 0 or any other kind clears the flag; only a positive Promise
						// cast sets it.
						caster.Casting = wc.Seconds > 0 && wc.Kind == CastPromise;
						if (wc.Kind == CastInvestigate) caster.Investigating(wc.Seconds);
					}
					break;
				case Net.ExpGained xg:
					if (OwnCharacterNode != null)
						new CharacterRef(OwnCharacterNode).FloatingExp(xg.Cxp, xg.Jxp);
					break;
				case Net.BoardOpened bo:
					BoardOpenedYou?.Invoke(bo);
					break;
				case Net.GearChanged gc:
					if (_views.TryGetValue(gc.Id, out var gearee))
					{
						// Icon 0 removes the slot. The whole gear map is then applied again, using
						// whether the held weapon counts as two-handed.
						if (gc.Icon == 0) gearee.Gear.Remove(gc.Slot);
						else gearee.Gear[gc.Slot] = gc.Icon;
						GearView.Apply(gearee.Character, Loader, gearee.Gear, GearView.TwoHanded(gearee.Held));
					}
					break;
				case Net.WeaponShown we:
					if (_views.TryGetValue(we.Id, out var weapon)) weapon.SetWeapon(Loader, we.Type, we.Mesh);
					break;
				case Net.StanceChanged sc:
					if (sc.Id == OwnId) OwnStance = sc.Skill;
					else if (_views.TryGetValue(sc.Id, out var stancer)) stancer.SetStance(sc.Skill);
					break;
				case Net.CombatModeChanged cm:
					if (_views.TryGetValue(cm.Id, out var cmv)) cmv.SetCombatMode(cm.On);
					break;
				case Net.StatusChanged sc:
					if (!_views.TryGetValue(sc.Id, out var sv)) break;
					sv.SetStatus(sc.Kind, sc.Secs);
					StatusShown?.Invoke(sc);
					break;
				case Net.SatDown s:
					if (s.Id == OwnId)
					{
						OwnSat?.Invoke(s.Kind);
						// Sit kind 4 shows love hearts; any other kind, including standing,
						// removes them.
						LoveHearts(s.Id, s.Kind == 4);
					}
					else if (_views.TryGetValue(s.Id, out var sitter))
					{
						sitter.SetSitting(s.Kind);
						LoveHearts(s.Id, s.Kind == 4);
					}
					break;
				case Net.NpcMarksChanged m:
					OnNpcMarks(m);
					break;
				case Net.ClockChanged c:
					Clock = c;
					ClockAt = Time.GetTicksMsec();
					break;
				case Net.EquipChanged eq:
					if (eq.ItemId == 0) Equipment.Remove(eq.Slot);
					else Equipment[eq.Slot] = (eq.ItemId, eq.Name, eq.Icon);
					EquipmentUpdated?.Invoke();
					break;
				case Net.StatsChanged s:
					// PrevOwnStats is null until the second StatsChanged arrives.
					PrevOwnStats = OwnStats;
					OwnStats = s;
					OwnStatsChanged?.Invoke(s);
					break;
				case Net.StaminaChanged s:
					OwnStamina?.Invoke(s.Value, s.Max);
					break;
				case Net.PvpZoneChanged z:
					// PvpZone keeps only an event whose Inside is true, but OwnPvpZone fires for
					// both entering and leaving.
					PvpZone = z.Inside ? z : null;
					OwnPvpZone?.Invoke(z);
					break;
				case Net.PvpRankingInfo ri:
					PvpRankingReceived?.Invoke(ri);
					break;
				case Net.PvpKillFeed kf:
					PvpKillReceived?.Invoke(kf);
					break;
				case Net.PvpTitleChanged t:
					if (_views.TryGetValue(t.Id, out var titled)) titled.SetPvpRank(t.Rank);
					break;
				case Net.MailBoxOpened m:
					MailBoxReceived?.Invoke(m);
					break;
				case Net.DeathChoice d:
					DeathChoiceReceived?.Invoke(d);
					break;
				case Net.MailNew m:
					UnreadMail = m.Unread;
					UnreadMailChanged?.Invoke(m.Unread);
					break;
				case Net.PetInfo p:
					// A pet with Level 0 clears OwnPet; the event still fires with that info.
					OwnPet = p.Level > 0 ? p : null;
					OwnPetChanged?.Invoke(p);
					break;
				case Net.Notice n:
					// Buffering depends only on the handler for this notice's own kind: an
					// announce is buffered when AnnounceReceived has no subscriber, even if
					// NoticeReceived has one.
					if ((n.Announce ? AnnounceReceived : NoticeReceived) == null)
					{
						if (_earlyNotices.Count < 20) _earlyNotices.Add(n);
					}
					else if (n.Announce) AnnounceReceived?.Invoke(n.Text);
					else NoticeReceived?.Invoke(n.Text);
					break;
				case Net.Said s:
					// Only lines addressed to the player from a known entity are shown; the name
					// comes from the "display_name" meta set in Spawn.
					if (s.To == OwnId && _views.TryGetValue(s.Id, out var speaker))
					{
						speaker.OnSaid();
						NpcSaid?.Invoke(speaker.Character.Node.GetMeta("display_name", "").AsString(), s.Text);
					}
					break;
			}
		}

		void ClearEntities()
		{
			foreach ((int id, EntityView v) in _views)
			{
				HideMark(id);
				if (GodotObject.IsInstanceValid(v.Character.Node)) v.Character.Node.QueueFree();
			}
			_views.Clear();
			foreach (var d in _drops.Values)
				if (GodotObject.IsInstanceValid(d)) d.QueueFree();
			_drops.Clear();
		}

		/// <summary>
		/// A second Spawned for an existing id replaces the old view and frees its node. Model
		/// "NM_M" goes through CreatePlayer; any other model goes through Create with that name.
		/// </summary>
		void Spawn(Net.Spawned s)
		{
			if (_views.Remove(s.Id, out var old) && GodotObject.IsInstanceValid(old.Character.Node))
				old.Character.Node.QueueFree();
			var c = s.Model == "NM_M" ? CharacterRef.CreatePlayer(Loader) : CharacterRef.Create(Loader, s.Model);
			if (s.Look != null) c.ApplyLook(Loader, s.Look);
			Node3D node = c.Node;
			// The node is named after the last dot segment of the model plus the id. For example
			// "Rag2Npcs.Tree_Xmas" with id 7 gives "Tree_Xmas_7", and BattleSound later cuts at
			// the last '_' to get back "Tree_Xmas".
			node.Name = $"{s.Model.Split('.')[^1]}_{s.Id}";
			node.SetMeta("entity_id", s.Id);
			node.SetMeta("display_name", s.Name);
			// Scenery models and models in Decorations stay out of the "pickable" group.
			if (!EntityView.IsScenery(s.Kind, s.Model) && !Decorations.Contains(s.Model))
				node.AddToGroup("pickable");
			MapRoot.AddChild(node);
			EntityView v = new EntityView();
			// The view is a child of the character node, so freeing the node in Despawn or
			// ClearEntities also frees the view.
			node.AddChild(v);
			v.Setup(c, s);
			if (s.Gear != null)
				foreach ((Net.EquipSlot slot, int icon) in s.Gear) v.Gear[slot] = icon;
			// Players show a held weapon only if they arrive with some gear or a non-empty held
			// mesh.
			if (s.Kind == Net.EntityKind.Player && ((s.Gear is { Count: > 0 }) || s.HeldMesh != ""))
				v.SetWeapon(Loader, s.HeldType, s.HeldMesh);
			v.SetStance(s.Stance);
			v.SetCombatMode(s.Combat);
			v.SetSitting(s.Sitting, true);
			_views[s.Id] = v;
			// Marks can arrive before the entity spawns; ShowMark attaches any mark already
			// recorded for this id.
			ShowMark(s.Id);
			// The model effect is stored in _hearts under the negated id, so it cannot clash with
			// love hearts stored under the positive id. Despawned removes it from there.
			if (ModelFx.TryGetValue(s.Model, out var fxClass) && LoadFx() && Fx.FxLibrary.HasClass(fxClass))
			{
				var fx = Fx.FxEffect.Create(fxClass, MapRoot, s.Pos, s.Yaw / Fx.Fx.RotUnit);
				fx.PlacedOnMap = true;
				_hearts[-s.Id] = fx;
			}
		}

		/// <summary>
		/// Models that get a map-placed effect class when spawned.
		/// </summary>
		static readonly Dictionary<string, string> ModelFx = new Dictionary<string, string>
		{
			["Rag2Npcs.Tree_Xmas"] = "EffectC.E_XmasT",
		};

		/// <summary>
		/// Models kept out of the "pickable" group.
		/// </summary>
		static readonly HashSet<string> Decorations = new HashSet<string>
		{
			"Rag2Npcs.Tree_Xmas",
		};

		/// <summary>
		/// Maps a mark kind, the value stored in _marks, to the effect id ShowMark spawns; kinds
		/// not listed show nothing.
		/// </summary>
		static readonly Dictionary<int, string> MarkEffects = new Dictionary<int, string>
		{
			[1] = "12033",
			[2] = "12034",
		};

		void OnFxEvent(Net.ServerEvent e)
		{
			switch (e)
			{
				// Skill effects are looked up by skill and level; LevelOf gives level 1 for anyone
				// but the player.
				case Net.SkillUsed su when LoadFx() && Fx.FxLibrary.Skill(su.Skill, LevelOf(su)) is { } fx:
					SkillFx(su, fx);
					break;
				case Net.Attacked a when LoadFx() && Fx.FxLibrary.Basic((int)WeaponOf(a.Id)) is { } basic:
					// The hit effect waits for the weapon's release: 0.5 s for bows, otherwise
					// 0.25 s.
					After(WeaponOf(a.Id) == Net.WeaponType.Bow ? BowReleaseDelay : HitFrameDelay,
						() => HitFx(a.Id, a.Target, basic));
					break;
				case Net.Damaged d when !d.Miss:
					// Uses the effect HitFx stored for this target, once, and only if it is less
					// than 3 s old. A crit uses the Critical list when it is non-empty, otherwise
					// Damage.
					if (_pendingDamageFx.Remove(d.Target, out var held) && Now < held.At)
						DamageFx(d.Crit && held.Fx.Critical.Length > 0 ? held.Fx.Critical : held.Fx.Damage,
							d.Target, held.Attacker);
					break;
				case Net.Casting c:
					// Every Casting event for an entity ends its current cast-bar effect; a new
					// one appears only for a Promise cast with positive seconds.
					if (_castFx.Remove(c.Id, out var old) && GodotObject.IsInstanceValid(old)) old.Kill();
					if (c.Seconds > 0 && c.Kind == CastPromise && LoadFx() && Body(c.Id) is { } casterBody
						&& Fx.FxEffect.Spawn(FxBackHome, MapRoot, casterBody) is { } bar)
						_castFx[c.Id] = bar;
					break;
				case Net.Died d when d.Id != OwnId && _views.TryGetValue(d.Id, out EntityView dead)
					&& dead.Kind == Net.EntityKind.Mob && LoadFx()
					&& Body(d.Id) is { } dyingBody
					&& Fx.FxEffect.Spawn(FxMobDead, MapRoot, dyingBody) is { } death:
					After(4f, () => { if (GodotObject.IsInstanceValid(death)) death.Kill(); });
					break;
				case Net.LeveledUp u when LoadFx():
					if (u.Id == OwnId)
					{
						if (Body(u.Id) is { } myBody)
						{
							// Kind 2 selects FxJLevelUp and any other kind FxCLevelUp. Only the
							// player's own level-up also plays SoundLevelUp.
							Fx.FxEffect.Spawn(u.Kind == 2 ? FxJLevelUp : FxCLevelUp, MapRoot, myBody, true);
							UI.RoUi.PlaySound(MapRoot, SoundLevelUp, LevelUpVolume);
						}
					}
					else SpawnOn(u.Kind == 2 ? FxJLevelUp : FxCLevelUp, u.Id);
					break;
				case Net.Healed h when h.Target == OwnId && h.Amount > 0 && LoadFx():
					SpawnOn(FxHpRecovery, OwnId);
					break;
				// With an empty Skills list every incoming skill would count as learned, so the
				// first skills list shows no effect.
				case Net.SkillsChanged sc when Skills.Length > 0 && LoadFx() && Learned(sc.Skills):
					SpawnOn(FxLearnSkill, OwnId);
					break;
				case Net.QuestChanged qc when LoadFx():
					// Quests still holds the previous state here. A new quest or one that just
					// became Ready gets the step effect, and reaching Done from any other state,
					// or from none, gets the complete effect.
					Quests.TryGetValue(qc.Quest.Id, out Net.QuestInfo before);
					if (qc.Quest.State == Net.QuestState.Done)
					{
						if (before?.State != Net.QuestState.Done) SpawnOn(FxQuestComplete, OwnId);
					}
					else if (before == null || qc.Quest.State == Net.QuestState.Ready && before.State != Net.QuestState.Ready)
						SpawnOn(FxQuestStep, OwnId);
					break;
			}
		}

		/// <summary>
		/// True if any skill in the new list, other than type 9, is unknown or has a higher level
		/// than the cached one. Example: known level 2 and new level 3 gives true.
		/// </summary>
		bool Learned(Net.SkillInfo[] next)
		{
			foreach (Net.SkillInfo s in next)
				if (s.Type != 9)
				{
					Net.SkillInfo known = Array.Find(Skills, k => k.Skill == s.Skill);
					if (known == null || known.Level < s.Level) return true;
				}
			return false;
		}

		void SpawnOn(string id, int entity)
		{
			if (Body(entity) is { } body) Fx.FxEffect.Spawn(id, MapRoot, body);
		}

		static double Now => Time.GetTicksMsec() / 1000.0;

		/// <summary>
		/// Called before every effect spawn; effects are skipped whenever the library does not load
		/// from the loader's data_dir.
		/// </summary>
		bool LoadFx() => Fx.FxLibrary.Load(Loader.Get("data_dir").AsString());

		int LevelOf(Net.SkillUsed su)
		{
			if (su.Id != OwnId) return 1; // not knowable client-side
			var info = Array.Find(Skills, s => s.Skill == su.Skill);
			return info?.Level ?? 1;
		}

		Net.WeaponType WeaponOf(int id)
		{
			// The player's weapon comes from the active weapon slot and other entities' from their
			// view. No weapon, or an unknown id, counts as Hand.
			if (id == OwnId) return ActiveWeapon?.Type ?? Net.WeaponType.Hand;
			return _views.TryGetValue(id, out EntityView v) ? v.Held : Net.WeaponType.Hand;
		}

		/// <summary>
		/// Zero or negative delays run at once; otherwise a one-shot SceneTree timer runs the
		/// action. A timer needs the node to be in the tree.
		/// </summary>
		void After(float seconds, Action action)
		{
			if (seconds <= 0) { action(); return; }
			GetTree().CreateTimer(seconds).Timeout += action;
		}

		/// <summary>
		/// Example: Cast 1.5 keeps the cast effects alive for 1.5 s, spawns the Active effects at
		/// 1.5 s, and runs the hit at 1.75 s. With Cast 0 the first two steps are skipped or run at
		/// once.
		/// </summary>
		void SkillFx(Net.SkillUsed su, Fx.SkillFx fx)
		{
			if (su.Cast > 0)
			{
				var casting = new List<Fx.FxEffect>();
				if (Body(su.Id) is { } caster)
					foreach (string id in fx.Cast)
						if (Fx.FxEffect.Spawn(id, MapRoot, caster) is { } e) casting.Add(e);
				After(su.Cast, () =>
				{
					foreach (Fx.FxEffect e in casting) if (GodotObject.IsInstanceValid(e)) e.Kill();
				});
			}

			After(su.Cast, () =>
			{
				if (Body(su.Id) is { } caster)
					foreach (string id in fx.Active)
						Fx.FxEffect.Spawn(id, MapRoot, caster);
			});
			After(su.Cast + HitFrameDelay, () => HitFx(su.Id, su.Target, fx));
		}

		static GDScript _soundBank;
		/// <summary>
		/// The sound-bank script is loaded on first use and shared across instances.
		/// </summary>
		static GDScript SoundBank => _soundBank ??= GD.Load<GDScript>("res://sound_bank.gd");

		// Hit sounds by the weapon and the struck body's bank; a mob plays the family of its model.
		void BattleSound(int attacker, int target)
		{
			// Only the player's own attacks and attacks by player entities make sounds.
			bool mine = attacker == OwnId;
			EntityView av = ViewById(attacker);
			Node3D caster = mine ? OwnCharacterNode : av?.Character.Node;
			if (caster == null || (!mine && av?.Kind != Net.EntityKind.Player)) return;
			EntityView tv = ViewById(target);
			Godot.Collections.Dictionary data = SoundBank.Call("table").AsGodotDictionary();
			try
			{
				int weapon = (int)WeaponOf(attacker);
				int guard = (mine ? OwnStance : av.Stance) != 0 ? 1 : 0;
				// The motion advances for each attacker on every hit. Example: stored motion 2
				// tries key "weapon:guard:3", and if the atk table lacks it, motion wraps back to
				// 1 and 1 is stored.
				int motion = _atkMotion.GetValueOrDefault(attacker) + 1;
				Godot.Collections.Dictionary atk = data["atk"].AsGodotDictionary();
				try
				{
					if (!atk.ContainsKey($"{weapon}:{guard}:{motion}")) motion = 1;
					_atkMotion[attacker] = motion;
					if (!atk.TryGetValue($"{weapon}:{guard}:{motion}", out Variant frame)) return;
					// The second entry of the frame picks the cue: 1 or 4 is "blow", 2 "slash", 3
					// "stab". Any other value gives no sound.
					string cue = frame.AsGodotArray()[1].AsInt32() switch { 1 or 4 => "blow", 2 => "slash", 3 => "stab", _ => "" };
					// Player targets and unknown targets use an empty name. Otherwise the node
					// name is cut at its last '_', so "Tree_Xmas_7" becomes "Tree_Xmas", and that
					// key picks the body bank, which defaults to 1.
					string who = tv?.Kind == Net.EntityKind.Player ? "" : tv?.Character.Node.Name.ToString() ?? "";
					string part = who.LastIndexOf('_') is var i && i > 0 ? who[..i] : who;
					Godot.Collections.Dictionary bodies = data["body"].AsGodotDictionary();
					try
					{
						int body = bodies.TryGetValue(part, out Variant l) ? l.AsInt32() : 1;
						Godot.Collections.Dictionary battle = data["battle"].AsGodotDictionary();
						try
						{
							if (cue == "" || !battle.TryGetValue($"{weapon}:{body}", out Variant table)) return;
							Godot.Collections.Array banks = table.AsGodotDictionary()[cue].AsGodotArray();
							if (banks.Count == 0) return;
							// One bank is picked at random from the cue's list and played at the
							// attacker's position.
							Variant bank = SoundBank.Call("by_index", banks[Random.Shared.Next(banks.Count)]);
							SoundBank.Call("play_3d", caster, bank, 0.5f, 0f);
						}
						finally { battle.Dispose(); }
					}
					finally { bodies.Dispose(); }
				}
				finally { atk.Dispose(); }
			}
			finally { data.Dispose(); }
		}

		const float LevelUpVolume = 1.2f;
		const float HitFrameDelay = 0.25f; // the hurt frame lands a quarter second after release
		const float BowReleaseDelay = 0.5f;
		const string FxCLevelUp = "11001";
		const string FxJLevelUp = "11002";
		const string FxLearnSkill = "11004";
		const string FxHpRecovery = "11008";
		const string FxQuestStep = "11012";
		const string FxQuestComplete = "11013";
		const string FxBackHome = "53092";
		const string FxMobDead = "24001";
		const int SoundLevelUp = 10026;

		/// <summary>
		/// Plays the hit sound and shot effects. With Blow effects and a target body, the first
		/// blow to arrive triggers the damage effect, and the hit flag keeps later blows from
		/// repeating it. Otherwise the effect waits for the target's Damaged event for up to 3 s,
		/// and a newer hit on the same target replaces it.
		/// </summary>
		void HitFx(int attacker, int target, Fx.SkillFx fx)
		{
			BattleSound(attacker, target);
			if (Body(attacker) is not { } shooter) return;
			foreach (string id in fx.Shot) Fx.FxEffect.Spawn(id, MapRoot, shooter);
			if (target == 0 || (fx.Damage.Length == 0 && fx.Critical.Length == 0 && fx.Blow.Length == 0)) return;
			if (fx.Blow.Length > 0 && Body(target) is { } struck)
			{
				bool hit = false;
				foreach (string id in fx.Blow)
					Fx.FxEffect.SpawnBlow(id, MapRoot, shooter, struck, () => { if (!hit) DamageFx(fx.Damage, target, attacker); hit = true; });
				return;
			}
			_pendingDamageFx[target] = (fx, attacker, Now + 3.0);
		}

		void DamageFx(string[] ids, int target, int attacker)
		{
			if (Body(target) is not { } struck) return;
			// If the attacker has no body, the struck body also serves as the firer.
			Fx.FxBody firer = Body(attacker) ?? struck;
			foreach (string id in ids)
				Fx.FxEffect.SpawnDamage(id, MapRoot, struck, firer);
		}

		public Fx.FxBody Body(int entity)
		{
			Node3D node;
			float radius;
			// The own character uses a fixed radius of 30; others use their view's radius.
			if (entity == OwnId) { node = OwnCharacterNode; radius = 30; }
			else if (_views.TryGetValue(entity, out EntityView v)) { node = v.Character.Node; radius = v.Radius; }
			else return null;
			if (node == null || !GodotObject.IsInstanceValid(node)) return null;
			var body = new CharacterRef(node);
			// Half the head-to-foot height, at least 0.5. Example: head 180 and foot 0 give 90;
			// head equal to foot gives 0.5.
			float upper = Mathf.Max(body.HeadHeight - body.FootHeight, 1) / 2;
			return new Fx.FxBody(node, upper, body.FootHeight, radius);
		}

		void LoveHearts(int id, bool on)
		{
			// Any existing hearts are always removed first, so on=false simply clears them and
			// on=true replaces them.
			if (_hearts.Remove(id, out var old) && GodotObject.IsInstanceValid(old)) old.QueueFree();
			if (!on || !LoadFx() || !Fx.FxLibrary.HasClass("EffectC.C_LoveHeart") || Body(id) is not { } body)
				return;
			var fx = Fx.FxEffect.Create("EffectC.C_LoveHeart", MapRoot, body.Center);
			fx.PlacedOnMap = true;
			_hearts[id] = fx;
		}

		public IReadOnlyDictionary<int, int> NpcMarks => _marks;

		/// <summary>
		/// Replaces all marks. Each pair's first value is used as the entity id and its second as
		/// the mark kind that ShowMark looks up in MarkEffects.
		/// </summary>
		void OnNpcMarks(Net.NpcMarksChanged m)
		{
			foreach (Fx.FxEffect fx in _markFx.Values)
				if (GodotObject.IsInstanceValid(fx)) fx.Kill();
			_markFx.Clear();
			_marks.Clear();
			foreach ((int kind, int dialog) in m.Marks) _marks[kind] = dialog;
			// Entities without a body yet get their mark later, when Spawn calls ShowMark.
			foreach (int id in _marks.Keys) ShowMark(id);
		}

		void ShowMark(int id)
		{
			// Does nothing for an entity with no mark, with an unmapped kind, or with an effect
			// already shown.
			if (!_marks.TryGetValue(id, out int kind) || !MarkEffects.TryGetValue(kind, out string effect)
				|| _markFx.ContainsKey(id)) return;
			if (Body(id) is { } body && Fx.FxEffect.Spawn(effect, MapRoot, body) is { } fx) _markFx[id] = fx;
		}

		void HideMark(int id)
		{
			if (_markFx.Remove(id, out Fx.FxEffect fx) && GodotObject.IsInstanceValid(fx)) fx.Kill();
		}

		/// <summary>
		/// Other entities by id; the own character is never in here.
		/// </summary>
		readonly Dictionary<int, EntityView> _views = new Dictionary<int, EntityView>();
		readonly Dictionary<int, Fx.FxEffect> _castFx = new Dictionary<int, Fx.FxEffect>();
		/// <summary>
		/// Per target: the skill effects, the attacker, and the time after which the stored hit no
		/// longer shows on Damaged.
		/// </summary>
		readonly Dictionary<int, (Fx.SkillFx Fx, int Attacker, double At)> _pendingDamageFx = new Dictionary<int, (Fx.SkillFx, int, double)>();
		/// <summary>
		/// The last attack motion number used by each attacker for sound lookup.
		/// </summary>
		readonly Dictionary<int, int> _atkMotion = new Dictionary<int, int>();
		/// <summary>
		/// Positive ids hold love-heart effects; negated ids hold model effects from Spawn.
		/// </summary>
		readonly Dictionary<int, Node3D> _hearts = new Dictionary<int, Node3D>();
		/// <summary>
		/// Entity id to mark kind, filled by OnNpcMarks.
		/// </summary>
		readonly Dictionary<int, int> _marks = new Dictionary<int, int>();
		readonly Dictionary<int, Fx.FxEffect> _markFx = new Dictionary<int, Fx.FxEffect>();
	}
}
