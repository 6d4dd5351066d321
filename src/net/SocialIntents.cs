using Godot;
using System;

namespace RO2.Net;

/// <summary>交易請求.</summary>
public sealed record TradeRequestIntent(int Target) : Intent;

/// <summary>交易回應 — 「接受/拒絕」.</summary>
public sealed record TradeAnswerIntent(int From, bool Accept) : Intent;

/// <summary>隊伍邀請. Name optional.</summary>
public sealed record PartyInviteIntent(int Target, string Name = "") : Intent;

/// <summary>隊伍邀請回應 — 同意 / 拒絕。</summary>
public sealed record PartyAnswerIntent(long From, bool Accept) : Intent;

/// <summary>離開隊伍.</summary>
public sealed record PartyLeaveIntent() : Intent;

/// <summary>踢隊員.</summary>
public sealed record PartyKickIntent(long Char) : Intent;

/// <summary>換隊長.</summary>
public sealed record PartyLeaderIntent(long Char) : Intent;

/// <summary>設定隊伍分配規則.</summary>
public sealed record PartyRulesIntent(int Loot, int Exp) : Intent;

/// <summary>交付約鎖 — 確認 / 取消.</summary>
public sealed record UsePromiseIntent(bool Confirm = false, bool Cancel = false) : Intent;

/// <summary>加朋友.</summary>
public sealed record FriendAddIntent(string Name) : Intent;
