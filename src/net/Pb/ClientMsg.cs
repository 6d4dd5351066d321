/*
 * Packs one client request into a single envelope message. The envelope holds at most one of 63
 * payload kinds, serializes it in the protobuf wire format and reads it back. The payload lives in
 * the object field msg_, and msgCase_ records its kind. Every typed property reads through that
 * pair, and every setter replaces both at once, so choosing a new kind drops the old payload.
 * Writing runs WriteTo, then CodedOutputStream.WriteRawMessage, then InternalWriteTo; reading runs
 * Parser or MergeFrom(CodedInputStream), then ReadRawMessage, then InternalMergeFrom.
 * CalculateSize must predict exactly the bytes InternalWriteTo emits, and any field with an
 * unrecognised tag is kept in _unknownFields and written again after the payload.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RO2.Net.Pb {

  /// <summary>
  /// Makes the debugger show the JSON text from ToString instead of the bare type name; nq stops it
  /// from wrapping that text in quotes. The class is sealed and implements IBufferMessage so the
  /// library's buffer-based write and parse routes can call InternalWriteTo and InternalMergeFrom
  /// directly.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class ClientMsg : pb::IMessage<ClientMsg>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Static factory shared by every Parser call. Its lambda gives the library a new empty
    /// ClientMsg whenever it needs a target to parse into, so a parse never starts from leftover
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<ClientMsg> _parser = new pb::MessageParser<ClientMsg>(() => new ClientMsg());
    /// <summary>
    /// Holds fields whose tag matched no case in InternalMergeFrom, so data this class cannot
    /// interpret still survives a parse followed by a write. It stays null until the first such
    /// field is read, which is why InternalWriteTo, CalculateSize and GetHashCode test it for null
    /// before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>Field number for the "hello" field.</summary>
    public const int HelloFieldNumber = 1;

    /// <summary>Field number for the "move" field.</summary>
    public const int MoveFieldNumber = 2;

    /// <summary>Field number for the "chat" field.</summary>
    public const int ChatFieldNumber = 3;

    /// <summary>Field number for the "talk" field.</summary>
    public const int TalkFieldNumber = 4;

    /// <summary>Field number for the "attack" field.</summary>
    public const int AttackFieldNumber = 5;

    /// <summary>Field number for the "stop" field.</summary>
    public const int StopFieldNumber = 6;

    /// <summary>Field number for the "pick_up" field.</summary>
    public const int PickUpFieldNumber = 7;

    /// <summary>Field number for the "use_item" field.</summary>
    public const int UseItemFieldNumber = 8;

    /// <summary>Field number for the "allocate_stats" field.</summary>
    public const int AllocateStatsFieldNumber = 9;

    /// <summary>Field number for the "unequip" field.</summary>
    public const int UnequipFieldNumber = 10;

    /// <summary>Field number for the "select_weapon" field.</summary>
    public const int SelectWeaponFieldNumber = 11;

    /// <summary>Field number for the "use_skill" field.</summary>
    public const int UseSkillFieldNumber = 12;

    /// <summary>Field number for the "emote" field.</summary>
    public const int EmoteFieldNumber = 13;

    /// <summary>Field number for the "accept_quest" field.</summary>
    public const int AcceptQuestFieldNumber = 14;

    /// <summary>Field number for the "complete_quest" field.</summary>
    public const int CompleteQuestFieldNumber = 15;

    /// <summary>Field number for the "debug" field.</summary>
    public const int DebugFieldNumber = 16;

    /// <summary>Field number for the "jump" field.</summary>
    public const int JumpFieldNumber = 17;

    /// <summary>Field number for the "swap_weapon_set" field.</summary>
    public const int SwapWeaponSetFieldNumber = 18;

    /// <summary>Field number for the "npc_menu" field.</summary>
    public const int NpcMenuFieldNumber = 19;

    /// <summary>Field number for the "npc_choice" field.</summary>
    public const int NpcChoiceFieldNumber = 20;

    /// <summary>Field number for the "shop_buy" field.</summary>
    public const int ShopBuyFieldNumber = 21;

    /// <summary>Field number for the "shop_sell" field.</summary>
    public const int ShopSellFieldNumber = 22;

    /// <summary>Field number for the "trade_request" field.</summary>
    public const int TradeRequestFieldNumber = 23;

    /// <summary>Field number for the "trade_answer" field.</summary>
    public const int TradeAnswerFieldNumber = 24;

    /// <summary>Field number for the "trade_offer" field.</summary>
    public const int TradeOfferFieldNumber = 25;

    /// <summary>Field number for the "trade_confirm" field.</summary>
    public const int TradeConfirmFieldNumber = 26;

    /// <summary>Field number for the "trade_cancel" field.</summary>
    public const int TradeCancelFieldNumber = 27;

    /// <summary>Field number for the "kafra_store" field.</summary>
    public const int KafraStoreFieldNumber = 28;

    /// <summary>Field number for the "kafra_save" field.</summary>
    public const int KafraSaveFieldNumber = 29;

    /// <summary>Field number for the "kafra_teleport" field.</summary>
    public const int KafraTeleportFieldNumber = 30;

    /// <summary>Field number for the "combat_mode" field.</summary>
    public const int CombatModeFieldNumber = 31;

    /// <summary>Field number for the "sit" field.</summary>
    public const int SitFieldNumber = 32;

    /// <summary>Field number for the "party_invite" field.</summary>
    public const int PartyInviteFieldNumber = 33;

    /// <summary>Field number for the "party_answer" field.</summary>
    public const int PartyAnswerFieldNumber = 34;

    /// <summary>Field number for the "party_leave" field.</summary>
    public const int PartyLeaveFieldNumber = 35;

    /// <summary>Field number for the "party_kick" field.</summary>
    public const int PartyKickFieldNumber = 36;

    /// <summary>Field number for the "party_leader" field.</summary>
    public const int PartyLeaderFieldNumber = 37;

    /// <summary>Field number for the "friend_add" field.</summary>
    public const int FriendAddFieldNumber = 38;

    /// <summary>Field number for the "friend_remove" field.</summary>
    public const int FriendRemoveFieldNumber = 39;

    /// <summary>Field number for the "friends_refresh" field.</summary>
    public const int FriendsRefreshFieldNumber = 40;

    /// <summary>Field number for the "block_add" field.</summary>
    public const int BlockAddFieldNumber = 41;

    /// <summary>Field number for the "block_remove" field.</summary>
    public const int BlockRemoveFieldNumber = 42;

    /// <summary>Field number for the "party_rules" field.</summary>
    public const int PartyRulesFieldNumber = 43;

    /// <summary>Field number for the "use_promise" field.</summary>
    public const int UsePromiseFieldNumber = 44;

    /// <summary>Field number for the "repair" field.</summary>
    public const int RepairFieldNumber = 45;

    /// <summary>Field number for the "weapon_upgrade" field.</summary>
    public const int WeaponUpgradeFieldNumber = 46;

    /// <summary>Field number for the "weapon_retype" field.</summary>
    public const int WeaponRetypeFieldNumber = 47;

    /// <summary>Field number for the "weapon_rename" field.</summary>
    public const int WeaponRenameFieldNumber = 48;

    /// <summary>Field number for the "logout" field.</summary>
    public const int LogoutFieldNumber = 49;

    /// <summary>Field number for the "change_job" field.</summary>
    public const int ChangeJobFieldNumber = 50;

    /// <summary>Field number for the "release_pet" field.</summary>
    public const int ReleasePetFieldNumber = 51;

    /// <summary>Field number for the "update_pet" field.</summary>
    public const int UpdatePetFieldNumber = 52;

    /// <summary>Field number for the "mail_list" field.</summary>
    public const int MailListFieldNumber = 53;

    /// <summary>Field number for the "mail_send" field.</summary>
    public const int MailSendFieldNumber = 54;

    /// <summary>Field number for the "mail_read" field.</summary>
    public const int MailReadFieldNumber = 55;

    /// <summary>Field number for the "mail_take" field.</summary>
    public const int MailTakeFieldNumber = 56;

    /// <summary>Field number for the "mail_delete" field.</summary>
    public const int MailDeleteFieldNumber = 57;

    /// <summary>Field number for the "revive" field.</summary>
    public const int ReviveFieldNumber = 58;

    /// <summary>Field number for the "warp_to" field.</summary>
    public const int WarpToFieldNumber = 59;

    /// <summary>Field number for the "supply_exchange" field.</summary>
    public const int SupplyExchangeFieldNumber = 60;

    /// <summary>Field number for the "swing" field.</summary>
    public const int SwingFieldNumber = 61;

    /// <summary>Field number for the "pvp_ranking" field.</summary>
    public const int PvpRankingFieldNumber = 62;

    /// <summary>Field number for the "apply_auge" field.</summary>
    public const int ApplyAugeFieldNumber = 63;

    /// <summary>
    /// The active payload, typed as object because the 63 cases have unrelated classes. It only
    /// means something together with msgCase_: each getter checks the case before casting, so the
    /// cast cannot fail while msg_ is written only through the matching setter.
    /// </summary>
    private object msg_;
    /// <summary>Enum of possible cases for the "msg" oneof.</summary>
    public enum MsgOneofCase {
      /// <summary>
      /// Zero is the default of msgCase_, so a newly constructed message, a cleared message or one
      /// given a null payload all report None and return null from every typed property.
      /// </summary>
      None = 0,
      /// <summary>
      /// Each value equals the field number of its payload on the wire, so Hello = 1 matches
      /// HelloFieldNumber. The wire tag for a case is (value &lt;&lt; 3) | 2, where 2 marks a
      /// length-delimited field, so Hello is written as tag 10. GetHashCode also mixes this integer
      /// into the hash.
      /// </summary>
      Hello = 1,
      /// <summary>
      /// The values run from 1 to 63 with no gaps, one for each payload property. Because they are
      /// spelled out explicitly, the wire numbering stays the same even if members are reordered in
      /// source.
      /// </summary>
      Move = 2,
      Chat = 3,
      Talk = 4,
      Attack = 5,
      Stop = 6,
      PickUp = 7,
      UseItem = 8,
      AllocateStats = 9,
      Unequip = 10,
      SelectWeapon = 11,
      UseSkill = 12,
      Emote = 13,
      AcceptQuest = 14,
      CompleteQuest = 15,
      /// <summary>
      /// Debug = 16 is the first case whose tag no longer fits in one byte: (16 &lt;&lt; 3) | 2 =
      /// 130 exceeds 127. Its varint tag therefore takes two bytes, 130 and 1, and CalculateSize
      /// charges 2 tag bytes instead of 1 from this case onward.
      /// </summary>
      Debug = 16,
      Jump = 17,
      SwapWeaponSet = 18,
      NpcMenu = 19,
      NpcChoice = 20,
      ShopBuy = 21,
      ShopSell = 22,
      TradeRequest = 23,
      TradeAnswer = 24,
      TradeOffer = 25,
      TradeConfirm = 26,
      TradeCancel = 27,
      KafraStore = 28,
      KafraSave = 29,
      KafraTeleport = 30,
      CombatMode = 31,
      /// <summary>
      /// Sit = 32 gives tag (32 &lt;&lt; 3) | 2 = 258. As a varint, the low seven bits are 258
      /// &amp; 127 = 2, which becomes 130 once the continuation bit is set, and the high part is
      /// 258 &gt;&gt; 7 = 2. This matches WriteRawTag(130, 2) and the case 258 label in
      /// InternalMergeFrom.
      /// </summary>
      Sit = 32,
      PartyInvite = 33,
      PartyAnswer = 34,
      PartyLeave = 35,
      PartyKick = 36,
      PartyLeader = 37,
      FriendAdd = 38,
      FriendRemove = 39,
      FriendsRefresh = 40,
      BlockAdd = 41,
      BlockRemove = 42,
      PartyRules = 43,
      UsePromise = 44,
      Repair = 45,
      WeaponUpgrade = 46,
      WeaponRetype = 47,
      WeaponRename = 48,
      Logout = 49,
      ChangeJob = 50,
      ReleasePet = 51,
      UpdatePet = 52,
      MailList = 53,
      MailSend = 54,
      MailRead = 55,
      MailTake = 56,
      MailDelete = 57,
      Revive = 58,
      WarpTo = 59,
      SupplyExchange = 60,
      Swing = 61,
      /// <summary>
      /// The case is named PvpRanking, but the property it selects holds a PvpRankingRequest. Code
      /// that switches on MsgCase must read the PvpRanking property; there is no type with the
      /// case's name.
      /// </summary>
      PvpRanking = 62,
      /// <summary>
      /// ApplyAuge = 63 is the highest case. Its tag (63 &lt;&lt; 3) | 2 = 506 still needs only two
      /// varint bytes, 250 and 3, so every case from 16 to 63 costs exactly two tag bytes. A case
      /// numbered above 2047 would push the tag past 16383 and need a three-byte tag, with matching
      /// changes in the writer and in CalculateSize.
      /// </summary>
      ApplyAuge = 63,
    }
    /// <summary>
    /// Discriminator for msg_. It starts at None so that msg_ == null and msgCase_ == None hold
    /// together from construction; every later change goes through a setter or ClearMsg, which
    /// update both fields.
    /// </summary>
    private MsgOneofCase msgCase_ = MsgOneofCase.None;
    /// <summary>Gets the case of the "msg" oneof.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MsgOneofCase MsgCase {
      // Returns only the discriminator. Callers should branch on it before reading a typed
      // property, because every property except the active one returns null rather than throwing.
      get { return msgCase_; }
    }

    /// <summary>Clears the "msg" oneof.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMsg() {
      // Resets the case and the payload together so the pair stays consistent. _unknownFields is
      // not touched, so a cleared message still writes and compares any unknown fields it read
      // earlier.
      msgCase_ = MsgOneofCase.None;
      // Dropping the reference releases the old payload. The typed getters already return null
      // because of the case check, and GetHashCode and the writer look only at msgCase_.
      msg_ = null;
    }
    /// <summary>
    /// Shared entry point for parsing bytes, streams or spans into new ClientMsg instances. Every
    /// call returns the same static parser built around the factory above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ClientMsg> Parser { get { return _parser; } }

    /// <summary>
    /// Reflection metadata for this message, used by reflection-based tools such as JsonFormatter
    /// to find field names and types.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at index 1 of the message types declared in Ro2Reflection's file
      // descriptor; that position must be the ClientMsg definition for names and fields to line
      // up.
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[1]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code that holds only the interface gets the same static
    /// descriptor as the typed property.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: no payload, case None and no unknown fields. The parser
    /// factory and the copy constructor both start from this state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientMsg() {
    }

    /// <summary>
    /// Copy constructor behind Clone. It copies only the active case, because the other 62
    /// properties are null by construction, and then carries over the unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientMsg(ClientMsg other) : this() {
      // Switching on other.MsgCase means a source getter is read only for the active case, where
      // it returns a non-null payload, so the Clone calls below never act on null. When the source
      // is None, no branch matches and the copy keeps no payload.
      switch (other.MsgCase) {
        case MsgOneofCase.Hello:
          // Assigning through the setter rather than msg_ sets msgCase_ in the same step. The
          // payload's own Clone is called, so the copy is not handed the same payload reference as
          // the source.
          Hello = other.Hello.Clone();
          break;
        case MsgOneofCase.Move:
          // As with every branch, only the one matching the source's case runs, so a copy makes
          // exactly one Clone call, or none for an empty source.
          Move = other.Move.Clone();
          break;
        case MsgOneofCase.Chat:
          Chat = other.Chat.Clone();
          break;
        case MsgOneofCase.Talk:
          Talk = other.Talk.Clone();
          break;
        case MsgOneofCase.Attack:
          Attack = other.Attack.Clone();
          break;
        case MsgOneofCase.Stop:
          Stop = other.Stop.Clone();
          break;
        case MsgOneofCase.PickUp:
          PickUp = other.PickUp.Clone();
          break;
        case MsgOneofCase.UseItem:
          UseItem = other.UseItem.Clone();
          break;
        case MsgOneofCase.AllocateStats:
          AllocateStats = other.AllocateStats.Clone();
          break;
        case MsgOneofCase.Unequip:
          Unequip = other.Unequip.Clone();
          break;
        case MsgOneofCase.SelectWeapon:
          SelectWeapon = other.SelectWeapon.Clone();
          break;
        case MsgOneofCase.UseSkill:
          UseSkill = other.UseSkill.Clone();
          break;
        case MsgOneofCase.Emote:
          Emote = other.Emote.Clone();
          break;
        case MsgOneofCase.AcceptQuest:
          AcceptQuest = other.AcceptQuest.Clone();
          break;
        case MsgOneofCase.CompleteQuest:
          CompleteQuest = other.CompleteQuest.Clone();
          break;
        case MsgOneofCase.Debug:
          Debug = other.Debug.Clone();
          break;
        case MsgOneofCase.Jump:
          Jump = other.Jump.Clone();
          break;
        case MsgOneofCase.SwapWeaponSet:
          SwapWeaponSet = other.SwapWeaponSet.Clone();
          break;
        case MsgOneofCase.NpcMenu:
          NpcMenu = other.NpcMenu.Clone();
          break;
        case MsgOneofCase.NpcChoice:
          NpcChoice = other.NpcChoice.Clone();
          break;
        case MsgOneofCase.ShopBuy:
          ShopBuy = other.ShopBuy.Clone();
          break;
        case MsgOneofCase.ShopSell:
          ShopSell = other.ShopSell.Clone();
          break;
        case MsgOneofCase.TradeRequest:
          TradeRequest = other.TradeRequest.Clone();
          break;
        case MsgOneofCase.TradeAnswer:
          TradeAnswer = other.TradeAnswer.Clone();
          break;
        case MsgOneofCase.TradeOffer:
          TradeOffer = other.TradeOffer.Clone();
          break;
        case MsgOneofCase.TradeConfirm:
          TradeConfirm = other.TradeConfirm.Clone();
          break;
        case MsgOneofCase.TradeCancel:
          TradeCancel = other.TradeCancel.Clone();
          break;
        case MsgOneofCase.KafraStore:
          KafraStore = other.KafraStore.Clone();
          break;
        case MsgOneofCase.KafraSave:
          KafraSave = other.KafraSave.Clone();
          break;
        case MsgOneofCase.KafraTeleport:
          KafraTeleport = other.KafraTeleport.Clone();
          break;
        case MsgOneofCase.CombatMode:
          CombatMode = other.CombatMode.Clone();
          break;
        case MsgOneofCase.Sit:
          Sit = other.Sit.Clone();
          break;
        case MsgOneofCase.PartyInvite:
          PartyInvite = other.PartyInvite.Clone();
          break;
        case MsgOneofCase.PartyAnswer:
          PartyAnswer = other.PartyAnswer.Clone();
          break;
        case MsgOneofCase.PartyLeave:
          PartyLeave = other.PartyLeave.Clone();
          break;
        case MsgOneofCase.PartyKick:
          PartyKick = other.PartyKick.Clone();
          break;
        case MsgOneofCase.PartyLeader:
          PartyLeader = other.PartyLeader.Clone();
          break;
        case MsgOneofCase.FriendAdd:
          FriendAdd = other.FriendAdd.Clone();
          break;
        case MsgOneofCase.FriendRemove:
          FriendRemove = other.FriendRemove.Clone();
          break;
        case MsgOneofCase.FriendsRefresh:
          FriendsRefresh = other.FriendsRefresh.Clone();
          break;
        case MsgOneofCase.BlockAdd:
          BlockAdd = other.BlockAdd.Clone();
          break;
        case MsgOneofCase.BlockRemove:
          BlockRemove = other.BlockRemove.Clone();
          break;
        case MsgOneofCase.PartyRules:
          PartyRules = other.PartyRules.Clone();
          break;
        case MsgOneofCase.UsePromise:
          UsePromise = other.UsePromise.Clone();
          break;
        case MsgOneofCase.Repair:
          Repair = other.Repair.Clone();
          break;
        case MsgOneofCase.WeaponUpgrade:
          WeaponUpgrade = other.WeaponUpgrade.Clone();
          break;
        case MsgOneofCase.WeaponRetype:
          WeaponRetype = other.WeaponRetype.Clone();
          break;
        case MsgOneofCase.WeaponRename:
          WeaponRename = other.WeaponRename.Clone();
          break;
        case MsgOneofCase.Logout:
          Logout = other.Logout.Clone();
          break;
        case MsgOneofCase.ChangeJob:
          ChangeJob = other.ChangeJob.Clone();
          break;
        case MsgOneofCase.ReleasePet:
          ReleasePet = other.ReleasePet.Clone();
          break;
        case MsgOneofCase.UpdatePet:
          UpdatePet = other.UpdatePet.Clone();
          break;
        case MsgOneofCase.MailList:
          MailList = other.MailList.Clone();
          break;
        case MsgOneofCase.MailSend:
          MailSend = other.MailSend.Clone();
          break;
        case MsgOneofCase.MailRead:
          MailRead = other.MailRead.Clone();
          break;
        case MsgOneofCase.MailTake:
          MailTake = other.MailTake.Clone();
          break;
        case MsgOneofCase.MailDelete:
          MailDelete = other.MailDelete.Clone();
          break;
        case MsgOneofCase.Revive:
          Revive = other.Revive.Clone();
          break;
        case MsgOneofCase.WarpTo:
          WarpTo = other.WarpTo.Clone();
          break;
        case MsgOneofCase.SupplyExchange:
          SupplyExchange = other.SupplyExchange.Clone();
          break;
        case MsgOneofCase.Swing:
          Swing = other.Swing.Clone();
          break;
        case MsgOneofCase.PvpRanking:
          PvpRanking = other.PvpRanking.Clone();
          break;
        case MsgOneofCase.ApplyAuge:
          // Final branch. The switch has no default, so a source in state None falls through with
          // the copy left empty.
          ApplyAuge = other.ApplyAuge.Clone();
          break;
      }

      // Unknown fields go through UnknownFieldSet.Clone as well, so fields this class cannot
      // interpret still appear when the copy is written.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a separate message built by the copy constructor, with the same active case and
    /// unknown fields as this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientMsg Clone() {
      return new ClientMsg(this);
    }

    /// <summary>
    /// Typed view of case 1. Like every payload property, it reads and writes the shared msg_ and
    /// msgCase_ pair rather than a field of its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Hello Hello {
      // Returns the payload only while Hello is the active case. Otherwise it returns null, even
      // when msg_ holds another kind, so the cast never sees the wrong type.
      get { return msgCase_ == MsgOneofCase.Hello ? (Hello) msg_ : null; }
      set {
        // The new value replaces whatever payload was active before. The property's type already
        // limits what can be stored, so no extra check is needed.
        msg_ = value;
        // A null assignment clears the whole oneof, not just this case. With Move active, setting
        // Hello = null also makes Move return null and MsgCase report None, because both fields
        // are overwritten.
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Hello;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Move Move {
      // Reading Move while another case is active returns null instead of throwing, so callers
      // check for null or test MsgCase first.
      get { return msgCase_ == MsgOneofCase.Move ? (Move) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Move;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Chat Chat {
      get { return msgCase_ == MsgOneofCase.Chat ? (Chat) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Chat;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Talk Talk {
      get { return msgCase_ == MsgOneofCase.Talk ? (Talk) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Talk;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Attack Attack {
      // Setting Attack while, say, Move is active replaces Move without any signal; the earlier
      // payload is no longer reachable through this message.
      get { return msgCase_ == MsgOneofCase.Attack ? (Attack) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Attack;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Stop Stop {
      get { return msgCase_ == MsgOneofCase.Stop ? (Stop) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Stop;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PickUp PickUp {
      get { return msgCase_ == MsgOneofCase.PickUp ? (PickUp) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PickUp;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UseItem UseItem {
      get { return msgCase_ == MsgOneofCase.UseItem ? (UseItem) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.UseItem;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AllocateStats AllocateStats {
      get { return msgCase_ == MsgOneofCase.AllocateStats ? (AllocateStats) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.AllocateStats;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Unequip Unequip {
      get { return msgCase_ == MsgOneofCase.Unequip ? (Unequip) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Unequip;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SelectWeapon SelectWeapon {
      get { return msgCase_ == MsgOneofCase.SelectWeapon ? (SelectWeapon) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SelectWeapon;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UseSkill UseSkill {
      get { return msgCase_ == MsgOneofCase.UseSkill ? (UseSkill) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.UseSkill;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Emote Emote {
      get { return msgCase_ == MsgOneofCase.Emote ? (Emote) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Emote;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcceptQuest AcceptQuest {
      get { return msgCase_ == MsgOneofCase.AcceptQuest ? (AcceptQuest) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.AcceptQuest;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CompleteQuest CompleteQuest {
      get { return msgCase_ == MsgOneofCase.CompleteQuest ? (CompleteQuest) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.CompleteQuest;
      }
    }

    /// <summary>
    /// Debug follows the same pattern as the other cases. It is written with the two-byte tag 130,
    /// 1 and parsed in the case 130 branch.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Debug Debug {
      get { return msgCase_ == MsgOneofCase.Debug ? (Debug) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Debug;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Jump Jump {
      get { return msgCase_ == MsgOneofCase.Jump ? (Jump) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Jump;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SwapWeaponSet SwapWeaponSet {
      get { return msgCase_ == MsgOneofCase.SwapWeaponSet ? (SwapWeaponSet) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SwapWeaponSet;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NpcMenu NpcMenu {
      get { return msgCase_ == MsgOneofCase.NpcMenu ? (NpcMenu) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.NpcMenu;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NpcChoice NpcChoice {
      get { return msgCase_ == MsgOneofCase.NpcChoice ? (NpcChoice) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.NpcChoice;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ShopBuy ShopBuy {
      get { return msgCase_ == MsgOneofCase.ShopBuy ? (ShopBuy) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ShopBuy;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ShopSell ShopSell {
      get { return msgCase_ == MsgOneofCase.ShopSell ? (ShopSell) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ShopSell;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TradeRequest TradeRequest {
      get { return msgCase_ == MsgOneofCase.TradeRequest ? (TradeRequest) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeRequest;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TradeAnswer TradeAnswer {
      get { return msgCase_ == MsgOneofCase.TradeAnswer ? (TradeAnswer) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeAnswer;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TradeOffer TradeOffer {
      get { return msgCase_ == MsgOneofCase.TradeOffer ? (TradeOffer) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeOffer;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TradeConfirm TradeConfirm {
      get { return msgCase_ == MsgOneofCase.TradeConfirm ? (TradeConfirm) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeConfirm;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TradeCancel TradeCancel {
      get { return msgCase_ == MsgOneofCase.TradeCancel ? (TradeCancel) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeCancel;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KafraStore KafraStore {
      get { return msgCase_ == MsgOneofCase.KafraStore ? (KafraStore) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.KafraStore;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KafraSave KafraSave {
      get { return msgCase_ == MsgOneofCase.KafraSave ? (KafraSave) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.KafraSave;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KafraTeleport KafraTeleport {
      get { return msgCase_ == MsgOneofCase.KafraTeleport ? (KafraTeleport) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.KafraTeleport;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CombatMode CombatMode {
      get { return msgCase_ == MsgOneofCase.CombatMode ? (CombatMode) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.CombatMode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Sit Sit {
      get { return msgCase_ == MsgOneofCase.Sit ? (Sit) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Sit;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyInvite PartyInvite {
      get { return msgCase_ == MsgOneofCase.PartyInvite ? (PartyInvite) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyInvite;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyAnswer PartyAnswer {
      get { return msgCase_ == MsgOneofCase.PartyAnswer ? (PartyAnswer) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyAnswer;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyLeave PartyLeave {
      get { return msgCase_ == MsgOneofCase.PartyLeave ? (PartyLeave) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyLeave;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyKick PartyKick {
      get { return msgCase_ == MsgOneofCase.PartyKick ? (PartyKick) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyKick;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyLeader PartyLeader {
      get { return msgCase_ == MsgOneofCase.PartyLeader ? (PartyLeader) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyLeader;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FriendAdd FriendAdd {
      get { return msgCase_ == MsgOneofCase.FriendAdd ? (FriendAdd) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.FriendAdd;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FriendRemove FriendRemove {
      get { return msgCase_ == MsgOneofCase.FriendRemove ? (FriendRemove) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.FriendRemove;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FriendsRefresh FriendsRefresh {
      get { return msgCase_ == MsgOneofCase.FriendsRefresh ? (FriendsRefresh) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.FriendsRefresh;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BlockAdd BlockAdd {
      get { return msgCase_ == MsgOneofCase.BlockAdd ? (BlockAdd) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.BlockAdd;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BlockRemove BlockRemove {
      get { return msgCase_ == MsgOneofCase.BlockRemove ? (BlockRemove) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.BlockRemove;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PartyRules PartyRules {
      get { return msgCase_ == MsgOneofCase.PartyRules ? (PartyRules) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyRules;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UsePromise UsePromise {
      get { return msgCase_ == MsgOneofCase.UsePromise ? (UsePromise) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.UsePromise;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Repair Repair {
      get { return msgCase_ == MsgOneofCase.Repair ? (Repair) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Repair;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WeaponUpgrade WeaponUpgrade {
      get { return msgCase_ == MsgOneofCase.WeaponUpgrade ? (WeaponUpgrade) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WeaponUpgrade;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WeaponRetype WeaponRetype {
      get { return msgCase_ == MsgOneofCase.WeaponRetype ? (WeaponRetype) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WeaponRetype;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WeaponRename WeaponRename {
      get { return msgCase_ == MsgOneofCase.WeaponRename ? (WeaponRename) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WeaponRename;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Logout Logout {
      get { return msgCase_ == MsgOneofCase.Logout ? (Logout) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Logout;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChangeJob ChangeJob {
      get { return msgCase_ == MsgOneofCase.ChangeJob ? (ChangeJob) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ChangeJob;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReleasePet ReleasePet {
      get { return msgCase_ == MsgOneofCase.ReleasePet ? (ReleasePet) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ReleasePet;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdatePet UpdatePet {
      get { return msgCase_ == MsgOneofCase.UpdatePet ? (UpdatePet) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.UpdatePet;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MailList MailList {
      get { return msgCase_ == MsgOneofCase.MailList ? (MailList) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailList;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MailSend MailSend {
      // MailSend uses the shared getter and setter pattern. MergeFrom creates a MailSend for this
      // case when the target does not yet hold one.
      get { return msgCase_ == MsgOneofCase.MailSend ? (MailSend) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailSend;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MailRead MailRead {
      get { return msgCase_ == MsgOneofCase.MailRead ? (MailRead) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailRead;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MailTake MailTake {
      get { return msgCase_ == MsgOneofCase.MailTake ? (MailTake) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailTake;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MailDelete MailDelete {
      get { return msgCase_ == MsgOneofCase.MailDelete ? (MailDelete) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailDelete;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Revive Revive {
      get { return msgCase_ == MsgOneofCase.Revive ? (Revive) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Revive;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WarpTo WarpTo {
      get { return msgCase_ == MsgOneofCase.WarpTo ? (WarpTo) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WarpTo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SupplyExchange SupplyExchange {
      get { return msgCase_ == MsgOneofCase.SupplyExchange ? (SupplyExchange) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SupplyExchange;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Swing Swing {
      get { return msgCase_ == MsgOneofCase.Swing ? (Swing) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Swing;
      }
    }

    /// <summary>
    /// The property keeps the field's name, PvpRanking, while its type is PvpRankingRequest.
    /// MergeFrom and InternalMergeFrom construct that type when they fill this case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PvpRankingRequest PvpRanking {
      get { return msgCase_ == MsgOneofCase.PvpRanking ? (PvpRankingRequest) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PvpRanking;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ApplyAuge ApplyAuge {
      // Last case in the oneof. After ApplyAuge is set, reading any of the other 62 properties
      // returns null.
      get { return msgCase_ == MsgOneofCase.ApplyAuge ? (ApplyAuge) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ApplyAuge;
      }
    }

    /// <summary>
    /// Object-level equality used by collections and by the static object.Equals calls elsewhere.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns a non-ClientMsg argument into null, which the typed overload treats as
      // unequal.
      return Equals(other as ClientMsg);
    }

    /// <summary>
    /// Structural equality: two messages are equal when they have the same active case, equal
    /// payloads under the payload's own Equals, and equal unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ClientMsg other) {
      // A null argument is never equal, even when this message is empty.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference skips the 63 payload comparisons.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each line compares one case through its getter. Static object.Equals returns true when
      // both sides are null and otherwise calls the payload's Equals. Because inactive getters
      // return null, messages with different active cases fail at the first line naming either
      // case; with Hello on one side and Move on the other, this line already fails, since a Hello
      // compared with null is unequal.
      if (!object.Equals(Hello, other.Hello)) return false;
      // When both messages hold Move, every other line compares null with null, so the outcome
      // depends on this comparison, the case check and the unknown fields.
      if (!object.Equals(Move, other.Move)) return false;
      if (!object.Equals(Chat, other.Chat)) return false;
      if (!object.Equals(Talk, other.Talk)) return false;
      if (!object.Equals(Attack, other.Attack)) return false;
      if (!object.Equals(Stop, other.Stop)) return false;
      if (!object.Equals(PickUp, other.PickUp)) return false;
      if (!object.Equals(UseItem, other.UseItem)) return false;
      if (!object.Equals(AllocateStats, other.AllocateStats)) return false;
      if (!object.Equals(Unequip, other.Unequip)) return false;
      if (!object.Equals(SelectWeapon, other.SelectWeapon)) return false;
      if (!object.Equals(UseSkill, other.UseSkill)) return false;
      if (!object.Equals(Emote, other.Emote)) return false;
      if (!object.Equals(AcceptQuest, other.AcceptQuest)) return false;
      if (!object.Equals(CompleteQuest, other.CompleteQuest)) return false;
      if (!object.Equals(Debug, other.Debug)) return false;
      if (!object.Equals(Jump, other.Jump)) return false;
      if (!object.Equals(SwapWeaponSet, other.SwapWeaponSet)) return false;
      if (!object.Equals(NpcMenu, other.NpcMenu)) return false;
      if (!object.Equals(NpcChoice, other.NpcChoice)) return false;
      if (!object.Equals(ShopBuy, other.ShopBuy)) return false;
      if (!object.Equals(ShopSell, other.ShopSell)) return false;
      if (!object.Equals(TradeRequest, other.TradeRequest)) return false;
      if (!object.Equals(TradeAnswer, other.TradeAnswer)) return false;
      if (!object.Equals(TradeOffer, other.TradeOffer)) return false;
      if (!object.Equals(TradeConfirm, other.TradeConfirm)) return false;
      if (!object.Equals(TradeCancel, other.TradeCancel)) return false;
      if (!object.Equals(KafraStore, other.KafraStore)) return false;
      if (!object.Equals(KafraSave, other.KafraSave)) return false;
      if (!object.Equals(KafraTeleport, other.KafraTeleport)) return false;
      if (!object.Equals(CombatMode, other.CombatMode)) return false;
      if (!object.Equals(Sit, other.Sit)) return false;
      if (!object.Equals(PartyInvite, other.PartyInvite)) return false;
      if (!object.Equals(PartyAnswer, other.PartyAnswer)) return false;
      if (!object.Equals(PartyLeave, other.PartyLeave)) return false;
      if (!object.Equals(PartyKick, other.PartyKick)) return false;
      if (!object.Equals(PartyLeader, other.PartyLeader)) return false;
      if (!object.Equals(FriendAdd, other.FriendAdd)) return false;
      if (!object.Equals(FriendRemove, other.FriendRemove)) return false;
      if (!object.Equals(FriendsRefresh, other.FriendsRefresh)) return false;
      if (!object.Equals(BlockAdd, other.BlockAdd)) return false;
      if (!object.Equals(BlockRemove, other.BlockRemove)) return false;
      if (!object.Equals(PartyRules, other.PartyRules)) return false;
      if (!object.Equals(UsePromise, other.UsePromise)) return false;
      if (!object.Equals(Repair, other.Repair)) return false;
      if (!object.Equals(WeaponUpgrade, other.WeaponUpgrade)) return false;
      if (!object.Equals(WeaponRetype, other.WeaponRetype)) return false;
      if (!object.Equals(WeaponRename, other.WeaponRename)) return false;
      if (!object.Equals(Logout, other.Logout)) return false;
      if (!object.Equals(ChangeJob, other.ChangeJob)) return false;
      if (!object.Equals(ReleasePet, other.ReleasePet)) return false;
      if (!object.Equals(UpdatePet, other.UpdatePet)) return false;
      if (!object.Equals(MailList, other.MailList)) return false;
      if (!object.Equals(MailSend, other.MailSend)) return false;
      if (!object.Equals(MailRead, other.MailRead)) return false;
      if (!object.Equals(MailTake, other.MailTake)) return false;
      if (!object.Equals(MailDelete, other.MailDelete)) return false;
      if (!object.Equals(Revive, other.Revive)) return false;
      if (!object.Equals(WarpTo, other.WarpTo)) return false;
      if (!object.Equals(SupplyExchange, other.SupplyExchange)) return false;
      if (!object.Equals(Swing, other.Swing)) return false;
      // Compares two PvpRankingRequest payloads through the PvpRanking getters; like the others,
      // both sides are null unless this case is active.
      if (!object.Equals(PvpRanking, other.PvpRanking)) return false;
      if (!object.Equals(ApplyAuge, other.ApplyAuge)) return false;
      // Checks the two discriminators directly after the payload comparisons.
      if (MsgCase != other.MsgCase) return false;
      // Unknown fields count toward equality, so two messages with identical payloads differ if
      // one carries an unknown field the other lacks. Static Equals also covers the case where one
      // or both sets are still null.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Hash that agrees with Equals: it combines the same three inputs, which are the active
    /// payload, the case and the unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the parts, so an empty message with no unknown fields hashes to 1
      // ^ 0 = 1.
      int hash = 1;
      // At most one of these 63 tests is true, because msgCase_ holds a single value, so the
      // getter is non-null whenever its hash is taken. For example, with Move active the result so
      // far is 1 ^ Move.GetHashCode().
      if (msgCase_ == MsgOneofCase.Hello) hash ^= Hello.GetHashCode();
      if (msgCase_ == MsgOneofCase.Move) hash ^= Move.GetHashCode();
      if (msgCase_ == MsgOneofCase.Chat) hash ^= Chat.GetHashCode();
      if (msgCase_ == MsgOneofCase.Talk) hash ^= Talk.GetHashCode();
      if (msgCase_ == MsgOneofCase.Attack) hash ^= Attack.GetHashCode();
      if (msgCase_ == MsgOneofCase.Stop) hash ^= Stop.GetHashCode();
      if (msgCase_ == MsgOneofCase.PickUp) hash ^= PickUp.GetHashCode();
      if (msgCase_ == MsgOneofCase.UseItem) hash ^= UseItem.GetHashCode();
      if (msgCase_ == MsgOneofCase.AllocateStats) hash ^= AllocateStats.GetHashCode();
      if (msgCase_ == MsgOneofCase.Unequip) hash ^= Unequip.GetHashCode();
      if (msgCase_ == MsgOneofCase.SelectWeapon) hash ^= SelectWeapon.GetHashCode();
      if (msgCase_ == MsgOneofCase.UseSkill) hash ^= UseSkill.GetHashCode();
      if (msgCase_ == MsgOneofCase.Emote) hash ^= Emote.GetHashCode();
      if (msgCase_ == MsgOneofCase.AcceptQuest) hash ^= AcceptQuest.GetHashCode();
      if (msgCase_ == MsgOneofCase.CompleteQuest) hash ^= CompleteQuest.GetHashCode();
      if (msgCase_ == MsgOneofCase.Debug) hash ^= Debug.GetHashCode();
      if (msgCase_ == MsgOneofCase.Jump) hash ^= Jump.GetHashCode();
      if (msgCase_ == MsgOneofCase.SwapWeaponSet) hash ^= SwapWeaponSet.GetHashCode();
      if (msgCase_ == MsgOneofCase.NpcMenu) hash ^= NpcMenu.GetHashCode();
      if (msgCase_ == MsgOneofCase.NpcChoice) hash ^= NpcChoice.GetHashCode();
      if (msgCase_ == MsgOneofCase.ShopBuy) hash ^= ShopBuy.GetHashCode();
      if (msgCase_ == MsgOneofCase.ShopSell) hash ^= ShopSell.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeRequest) hash ^= TradeRequest.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeAnswer) hash ^= TradeAnswer.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeOffer) hash ^= TradeOffer.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeConfirm) hash ^= TradeConfirm.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeCancel) hash ^= TradeCancel.GetHashCode();
      if (msgCase_ == MsgOneofCase.KafraStore) hash ^= KafraStore.GetHashCode();
      if (msgCase_ == MsgOneofCase.KafraSave) hash ^= KafraSave.GetHashCode();
      if (msgCase_ == MsgOneofCase.KafraTeleport) hash ^= KafraTeleport.GetHashCode();
      if (msgCase_ == MsgOneofCase.CombatMode) hash ^= CombatMode.GetHashCode();
      if (msgCase_ == MsgOneofCase.Sit) hash ^= Sit.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyInvite) hash ^= PartyInvite.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyAnswer) hash ^= PartyAnswer.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyLeave) hash ^= PartyLeave.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyKick) hash ^= PartyKick.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyLeader) hash ^= PartyLeader.GetHashCode();
      if (msgCase_ == MsgOneofCase.FriendAdd) hash ^= FriendAdd.GetHashCode();
      if (msgCase_ == MsgOneofCase.FriendRemove) hash ^= FriendRemove.GetHashCode();
      if (msgCase_ == MsgOneofCase.FriendsRefresh) hash ^= FriendsRefresh.GetHashCode();
      if (msgCase_ == MsgOneofCase.BlockAdd) hash ^= BlockAdd.GetHashCode();
      if (msgCase_ == MsgOneofCase.BlockRemove) hash ^= BlockRemove.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyRules) hash ^= PartyRules.GetHashCode();
      if (msgCase_ == MsgOneofCase.UsePromise) hash ^= UsePromise.GetHashCode();
      if (msgCase_ == MsgOneofCase.Repair) hash ^= Repair.GetHashCode();
      if (msgCase_ == MsgOneofCase.WeaponUpgrade) hash ^= WeaponUpgrade.GetHashCode();
      if (msgCase_ == MsgOneofCase.WeaponRetype) hash ^= WeaponRetype.GetHashCode();
      if (msgCase_ == MsgOneofCase.WeaponRename) hash ^= WeaponRename.GetHashCode();
      if (msgCase_ == MsgOneofCase.Logout) hash ^= Logout.GetHashCode();
      if (msgCase_ == MsgOneofCase.ChangeJob) hash ^= ChangeJob.GetHashCode();
      if (msgCase_ == MsgOneofCase.ReleasePet) hash ^= ReleasePet.GetHashCode();
      if (msgCase_ == MsgOneofCase.UpdatePet) hash ^= UpdatePet.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailList) hash ^= MailList.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailSend) hash ^= MailSend.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailRead) hash ^= MailRead.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailTake) hash ^= MailTake.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailDelete) hash ^= MailDelete.GetHashCode();
      if (msgCase_ == MsgOneofCase.Revive) hash ^= Revive.GetHashCode();
      if (msgCase_ == MsgOneofCase.WarpTo) hash ^= WarpTo.GetHashCode();
      if (msgCase_ == MsgOneofCase.SupplyExchange) hash ^= SupplyExchange.GetHashCode();
      if (msgCase_ == MsgOneofCase.Swing) hash ^= Swing.GetHashCode();
      if (msgCase_ == MsgOneofCase.PvpRanking) hash ^= PvpRanking.GetHashCode();
      if (msgCase_ == MsgOneofCase.ApplyAuge) hash ^= ApplyAuge.GetHashCode();
      // Mixing in the case number separates messages whose payload hashes happen to collide. For a
      // Hello payload with hash 0, the result is 1 ^ 0 ^ 1 = 0, while the same 0 under Move gives
      // 1 ^ 0 ^ 2 = 3.
      hash ^= (int) msgCase_;
      // Unknown fields affect the hash only once some have been stored, which matches Equals
      // treating two null sets as equal.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON through the library formatter. The DebuggerDisplay
      // attribute on the class shows this same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the output stream, which calls back into InternalWriteTo below
      // through IBufferMessage.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes the active case as tag, length prefix and payload bytes, then the unknown fields. An
    /// empty message with no unknown fields writes nothing at all.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only the branch for msgCase_ fires, so exactly one payload is written, or none. Because
      // the tests are mutually exclusive, the order of these blocks does not change the output.
      if (msgCase_ == MsgOneofCase.Hello) {
        // Tag 10 is field 1 with wire type 2: (1 << 3) | 2 = 10. WriteMessage then writes the
        // payload's length as a varint, followed by the payload.
        output.WriteRawTag(10);
        output.WriteMessage(Hello);
      }
      if (msgCase_ == MsgOneofCase.Move) {
        // Field 2 gives (2 << 3) | 2 = 18. Each single-byte tag below grows by 8, up to 122 for
        // field 15.
        output.WriteRawTag(18);
        output.WriteMessage(Move);
      }
      if (msgCase_ == MsgOneofCase.Chat) {
        output.WriteRawTag(26);
        output.WriteMessage(Chat);
      }
      if (msgCase_ == MsgOneofCase.Talk) {
        output.WriteRawTag(34);
        output.WriteMessage(Talk);
      }
      if (msgCase_ == MsgOneofCase.Attack) {
        output.WriteRawTag(42);
        output.WriteMessage(Attack);
      }
      if (msgCase_ == MsgOneofCase.Stop) {
        output.WriteRawTag(50);
        output.WriteMessage(Stop);
      }
      if (msgCase_ == MsgOneofCase.PickUp) {
        output.WriteRawTag(58);
        output.WriteMessage(PickUp);
      }
      if (msgCase_ == MsgOneofCase.UseItem) {
        output.WriteRawTag(66);
        output.WriteMessage(UseItem);
      }
      if (msgCase_ == MsgOneofCase.AllocateStats) {
        output.WriteRawTag(74);
        output.WriteMessage(AllocateStats);
      }
      if (msgCase_ == MsgOneofCase.Unequip) {
        output.WriteRawTag(82);
        output.WriteMessage(Unequip);
      }
      if (msgCase_ == MsgOneofCase.SelectWeapon) {
        output.WriteRawTag(90);
        output.WriteMessage(SelectWeapon);
      }
      if (msgCase_ == MsgOneofCase.UseSkill) {
        output.WriteRawTag(98);
        output.WriteMessage(UseSkill);
      }
      if (msgCase_ == MsgOneofCase.Emote) {
        output.WriteRawTag(106);
        output.WriteMessage(Emote);
      }
      if (msgCase_ == MsgOneofCase.AcceptQuest) {
        output.WriteRawTag(114);
        output.WriteMessage(AcceptQuest);
      }
      if (msgCase_ == MsgOneofCase.CompleteQuest) {
        // 122 = (15 << 3) | 2 is the largest tag that fits in one byte, which matches the 1 + size
        // term for this case in CalculateSize.
        output.WriteRawTag(122);
        output.WriteMessage(CompleteQuest);
      }
      if (msgCase_ == MsgOneofCase.Debug) {
        // Field 16 gives tag 130, which does not fit in seven bits. It is split into a low byte
        // 130 (the value 2 with the continuation bit 128 set) and a high byte 1, and CalculateSize
        // charges 2 bytes for it.
        output.WriteRawTag(130, 1);
        output.WriteMessage(Debug);
      }
      if (msgCase_ == MsgOneofCase.Jump) {
        // Field 17: (17 << 3) | 2 = 138, written as 138 & 127 | 128 = 138 followed by 138 >> 7 =
        // 1.
        output.WriteRawTag(138, 1);
        output.WriteMessage(Jump);
      }
      if (msgCase_ == MsgOneofCase.SwapWeaponSet) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(SwapWeaponSet);
      }
      if (msgCase_ == MsgOneofCase.NpcMenu) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(NpcMenu);
      }
      if (msgCase_ == MsgOneofCase.NpcChoice) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(NpcChoice);
      }
      if (msgCase_ == MsgOneofCase.ShopBuy) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(ShopBuy);
      }
      if (msgCase_ == MsgOneofCase.ShopSell) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(ShopSell);
      }
      if (msgCase_ == MsgOneofCase.TradeRequest) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(TradeRequest);
      }
      if (msgCase_ == MsgOneofCase.TradeAnswer) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(TradeAnswer);
      }
      if (msgCase_ == MsgOneofCase.TradeOffer) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(TradeOffer);
      }
      if (msgCase_ == MsgOneofCase.TradeConfirm) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(TradeConfirm);
      }
      if (msgCase_ == MsgOneofCase.TradeCancel) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(TradeCancel);
      }
      if (msgCase_ == MsgOneofCase.KafraStore) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(KafraStore);
      }
      if (msgCase_ == MsgOneofCase.KafraSave) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(KafraSave);
      }
      if (msgCase_ == MsgOneofCase.KafraTeleport) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(KafraTeleport);
      }
      if (msgCase_ == MsgOneofCase.CombatMode) {
        // Field 31: (31 << 3) | 2 = 250, the last tag whose high byte is 1.
        output.WriteRawTag(250, 1);
        output.WriteMessage(CombatMode);
      }
      if (msgCase_ == MsgOneofCase.Sit) {
        // Field 32 gives tag 258, which moves the high byte to 2 and resets the low byte to 130.
        // The low bytes therefore repeat in blocks of 16 fields.
        output.WriteRawTag(130, 2);
        output.WriteMessage(Sit);
      }
      if (msgCase_ == MsgOneofCase.PartyInvite) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(PartyInvite);
      }
      if (msgCase_ == MsgOneofCase.PartyAnswer) {
        output.WriteRawTag(146, 2);
        output.WriteMessage(PartyAnswer);
      }
      if (msgCase_ == MsgOneofCase.PartyLeave) {
        output.WriteRawTag(154, 2);
        output.WriteMessage(PartyLeave);
      }
      if (msgCase_ == MsgOneofCase.PartyKick) {
        output.WriteRawTag(162, 2);
        output.WriteMessage(PartyKick);
      }
      if (msgCase_ == MsgOneofCase.PartyLeader) {
        output.WriteRawTag(170, 2);
        output.WriteMessage(PartyLeader);
      }
      if (msgCase_ == MsgOneofCase.FriendAdd) {
        output.WriteRawTag(178, 2);
        output.WriteMessage(FriendAdd);
      }
      if (msgCase_ == MsgOneofCase.FriendRemove) {
        output.WriteRawTag(186, 2);
        output.WriteMessage(FriendRemove);
      }
      if (msgCase_ == MsgOneofCase.FriendsRefresh) {
        output.WriteRawTag(194, 2);
        output.WriteMessage(FriendsRefresh);
      }
      if (msgCase_ == MsgOneofCase.BlockAdd) {
        output.WriteRawTag(202, 2);
        output.WriteMessage(BlockAdd);
      }
      if (msgCase_ == MsgOneofCase.BlockRemove) {
        output.WriteRawTag(210, 2);
        output.WriteMessage(BlockRemove);
      }
      if (msgCase_ == MsgOneofCase.PartyRules) {
        output.WriteRawTag(218, 2);
        output.WriteMessage(PartyRules);
      }
      if (msgCase_ == MsgOneofCase.UsePromise) {
        output.WriteRawTag(226, 2);
        output.WriteMessage(UsePromise);
      }
      if (msgCase_ == MsgOneofCase.Repair) {
        output.WriteRawTag(234, 2);
        output.WriteMessage(Repair);
      }
      if (msgCase_ == MsgOneofCase.WeaponUpgrade) {
        output.WriteRawTag(242, 2);
        output.WriteMessage(WeaponUpgrade);
      }
      if (msgCase_ == MsgOneofCase.WeaponRetype) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(WeaponRetype);
      }
      if (msgCase_ == MsgOneofCase.WeaponRename) {
        // Field 48 gives tag 386: the low byte is 386 & 127 = 2, plus 128 = 130, and the high byte
        // is 386 >> 7 = 3.
        output.WriteRawTag(130, 3);
        output.WriteMessage(WeaponRename);
      }
      if (msgCase_ == MsgOneofCase.Logout) {
        output.WriteRawTag(138, 3);
        output.WriteMessage(Logout);
      }
      if (msgCase_ == MsgOneofCase.ChangeJob) {
        output.WriteRawTag(146, 3);
        output.WriteMessage(ChangeJob);
      }
      if (msgCase_ == MsgOneofCase.ReleasePet) {
        output.WriteRawTag(154, 3);
        output.WriteMessage(ReleasePet);
      }
      if (msgCase_ == MsgOneofCase.UpdatePet) {
        output.WriteRawTag(162, 3);
        output.WriteMessage(UpdatePet);
      }
      if (msgCase_ == MsgOneofCase.MailList) {
        output.WriteRawTag(170, 3);
        output.WriteMessage(MailList);
      }
      if (msgCase_ == MsgOneofCase.MailSend) {
        output.WriteRawTag(178, 3);
        output.WriteMessage(MailSend);
      }
      if (msgCase_ == MsgOneofCase.MailRead) {
        output.WriteRawTag(186, 3);
        output.WriteMessage(MailRead);
      }
      if (msgCase_ == MsgOneofCase.MailTake) {
        output.WriteRawTag(194, 3);
        output.WriteMessage(MailTake);
      }
      if (msgCase_ == MsgOneofCase.MailDelete) {
        output.WriteRawTag(202, 3);
        output.WriteMessage(MailDelete);
      }
      if (msgCase_ == MsgOneofCase.Revive) {
        output.WriteRawTag(210, 3);
        output.WriteMessage(Revive);
      }
      if (msgCase_ == MsgOneofCase.WarpTo) {
        output.WriteRawTag(218, 3);
        output.WriteMessage(WarpTo);
      }
      if (msgCase_ == MsgOneofCase.SupplyExchange) {
        output.WriteRawTag(226, 3);
        output.WriteMessage(SupplyExchange);
      }
      if (msgCase_ == MsgOneofCase.Swing) {
        output.WriteRawTag(234, 3);
        output.WriteMessage(Swing);
      }
      if (msgCase_ == MsgOneofCase.PvpRanking) {
        output.WriteRawTag(242, 3);
        output.WriteMessage(PvpRanking);
      }
      if (msgCase_ == MsgOneofCase.ApplyAuge) {
        // Field 63 gives tag 506, written as 250 and 3. This is the last known case.
        output.WriteRawTag(250, 3);
        output.WriteMessage(ApplyAuge);
      }
      // Unknown fields are written after the payload, and they are written even when no case is
      // active.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns the byte count InternalWriteTo will produce. It is used for length prefixes and
    /// buffer sizing, so each branch must charge the same tag width the writer emits.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Stays zero for an empty message with no unknown fields, which matches the empty output of
      // InternalWriteTo.
      int size = 0;
      if (msgCase_ == MsgOneofCase.Hello) {
        // One tag byte plus ComputeMessageSize, which counts the varint length prefix and the
        // payload. For example, a 5-byte Hello payload costs 1 + (1 + 5) = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hello);
      }
      if (msgCase_ == MsgOneofCase.Move) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Move);
      }
      if (msgCase_ == MsgOneofCase.Chat) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Chat);
      }
      if (msgCase_ == MsgOneofCase.Talk) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Talk);
      }
      if (msgCase_ == MsgOneofCase.Attack) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Attack);
      }
      if (msgCase_ == MsgOneofCase.Stop) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Stop);
      }
      if (msgCase_ == MsgOneofCase.PickUp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PickUp);
      }
      if (msgCase_ == MsgOneofCase.UseItem) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UseItem);
      }
      if (msgCase_ == MsgOneofCase.AllocateStats) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AllocateStats);
      }
      if (msgCase_ == MsgOneofCase.Unequip) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Unequip);
      }
      if (msgCase_ == MsgOneofCase.SelectWeapon) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelectWeapon);
      }
      if (msgCase_ == MsgOneofCase.UseSkill) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UseSkill);
      }
      if (msgCase_ == MsgOneofCase.Emote) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Emote);
      }
      if (msgCase_ == MsgOneofCase.AcceptQuest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AcceptQuest);
      }
      if (msgCase_ == MsgOneofCase.CompleteQuest) {
        // Field 15 is the last case charged a single tag byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CompleteQuest);
      }
      if (msgCase_ == MsgOneofCase.Debug) {
        // From field 16 on, the tag takes two bytes, matching WriteRawTag(130, 1). For example, a
        // 200-byte Debug payload needs a two-byte length varint, so the total is 2 + (2 + 200) =
        // 204.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Debug);
      }
      if (msgCase_ == MsgOneofCase.Jump) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Jump);
      }
      if (msgCase_ == MsgOneofCase.SwapWeaponSet) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SwapWeaponSet);
      }
      if (msgCase_ == MsgOneofCase.NpcMenu) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NpcMenu);
      }
      if (msgCase_ == MsgOneofCase.NpcChoice) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NpcChoice);
      }
      if (msgCase_ == MsgOneofCase.ShopBuy) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ShopBuy);
      }
      if (msgCase_ == MsgOneofCase.ShopSell) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ShopSell);
      }
      if (msgCase_ == MsgOneofCase.TradeRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeRequest);
      }
      if (msgCase_ == MsgOneofCase.TradeAnswer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeAnswer);
      }
      if (msgCase_ == MsgOneofCase.TradeOffer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeOffer);
      }
      if (msgCase_ == MsgOneofCase.TradeConfirm) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeConfirm);
      }
      if (msgCase_ == MsgOneofCase.TradeCancel) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeCancel);
      }
      if (msgCase_ == MsgOneofCase.KafraStore) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KafraStore);
      }
      if (msgCase_ == MsgOneofCase.KafraSave) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KafraSave);
      }
      if (msgCase_ == MsgOneofCase.KafraTeleport) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KafraTeleport);
      }
      if (msgCase_ == MsgOneofCase.CombatMode) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CombatMode);
      }
      if (msgCase_ == MsgOneofCase.Sit) {
        // Field 32's tag, 258, is still two bytes, so the charge stays at 2.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Sit);
      }
      if (msgCase_ == MsgOneofCase.PartyInvite) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyInvite);
      }
      if (msgCase_ == MsgOneofCase.PartyAnswer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyAnswer);
      }
      if (msgCase_ == MsgOneofCase.PartyLeave) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyLeave);
      }
      if (msgCase_ == MsgOneofCase.PartyKick) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyKick);
      }
      if (msgCase_ == MsgOneofCase.PartyLeader) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyLeader);
      }
      if (msgCase_ == MsgOneofCase.FriendAdd) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(FriendAdd);
      }
      if (msgCase_ == MsgOneofCase.FriendRemove) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(FriendRemove);
      }
      if (msgCase_ == MsgOneofCase.FriendsRefresh) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(FriendsRefresh);
      }
      if (msgCase_ == MsgOneofCase.BlockAdd) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BlockAdd);
      }
      if (msgCase_ == MsgOneofCase.BlockRemove) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BlockRemove);
      }
      if (msgCase_ == MsgOneofCase.PartyRules) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyRules);
      }
      if (msgCase_ == MsgOneofCase.UsePromise) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UsePromise);
      }
      if (msgCase_ == MsgOneofCase.Repair) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Repair);
      }
      if (msgCase_ == MsgOneofCase.WeaponUpgrade) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeaponUpgrade);
      }
      if (msgCase_ == MsgOneofCase.WeaponRetype) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeaponRetype);
      }
      if (msgCase_ == MsgOneofCase.WeaponRename) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeaponRename);
      }
      if (msgCase_ == MsgOneofCase.Logout) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Logout);
      }
      if (msgCase_ == MsgOneofCase.ChangeJob) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChangeJob);
      }
      if (msgCase_ == MsgOneofCase.ReleasePet) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReleasePet);
      }
      if (msgCase_ == MsgOneofCase.UpdatePet) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdatePet);
      }
      if (msgCase_ == MsgOneofCase.MailList) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailList);
      }
      if (msgCase_ == MsgOneofCase.MailSend) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailSend);
      }
      if (msgCase_ == MsgOneofCase.MailRead) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailRead);
      }
      if (msgCase_ == MsgOneofCase.MailTake) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailTake);
      }
      if (msgCase_ == MsgOneofCase.MailDelete) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailDelete);
      }
      if (msgCase_ == MsgOneofCase.Revive) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Revive);
      }
      if (msgCase_ == MsgOneofCase.WarpTo) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WarpTo);
      }
      if (msgCase_ == MsgOneofCase.SupplyExchange) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SupplyExchange);
      }
      if (msgCase_ == MsgOneofCase.Swing) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Swing);
      }
      if (msgCase_ == MsgOneofCase.PvpRanking) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PvpRanking);
      }
      if (msgCase_ == MsgOneofCase.ApplyAuge) {
        // Field 63, tag 506, takes two bytes, as written by WriteRawTag(250, 3).
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ApplyAuge);
      }
      if (_unknownFields != null) {
        // The unknown field set reports its own encoded size, which is added after the payload's
        // share.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another message into this one in place. A different active case replaces the current
    /// payload, the same case is merged field by field, and unknown fields are combined.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ClientMsg other) {
      // Merging null does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // When other has no payload, no branch matches and only its unknown fields are merged; this
      // message keeps its own payload.
      switch (other.MsgCase) {
        case MsgOneofCase.Hello:
          // The getter is null both when no payload is set and when a different case is active.
          // For example, if this holds Move and other holds Hello, Hello reads null, so a new
          // Hello is assigned through the setter, which drops Move and sets the case to Hello.
          if (Hello == null) {
            Hello = new global::RO2.Net.Pb.Hello();
          }
          // When Hello was already active, this merges into the existing payload object itself, so
          // any other reference to that same object sees the change.
          Hello.MergeFrom(other.Hello);
          break;
        case MsgOneofCase.Move:
          if (Move == null) {
            Move = new global::RO2.Net.Pb.Move();
          }
          Move.MergeFrom(other.Move);
          break;
        case MsgOneofCase.Chat:
          if (Chat == null) {
            Chat = new global::RO2.Net.Pb.Chat();
          }
          Chat.MergeFrom(other.Chat);
          break;
        case MsgOneofCase.Talk:
          if (Talk == null) {
            Talk = new global::RO2.Net.Pb.Talk();
          }
          Talk.MergeFrom(other.Talk);
          break;
        case MsgOneofCase.Attack:
          if (Attack == null) {
            Attack = new global::RO2.Net.Pb.Attack();
          }
          Attack.MergeFrom(other.Attack);
          break;
        case MsgOneofCase.Stop:
          if (Stop == null) {
            Stop = new global::RO2.Net.Pb.Stop();
          }
          Stop.MergeFrom(other.Stop);
          break;
        case MsgOneofCase.PickUp:
          if (PickUp == null) {
            PickUp = new global::RO2.Net.Pb.PickUp();
          }
          PickUp.MergeFrom(other.PickUp);
          break;
        case MsgOneofCase.UseItem:
          if (UseItem == null) {
            UseItem = new global::RO2.Net.Pb.UseItem();
          }
          UseItem.MergeFrom(other.UseItem);
          break;
        case MsgOneofCase.AllocateStats:
          if (AllocateStats == null) {
            AllocateStats = new global::RO2.Net.Pb.AllocateStats();
          }
          AllocateStats.MergeFrom(other.AllocateStats);
          break;
        case MsgOneofCase.Unequip:
          if (Unequip == null) {
            Unequip = new global::RO2.Net.Pb.Unequip();
          }
          Unequip.MergeFrom(other.Unequip);
          break;
        case MsgOneofCase.SelectWeapon:
          if (SelectWeapon == null) {
            SelectWeapon = new global::RO2.Net.Pb.SelectWeapon();
          }
          SelectWeapon.MergeFrom(other.SelectWeapon);
          break;
        case MsgOneofCase.UseSkill:
          if (UseSkill == null) {
            UseSkill = new global::RO2.Net.Pb.UseSkill();
          }
          UseSkill.MergeFrom(other.UseSkill);
          break;
        case MsgOneofCase.Emote:
          if (Emote == null) {
            Emote = new global::RO2.Net.Pb.Emote();
          }
          Emote.MergeFrom(other.Emote);
          break;
        case MsgOneofCase.AcceptQuest:
          if (AcceptQuest == null) {
            AcceptQuest = new global::RO2.Net.Pb.AcceptQuest();
          }
          AcceptQuest.MergeFrom(other.AcceptQuest);
          break;
        case MsgOneofCase.CompleteQuest:
          if (CompleteQuest == null) {
            CompleteQuest = new global::RO2.Net.Pb.CompleteQuest();
          }
          CompleteQuest.MergeFrom(other.CompleteQuest);
          break;
        case MsgOneofCase.Debug:
          if (Debug == null) {
            Debug = new global::RO2.Net.Pb.Debug();
          }
          // Debug follows the same replace-or-merge rule as every case: merged over an existing
          // Debug, replacing any other case.
          Debug.MergeFrom(other.Debug);
          break;
        case MsgOneofCase.Jump:
          if (Jump == null) {
            Jump = new global::RO2.Net.Pb.Jump();
          }
          Jump.MergeFrom(other.Jump);
          break;
        case MsgOneofCase.SwapWeaponSet:
          if (SwapWeaponSet == null) {
            SwapWeaponSet = new global::RO2.Net.Pb.SwapWeaponSet();
          }
          SwapWeaponSet.MergeFrom(other.SwapWeaponSet);
          break;
        case MsgOneofCase.NpcMenu:
          if (NpcMenu == null) {
            NpcMenu = new global::RO2.Net.Pb.NpcMenu();
          }
          NpcMenu.MergeFrom(other.NpcMenu);
          break;
        case MsgOneofCase.NpcChoice:
          if (NpcChoice == null) {
            NpcChoice = new global::RO2.Net.Pb.NpcChoice();
          }
          NpcChoice.MergeFrom(other.NpcChoice);
          break;
        case MsgOneofCase.ShopBuy:
          if (ShopBuy == null) {
            ShopBuy = new global::RO2.Net.Pb.ShopBuy();
          }
          ShopBuy.MergeFrom(other.ShopBuy);
          break;
        case MsgOneofCase.ShopSell:
          if (ShopSell == null) {
            ShopSell = new global::RO2.Net.Pb.ShopSell();
          }
          ShopSell.MergeFrom(other.ShopSell);
          break;
        case MsgOneofCase.TradeRequest:
          if (TradeRequest == null) {
            TradeRequest = new global::RO2.Net.Pb.TradeRequest();
          }
          TradeRequest.MergeFrom(other.TradeRequest);
          break;
        case MsgOneofCase.TradeAnswer:
          if (TradeAnswer == null) {
            TradeAnswer = new global::RO2.Net.Pb.TradeAnswer();
          }
          TradeAnswer.MergeFrom(other.TradeAnswer);
          break;
        case MsgOneofCase.TradeOffer:
          if (TradeOffer == null) {
            TradeOffer = new global::RO2.Net.Pb.TradeOffer();
          }
          TradeOffer.MergeFrom(other.TradeOffer);
          break;
        case MsgOneofCase.TradeConfirm:
          if (TradeConfirm == null) {
            TradeConfirm = new global::RO2.Net.Pb.TradeConfirm();
          }
          TradeConfirm.MergeFrom(other.TradeConfirm);
          break;
        case MsgOneofCase.TradeCancel:
          if (TradeCancel == null) {
            TradeCancel = new global::RO2.Net.Pb.TradeCancel();
          }
          TradeCancel.MergeFrom(other.TradeCancel);
          break;
        case MsgOneofCase.KafraStore:
          if (KafraStore == null) {
            KafraStore = new global::RO2.Net.Pb.KafraStore();
          }
          KafraStore.MergeFrom(other.KafraStore);
          break;
        case MsgOneofCase.KafraSave:
          if (KafraSave == null) {
            KafraSave = new global::RO2.Net.Pb.KafraSave();
          }
          KafraSave.MergeFrom(other.KafraSave);
          break;
        case MsgOneofCase.KafraTeleport:
          if (KafraTeleport == null) {
            KafraTeleport = new global::RO2.Net.Pb.KafraTeleport();
          }
          KafraTeleport.MergeFrom(other.KafraTeleport);
          break;
        case MsgOneofCase.CombatMode:
          if (CombatMode == null) {
            CombatMode = new global::RO2.Net.Pb.CombatMode();
          }
          CombatMode.MergeFrom(other.CombatMode);
          break;
        case MsgOneofCase.Sit:
          if (Sit == null) {
            Sit = new global::RO2.Net.Pb.Sit();
          }
          Sit.MergeFrom(other.Sit);
          break;
        case MsgOneofCase.PartyInvite:
          if (PartyInvite == null) {
            PartyInvite = new global::RO2.Net.Pb.PartyInvite();
          }
          PartyInvite.MergeFrom(other.PartyInvite);
          break;
        case MsgOneofCase.PartyAnswer:
          if (PartyAnswer == null) {
            PartyAnswer = new global::RO2.Net.Pb.PartyAnswer();
          }
          PartyAnswer.MergeFrom(other.PartyAnswer);
          break;
        case MsgOneofCase.PartyLeave:
          if (PartyLeave == null) {
            PartyLeave = new global::RO2.Net.Pb.PartyLeave();
          }
          PartyLeave.MergeFrom(other.PartyLeave);
          break;
        case MsgOneofCase.PartyKick:
          if (PartyKick == null) {
            PartyKick = new global::RO2.Net.Pb.PartyKick();
          }
          PartyKick.MergeFrom(other.PartyKick);
          break;
        case MsgOneofCase.PartyLeader:
          if (PartyLeader == null) {
            PartyLeader = new global::RO2.Net.Pb.PartyLeader();
          }
          PartyLeader.MergeFrom(other.PartyLeader);
          break;
        case MsgOneofCase.FriendAdd:
          if (FriendAdd == null) {
            FriendAdd = new global::RO2.Net.Pb.FriendAdd();
          }
          FriendAdd.MergeFrom(other.FriendAdd);
          break;
        case MsgOneofCase.FriendRemove:
          if (FriendRemove == null) {
            FriendRemove = new global::RO2.Net.Pb.FriendRemove();
          }
          FriendRemove.MergeFrom(other.FriendRemove);
          break;
        case MsgOneofCase.FriendsRefresh:
          if (FriendsRefresh == null) {
            FriendsRefresh = new global::RO2.Net.Pb.FriendsRefresh();
          }
          FriendsRefresh.MergeFrom(other.FriendsRefresh);
          break;
        case MsgOneofCase.BlockAdd:
          if (BlockAdd == null) {
            BlockAdd = new global::RO2.Net.Pb.BlockAdd();
          }
          BlockAdd.MergeFrom(other.BlockAdd);
          break;
        case MsgOneofCase.BlockRemove:
          if (BlockRemove == null) {
            BlockRemove = new global::RO2.Net.Pb.BlockRemove();
          }
          BlockRemove.MergeFrom(other.BlockRemove);
          break;
        case MsgOneofCase.PartyRules:
          if (PartyRules == null) {
            PartyRules = new global::RO2.Net.Pb.PartyRules();
          }
          PartyRules.MergeFrom(other.PartyRules);
          break;
        case MsgOneofCase.UsePromise:
          if (UsePromise == null) {
            UsePromise = new global::RO2.Net.Pb.UsePromise();
          }
          UsePromise.MergeFrom(other.UsePromise);
          break;
        case MsgOneofCase.Repair:
          if (Repair == null) {
            Repair = new global::RO2.Net.Pb.Repair();
          }
          Repair.MergeFrom(other.Repair);
          break;
        case MsgOneofCase.WeaponUpgrade:
          if (WeaponUpgrade == null) {
            WeaponUpgrade = new global::RO2.Net.Pb.WeaponUpgrade();
          }
          WeaponUpgrade.MergeFrom(other.WeaponUpgrade);
          break;
        case MsgOneofCase.WeaponRetype:
          if (WeaponRetype == null) {
            WeaponRetype = new global::RO2.Net.Pb.WeaponRetype();
          }
          WeaponRetype.MergeFrom(other.WeaponRetype);
          break;
        case MsgOneofCase.WeaponRename:
          if (WeaponRename == null) {
            WeaponRename = new global::RO2.Net.Pb.WeaponRename();
          }
          WeaponRename.MergeFrom(other.WeaponRename);
          break;
        case MsgOneofCase.Logout:
          if (Logout == null) {
            Logout = new global::RO2.Net.Pb.Logout();
          }
          Logout.MergeFrom(other.Logout);
          break;
        case MsgOneofCase.ChangeJob:
          if (ChangeJob == null) {
            ChangeJob = new global::RO2.Net.Pb.ChangeJob();
          }
          ChangeJob.MergeFrom(other.ChangeJob);
          break;
        case MsgOneofCase.ReleasePet:
          if (ReleasePet == null) {
            ReleasePet = new global::RO2.Net.Pb.ReleasePet();
          }
          ReleasePet.MergeFrom(other.ReleasePet);
          break;
        case MsgOneofCase.UpdatePet:
          if (UpdatePet == null) {
            UpdatePet = new global::RO2.Net.Pb.UpdatePet();
          }
          UpdatePet.MergeFrom(other.UpdatePet);
          break;
        case MsgOneofCase.MailList:
          if (MailList == null) {
            MailList = new global::RO2.Net.Pb.MailList();
          }
          MailList.MergeFrom(other.MailList);
          break;
        case MsgOneofCase.MailSend:
          if (MailSend == null) {
            MailSend = new global::RO2.Net.Pb.MailSend();
          }
          MailSend.MergeFrom(other.MailSend);
          break;
        case MsgOneofCase.MailRead:
          if (MailRead == null) {
            MailRead = new global::RO2.Net.Pb.MailRead();
          }
          MailRead.MergeFrom(other.MailRead);
          break;
        case MsgOneofCase.MailTake:
          if (MailTake == null) {
            MailTake = new global::RO2.Net.Pb.MailTake();
          }
          MailTake.MergeFrom(other.MailTake);
          break;
        case MsgOneofCase.MailDelete:
          if (MailDelete == null) {
            MailDelete = new global::RO2.Net.Pb.MailDelete();
          }
          MailDelete.MergeFrom(other.MailDelete);
          break;
        case MsgOneofCase.Revive:
          if (Revive == null) {
            Revive = new global::RO2.Net.Pb.Revive();
          }
          Revive.MergeFrom(other.Revive);
          break;
        case MsgOneofCase.WarpTo:
          if (WarpTo == null) {
            WarpTo = new global::RO2.Net.Pb.WarpTo();
          }
          WarpTo.MergeFrom(other.WarpTo);
          break;
        case MsgOneofCase.SupplyExchange:
          if (SupplyExchange == null) {
            SupplyExchange = new global::RO2.Net.Pb.SupplyExchange();
          }
          SupplyExchange.MergeFrom(other.SupplyExchange);
          break;
        case MsgOneofCase.Swing:
          if (Swing == null) {
            Swing = new global::RO2.Net.Pb.Swing();
          }
          Swing.MergeFrom(other.Swing);
          break;
        case MsgOneofCase.PvpRanking:
          if (PvpRanking == null) {
            // The case is PvpRanking, but the instance created is a PvpRankingRequest, the
            // property's type.
            PvpRanking = new global::RO2.Net.Pb.PvpRankingRequest();
          }
          PvpRanking.MergeFrom(other.PvpRanking);
          break;
        case MsgOneofCase.ApplyAuge:
          if (ApplyAuge == null) {
            ApplyAuge = new global::RO2.Net.Pb.ApplyAuge();
          }
          ApplyAuge.MergeFrom(other.ApplyAuge);
          break;
      }
      // Combines other's unknown fields into this message's set. The result is assigned back
      // because the library returns a set, which matters when this message had none yet.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Stream-based parse into this existing message. It is the same path Parser uses after
    /// creating an empty instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads fields through InternalMergeFrom and merges them into the current content rather
      // than clearing it. To reuse a message for a fresh parse, call ClearMsg first; unknown
      // fields from earlier reads are kept either way.
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until the input is used up. For a known tag it builds a new payload, seeds it
    /// from the current one if the same case is active, reads the length-delimited bytes into it
    /// and installs it through the setter.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the current input or length limit is exhausted, which ends the
      // loop. Tags are handled in arrival order, so when several cases appear, the last one read
      // is the one left active.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed lands here and is kept rather than rejected. This includes a known
          // field number sent with another wire type, such as tag 8 for field 1 as a varint.
          default:
            // MergeFieldFrom reads the field body for the current tag and stores it. The result is
            // assigned back because the set is created on first use.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Case labels are full tag values, not field numbers: 10 is field 1 with wire type 2.
          case 10: {
            // A fresh builder is used rather than writing into Hello directly, so parsing never
            // modifies the payload object already held.
            global::RO2.Net.Pb.Hello subBuilder = new global::RO2.Net.Pb.Hello();
            // If Hello is already active, its contents are merged in first, so two Hello fields in
            // one stream combine. If another case is active, that case is discarded when the
            // builder is assigned.
            if (msgCase_ == MsgOneofCase.Hello) {
              subBuilder.MergeFrom(Hello);
            }
            // Reads the length prefix, then parses exactly that many bytes into the builder.
            input.ReadMessage(subBuilder);
            // Assigning through the setter switches msgCase_ to Hello, replacing any different
            // case read earlier.
            Hello = subBuilder;
            break;
          }
          case 18: {
            global::RO2.Net.Pb.Move subBuilder = new global::RO2.Net.Pb.Move();
            if (msgCase_ == MsgOneofCase.Move) {
              subBuilder.MergeFrom(Move);
            }
            input.ReadMessage(subBuilder);
            Move = subBuilder;
            break;
          }
          case 26: {
            global::RO2.Net.Pb.Chat subBuilder = new global::RO2.Net.Pb.Chat();
            if (msgCase_ == MsgOneofCase.Chat) {
              subBuilder.MergeFrom(Chat);
            }
            input.ReadMessage(subBuilder);
            Chat = subBuilder;
            break;
          }
          case 34: {
            global::RO2.Net.Pb.Talk subBuilder = new global::RO2.Net.Pb.Talk();
            if (msgCase_ == MsgOneofCase.Talk) {
              subBuilder.MergeFrom(Talk);
            }
            input.ReadMessage(subBuilder);
            Talk = subBuilder;
            break;
          }
          case 42: {
            global::RO2.Net.Pb.Attack subBuilder = new global::RO2.Net.Pb.Attack();
            if (msgCase_ == MsgOneofCase.Attack) {
              subBuilder.MergeFrom(Attack);
            }
            input.ReadMessage(subBuilder);
            Attack = subBuilder;
            break;
          }
          case 50: {
            global::RO2.Net.Pb.Stop subBuilder = new global::RO2.Net.Pb.Stop();
            if (msgCase_ == MsgOneofCase.Stop) {
              subBuilder.MergeFrom(Stop);
            }
            input.ReadMessage(subBuilder);
            Stop = subBuilder;
            break;
          }
          case 58: {
            global::RO2.Net.Pb.PickUp subBuilder = new global::RO2.Net.Pb.PickUp();
            if (msgCase_ == MsgOneofCase.PickUp) {
              subBuilder.MergeFrom(PickUp);
            }
            input.ReadMessage(subBuilder);
            PickUp = subBuilder;
            break;
          }
          case 66: {
            global::RO2.Net.Pb.UseItem subBuilder = new global::RO2.Net.Pb.UseItem();
            if (msgCase_ == MsgOneofCase.UseItem) {
              subBuilder.MergeFrom(UseItem);
            }
            input.ReadMessage(subBuilder);
            UseItem = subBuilder;
            break;
          }
          case 74: {
            global::RO2.Net.Pb.AllocateStats subBuilder = new global::RO2.Net.Pb.AllocateStats();
            if (msgCase_ == MsgOneofCase.AllocateStats) {
              subBuilder.MergeFrom(AllocateStats);
            }
            input.ReadMessage(subBuilder);
            AllocateStats = subBuilder;
            break;
          }
          case 82: {
            global::RO2.Net.Pb.Unequip subBuilder = new global::RO2.Net.Pb.Unequip();
            if (msgCase_ == MsgOneofCase.Unequip) {
              subBuilder.MergeFrom(Unequip);
            }
            input.ReadMessage(subBuilder);
            Unequip = subBuilder;
            break;
          }
          case 90: {
            global::RO2.Net.Pb.SelectWeapon subBuilder = new global::RO2.Net.Pb.SelectWeapon();
            if (msgCase_ == MsgOneofCase.SelectWeapon) {
              subBuilder.MergeFrom(SelectWeapon);
            }
            input.ReadMessage(subBuilder);
            SelectWeapon = subBuilder;
            break;
          }
          case 98: {
            global::RO2.Net.Pb.UseSkill subBuilder = new global::RO2.Net.Pb.UseSkill();
            if (msgCase_ == MsgOneofCase.UseSkill) {
              subBuilder.MergeFrom(UseSkill);
            }
            input.ReadMessage(subBuilder);
            UseSkill = subBuilder;
            break;
          }
          case 106: {
            global::RO2.Net.Pb.Emote subBuilder = new global::RO2.Net.Pb.Emote();
            if (msgCase_ == MsgOneofCase.Emote) {
              subBuilder.MergeFrom(Emote);
            }
            input.ReadMessage(subBuilder);
            Emote = subBuilder;
            break;
          }
          case 114: {
            global::RO2.Net.Pb.AcceptQuest subBuilder = new global::RO2.Net.Pb.AcceptQuest();
            if (msgCase_ == MsgOneofCase.AcceptQuest) {
              subBuilder.MergeFrom(AcceptQuest);
            }
            input.ReadMessage(subBuilder);
            AcceptQuest = subBuilder;
            break;
          }
          case 122: {
            global::RO2.Net.Pb.CompleteQuest subBuilder = new global::RO2.Net.Pb.CompleteQuest();
            if (msgCase_ == MsgOneofCase.CompleteQuest) {
              subBuilder.MergeFrom(CompleteQuest);
            }
            input.ReadMessage(subBuilder);
            CompleteQuest = subBuilder;
            break;
          }
          // 130 is the full tag of field 16 after varint decoding, built from the two bytes 130
          // and 1 that InternalWriteTo writes.
          case 130: {
            global::RO2.Net.Pb.Debug subBuilder = new global::RO2.Net.Pb.Debug();
            if (msgCase_ == MsgOneofCase.Debug) {
              subBuilder.MergeFrom(Debug);
            }
            input.ReadMessage(subBuilder);
            Debug = subBuilder;
            break;
          }
          case 138: {
            global::RO2.Net.Pb.Jump subBuilder = new global::RO2.Net.Pb.Jump();
            if (msgCase_ == MsgOneofCase.Jump) {
              subBuilder.MergeFrom(Jump);
            }
            input.ReadMessage(subBuilder);
            Jump = subBuilder;
            break;
          }
          case 146: {
            global::RO2.Net.Pb.SwapWeaponSet subBuilder = new global::RO2.Net.Pb.SwapWeaponSet();
            if (msgCase_ == MsgOneofCase.SwapWeaponSet) {
              subBuilder.MergeFrom(SwapWeaponSet);
            }
            input.ReadMessage(subBuilder);
            SwapWeaponSet = subBuilder;
            break;
          }
          case 154: {
            global::RO2.Net.Pb.NpcMenu subBuilder = new global::RO2.Net.Pb.NpcMenu();
            if (msgCase_ == MsgOneofCase.NpcMenu) {
              subBuilder.MergeFrom(NpcMenu);
            }
            input.ReadMessage(subBuilder);
            NpcMenu = subBuilder;
            break;
          }
          case 162: {
            global::RO2.Net.Pb.NpcChoice subBuilder = new global::RO2.Net.Pb.NpcChoice();
            if (msgCase_ == MsgOneofCase.NpcChoice) {
              subBuilder.MergeFrom(NpcChoice);
            }
            input.ReadMessage(subBuilder);
            NpcChoice = subBuilder;
            break;
          }
          case 170: {
            global::RO2.Net.Pb.ShopBuy subBuilder = new global::RO2.Net.Pb.ShopBuy();
            if (msgCase_ == MsgOneofCase.ShopBuy) {
              subBuilder.MergeFrom(ShopBuy);
            }
            input.ReadMessage(subBuilder);
            ShopBuy = subBuilder;
            break;
          }
          case 178: {
            global::RO2.Net.Pb.ShopSell subBuilder = new global::RO2.Net.Pb.ShopSell();
            if (msgCase_ == MsgOneofCase.ShopSell) {
              subBuilder.MergeFrom(ShopSell);
            }
            input.ReadMessage(subBuilder);
            ShopSell = subBuilder;
            break;
          }
          case 186: {
            global::RO2.Net.Pb.TradeRequest subBuilder = new global::RO2.Net.Pb.TradeRequest();
            if (msgCase_ == MsgOneofCase.TradeRequest) {
              subBuilder.MergeFrom(TradeRequest);
            }
            input.ReadMessage(subBuilder);
            TradeRequest = subBuilder;
            break;
          }
          case 194: {
            global::RO2.Net.Pb.TradeAnswer subBuilder = new global::RO2.Net.Pb.TradeAnswer();
            if (msgCase_ == MsgOneofCase.TradeAnswer) {
              subBuilder.MergeFrom(TradeAnswer);
            }
            input.ReadMessage(subBuilder);
            TradeAnswer = subBuilder;
            break;
          }
          case 202: {
            global::RO2.Net.Pb.TradeOffer subBuilder = new global::RO2.Net.Pb.TradeOffer();
            if (msgCase_ == MsgOneofCase.TradeOffer) {
              subBuilder.MergeFrom(TradeOffer);
            }
            input.ReadMessage(subBuilder);
            TradeOffer = subBuilder;
            break;
          }
          case 210: {
            global::RO2.Net.Pb.TradeConfirm subBuilder = new global::RO2.Net.Pb.TradeConfirm();
            if (msgCase_ == MsgOneofCase.TradeConfirm) {
              subBuilder.MergeFrom(TradeConfirm);
            }
            input.ReadMessage(subBuilder);
            TradeConfirm = subBuilder;
            break;
          }
          case 218: {
            global::RO2.Net.Pb.TradeCancel subBuilder = new global::RO2.Net.Pb.TradeCancel();
            if (msgCase_ == MsgOneofCase.TradeCancel) {
              subBuilder.MergeFrom(TradeCancel);
            }
            input.ReadMessage(subBuilder);
            TradeCancel = subBuilder;
            break;
          }
          case 226: {
            global::RO2.Net.Pb.KafraStore subBuilder = new global::RO2.Net.Pb.KafraStore();
            if (msgCase_ == MsgOneofCase.KafraStore) {
              subBuilder.MergeFrom(KafraStore);
            }
            input.ReadMessage(subBuilder);
            KafraStore = subBuilder;
            break;
          }
          case 234: {
            global::RO2.Net.Pb.KafraSave subBuilder = new global::RO2.Net.Pb.KafraSave();
            if (msgCase_ == MsgOneofCase.KafraSave) {
              subBuilder.MergeFrom(KafraSave);
            }
            input.ReadMessage(subBuilder);
            KafraSave = subBuilder;
            break;
          }
          case 242: {
            global::RO2.Net.Pb.KafraTeleport subBuilder = new global::RO2.Net.Pb.KafraTeleport();
            if (msgCase_ == MsgOneofCase.KafraTeleport) {
              subBuilder.MergeFrom(KafraTeleport);
            }
            input.ReadMessage(subBuilder);
            KafraTeleport = subBuilder;
            break;
          }
          case 250: {
            global::RO2.Net.Pb.CombatMode subBuilder = new global::RO2.Net.Pb.CombatMode();
            if (msgCase_ == MsgOneofCase.CombatMode) {
              subBuilder.MergeFrom(CombatMode);
            }
            input.ReadMessage(subBuilder);
            CombatMode = subBuilder;
            break;
          }
          // 258 = (32 << 3) | 2 for Sit, decoded from the bytes 130 and 2.
          case 258: {
            global::RO2.Net.Pb.Sit subBuilder = new global::RO2.Net.Pb.Sit();
            if (msgCase_ == MsgOneofCase.Sit) {
              subBuilder.MergeFrom(Sit);
            }
            input.ReadMessage(subBuilder);
            Sit = subBuilder;
            break;
          }
          case 266: {
            global::RO2.Net.Pb.PartyInvite subBuilder = new global::RO2.Net.Pb.PartyInvite();
            if (msgCase_ == MsgOneofCase.PartyInvite) {
              subBuilder.MergeFrom(PartyInvite);
            }
            input.ReadMessage(subBuilder);
            PartyInvite = subBuilder;
            break;
          }
          case 274: {
            global::RO2.Net.Pb.PartyAnswer subBuilder = new global::RO2.Net.Pb.PartyAnswer();
            if (msgCase_ == MsgOneofCase.PartyAnswer) {
              subBuilder.MergeFrom(PartyAnswer);
            }
            input.ReadMessage(subBuilder);
            PartyAnswer = subBuilder;
            break;
          }
          case 282: {
            global::RO2.Net.Pb.PartyLeave subBuilder = new global::RO2.Net.Pb.PartyLeave();
            if (msgCase_ == MsgOneofCase.PartyLeave) {
              subBuilder.MergeFrom(PartyLeave);
            }
            input.ReadMessage(subBuilder);
            PartyLeave = subBuilder;
            break;
          }
          case 290: {
            global::RO2.Net.Pb.PartyKick subBuilder = new global::RO2.Net.Pb.PartyKick();
            if (msgCase_ == MsgOneofCase.PartyKick) {
              subBuilder.MergeFrom(PartyKick);
            }
            input.ReadMessage(subBuilder);
            PartyKick = subBuilder;
            break;
          }
          case 298: {
            global::RO2.Net.Pb.PartyLeader subBuilder = new global::RO2.Net.Pb.PartyLeader();
            if (msgCase_ == MsgOneofCase.PartyLeader) {
              subBuilder.MergeFrom(PartyLeader);
            }
            input.ReadMessage(subBuilder);
            PartyLeader = subBuilder;
            break;
          }
          case 306: {
            global::RO2.Net.Pb.FriendAdd subBuilder = new global::RO2.Net.Pb.FriendAdd();
            if (msgCase_ == MsgOneofCase.FriendAdd) {
              subBuilder.MergeFrom(FriendAdd);
            }
            input.ReadMessage(subBuilder);
            FriendAdd = subBuilder;
            break;
          }
          case 314: {
            global::RO2.Net.Pb.FriendRemove subBuilder = new global::RO2.Net.Pb.FriendRemove();
            if (msgCase_ == MsgOneofCase.FriendRemove) {
              subBuilder.MergeFrom(FriendRemove);
            }
            input.ReadMessage(subBuilder);
            FriendRemove = subBuilder;
            break;
          }
          case 322: {
            global::RO2.Net.Pb.FriendsRefresh subBuilder = new global::RO2.Net.Pb.FriendsRefresh();
            if (msgCase_ == MsgOneofCase.FriendsRefresh) {
              subBuilder.MergeFrom(FriendsRefresh);
            }
            input.ReadMessage(subBuilder);
            FriendsRefresh = subBuilder;
            break;
          }
          case 330: {
            global::RO2.Net.Pb.BlockAdd subBuilder = new global::RO2.Net.Pb.BlockAdd();
            if (msgCase_ == MsgOneofCase.BlockAdd) {
              subBuilder.MergeFrom(BlockAdd);
            }
            input.ReadMessage(subBuilder);
            BlockAdd = subBuilder;
            break;
          }
          case 338: {
            global::RO2.Net.Pb.BlockRemove subBuilder = new global::RO2.Net.Pb.BlockRemove();
            if (msgCase_ == MsgOneofCase.BlockRemove) {
              subBuilder.MergeFrom(BlockRemove);
            }
            input.ReadMessage(subBuilder);
            BlockRemove = subBuilder;
            break;
          }
          case 346: {
            global::RO2.Net.Pb.PartyRules subBuilder = new global::RO2.Net.Pb.PartyRules();
            if (msgCase_ == MsgOneofCase.PartyRules) {
              subBuilder.MergeFrom(PartyRules);
            }
            input.ReadMessage(subBuilder);
            PartyRules = subBuilder;
            break;
          }
          case 354: {
            global::RO2.Net.Pb.UsePromise subBuilder = new global::RO2.Net.Pb.UsePromise();
            if (msgCase_ == MsgOneofCase.UsePromise) {
              subBuilder.MergeFrom(UsePromise);
            }
            input.ReadMessage(subBuilder);
            UsePromise = subBuilder;
            break;
          }
          case 362: {
            global::RO2.Net.Pb.Repair subBuilder = new global::RO2.Net.Pb.Repair();
            if (msgCase_ == MsgOneofCase.Repair) {
              subBuilder.MergeFrom(Repair);
            }
            input.ReadMessage(subBuilder);
            Repair = subBuilder;
            break;
          }
          case 370: {
            global::RO2.Net.Pb.WeaponUpgrade subBuilder = new global::RO2.Net.Pb.WeaponUpgrade();
            if (msgCase_ == MsgOneofCase.WeaponUpgrade) {
              subBuilder.MergeFrom(WeaponUpgrade);
            }
            input.ReadMessage(subBuilder);
            WeaponUpgrade = subBuilder;
            break;
          }
          case 378: {
            global::RO2.Net.Pb.WeaponRetype subBuilder = new global::RO2.Net.Pb.WeaponRetype();
            if (msgCase_ == MsgOneofCase.WeaponRetype) {
              subBuilder.MergeFrom(WeaponRetype);
            }
            input.ReadMessage(subBuilder);
            WeaponRetype = subBuilder;
            break;
          }
          // 386 = (48 << 3) | 2 for WeaponRename, decoded from the bytes 130 and 3.
          case 386: {
            global::RO2.Net.Pb.WeaponRename subBuilder = new global::RO2.Net.Pb.WeaponRename();
            if (msgCase_ == MsgOneofCase.WeaponRename) {
              subBuilder.MergeFrom(WeaponRename);
            }
            input.ReadMessage(subBuilder);
            WeaponRename = subBuilder;
            break;
          }
          case 394: {
            global::RO2.Net.Pb.Logout subBuilder = new global::RO2.Net.Pb.Logout();
            if (msgCase_ == MsgOneofCase.Logout) {
              subBuilder.MergeFrom(Logout);
            }
            input.ReadMessage(subBuilder);
            Logout = subBuilder;
            break;
          }
          case 402: {
            global::RO2.Net.Pb.ChangeJob subBuilder = new global::RO2.Net.Pb.ChangeJob();
            if (msgCase_ == MsgOneofCase.ChangeJob) {
              subBuilder.MergeFrom(ChangeJob);
            }
            input.ReadMessage(subBuilder);
            ChangeJob = subBuilder;
            break;
          }
          case 410: {
            global::RO2.Net.Pb.ReleasePet subBuilder = new global::RO2.Net.Pb.ReleasePet();
            if (msgCase_ == MsgOneofCase.ReleasePet) {
              subBuilder.MergeFrom(ReleasePet);
            }
            input.ReadMessage(subBuilder);
            ReleasePet = subBuilder;
            break;
          }
          case 418: {
            global::RO2.Net.Pb.UpdatePet subBuilder = new global::RO2.Net.Pb.UpdatePet();
            if (msgCase_ == MsgOneofCase.UpdatePet) {
              subBuilder.MergeFrom(UpdatePet);
            }
            input.ReadMessage(subBuilder);
            UpdatePet = subBuilder;
            break;
          }
          case 426: {
            global::RO2.Net.Pb.MailList subBuilder = new global::RO2.Net.Pb.MailList();
            if (msgCase_ == MsgOneofCase.MailList) {
              subBuilder.MergeFrom(MailList);
            }
            input.ReadMessage(subBuilder);
            MailList = subBuilder;
            break;
          }
          case 434: {
            global::RO2.Net.Pb.MailSend subBuilder = new global::RO2.Net.Pb.MailSend();
            if (msgCase_ == MsgOneofCase.MailSend) {
              subBuilder.MergeFrom(MailSend);
            }
            input.ReadMessage(subBuilder);
            MailSend = subBuilder;
            break;
          }
          case 442: {
            global::RO2.Net.Pb.MailRead subBuilder = new global::RO2.Net.Pb.MailRead();
            if (msgCase_ == MsgOneofCase.MailRead) {
              subBuilder.MergeFrom(MailRead);
            }
            input.ReadMessage(subBuilder);
            MailRead = subBuilder;
            break;
          }
          case 450: {
            global::RO2.Net.Pb.MailTake subBuilder = new global::RO2.Net.Pb.MailTake();
            if (msgCase_ == MsgOneofCase.MailTake) {
              subBuilder.MergeFrom(MailTake);
            }
            input.ReadMessage(subBuilder);
            MailTake = subBuilder;
            break;
          }
          case 458: {
            global::RO2.Net.Pb.MailDelete subBuilder = new global::RO2.Net.Pb.MailDelete();
            if (msgCase_ == MsgOneofCase.MailDelete) {
              subBuilder.MergeFrom(MailDelete);
            }
            input.ReadMessage(subBuilder);
            MailDelete = subBuilder;
            break;
          }
          case 466: {
            global::RO2.Net.Pb.Revive subBuilder = new global::RO2.Net.Pb.Revive();
            if (msgCase_ == MsgOneofCase.Revive) {
              subBuilder.MergeFrom(Revive);
            }
            input.ReadMessage(subBuilder);
            Revive = subBuilder;
            break;
          }
          case 474: {
            global::RO2.Net.Pb.WarpTo subBuilder = new global::RO2.Net.Pb.WarpTo();
            if (msgCase_ == MsgOneofCase.WarpTo) {
              subBuilder.MergeFrom(WarpTo);
            }
            input.ReadMessage(subBuilder);
            WarpTo = subBuilder;
            break;
          }
          case 482: {
            global::RO2.Net.Pb.SupplyExchange subBuilder = new global::RO2.Net.Pb.SupplyExchange();
            if (msgCase_ == MsgOneofCase.SupplyExchange) {
              subBuilder.MergeFrom(SupplyExchange);
            }
            input.ReadMessage(subBuilder);
            SupplyExchange = subBuilder;
            break;
          }
          case 490: {
            global::RO2.Net.Pb.Swing subBuilder = new global::RO2.Net.Pb.Swing();
            if (msgCase_ == MsgOneofCase.Swing) {
              subBuilder.MergeFrom(Swing);
            }
            input.ReadMessage(subBuilder);
            Swing = subBuilder;
            break;
          }
          // 498 = (62 << 3) | 2. The case is PvpRanking, and the builder is a PvpRankingRequest.
          case 498: {
            global::RO2.Net.Pb.PvpRankingRequest subBuilder = new global::RO2.Net.Pb.PvpRankingRequest();
            if (msgCase_ == MsgOneofCase.PvpRanking) {
              subBuilder.MergeFrom(PvpRanking);
            }
            input.ReadMessage(subBuilder);
            PvpRanking = subBuilder;
            break;
          }
          // 506 = (63 << 3) | 2 is the last known tag; larger field numbers fall to the default
          // branch and are kept as unknown fields.
          case 506: {
            global::RO2.Net.Pb.ApplyAuge subBuilder = new global::RO2.Net.Pb.ApplyAuge();
            if (msgCase_ == MsgOneofCase.ApplyAuge) {
              subBuilder.MergeFrom(ApplyAuge);
            }
            input.ReadMessage(subBuilder);
            ApplyAuge = subBuilder;
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
