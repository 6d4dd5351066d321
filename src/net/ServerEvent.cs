using System;

namespace RO2.Net;

/// <summary>One slot of a trade offer (item + count). <c>Name</c> and <c>Icon</c> ride along for the view.</summary>
public sealed record TradeSlotInfo(int ItemId, int Count, string Name = "", int Icon = 0);

/// <summary>Another character asked to trade. <c>Name</c> is their character name.</summary>
public sealed record TradeInvite(int From, string Name) : ServerEvent;

/// <summary>Someone invited us to their party. <c>From</c> is their character id.</summary>
public sealed record PartyInvited(long From, string Name) : ServerEvent;

/// <summary>A party member's state as of <see cref="PartyChanged"/> — <c>Map</c> and <c>Entity</c> are the map they're in and their entity id there.</summary>
public sealed record PartyMemberInfo(long Char, string Name, bool Leader, string Map, int Entity, int Hp, int MaxHp, int Clv, Look Look, int Sp = 0, int MaxSp = 0);

/// <summary>The whole party, pushed whenever it changes.</summary>
public sealed record PartyChanged(PartyMemberInfo[] Members, int Loot = 0, int Exp = 0) : ServerEvent;

/// <summary>One row of the friends list — <c>Char</c> is the friend's char id.</summary>
public sealed record FriendInfo(long Char, string Name, bool Online, int Clv, int Jlv, string Job, string Map);

/// <summary>The whole friends list, pushed whenever it changes.</summary>
public sealed record FriendsChanged(FriendInfo[] Friends) : ServerEvent;
