using System.Collections.Generic;

namespace RO2.Net;

/// <summary>A skill was used by an entity — the server's cast/act reply. For the player this carries the
/// skill's cast/wait/act animation names and the post-cast delay (Cast, seconds, 0 if none); the client then
/// drives its animation state itself. For an NPC it's just the cooldown.</summary>
/// <param name="Id">The caster's cast id (0 = the local player; monsters use theirs).</param>
/// <param name="Skill">The skill id (SkillTable).</param>
/// <param name="Target">The targeted cast id.</param>
/// <param name="Cooldown">Seconds before the skill can be used again.</param>
/// <param name="Cast">Post-cast delay (seconds) before the wait animation; 0 if none (the player only).</param>
/// <param name="CastAnim">The cast-lead animation name (player only).</param>
/// <param name="WaitAnim">The cast-wait animation name (player only; empty if none).</param>
/// <param name="ActAnim">The resolve animation name (player only).</param>
public sealed record SkillUsed(int Id, int Skill, int Target, float Cooldown, float Cast = 0f, string CastAnim = "",
    string WaitAnim = "", string ActAnim = "") : ServerEvent;

/// <summary>One of the player's quests/arcs as the client sees it, trimmed down for the NPC menu: just what
/// to show (the title) and whether the quest would complete now (turn-in) or is still in progress.</summary>
/// <param name="Quest">The quest id (progression grants are keyed on it).</param>
/// <param name="Title">The quest name (its data title).</param>
/// <param name="Complete">The player holds its clear item — speaking to the NPC turns it in for the grant.</param>
/// <param name="Description">The in-game quest scenario — only present on a first-meet grant prompt; empty
/// for routine accept/turn-in entries (there it's not shown).</param>
public sealed record NpcOption(int Quest, string Title, bool Complete, string Description = "");

/// <summary>The available quests/arcs an NPC surfaces — the client's "just spoke to this NPC, what quests are
/// up?" answer. The server evaluates this server-side (the client holds only its own mirrored state), so this
/// stays renderer-neutral no matter how the NPC UI is drawn. Empty = nothing listed for that NPC.</summary>
/// <param name="Npc">The NPC's map cast id, echoed so the renderer knows which NPC these belong to.</param>
/// <param name="Options">What this NPC would offer the player right now.</param>
public sealed record NpcOptions(int Npc, NpcOption[] Options) : ServerEvent;

/// <summary>One NPC dialog beat ready for the renderer: the beat id, its text and the reply menu (0 = end) —
/// shaped like the network messages, but with the strings joined so no renderer reaches back at the table
/// layers.</summary>
/// <param name="Npc">The NPC's map cast id, echoed so the renderer knows which NPC the dialog belongs to.</param>
/// <param name="Dialog">The beat id (echoed back on a pick).</param>
/// <param name="Menu">The appended reply ids (empty = show a single Continue; ≤ 0 = close).</param>
/// <param name="Text">The line to show, already joined (empty for the story-skip beat or a [CFC] turn-in).</param>
public sealed record NpcDialog(int Npc, int Dialog, int[] Menu, string Text = "") : ServerEvent;

/// <summary>One row in a shop window, already resolved to client-facing values: the item's name/icon and the
/// final price (buy value × the scene's multiplier, ×2 for a gear slot not worn). Only the client prices and
/// draws this.</summary>
/// <param name="ItemId">The item id (bought or sold back by it).</param>
/// <param name="Name">The item's name (its data title).</param>
/// <param name="Icon">The client icon offset into the item-icon atlas.</param>
/// <param name="Price">The zeny to spend (or refund, times SellPercent, when selling it back).</param>
/// <param name="Count">Gear Dur for a sold-back piece (0 if none).</param>
/// <param name="Jobs">Gear equip jobs for a sold-back piece (null if none).</param>
public sealed record ShopItem(int ItemId, string Name, int Icon, long Price, int Count = 0, string[]? Jobs = null);

/// <summary>An NPC shop opened on a talk click — the stock for buying plus the buy-back list and the resale
/// percentage for selling. The inventory is a snapshot taken when the window opened.</summary>
/// <param name="Npc">The NPC's map cast id, echoed so a re-stock after a purchase goes back to the same NPC.</param>
/// <param name="Items">What the shop has in stock (its table id order).</param>
/// <param name="SellPercent">The resale percentage (e.g. 40 = sells for 40% of the buy value).</param>
/// <param name="Sell">quantity by reference key (= GearUpdate.ItemKey / ItemUpdate.ItemId) — the scene's
/// sellable inventory, pre-screened to items the shop can resell (gear/pins/misc); the client prices each.</param>
/// <param name="Books">This NPC is the booker: the window sells one-copy skill books the player can afford
/// (Points = cost, Rank/Level/Amount) instead of the item stock — answered with a ShopBuy carrying the id.</param>
public sealed record ShopOpened(int Npc, ShopItem[] Items, int SellPercent, Dictionary<int, long> Sell,
    bool Books = false) : ServerEvent;
