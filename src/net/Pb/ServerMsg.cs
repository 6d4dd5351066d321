/*
 * Holds one ServerMsg envelope, a protobuf message whose single oneof carries either no payload or
 * exactly one of 71 typed payloads. All state lives in msg_, msgCase_ and the unknown-field set.
 * Each case property reads msg_ only when msgCase_ names its case, and it writes both fields
 * together, so setting any case evicts the one before. Cloning, equality, hashing, sizing, writing
 * and merging all branch on msgCase_ and touch only the active payload, plus any unknown fields
 * kept from parsing. Decoding goes through Parser or MergeFrom, which loop over wire tags and
 * build or merge the matching payload. Encoding writes that payload under its tag, then the
 * unknown fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RO2.Net.Pb {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ServerMsg : pb::IMessage<ServerMsg>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields whose tags this schema does not recognise, collected while parsing so that
    /// cloning, merging, equality, hashing and writing all carry them along. It stays null until
    /// the first such field arrives, which is why each use below either tests for null or goes
    /// through UnknownFieldSet helpers that take the current value and return the new one.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Shared, static parser whose factory makes a blank ServerMsg for every parse. The library
    /// then fills that instance through the merge path below, so every parsed message starts from
    /// MsgCase None and an empty unknown-field set.
    /// </summary>
    private static readonly pb::MessageParser<ServerMsg> _parser = new pb::MessageParser<ServerMsg>(() => new ServerMsg());
    /// <summary>
    /// Names the active member of the msg oneof. Each value equals the wire field number of its
    /// property, so Welcome is 1 and PvpTitle is 71, while None (0) means no payload is set.
    /// GetHashCode folds this number in directly, so renumbering a value changes hashes as well as
    /// the wire format.
    /// </summary>
    public enum MsgOneofCase {
      None = 0,
      Welcome = 1,
      Spawned = 2,
      Despawned = 3,
      Moved = 4,
      Corrected = 5,
      Chat = 6,
      Notice = 7,
      Rejected = 8,
      Said = 9,
      Attacked = 10,
      Damaged = 11,
      Died = 12,
      HpChanged = 13,
      Respawned = 14,
      ItemDropped = 15,
      DropRemoved = 16,
      InventoryChanged = 17,
      Healed = 18,
      ItemUsed = 19,
      StatsChanged = 20,
      EquipChanged = 21,
      GearChanged = 22,
      WeaponsChanged = 23,
      WeaponShown = 24,
      SkillsChanged = 25,
      SkillUsed = 26,
      Emoted = 27,
      NpcOptions = 28,
      QuestChanged = 29,
      Jumped = 30,
      Oxygen = 31,
      LeveledUp = 32,
      StanceChanged = 33,
      NpcDialog = 34,
      MapsChanged = 35,
      ShopOpened = 36,
      ShopBuyBack = 37,
      TradeInvite = 38,
      TradeState = 39,
      TradeClosed = 40,
      KafraOpened = 41,
      StorageChanged = 42,
      CombatModeChanged = 43,
      SatDown = 44,
      Clock = 45,
      NpcMarks = 46,
      PartyInvited = 47,
      Party = 48,
      Friends = 49,
      Blocks = 50,
      BoardOpened = 51,
      ExpGained = 52,
      PromiseOffer = 53,
      Casting = 54,
      Buffs = 55,
      Wear = 56,
      RepairOpened = 57,
      SmithTitles = 58,
      Scene = 59,
      PetInfo = 60,
      MailBox = 61,
      MailNew = 62,
      DeathChoice = 63,
      WarpOpened = 64,
      SupplyOpened = 65,
      StatusChanged = 66,
      Stamina = 67,
      PvpZone = 68,
      PvpRanking = 69,
      PvpKill = 70,
      PvpTitle = 71,
    }
    /// <summary>
    /// Stores the single active payload as a plain object. Its runtime type has to match msgCase_,
    /// because each getter casts msg_ to its own payload type as soon as the case matches.
    /// </summary>
    private object msg_;
    /// <summary>
    /// Discriminator for msg_. The setters and ClearMsg keep it at None exactly when msg_ is null,
    /// and every method below dispatches on it rather than testing msg_ for a type.
    /// </summary>
    private MsgOneofCase msgCase_ = MsgOneofCase.None;

    /// <summary>
    /// Entry point for decoding. Parser creates a fresh instance and merges the bytes into it, so
    /// its results never share state with an existing message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ServerMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's schema by position in the file-level descriptor that Ro2Reflection
      // exposes. Index 45 has to match this message's place in that descriptor's message list, so
      // adding or reordering messages ahead of it in the schema moves it.
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[45]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that lets library code reach the same static descriptor through
      // an IMessage reference. Reflection-based helpers such as the diagnostic JSON formatter used
      // by ToString rely on it.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerMsg() {
      // Runs the partial hook. If no other part of this partial class implements OnConstruction,
      // the call compiles to nothing, and the new instance keeps its defaults: MsgCase None, msg_
      // null, no unknown fields.
      OnConstruction();
    }

    /// <summary>
    /// A void partial method with no access modifier, so it may be left unimplemented. Any
    /// implementation runs from both the default and the copy constructor, because the copy
    /// constructor chains to this().
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerMsg(ServerMsg other) : this() {
      // Copies only the active payload. It assigns the result of that payload's own Clone rather
      // than the source reference, so the two envelopes do not hold the same payload object. When
      // the source is None, no case matches and the copy stays empty apart from unknown fields.
      switch (other.MsgCase) {
        case MsgOneofCase.Welcome:
          // Assigning through the property setter also sets msgCase_ to Welcome, so the copy's
          // case always matches the source's without a separate assignment.
          Welcome = other.Welcome.Clone();
          break;
        case MsgOneofCase.Spawned:
          Spawned = other.Spawned.Clone();
          break;
        case MsgOneofCase.Despawned:
          Despawned = other.Despawned.Clone();
          break;
        case MsgOneofCase.Moved:
          Moved = other.Moved.Clone();
          break;
        case MsgOneofCase.Corrected:
          Corrected = other.Corrected.Clone();
          break;
        case MsgOneofCase.Chat:
          // The Chat case carries a ChatMsg. It is the one case whose payload type is not named
          // after the case itself.
          Chat = other.Chat.Clone();
          break;
        case MsgOneofCase.Notice:
          Notice = other.Notice.Clone();
          break;
        case MsgOneofCase.Rejected:
          Rejected = other.Rejected.Clone();
          break;
        case MsgOneofCase.Said:
          Said = other.Said.Clone();
          break;
        case MsgOneofCase.Attacked:
          Attacked = other.Attacked.Clone();
          break;
        case MsgOneofCase.Damaged:
          Damaged = other.Damaged.Clone();
          break;
        case MsgOneofCase.Died:
          Died = other.Died.Clone();
          break;
        case MsgOneofCase.HpChanged:
          HpChanged = other.HpChanged.Clone();
          break;
        case MsgOneofCase.Respawned:
          Respawned = other.Respawned.Clone();
          break;
        case MsgOneofCase.ItemDropped:
          ItemDropped = other.ItemDropped.Clone();
          break;
        case MsgOneofCase.DropRemoved:
          // Same pattern for the two-byte-tag cases starting at field 16: the tag width matters
          // only on the wire, not here.
          DropRemoved = other.DropRemoved.Clone();
          break;
        case MsgOneofCase.InventoryChanged:
          InventoryChanged = other.InventoryChanged.Clone();
          break;
        case MsgOneofCase.Healed:
          Healed = other.Healed.Clone();
          break;
        case MsgOneofCase.ItemUsed:
          ItemUsed = other.ItemUsed.Clone();
          break;
        case MsgOneofCase.StatsChanged:
          StatsChanged = other.StatsChanged.Clone();
          break;
        case MsgOneofCase.EquipChanged:
          EquipChanged = other.EquipChanged.Clone();
          break;
        case MsgOneofCase.GearChanged:
          GearChanged = other.GearChanged.Clone();
          break;
        case MsgOneofCase.WeaponsChanged:
          WeaponsChanged = other.WeaponsChanged.Clone();
          break;
        case MsgOneofCase.WeaponShown:
          WeaponShown = other.WeaponShown.Clone();
          break;
        case MsgOneofCase.SkillsChanged:
          SkillsChanged = other.SkillsChanged.Clone();
          break;
        case MsgOneofCase.SkillUsed:
          SkillUsed = other.SkillUsed.Clone();
          break;
        case MsgOneofCase.Emoted:
          Emoted = other.Emoted.Clone();
          break;
        case MsgOneofCase.NpcOptions:
          NpcOptions = other.NpcOptions.Clone();
          break;
        case MsgOneofCase.QuestChanged:
          QuestChanged = other.QuestChanged.Clone();
          break;
        case MsgOneofCase.Jumped:
          Jumped = other.Jumped.Clone();
          break;
        case MsgOneofCase.Oxygen:
          Oxygen = other.Oxygen.Clone();
          break;
        case MsgOneofCase.LeveledUp:
          LeveledUp = other.LeveledUp.Clone();
          break;
        case MsgOneofCase.StanceChanged:
          StanceChanged = other.StanceChanged.Clone();
          break;
        case MsgOneofCase.NpcDialog:
          NpcDialog = other.NpcDialog.Clone();
          break;
        case MsgOneofCase.MapsChanged:
          MapsChanged = other.MapsChanged.Clone();
          break;
        case MsgOneofCase.ShopOpened:
          ShopOpened = other.ShopOpened.Clone();
          break;
        case MsgOneofCase.ShopBuyBack:
          ShopBuyBack = other.ShopBuyBack.Clone();
          break;
        case MsgOneofCase.TradeInvite:
          TradeInvite = other.TradeInvite.Clone();
          break;
        case MsgOneofCase.TradeState:
          TradeState = other.TradeState.Clone();
          break;
        case MsgOneofCase.TradeClosed:
          TradeClosed = other.TradeClosed.Clone();
          break;
        case MsgOneofCase.KafraOpened:
          KafraOpened = other.KafraOpened.Clone();
          break;
        case MsgOneofCase.StorageChanged:
          StorageChanged = other.StorageChanged.Clone();
          break;
        case MsgOneofCase.CombatModeChanged:
          CombatModeChanged = other.CombatModeChanged.Clone();
          break;
        case MsgOneofCase.SatDown:
          SatDown = other.SatDown.Clone();
          break;
        case MsgOneofCase.Clock:
          Clock = other.Clock.Clone();
          break;
        case MsgOneofCase.NpcMarks:
          NpcMarks = other.NpcMarks.Clone();
          break;
        case MsgOneofCase.PartyInvited:
          PartyInvited = other.PartyInvited.Clone();
          break;
        case MsgOneofCase.Party:
          Party = other.Party.Clone();
          break;
        case MsgOneofCase.Friends:
          Friends = other.Friends.Clone();
          break;
        case MsgOneofCase.Blocks:
          Blocks = other.Blocks.Clone();
          break;
        case MsgOneofCase.BoardOpened:
          BoardOpened = other.BoardOpened.Clone();
          break;
        case MsgOneofCase.ExpGained:
          ExpGained = other.ExpGained.Clone();
          break;
        case MsgOneofCase.PromiseOffer:
          PromiseOffer = other.PromiseOffer.Clone();
          break;
        case MsgOneofCase.Casting:
          Casting = other.Casting.Clone();
          break;
        case MsgOneofCase.Buffs:
          Buffs = other.Buffs.Clone();
          break;
        case MsgOneofCase.Wear:
          Wear = other.Wear.Clone();
          break;
        case MsgOneofCase.RepairOpened:
          RepairOpened = other.RepairOpened.Clone();
          break;
        case MsgOneofCase.SmithTitles:
          SmithTitles = other.SmithTitles.Clone();
          break;
        case MsgOneofCase.Scene:
          Scene = other.Scene.Clone();
          break;
        case MsgOneofCase.PetInfo:
          PetInfo = other.PetInfo.Clone();
          break;
        case MsgOneofCase.MailBox:
          MailBox = other.MailBox.Clone();
          break;
        case MsgOneofCase.MailNew:
          MailNew = other.MailNew.Clone();
          break;
        case MsgOneofCase.DeathChoice:
          DeathChoice = other.DeathChoice.Clone();
          break;
        case MsgOneofCase.WarpOpened:
          WarpOpened = other.WarpOpened.Clone();
          break;
        case MsgOneofCase.SupplyOpened:
          SupplyOpened = other.SupplyOpened.Clone();
          break;
        case MsgOneofCase.StatusChanged:
          StatusChanged = other.StatusChanged.Clone();
          break;
        case MsgOneofCase.Stamina:
          Stamina = other.Stamina.Clone();
          break;
        case MsgOneofCase.PvpZone:
          PvpZone = other.PvpZone.Clone();
          break;
        case MsgOneofCase.PvpRanking:
          PvpRanking = other.PvpRanking.Clone();
          break;
        case MsgOneofCase.PvpKill:
          PvpKill = other.PvpKill.Clone();
          break;
        case MsgOneofCase.PvpTitle:
          // Last case, field 71. A case added to the enum without a branch here would be dropped
          // silently on copy, leaving the clone at None.
          PvpTitle = other.PvpTitle.Clone();
          break;
      }

      // Copies the unknown-field set as well, so fields this schema does not know survive Clone
      // and are written out again by the copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerMsg Clone() {
      // Returns a new envelope built by the copy constructor. The new envelope holds a cloned
      // payload and cloned unknown fields, and this instance is left untouched.
      return new ServerMsg(this);
    }

    /// <summary>Field number for the "welcome" field.</summary>
    public const int WelcomeFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Welcome Welcome {
      // Returns the payload only while the active case is Welcome, and null for every other case,
      // including None. Callers can therefore test for null instead of checking MsgCase first.
      // Field 1 travels under tag 1 × 8 + 2 = 10, the 2 being the length-delimited wire type.
      get { return msgCase_ == MsgOneofCase.Welcome ? (global::RO2.Net.Pb.Welcome) msg_ : null; }
      // Assigning replaces whatever case was active, since msg_ holds one payload at a time.
      // Assigning null clears the union to None even when Welcome was not the active case, so
      // setting a different case's property to null also wipes the current payload.
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Welcome;
      }
    }

    /// <summary>Field number for the "spawned" field.</summary>
    public const int SpawnedFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Spawned Spawned {
      // Field 2, tag 2 × 8 + 2 = 18. Reading it after another case has been set is harmless and
      // simply yields null.
      get { return msgCase_ == MsgOneofCase.Spawned ? (global::RO2.Net.Pb.Spawned) msg_ : null; }
      // Setting Spawned evicts any other case. MergeFrom and the parser both rely on this setter
      // behaviour to switch the envelope from one case to another.
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Spawned;
      }
    }

    /// <summary>Field number for the "despawned" field.</summary>
    public const int DespawnedFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Despawned Despawned {
      // Field 3, tag 26. The cast cannot meet a wrong type, because msg_ is only stored by a
      // setter that records the matching case at the same moment.
      get { return msgCase_ == MsgOneofCase.Despawned ? (global::RO2.Net.Pb.Despawned) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Despawned;
      }
    }

    /// <summary>Field number for the "moved" field.</summary>
    public const int MovedFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Moved Moved {
      // Field 4, tag 34, counted as one tag byte in CalculateSize. The object returned is the
      // stored payload itself, not a copy, so changes made through it change this envelope.
      get { return msgCase_ == MsgOneofCase.Moved ? (global::RO2.Net.Pb.Moved) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Moved;
      }
    }

    /// <summary>Field number for the "corrected" field.</summary>
    public const int CorrectedFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Corrected Corrected {
      // Field 5, tag 42. As with every case property, reading never changes MsgCase; only a setter
      // or ClearMsg does.
      get { return msgCase_ == MsgOneofCase.Corrected ? (global::RO2.Net.Pb.Corrected) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Corrected;
      }
    }

    /// <summary>Field number for the "chat" field.</summary>
    public const int ChatFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ChatMsg Chat {
      // Field 6, tag 6 × 8 + 2 = 50, holding a ChatMsg. Code that switches on MsgCase.Chat reads a
      // ChatMsg from here, not a type named Chat.
      get { return msgCase_ == MsgOneofCase.Chat ? (global::RO2.Net.Pb.ChatMsg) msg_ : null; }
      // Accepts a ChatMsg. Null clears the whole union, not just the Chat case.
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Chat;
      }
    }

    /// <summary>Field number for the "notice" field.</summary>
    public const int NoticeFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Notice Notice {
      // Field 7, tag 58. Returns null once any later assignment has moved the envelope to another
      // case, even though the old Notice object may still be referenced elsewhere.
      get { return msgCase_ == MsgOneofCase.Notice ? (global::RO2.Net.Pb.Notice) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Notice;
      }
    }

    /// <summary>Field number for the "rejected" field.</summary>
    public const int RejectedFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Rejected Rejected {
      // Field 8, tag 66. A caller that sets Rejected and then any other case loses the Rejected
      // payload, since both live in msg_.
      get { return msgCase_ == MsgOneofCase.Rejected ? (global::RO2.Net.Pb.Rejected) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Rejected;
      }
    }

    /// <summary>Field number for the "said" field.</summary>
    public const int SaidFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Said Said {
      // Field 9, tag 74. The enum value Said is also 9, the number GetHashCode mixes in when this
      // case is active.
      get { return msgCase_ == MsgOneofCase.Said ? (global::RO2.Net.Pb.Said) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Said;
      }
    }

    /// <summary>Field number for the "attacked" field.</summary>
    public const int AttackedFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Attacked Attacked {
      // Field 10, tag 82. A stream carrying tag 82 twice merges both occurrences into one Attacked
      // payload, while a tag 82 arriving after another case switches the union to Attacked.
      get { return msgCase_ == MsgOneofCase.Attacked ? (global::RO2.Net.Pb.Attacked) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Attacked;
      }
    }

    /// <summary>Field number for the "damaged" field.</summary>
    public const int DamagedFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Damaged Damaged {
      // Field 11, tag 11 × 8 + 2 = 90, still a single tag byte on the wire.
      get { return msgCase_ == MsgOneofCase.Damaged ? (global::RO2.Net.Pb.Damaged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Damaged;
      }
    }

    /// <summary>Field number for the "died" field.</summary>
    public const int DiedFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Died Died {
      // Field 12, tag 98. Equals and GetHashCode see this payload only while Died is the active
      // case.
      get { return msgCase_ == MsgOneofCase.Died ? (global::RO2.Net.Pb.Died) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Died;
      }
    }

    /// <summary>Field number for the "hp_changed" field.</summary>
    public const int HpChangedFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.HpChanged HpChanged {
      // Field 13, tag 106. Its payload is written with a length prefix, so the parser can skip or
      // read it without knowing its inner fields.
      get { return msgCase_ == MsgOneofCase.HpChanged ? (global::RO2.Net.Pb.HpChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.HpChanged;
      }
    }

    /// <summary>Field number for the "respawned" field.</summary>
    public const int RespawnedFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Respawned Respawned {
      // Field 14, tag 114. A Respawned read from the wire replaces whatever case an earlier tag
      // had set.
      get { return msgCase_ == MsgOneofCase.Respawned ? (global::RO2.Net.Pb.Respawned) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Respawned;
      }
    }

    /// <summary>Field number for the "item_dropped" field.</summary>
    public const int ItemDroppedFieldNumber = 15;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ItemDropped ItemDropped {
      // Field 15, tag 15 × 8 + 2 = 122, the last tag that fits in one varint byte because it is
      // under 128. CalculateSize adds 1 for it and 2 for every later field.
      get { return msgCase_ == MsgOneofCase.ItemDropped ? (global::RO2.Net.Pb.ItemDropped) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ItemDropped;
      }
    }

    /// <summary>Field number for the "drop_removed" field.</summary>
    public const int DropRemovedFieldNumber = 16;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DropRemoved DropRemoved {
      // Field 16, the first two-byte tag. 16 × 8 + 2 = 130 is written as the bytes 130, 1 and read
      // back by the parser as the single tag value 130.
      get { return msgCase_ == MsgOneofCase.DropRemoved ? (global::RO2.Net.Pb.DropRemoved) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.DropRemoved;
      }
    }

    /// <summary>Field number for the "inventory_changed" field.</summary>
    public const int InventoryChangedFieldNumber = 17;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.InventoryChanged InventoryChanged {
      // Field 17, tag 138: its low seven bits, 10, plus the continuation bit make 138, and 138 >>
      // 7 = 1, so the bytes are 138, 1.
      get { return msgCase_ == MsgOneofCase.InventoryChanged ? (global::RO2.Net.Pb.InventoryChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.InventoryChanged;
      }
    }

    /// <summary>Field number for the "healed" field.</summary>
    public const int HealedFieldNumber = 18;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Healed Healed {
      // Field 18, tag 146, written as the two bytes 146, 1.
      get { return msgCase_ == MsgOneofCase.Healed ? (global::RO2.Net.Pb.Healed) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Healed;
      }
    }

    /// <summary>Field number for the "item_used" field.</summary>
    public const int ItemUsedFieldNumber = 19;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ItemUsed ItemUsed {
      // Field 19, tag 154, bytes 154, 1. The getter never throws on another case; it returns null.
      get { return msgCase_ == MsgOneofCase.ItemUsed ? (global::RO2.Net.Pb.ItemUsed) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ItemUsed;
      }
    }

    /// <summary>Field number for the "stats_changed" field.</summary>
    public const int StatsChangedFieldNumber = 20;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.StatsChanged StatsChanged {
      // Field 20, tag 20 × 8 + 2 = 162, bytes 162, 1.
      get { return msgCase_ == MsgOneofCase.StatsChanged ? (global::RO2.Net.Pb.StatsChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.StatsChanged;
      }
    }

    /// <summary>Field number for the "equip_changed" field.</summary>
    public const int EquipChangedFieldNumber = 21;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.EquipChanged EquipChanged {
      // Field 21, tag 170, bytes 170, 1. Assigning it drops any payload of another case.
      get { return msgCase_ == MsgOneofCase.EquipChanged ? (global::RO2.Net.Pb.EquipChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.EquipChanged;
      }
    }

    /// <summary>Field number for the "gear_changed" field.</summary>
    public const int GearChangedFieldNumber = 22;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.GearChanged GearChanged {
      // Field 22, tag 178, bytes 178, 1.
      get { return msgCase_ == MsgOneofCase.GearChanged ? (global::RO2.Net.Pb.GearChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.GearChanged;
      }
    }

    /// <summary>Field number for the "weapons_changed" field.</summary>
    public const int WeaponsChangedFieldNumber = 23;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.WeaponsChanged WeaponsChanged {
      // Field 23, tag 186, bytes 186, 1. This is a separate case from WeaponShown (field 24),
      // despite the similar name.
      get { return msgCase_ == MsgOneofCase.WeaponsChanged ? (global::RO2.Net.Pb.WeaponsChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WeaponsChanged;
      }
    }

    /// <summary>Field number for the "weapon_shown" field.</summary>
    public const int WeaponShownFieldNumber = 24;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.WeaponShown WeaponShown {
      // Field 24, tag 194, bytes 194, 1.
      get { return msgCase_ == MsgOneofCase.WeaponShown ? (global::RO2.Net.Pb.WeaponShown) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WeaponShown;
      }
    }

    /// <summary>Field number for the "skills_changed" field.</summary>
    public const int SkillsChangedFieldNumber = 25;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.SkillsChanged SkillsChanged {
      // Field 25, tag 202, bytes 202, 1. This is a separate case from SkillUsed (field 26).
      get { return msgCase_ == MsgOneofCase.SkillsChanged ? (global::RO2.Net.Pb.SkillsChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SkillsChanged;
      }
    }

    /// <summary>Field number for the "skill_used" field.</summary>
    public const int SkillUsedFieldNumber = 26;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.SkillUsed SkillUsed {
      // Field 26, tag 210, bytes 210, 1.
      get { return msgCase_ == MsgOneofCase.SkillUsed ? (global::RO2.Net.Pb.SkillUsed) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SkillUsed;
      }
    }

    /// <summary>Field number for the "emoted" field.</summary>
    public const int EmotedFieldNumber = 27;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Emoted Emoted {
      // Field 27, tag 218, bytes 218, 1.
      get { return msgCase_ == MsgOneofCase.Emoted ? (global::RO2.Net.Pb.Emoted) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Emoted;
      }
    }

    /// <summary>Field number for the "npc_options" field.</summary>
    public const int NpcOptionsFieldNumber = 28;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.NpcOptions NpcOptions {
      // Field 28, tag 28 × 8 + 2 = 226, bytes 226, 1.
      get { return msgCase_ == MsgOneofCase.NpcOptions ? (global::RO2.Net.Pb.NpcOptions) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.NpcOptions;
      }
    }

    /// <summary>Field number for the "quest_changed" field.</summary>
    public const int QuestChangedFieldNumber = 29;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.QuestChanged QuestChanged {
      // Field 29, tag 234, bytes 234, 1.
      get { return msgCase_ == MsgOneofCase.QuestChanged ? (global::RO2.Net.Pb.QuestChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.QuestChanged;
      }
    }

    /// <summary>Field number for the "jumped" field.</summary>
    public const int JumpedFieldNumber = 30;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Jumped Jumped {
      // Field 30, tag 242, bytes 242, 1.
      get { return msgCase_ == MsgOneofCase.Jumped ? (global::RO2.Net.Pb.Jumped) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Jumped;
      }
    }

    /// <summary>Field number for the "oxygen" field.</summary>
    public const int OxygenFieldNumber = 31;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Oxygen Oxygen {
      // Field 31, tag 250 = 122 + 128, bytes 250, 1. It is the last field whose second tag byte is
      // 1.
      get { return msgCase_ == MsgOneofCase.Oxygen ? (global::RO2.Net.Pb.Oxygen) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Oxygen;
      }
    }

    /// <summary>Field number for the "leveled_up" field.</summary>
    public const int LeveledUpFieldNumber = 32;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.LeveledUp LeveledUp {
      // Field 32, tag 32 × 8 + 2 = 258 = 2 × 128 + 2. The low byte is 2 + 128 = 130 and the high
      // byte is 2, hence 130, 2.
      get { return msgCase_ == MsgOneofCase.LeveledUp ? (global::RO2.Net.Pb.LeveledUp) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.LeveledUp;
      }
    }

    /// <summary>Field number for the "stance_changed" field.</summary>
    public const int StanceChangedFieldNumber = 33;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.StanceChanged StanceChanged {
      // Field 33, tag 266 = 2 × 128 + 10, bytes 138, 2.
      get { return msgCase_ == MsgOneofCase.StanceChanged ? (global::RO2.Net.Pb.StanceChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.StanceChanged;
      }
    }

    /// <summary>Field number for the "npc_dialog" field.</summary>
    public const int NpcDialogFieldNumber = 34;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.NpcDialog NpcDialog {
      // Field 34, tag 274, bytes 146, 2. Reading this property when another case is active yields
      // null.
      get { return msgCase_ == MsgOneofCase.NpcDialog ? (global::RO2.Net.Pb.NpcDialog) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.NpcDialog;
      }
    }

    /// <summary>Field number for the "maps_changed" field.</summary>
    public const int MapsChangedFieldNumber = 35;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.MapsChanged MapsChanged {
      // Field 35, tag 282 = 2 × 128 + 26, bytes 154, 2.
      get { return msgCase_ == MsgOneofCase.MapsChanged ? (global::RO2.Net.Pb.MapsChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MapsChanged;
      }
    }

    /// <summary>Field number for the "shop_opened" field.</summary>
    public const int ShopOpenedFieldNumber = 36;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ShopOpened ShopOpened {
      // Field 36, tag 290, bytes 162, 2. This is a separate case from ShopBuyBack, field 37.
      get { return msgCase_ == MsgOneofCase.ShopOpened ? (global::RO2.Net.Pb.ShopOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ShopOpened;
      }
    }

    /// <summary>Field number for the "shop_buy_back" field.</summary>
    public const int ShopBuyBackFieldNumber = 37;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ShopBuyBack ShopBuyBack {
      // Field 37, tag 298, bytes 170, 2.
      get { return msgCase_ == MsgOneofCase.ShopBuyBack ? (global::RO2.Net.Pb.ShopBuyBack) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ShopBuyBack;
      }
    }

    /// <summary>Field number for the "trade_invite" field.</summary>
    public const int TradeInviteFieldNumber = 38;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.TradeInvite TradeInvite {
      // Field 38, tag 306, bytes 178, 2.
      get { return msgCase_ == MsgOneofCase.TradeInvite ? (global::RO2.Net.Pb.TradeInvite) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeInvite;
      }
    }

    /// <summary>Field number for the "trade_state" field.</summary>
    public const int TradeStateFieldNumber = 39;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.TradeState TradeState {
      // Field 39, tag 314 = 2 × 128 + 58, bytes 186, 2.
      get { return msgCase_ == MsgOneofCase.TradeState ? (global::RO2.Net.Pb.TradeState) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeState;
      }
    }

    /// <summary>Field number for the "trade_closed" field.</summary>
    public const int TradeClosedFieldNumber = 40;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.TradeClosed TradeClosed {
      // Field 40, tag 322, bytes 194, 2.
      get { return msgCase_ == MsgOneofCase.TradeClosed ? (global::RO2.Net.Pb.TradeClosed) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.TradeClosed;
      }
    }

    /// <summary>Field number for the "kafra_opened" field.</summary>
    public const int KafraOpenedFieldNumber = 41;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.KafraOpened KafraOpened {
      // Field 41, tag 330, bytes 202, 2.
      get { return msgCase_ == MsgOneofCase.KafraOpened ? (global::RO2.Net.Pb.KafraOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.KafraOpened;
      }
    }

    /// <summary>Field number for the "storage_changed" field.</summary>
    public const int StorageChangedFieldNumber = 42;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.StorageChanged StorageChanged {
      // Field 42, tag 338, bytes 210, 2.
      get { return msgCase_ == MsgOneofCase.StorageChanged ? (global::RO2.Net.Pb.StorageChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.StorageChanged;
      }
    }

    /// <summary>Field number for the "combat_mode_changed" field.</summary>
    public const int CombatModeChangedFieldNumber = 43;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.CombatModeChanged CombatModeChanged {
      // Field 43, tag 346, bytes 218, 2.
      get { return msgCase_ == MsgOneofCase.CombatModeChanged ? (global::RO2.Net.Pb.CombatModeChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.CombatModeChanged;
      }
    }

    /// <summary>Field number for the "sat_down" field.</summary>
    public const int SatDownFieldNumber = 44;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.SatDown SatDown {
      // Field 44, tag 354, bytes 226, 2.
      get { return msgCase_ == MsgOneofCase.SatDown ? (global::RO2.Net.Pb.SatDown) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SatDown;
      }
    }

    /// <summary>Field number for the "clock" field.</summary>
    public const int ClockFieldNumber = 45;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Clock Clock {
      // Field 45, tag 362, bytes 234, 2. The enum value Clock is 45 as well.
      get { return msgCase_ == MsgOneofCase.Clock ? (global::RO2.Net.Pb.Clock) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Clock;
      }
    }

    /// <summary>Field number for the "npc_marks" field.</summary>
    public const int NpcMarksFieldNumber = 46;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.NpcMarks NpcMarks {
      // Field 46, tag 370, bytes 242, 2.
      get { return msgCase_ == MsgOneofCase.NpcMarks ? (global::RO2.Net.Pb.NpcMarks) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.NpcMarks;
      }
    }

    /// <summary>Field number for the "party_invited" field.</summary>
    public const int PartyInvitedFieldNumber = 47;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PartyInvited PartyInvited {
      // Field 47, tag 378 = 2 × 128 + 122, bytes 250, 2. This is a separate case from Party, field
      // 48.
      get { return msgCase_ == MsgOneofCase.PartyInvited ? (global::RO2.Net.Pb.PartyInvited) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PartyInvited;
      }
    }

    /// <summary>Field number for the "party" field.</summary>
    public const int PartyFieldNumber = 48;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Party Party {
      // Field 48, tag 48 × 8 + 2 = 386 = 3 × 128 + 2, bytes 130, 3.
      get { return msgCase_ == MsgOneofCase.Party ? (global::RO2.Net.Pb.Party) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Party;
      }
    }

    /// <summary>Field number for the "friends" field.</summary>
    public const int FriendsFieldNumber = 49;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Friends Friends {
      // Field 49, tag 394, bytes 138, 3.
      get { return msgCase_ == MsgOneofCase.Friends ? (global::RO2.Net.Pb.Friends) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Friends;
      }
    }

    /// <summary>Field number for the "blocks" field.</summary>
    public const int BlocksFieldNumber = 50;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Blocks Blocks {
      // Field 50, tag 402, bytes 146, 3.
      get { return msgCase_ == MsgOneofCase.Blocks ? (global::RO2.Net.Pb.Blocks) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Blocks;
      }
    }

    /// <summary>Field number for the "board_opened" field.</summary>
    public const int BoardOpenedFieldNumber = 51;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.BoardOpened BoardOpened {
      // Field 51, tag 410, bytes 154, 3.
      get { return msgCase_ == MsgOneofCase.BoardOpened ? (global::RO2.Net.Pb.BoardOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.BoardOpened;
      }
    }

    /// <summary>Field number for the "exp_gained" field.</summary>
    public const int ExpGainedFieldNumber = 52;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.ExpGained ExpGained {
      // Field 52, tag 418, bytes 162, 3.
      get { return msgCase_ == MsgOneofCase.ExpGained ? (global::RO2.Net.Pb.ExpGained) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.ExpGained;
      }
    }

    /// <summary>Field number for the "promise_offer" field.</summary>
    public const int PromiseOfferFieldNumber = 53;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PromiseOffer PromiseOffer {
      // Field 53, tag 426, bytes 170, 3.
      get { return msgCase_ == MsgOneofCase.PromiseOffer ? (global::RO2.Net.Pb.PromiseOffer) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PromiseOffer;
      }
    }

    /// <summary>Field number for the "casting" field.</summary>
    public const int CastingFieldNumber = 54;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Casting Casting {
      // Field 54, tag 434, bytes 178, 3.
      get { return msgCase_ == MsgOneofCase.Casting ? (global::RO2.Net.Pb.Casting) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Casting;
      }
    }

    /// <summary>Field number for the "buffs" field.</summary>
    public const int BuffsFieldNumber = 55;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Buffs Buffs {
      // Field 55, tag 442, bytes 186, 3.
      get { return msgCase_ == MsgOneofCase.Buffs ? (global::RO2.Net.Pb.Buffs) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Buffs;
      }
    }

    /// <summary>Field number for the "wear" field.</summary>
    public const int WearFieldNumber = 56;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Wear Wear {
      // Field 56, tag 450, bytes 194, 3.
      get { return msgCase_ == MsgOneofCase.Wear ? (global::RO2.Net.Pb.Wear) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Wear;
      }
    }

    /// <summary>Field number for the "repair_opened" field.</summary>
    public const int RepairOpenedFieldNumber = 57;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.RepairOpened RepairOpened {
      // Field 57, tag 458, bytes 202, 3.
      get { return msgCase_ == MsgOneofCase.RepairOpened ? (global::RO2.Net.Pb.RepairOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.RepairOpened;
      }
    }

    /// <summary>Field number for the "smith_titles" field.</summary>
    public const int SmithTitlesFieldNumber = 58;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.SmithTitles SmithTitles {
      // Field 58, tag 466, bytes 210, 3.
      get { return msgCase_ == MsgOneofCase.SmithTitles ? (global::RO2.Net.Pb.SmithTitles) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SmithTitles;
      }
    }

    /// <summary>Field number for the "scene" field.</summary>
    public const int SceneFieldNumber = 59;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Scene Scene {
      // Field 59, tag 474, bytes 218, 3.
      get { return msgCase_ == MsgOneofCase.Scene ? (global::RO2.Net.Pb.Scene) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Scene;
      }
    }

    /// <summary>Field number for the "pet_info" field.</summary>
    public const int PetInfoFieldNumber = 60;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PetInfo PetInfo {
      // Field 60, tag 482, bytes 226, 3.
      get { return msgCase_ == MsgOneofCase.PetInfo ? (global::RO2.Net.Pb.PetInfo) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PetInfo;
      }
    }

    /// <summary>Field number for the "mail_box" field.</summary>
    public const int MailBoxFieldNumber = 61;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.MailBox MailBox {
      // Field 61, tag 490, bytes 234, 3. This is a separate case from MailNew, field 62.
      get { return msgCase_ == MsgOneofCase.MailBox ? (global::RO2.Net.Pb.MailBox) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailBox;
      }
    }

    /// <summary>Field number for the "mail_new" field.</summary>
    public const int MailNewFieldNumber = 62;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.MailNew MailNew {
      // Field 62, tag 498, bytes 242, 3.
      get { return msgCase_ == MsgOneofCase.MailNew ? (global::RO2.Net.Pb.MailNew) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.MailNew;
      }
    }

    /// <summary>Field number for the "death_choice" field.</summary>
    public const int DeathChoiceFieldNumber = 63;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DeathChoice DeathChoice {
      // Field 63, tag 506 = 3 × 128 + 122, bytes 250, 3.
      get { return msgCase_ == MsgOneofCase.DeathChoice ? (global::RO2.Net.Pb.DeathChoice) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.DeathChoice;
      }
    }

    /// <summary>Field number for the "warp_opened" field.</summary>
    public const int WarpOpenedFieldNumber = 64;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.WarpOpened WarpOpened {
      // Field 64, tag 64 × 8 + 2 = 514 = 4 × 128 + 2, bytes 130, 4.
      get { return msgCase_ == MsgOneofCase.WarpOpened ? (global::RO2.Net.Pb.WarpOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.WarpOpened;
      }
    }

    /// <summary>Field number for the "supply_opened" field.</summary>
    public const int SupplyOpenedFieldNumber = 65;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.SupplyOpened SupplyOpened {
      // Field 65, tag 522, bytes 138, 4.
      get { return msgCase_ == MsgOneofCase.SupplyOpened ? (global::RO2.Net.Pb.SupplyOpened) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.SupplyOpened;
      }
    }

    /// <summary>Field number for the "status_changed" field.</summary>
    public const int StatusChangedFieldNumber = 66;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.StatusChanged StatusChanged {
      // Field 66, tag 530, bytes 146, 4.
      get { return msgCase_ == MsgOneofCase.StatusChanged ? (global::RO2.Net.Pb.StatusChanged) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.StatusChanged;
      }
    }

    /// <summary>Field number for the "stamina" field.</summary>
    public const int StaminaFieldNumber = 67;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Stamina Stamina {
      // Field 67, tag 538, bytes 154, 4.
      get { return msgCase_ == MsgOneofCase.Stamina ? (global::RO2.Net.Pb.Stamina) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Stamina;
      }
    }

    /// <summary>Field number for the "pvp_zone" field.</summary>
    public const int PvpZoneFieldNumber = 68;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PvpZone PvpZone {
      // Field 68, tag 546, bytes 162, 4.
      get { return msgCase_ == MsgOneofCase.PvpZone ? (global::RO2.Net.Pb.PvpZone) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PvpZone;
      }
    }

    /// <summary>Field number for the "pvp_ranking" field.</summary>
    public const int PvpRankingFieldNumber = 69;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PvpRanking PvpRanking {
      // Field 69, tag 554, bytes 170, 4.
      get { return msgCase_ == MsgOneofCase.PvpRanking ? (global::RO2.Net.Pb.PvpRanking) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PvpRanking;
      }
    }

    /// <summary>Field number for the "pvp_kill" field.</summary>
    public const int PvpKillFieldNumber = 70;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PvpKill PvpKill {
      // Field 70, tag 562, bytes 178, 4.
      get { return msgCase_ == MsgOneofCase.PvpKill ? (global::RO2.Net.Pb.PvpKill) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PvpKill;
      }
    }

    /// <summary>Field number for the "pvp_title" field.</summary>
    public const int PvpTitleFieldNumber = 71;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.PvpTitle PvpTitle {
      // Field 71, the highest number in this oneof: tag 570 = 4 × 128 + 58, so the bytes are 58 +
      // 128 = 186, then 4.
      get { return msgCase_ == MsgOneofCase.PvpTitle ? (global::RO2.Net.Pb.PvpTitle) msg_ : null; }
      // Like every setter above, storing a value here sets the case to PvpTitle. Storing null
      // leaves the envelope at None, whatever case was active before.
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.PvpTitle;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MsgOneofCase MsgCase {
      // Read-only view of the active case. Switch on it before reading a case property to know
      // which one is non-null; None means every case property returns null.
      get { return msgCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMsg() {
      // Resets the case and drops the payload. Afterwards every case property reads null,
      // CalculateSize falls to the unknown fields' size, and InternalWriteTo writes no payload.
      // The unknown-field set is not touched.
      msgCase_ = MsgOneofCase.None;
      msg_ = null;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns null and any object that is not a ServerMsg into null, which the typed
      // overload rejects.
      return Equals(other as ServerMsg);
    }

    /// <summary>
    /// Structural equality: same active case, equal payloads by their own Equals, and equal unknown
    /// fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ServerMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself without comparing any payload.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each line compares one case property. A getter returns null unless its case is active, so
      // on each side at most one of these values is non-null. Two envelopes with different active
      // cases fail at the first case where one side is non-null. For all inactive cases,
      // object.Equals(null, null) is true and the check passes.
      if (!object.Equals(Welcome, other.Welcome)) return false;
      if (!object.Equals(Spawned, other.Spawned)) return false;
      if (!object.Equals(Despawned, other.Despawned)) return false;
      if (!object.Equals(Moved, other.Moved)) return false;
      if (!object.Equals(Corrected, other.Corrected)) return false;
      // object.Equals defers to the payload type's own Equals override when both sides are
      // non-null; two ChatMsg payloads are compared this way.
      if (!object.Equals(Chat, other.Chat)) return false;
      if (!object.Equals(Notice, other.Notice)) return false;
      if (!object.Equals(Rejected, other.Rejected)) return false;
      if (!object.Equals(Said, other.Said)) return false;
      if (!object.Equals(Attacked, other.Attacked)) return false;
      if (!object.Equals(Damaged, other.Damaged)) return false;
      if (!object.Equals(Died, other.Died)) return false;
      if (!object.Equals(HpChanged, other.HpChanged)) return false;
      if (!object.Equals(Respawned, other.Respawned)) return false;
      if (!object.Equals(ItemDropped, other.ItemDropped)) return false;
      if (!object.Equals(DropRemoved, other.DropRemoved)) return false;
      if (!object.Equals(InventoryChanged, other.InventoryChanged)) return false;
      if (!object.Equals(Healed, other.Healed)) return false;
      if (!object.Equals(ItemUsed, other.ItemUsed)) return false;
      if (!object.Equals(StatsChanged, other.StatsChanged)) return false;
      if (!object.Equals(EquipChanged, other.EquipChanged)) return false;
      if (!object.Equals(GearChanged, other.GearChanged)) return false;
      if (!object.Equals(WeaponsChanged, other.WeaponsChanged)) return false;
      if (!object.Equals(WeaponShown, other.WeaponShown)) return false;
      if (!object.Equals(SkillsChanged, other.SkillsChanged)) return false;
      if (!object.Equals(SkillUsed, other.SkillUsed)) return false;
      if (!object.Equals(Emoted, other.Emoted)) return false;
      if (!object.Equals(NpcOptions, other.NpcOptions)) return false;
      if (!object.Equals(QuestChanged, other.QuestChanged)) return false;
      if (!object.Equals(Jumped, other.Jumped)) return false;
      if (!object.Equals(Oxygen, other.Oxygen)) return false;
      if (!object.Equals(LeveledUp, other.LeveledUp)) return false;
      if (!object.Equals(StanceChanged, other.StanceChanged)) return false;
      if (!object.Equals(NpcDialog, other.NpcDialog)) return false;
      if (!object.Equals(MapsChanged, other.MapsChanged)) return false;
      if (!object.Equals(ShopOpened, other.ShopOpened)) return false;
      if (!object.Equals(ShopBuyBack, other.ShopBuyBack)) return false;
      if (!object.Equals(TradeInvite, other.TradeInvite)) return false;
      if (!object.Equals(TradeState, other.TradeState)) return false;
      if (!object.Equals(TradeClosed, other.TradeClosed)) return false;
      if (!object.Equals(KafraOpened, other.KafraOpened)) return false;
      if (!object.Equals(StorageChanged, other.StorageChanged)) return false;
      if (!object.Equals(CombatModeChanged, other.CombatModeChanged)) return false;
      if (!object.Equals(SatDown, other.SatDown)) return false;
      if (!object.Equals(Clock, other.Clock)) return false;
      if (!object.Equals(NpcMarks, other.NpcMarks)) return false;
      if (!object.Equals(PartyInvited, other.PartyInvited)) return false;
      if (!object.Equals(Party, other.Party)) return false;
      if (!object.Equals(Friends, other.Friends)) return false;
      if (!object.Equals(Blocks, other.Blocks)) return false;
      if (!object.Equals(BoardOpened, other.BoardOpened)) return false;
      if (!object.Equals(ExpGained, other.ExpGained)) return false;
      if (!object.Equals(PromiseOffer, other.PromiseOffer)) return false;
      if (!object.Equals(Casting, other.Casting)) return false;
      if (!object.Equals(Buffs, other.Buffs)) return false;
      if (!object.Equals(Wear, other.Wear)) return false;
      if (!object.Equals(RepairOpened, other.RepairOpened)) return false;
      if (!object.Equals(SmithTitles, other.SmithTitles)) return false;
      if (!object.Equals(Scene, other.Scene)) return false;
      if (!object.Equals(PetInfo, other.PetInfo)) return false;
      if (!object.Equals(MailBox, other.MailBox)) return false;
      if (!object.Equals(MailNew, other.MailNew)) return false;
      if (!object.Equals(DeathChoice, other.DeathChoice)) return false;
      if (!object.Equals(WarpOpened, other.WarpOpened)) return false;
      if (!object.Equals(SupplyOpened, other.SupplyOpened)) return false;
      if (!object.Equals(StatusChanged, other.StatusChanged)) return false;
      if (!object.Equals(Stamina, other.Stamina)) return false;
      if (!object.Equals(PvpZone, other.PvpZone)) return false;
      if (!object.Equals(PvpRanking, other.PvpRanking)) return false;
      if (!object.Equals(PvpKill, other.PvpKill)) return false;
      // Last payload check. Any case added to the enum also needs a line here, or payloads of that
      // case would be ignored by equality.
      if (!object.Equals(PvpTitle, other.PvpTitle)) return false;
      // Also compares the case tags themselves, after every payload comparison has passed.
      if (MsgCase != other.MsgCase) return false;
      // This two-argument call resolves to the static object.Equals, so two null sets count as
      // equal. Otherwise two envelopes with the same payload still differ when one kept extra
      // unrecognised fields from parsing.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in parts. For an empty envelope with no unknown fields, the result is
      // 1 ^ 0 = 1.
      int hash = 1;
      // Each test matches only the active case, so at most one payload hash is mixed in. The case
      // check comes before the getter, so an inactive case's null value is never dereferenced.
      if (msgCase_ == MsgOneofCase.Welcome) hash ^= Welcome.GetHashCode();
      if (msgCase_ == MsgOneofCase.Spawned) hash ^= Spawned.GetHashCode();
      if (msgCase_ == MsgOneofCase.Despawned) hash ^= Despawned.GetHashCode();
      if (msgCase_ == MsgOneofCase.Moved) hash ^= Moved.GetHashCode();
      if (msgCase_ == MsgOneofCase.Corrected) hash ^= Corrected.GetHashCode();
      if (msgCase_ == MsgOneofCase.Chat) hash ^= Chat.GetHashCode();
      if (msgCase_ == MsgOneofCase.Notice) hash ^= Notice.GetHashCode();
      if (msgCase_ == MsgOneofCase.Rejected) hash ^= Rejected.GetHashCode();
      if (msgCase_ == MsgOneofCase.Said) hash ^= Said.GetHashCode();
      if (msgCase_ == MsgOneofCase.Attacked) hash ^= Attacked.GetHashCode();
      if (msgCase_ == MsgOneofCase.Damaged) hash ^= Damaged.GetHashCode();
      if (msgCase_ == MsgOneofCase.Died) hash ^= Died.GetHashCode();
      if (msgCase_ == MsgOneofCase.HpChanged) hash ^= HpChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.Respawned) hash ^= Respawned.GetHashCode();
      if (msgCase_ == MsgOneofCase.ItemDropped) hash ^= ItemDropped.GetHashCode();
      if (msgCase_ == MsgOneofCase.DropRemoved) hash ^= DropRemoved.GetHashCode();
      if (msgCase_ == MsgOneofCase.InventoryChanged) hash ^= InventoryChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.Healed) hash ^= Healed.GetHashCode();
      if (msgCase_ == MsgOneofCase.ItemUsed) hash ^= ItemUsed.GetHashCode();
      if (msgCase_ == MsgOneofCase.StatsChanged) hash ^= StatsChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.EquipChanged) hash ^= EquipChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.GearChanged) hash ^= GearChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.WeaponsChanged) hash ^= WeaponsChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.WeaponShown) hash ^= WeaponShown.GetHashCode();
      if (msgCase_ == MsgOneofCase.SkillsChanged) hash ^= SkillsChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.SkillUsed) hash ^= SkillUsed.GetHashCode();
      if (msgCase_ == MsgOneofCase.Emoted) hash ^= Emoted.GetHashCode();
      if (msgCase_ == MsgOneofCase.NpcOptions) hash ^= NpcOptions.GetHashCode();
      if (msgCase_ == MsgOneofCase.QuestChanged) hash ^= QuestChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.Jumped) hash ^= Jumped.GetHashCode();
      if (msgCase_ == MsgOneofCase.Oxygen) hash ^= Oxygen.GetHashCode();
      if (msgCase_ == MsgOneofCase.LeveledUp) hash ^= LeveledUp.GetHashCode();
      if (msgCase_ == MsgOneofCase.StanceChanged) hash ^= StanceChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.NpcDialog) hash ^= NpcDialog.GetHashCode();
      if (msgCase_ == MsgOneofCase.MapsChanged) hash ^= MapsChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.ShopOpened) hash ^= ShopOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.ShopBuyBack) hash ^= ShopBuyBack.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeInvite) hash ^= TradeInvite.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeState) hash ^= TradeState.GetHashCode();
      if (msgCase_ == MsgOneofCase.TradeClosed) hash ^= TradeClosed.GetHashCode();
      if (msgCase_ == MsgOneofCase.KafraOpened) hash ^= KafraOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.StorageChanged) hash ^= StorageChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.CombatModeChanged) hash ^= CombatModeChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.SatDown) hash ^= SatDown.GetHashCode();
      if (msgCase_ == MsgOneofCase.Clock) hash ^= Clock.GetHashCode();
      if (msgCase_ == MsgOneofCase.NpcMarks) hash ^= NpcMarks.GetHashCode();
      if (msgCase_ == MsgOneofCase.PartyInvited) hash ^= PartyInvited.GetHashCode();
      if (msgCase_ == MsgOneofCase.Party) hash ^= Party.GetHashCode();
      if (msgCase_ == MsgOneofCase.Friends) hash ^= Friends.GetHashCode();
      if (msgCase_ == MsgOneofCase.Blocks) hash ^= Blocks.GetHashCode();
      if (msgCase_ == MsgOneofCase.BoardOpened) hash ^= BoardOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.ExpGained) hash ^= ExpGained.GetHashCode();
      if (msgCase_ == MsgOneofCase.PromiseOffer) hash ^= PromiseOffer.GetHashCode();
      if (msgCase_ == MsgOneofCase.Casting) hash ^= Casting.GetHashCode();
      if (msgCase_ == MsgOneofCase.Buffs) hash ^= Buffs.GetHashCode();
      if (msgCase_ == MsgOneofCase.Wear) hash ^= Wear.GetHashCode();
      if (msgCase_ == MsgOneofCase.RepairOpened) hash ^= RepairOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.SmithTitles) hash ^= SmithTitles.GetHashCode();
      if (msgCase_ == MsgOneofCase.Scene) hash ^= Scene.GetHashCode();
      if (msgCase_ == MsgOneofCase.PetInfo) hash ^= PetInfo.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailBox) hash ^= MailBox.GetHashCode();
      if (msgCase_ == MsgOneofCase.MailNew) hash ^= MailNew.GetHashCode();
      if (msgCase_ == MsgOneofCase.DeathChoice) hash ^= DeathChoice.GetHashCode();
      if (msgCase_ == MsgOneofCase.WarpOpened) hash ^= WarpOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.SupplyOpened) hash ^= SupplyOpened.GetHashCode();
      if (msgCase_ == MsgOneofCase.StatusChanged) hash ^= StatusChanged.GetHashCode();
      if (msgCase_ == MsgOneofCase.Stamina) hash ^= Stamina.GetHashCode();
      if (msgCase_ == MsgOneofCase.PvpZone) hash ^= PvpZone.GetHashCode();
      if (msgCase_ == MsgOneofCase.PvpRanking) hash ^= PvpRanking.GetHashCode();
      if (msgCase_ == MsgOneofCase.PvpKill) hash ^= PvpKill.GetHashCode();
      // As in Equals, a new case needs its own line here, or its payload would not affect the
      // hash.
      if (msgCase_ == MsgOneofCase.PvpTitle) hash ^= PvpTitle.GetHashCode();
      // Mixes in the case number itself, for example 4 for Moved or 71 for PvpTitle. This keeps
      // the hash aligned with Equals, which also requires matching cases.
      hash ^= (int) msgCase_;
      // Unknown fields count here just as they do in Equals, so envelopes that compare equal also
      // hash alike.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the envelope as JSON through the library's diagnostic formatter. This is the text
      // the DebuggerDisplay attribute on the class shows in a debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the envelope to the output stream, which calls InternalWriteTo below through the
      // IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes at most one payload, chosen by msgCase_. Each tag is the field number times 8 plus
      // 2, for wire type 2 (length-delimited): for Welcome, 1 × 8 + 2 = 10. WriteMessage then
      // emits the payload's length followed by its bytes. When the case is None, no branch runs.
      if (msgCase_ == MsgOneofCase.Welcome) {
        output.WriteRawTag(10);
        output.WriteMessage(Welcome);
      }
      if (msgCase_ == MsgOneofCase.Spawned) {
        // 2 × 8 + 2 = 18, still a single tag byte.
        output.WriteRawTag(18);
        output.WriteMessage(Spawned);
      }
      if (msgCase_ == MsgOneofCase.Despawned) {
        output.WriteRawTag(26);
        output.WriteMessage(Despawned);
      }
      if (msgCase_ == MsgOneofCase.Moved) {
        output.WriteRawTag(34);
        output.WriteMessage(Moved);
      }
      if (msgCase_ == MsgOneofCase.Corrected) {
        output.WriteRawTag(42);
        output.WriteMessage(Corrected);
      }
      if (msgCase_ == MsgOneofCase.Chat) {
        // Chat writes a ChatMsg under tag 50, like the other one-byte cases.
        output.WriteRawTag(50);
        output.WriteMessage(Chat);
      }
      if (msgCase_ == MsgOneofCase.Notice) {
        output.WriteRawTag(58);
        output.WriteMessage(Notice);
      }
      if (msgCase_ == MsgOneofCase.Rejected) {
        output.WriteRawTag(66);
        output.WriteMessage(Rejected);
      }
      if (msgCase_ == MsgOneofCase.Said) {
        output.WriteRawTag(74);
        output.WriteMessage(Said);
      }
      if (msgCase_ == MsgOneofCase.Attacked) {
        output.WriteRawTag(82);
        output.WriteMessage(Attacked);
      }
      if (msgCase_ == MsgOneofCase.Damaged) {
        output.WriteRawTag(90);
        output.WriteMessage(Damaged);
      }
      if (msgCase_ == MsgOneofCase.Died) {
        output.WriteRawTag(98);
        output.WriteMessage(Died);
      }
      if (msgCase_ == MsgOneofCase.HpChanged) {
        output.WriteRawTag(106);
        output.WriteMessage(HpChanged);
      }
      if (msgCase_ == MsgOneofCase.Respawned) {
        output.WriteRawTag(114);
        output.WriteMessage(Respawned);
      }
      if (msgCase_ == MsgOneofCase.ItemDropped) {
        // Field 15 gives 122, the last tag that fits in one byte.
        output.WriteRawTag(122);
        output.WriteMessage(ItemDropped);
      }
      if (msgCase_ == MsgOneofCase.DropRemoved) {
        // From field 16 on, the tag 16 × 8 + 2 = 130 exceeds 127 and is written as a two-byte
        // varint. The low seven bits, 2, with the continuation bit set give 130; then 130 >> 7 =
        // 1. CalculateSize counts 2 tag bytes for every case from here on.
        output.WriteRawTag(130, 1);
        output.WriteMessage(DropRemoved);
      }
      if (msgCase_ == MsgOneofCase.InventoryChanged) {
        // Field 17: 138 = 128 + 10, so the first byte is 10 | 128 = 138 and the second is 1.
        output.WriteRawTag(138, 1);
        output.WriteMessage(InventoryChanged);
      }
      if (msgCase_ == MsgOneofCase.Healed) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(Healed);
      }
      if (msgCase_ == MsgOneofCase.ItemUsed) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(ItemUsed);
      }
      if (msgCase_ == MsgOneofCase.StatsChanged) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(StatsChanged);
      }
      if (msgCase_ == MsgOneofCase.EquipChanged) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(EquipChanged);
      }
      if (msgCase_ == MsgOneofCase.GearChanged) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(GearChanged);
      }
      if (msgCase_ == MsgOneofCase.WeaponsChanged) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(WeaponsChanged);
      }
      if (msgCase_ == MsgOneofCase.WeaponShown) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(WeaponShown);
      }
      if (msgCase_ == MsgOneofCase.SkillsChanged) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(SkillsChanged);
      }
      if (msgCase_ == MsgOneofCase.SkillUsed) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(SkillUsed);
      }
      if (msgCase_ == MsgOneofCase.Emoted) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(Emoted);
      }
      if (msgCase_ == MsgOneofCase.NpcOptions) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(NpcOptions);
      }
      if (msgCase_ == MsgOneofCase.QuestChanged) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(QuestChanged);
      }
      if (msgCase_ == MsgOneofCase.Jumped) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(Jumped);
      }
      if (msgCase_ == MsgOneofCase.Oxygen) {
        // Field 31: 250 = 128 + 122, the last tag whose high byte is 1.
        output.WriteRawTag(250, 1);
        output.WriteMessage(Oxygen);
      }
      if (msgCase_ == MsgOneofCase.LeveledUp) {
        // Field 32: 32 × 8 + 2 = 258 = 2 × 128 + 2. The low seven bits, 2, plus the continuation
        // bit give 130, and 258 >> 7 = 2, hence 130, 2.
        output.WriteRawTag(130, 2);
        output.WriteMessage(LeveledUp);
      }
      if (msgCase_ == MsgOneofCase.StanceChanged) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(StanceChanged);
      }
      if (msgCase_ == MsgOneofCase.NpcDialog) {
        output.WriteRawTag(146, 2);
        output.WriteMessage(NpcDialog);
      }
      if (msgCase_ == MsgOneofCase.MapsChanged) {
        output.WriteRawTag(154, 2);
        output.WriteMessage(MapsChanged);
      }
      if (msgCase_ == MsgOneofCase.ShopOpened) {
        output.WriteRawTag(162, 2);
        output.WriteMessage(ShopOpened);
      }
      if (msgCase_ == MsgOneofCase.ShopBuyBack) {
        output.WriteRawTag(170, 2);
        output.WriteMessage(ShopBuyBack);
      }
      if (msgCase_ == MsgOneofCase.TradeInvite) {
        output.WriteRawTag(178, 2);
        output.WriteMessage(TradeInvite);
      }
      if (msgCase_ == MsgOneofCase.TradeState) {
        output.WriteRawTag(186, 2);
        output.WriteMessage(TradeState);
      }
      if (msgCase_ == MsgOneofCase.TradeClosed) {
        output.WriteRawTag(194, 2);
        output.WriteMessage(TradeClosed);
      }
      if (msgCase_ == MsgOneofCase.KafraOpened) {
        output.WriteRawTag(202, 2);
        output.WriteMessage(KafraOpened);
      }
      if (msgCase_ == MsgOneofCase.StorageChanged) {
        output.WriteRawTag(210, 2);
        output.WriteMessage(StorageChanged);
      }
      if (msgCase_ == MsgOneofCase.CombatModeChanged) {
        output.WriteRawTag(218, 2);
        output.WriteMessage(CombatModeChanged);
      }
      if (msgCase_ == MsgOneofCase.SatDown) {
        output.WriteRawTag(226, 2);
        output.WriteMessage(SatDown);
      }
      if (msgCase_ == MsgOneofCase.Clock) {
        output.WriteRawTag(234, 2);
        output.WriteMessage(Clock);
      }
      if (msgCase_ == MsgOneofCase.NpcMarks) {
        output.WriteRawTag(242, 2);
        output.WriteMessage(NpcMarks);
      }
      if (msgCase_ == MsgOneofCase.PartyInvited) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(PartyInvited);
      }
      if (msgCase_ == MsgOneofCase.Party) {
        // Field 48: 386 = 3 × 128 + 2, so the bytes are 130, 3.
        output.WriteRawTag(130, 3);
        output.WriteMessage(Party);
      }
      if (msgCase_ == MsgOneofCase.Friends) {
        output.WriteRawTag(138, 3);
        output.WriteMessage(Friends);
      }
      if (msgCase_ == MsgOneofCase.Blocks) {
        output.WriteRawTag(146, 3);
        output.WriteMessage(Blocks);
      }
      if (msgCase_ == MsgOneofCase.BoardOpened) {
        output.WriteRawTag(154, 3);
        output.WriteMessage(BoardOpened);
      }
      if (msgCase_ == MsgOneofCase.ExpGained) {
        output.WriteRawTag(162, 3);
        output.WriteMessage(ExpGained);
      }
      if (msgCase_ == MsgOneofCase.PromiseOffer) {
        output.WriteRawTag(170, 3);
        output.WriteMessage(PromiseOffer);
      }
      if (msgCase_ == MsgOneofCase.Casting) {
        output.WriteRawTag(178, 3);
        output.WriteMessage(Casting);
      }
      if (msgCase_ == MsgOneofCase.Buffs) {
        output.WriteRawTag(186, 3);
        output.WriteMessage(Buffs);
      }
      if (msgCase_ == MsgOneofCase.Wear) {
        output.WriteRawTag(194, 3);
        output.WriteMessage(Wear);
      }
      if (msgCase_ == MsgOneofCase.RepairOpened) {
        output.WriteRawTag(202, 3);
        output.WriteMessage(RepairOpened);
      }
      if (msgCase_ == MsgOneofCase.SmithTitles) {
        output.WriteRawTag(210, 3);
        output.WriteMessage(SmithTitles);
      }
      if (msgCase_ == MsgOneofCase.Scene) {
        output.WriteRawTag(218, 3);
        output.WriteMessage(Scene);
      }
      if (msgCase_ == MsgOneofCase.PetInfo) {
        output.WriteRawTag(226, 3);
        output.WriteMessage(PetInfo);
      }
      if (msgCase_ == MsgOneofCase.MailBox) {
        output.WriteRawTag(234, 3);
        output.WriteMessage(MailBox);
      }
      if (msgCase_ == MsgOneofCase.MailNew) {
        output.WriteRawTag(242, 3);
        output.WriteMessage(MailNew);
      }
      if (msgCase_ == MsgOneofCase.DeathChoice) {
        output.WriteRawTag(250, 3);
        output.WriteMessage(DeathChoice);
      }
      if (msgCase_ == MsgOneofCase.WarpOpened) {
        // Field 64: 514 = 4 × 128 + 2, so the bytes are 130, 4.
        output.WriteRawTag(130, 4);
        output.WriteMessage(WarpOpened);
      }
      if (msgCase_ == MsgOneofCase.SupplyOpened) {
        output.WriteRawTag(138, 4);
        output.WriteMessage(SupplyOpened);
      }
      if (msgCase_ == MsgOneofCase.StatusChanged) {
        output.WriteRawTag(146, 4);
        output.WriteMessage(StatusChanged);
      }
      if (msgCase_ == MsgOneofCase.Stamina) {
        output.WriteRawTag(154, 4);
        output.WriteMessage(Stamina);
      }
      if (msgCase_ == MsgOneofCase.PvpZone) {
        output.WriteRawTag(162, 4);
        output.WriteMessage(PvpZone);
      }
      if (msgCase_ == MsgOneofCase.PvpRanking) {
        output.WriteRawTag(170, 4);
        output.WriteMessage(PvpRanking);
      }
      if (msgCase_ == MsgOneofCase.PvpKill) {
        output.WriteRawTag(178, 4);
        output.WriteMessage(PvpKill);
      }
      if (msgCase_ == MsgOneofCase.PvpTitle) {
        // Field 71, the last: 570 = 4 × 128 + 58, and 58 + 128 = 186, giving 186, 4. The parser's
        // case 570 reads this same tag back.
        output.WriteRawTag(186, 4);
        output.WriteMessage(PvpTitle);
      }
      // Unknown fields are written after the payload, so an envelope parsed with extra fields
      // writes them back out. If those fields arrived before the payload, the order on the wire
      // changes on the way through.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Has to agree byte for byte with what InternalWriteTo writes, because the length prefix of
      // an enclosing message is computed from it.
      int size = 0;
      // With case None, nothing below matches, and the size is just that of any unknown fields: 0
      // for a fresh envelope.
      if (msgCase_ == MsgOneofCase.Welcome) {
        // One tag byte for fields 1 to 15, plus ComputeMessageSize, which counts the payload's
        // length prefix and its bytes. For a Welcome payload of 3 bytes, that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Welcome);
      }
      if (msgCase_ == MsgOneofCase.Spawned) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Spawned);
      }
      if (msgCase_ == MsgOneofCase.Despawned) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Despawned);
      }
      if (msgCase_ == MsgOneofCase.Moved) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Moved);
      }
      if (msgCase_ == MsgOneofCase.Corrected) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Corrected);
      }
      if (msgCase_ == MsgOneofCase.Chat) {
        // Chat is sized from its ChatMsg payload, with the one-byte tag 50.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Chat);
      }
      if (msgCase_ == MsgOneofCase.Notice) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Notice);
      }
      if (msgCase_ == MsgOneofCase.Rejected) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Rejected);
      }
      if (msgCase_ == MsgOneofCase.Said) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Said);
      }
      if (msgCase_ == MsgOneofCase.Attacked) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Attacked);
      }
      if (msgCase_ == MsgOneofCase.Damaged) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Damaged);
      }
      if (msgCase_ == MsgOneofCase.Died) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Died);
      }
      if (msgCase_ == MsgOneofCase.HpChanged) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HpChanged);
      }
      if (msgCase_ == MsgOneofCase.Respawned) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Respawned);
      }
      if (msgCase_ == MsgOneofCase.ItemDropped) {
        // The last one-byte case. The next branch switches to 2, matching the two-byte tags
        // written from field 16 on.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ItemDropped);
      }
      if (msgCase_ == MsgOneofCase.DropRemoved) {
        // Two tag bytes from field 16 on. Two varint bytes hold values up to 16383, so even field
        // 71's tag 570 needs only two. For a DropRemoved payload of 5 bytes: 2 + 1 + 5 = 8.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DropRemoved);
      }
      if (msgCase_ == MsgOneofCase.InventoryChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InventoryChanged);
      }
      if (msgCase_ == MsgOneofCase.Healed) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Healed);
      }
      if (msgCase_ == MsgOneofCase.ItemUsed) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ItemUsed);
      }
      if (msgCase_ == MsgOneofCase.StatsChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StatsChanged);
      }
      if (msgCase_ == MsgOneofCase.EquipChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EquipChanged);
      }
      if (msgCase_ == MsgOneofCase.GearChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GearChanged);
      }
      if (msgCase_ == MsgOneofCase.WeaponsChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeaponsChanged);
      }
      if (msgCase_ == MsgOneofCase.WeaponShown) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeaponShown);
      }
      if (msgCase_ == MsgOneofCase.SkillsChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SkillsChanged);
      }
      if (msgCase_ == MsgOneofCase.SkillUsed) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SkillUsed);
      }
      if (msgCase_ == MsgOneofCase.Emoted) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Emoted);
      }
      if (msgCase_ == MsgOneofCase.NpcOptions) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NpcOptions);
      }
      if (msgCase_ == MsgOneofCase.QuestChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(QuestChanged);
      }
      if (msgCase_ == MsgOneofCase.Jumped) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Jumped);
      }
      if (msgCase_ == MsgOneofCase.Oxygen) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Oxygen);
      }
      if (msgCase_ == MsgOneofCase.LeveledUp) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LeveledUp);
      }
      if (msgCase_ == MsgOneofCase.StanceChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StanceChanged);
      }
      if (msgCase_ == MsgOneofCase.NpcDialog) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NpcDialog);
      }
      if (msgCase_ == MsgOneofCase.MapsChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MapsChanged);
      }
      if (msgCase_ == MsgOneofCase.ShopOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ShopOpened);
      }
      if (msgCase_ == MsgOneofCase.ShopBuyBack) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ShopBuyBack);
      }
      if (msgCase_ == MsgOneofCase.TradeInvite) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeInvite);
      }
      if (msgCase_ == MsgOneofCase.TradeState) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeState);
      }
      if (msgCase_ == MsgOneofCase.TradeClosed) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TradeClosed);
      }
      if (msgCase_ == MsgOneofCase.KafraOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KafraOpened);
      }
      if (msgCase_ == MsgOneofCase.StorageChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StorageChanged);
      }
      if (msgCase_ == MsgOneofCase.CombatModeChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CombatModeChanged);
      }
      if (msgCase_ == MsgOneofCase.SatDown) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SatDown);
      }
      if (msgCase_ == MsgOneofCase.Clock) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Clock);
      }
      if (msgCase_ == MsgOneofCase.NpcMarks) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NpcMarks);
      }
      if (msgCase_ == MsgOneofCase.PartyInvited) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartyInvited);
      }
      if (msgCase_ == MsgOneofCase.Party) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Party);
      }
      if (msgCase_ == MsgOneofCase.Friends) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Friends);
      }
      if (msgCase_ == MsgOneofCase.Blocks) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Blocks);
      }
      if (msgCase_ == MsgOneofCase.BoardOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BoardOpened);
      }
      if (msgCase_ == MsgOneofCase.ExpGained) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ExpGained);
      }
      if (msgCase_ == MsgOneofCase.PromiseOffer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PromiseOffer);
      }
      if (msgCase_ == MsgOneofCase.Casting) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Casting);
      }
      if (msgCase_ == MsgOneofCase.Buffs) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Buffs);
      }
      if (msgCase_ == MsgOneofCase.Wear) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Wear);
      }
      if (msgCase_ == MsgOneofCase.RepairOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RepairOpened);
      }
      if (msgCase_ == MsgOneofCase.SmithTitles) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SmithTitles);
      }
      if (msgCase_ == MsgOneofCase.Scene) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Scene);
      }
      if (msgCase_ == MsgOneofCase.PetInfo) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PetInfo);
      }
      if (msgCase_ == MsgOneofCase.MailBox) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailBox);
      }
      if (msgCase_ == MsgOneofCase.MailNew) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MailNew);
      }
      if (msgCase_ == MsgOneofCase.DeathChoice) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DeathChoice);
      }
      if (msgCase_ == MsgOneofCase.WarpOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WarpOpened);
      }
      if (msgCase_ == MsgOneofCase.SupplyOpened) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SupplyOpened);
      }
      if (msgCase_ == MsgOneofCase.StatusChanged) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StatusChanged);
      }
      if (msgCase_ == MsgOneofCase.Stamina) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Stamina);
      }
      if (msgCase_ == MsgOneofCase.PvpZone) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PvpZone);
      }
      if (msgCase_ == MsgOneofCase.PvpRanking) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PvpRanking);
      }
      if (msgCase_ == MsgOneofCase.PvpKill) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PvpKill);
      }
      if (msgCase_ == MsgOneofCase.PvpTitle) {
        // PvpTitle, field 71, still costs 2 tag bytes, as its tag 570 is written as 186, 4.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PvpTitle);
      }
      if (_unknownFields != null) {
        // Adds the unknown fields, which InternalWriteTo also writes, so both methods account for
        // the same bytes.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ServerMsg other) {
      // Merging null does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // Merges only the other envelope's active case. When other is None, the switch does nothing
      // and only unknown fields are combined. If this envelope holds a different case, its payload
      // is replaced by a fresh one, as described below.
      switch (other.MsgCase) {
        case MsgOneofCase.Welcome:
          // The getter returns null both when no payload is set and when another case is active.
          // This branch therefore also switches this envelope to Welcome, discarding the old
          // payload before merging.
          if (Welcome == null) {
            Welcome = new global::RO2.Net.Pb.Welcome();
          }
          // When Welcome was already active, other's Welcome is merged into the existing payload
          // object instead of replacing it, by the payload's own MergeFrom rules. The object held
          // by other is read, not stored, so the two envelopes do not end up sharing it.
          Welcome.MergeFrom(other.Welcome);
          break;
        case MsgOneofCase.Spawned:
          if (Spawned == null) {
            Spawned = new global::RO2.Net.Pb.Spawned();
          }
          Spawned.MergeFrom(other.Spawned);
          break;
        case MsgOneofCase.Despawned:
          if (Despawned == null) {
            Despawned = new global::RO2.Net.Pb.Despawned();
          }
          Despawned.MergeFrom(other.Despawned);
          break;
        case MsgOneofCase.Moved:
          if (Moved == null) {
            Moved = new global::RO2.Net.Pb.Moved();
          }
          Moved.MergeFrom(other.Moved);
          break;
        case MsgOneofCase.Corrected:
          if (Corrected == null) {
            Corrected = new global::RO2.Net.Pb.Corrected();
          }
          Corrected.MergeFrom(other.Corrected);
          break;
        case MsgOneofCase.Chat:
          // The Chat branch creates a ChatMsg, the type behind that case.
          if (Chat == null) {
            Chat = new global::RO2.Net.Pb.ChatMsg();
          }
          Chat.MergeFrom(other.Chat);
          break;
        case MsgOneofCase.Notice:
          if (Notice == null) {
            Notice = new global::RO2.Net.Pb.Notice();
          }
          Notice.MergeFrom(other.Notice);
          break;
        case MsgOneofCase.Rejected:
          if (Rejected == null) {
            Rejected = new global::RO2.Net.Pb.Rejected();
          }
          Rejected.MergeFrom(other.Rejected);
          break;
        case MsgOneofCase.Said:
          if (Said == null) {
            Said = new global::RO2.Net.Pb.Said();
          }
          Said.MergeFrom(other.Said);
          break;
        case MsgOneofCase.Attacked:
          if (Attacked == null) {
            Attacked = new global::RO2.Net.Pb.Attacked();
          }
          Attacked.MergeFrom(other.Attacked);
          break;
        case MsgOneofCase.Damaged:
          if (Damaged == null) {
            Damaged = new global::RO2.Net.Pb.Damaged();
          }
          Damaged.MergeFrom(other.Damaged);
          break;
        case MsgOneofCase.Died:
          if (Died == null) {
            Died = new global::RO2.Net.Pb.Died();
          }
          Died.MergeFrom(other.Died);
          break;
        case MsgOneofCase.HpChanged:
          if (HpChanged == null) {
            HpChanged = new global::RO2.Net.Pb.HpChanged();
          }
          HpChanged.MergeFrom(other.HpChanged);
          break;
        case MsgOneofCase.Respawned:
          if (Respawned == null) {
            Respawned = new global::RO2.Net.Pb.Respawned();
          }
          Respawned.MergeFrom(other.Respawned);
          break;
        case MsgOneofCase.ItemDropped:
          if (ItemDropped == null) {
            ItemDropped = new global::RO2.Net.Pb.ItemDropped();
          }
          ItemDropped.MergeFrom(other.ItemDropped);
          break;
        case MsgOneofCase.DropRemoved:
          // Same pattern for DropRemoved. The tag width plays no part when merging two in-memory
          // envelopes.
          if (DropRemoved == null) {
            DropRemoved = new global::RO2.Net.Pb.DropRemoved();
          }
          DropRemoved.MergeFrom(other.DropRemoved);
          break;
        case MsgOneofCase.InventoryChanged:
          if (InventoryChanged == null) {
            InventoryChanged = new global::RO2.Net.Pb.InventoryChanged();
          }
          InventoryChanged.MergeFrom(other.InventoryChanged);
          break;
        case MsgOneofCase.Healed:
          if (Healed == null) {
            Healed = new global::RO2.Net.Pb.Healed();
          }
          Healed.MergeFrom(other.Healed);
          break;
        case MsgOneofCase.ItemUsed:
          if (ItemUsed == null) {
            ItemUsed = new global::RO2.Net.Pb.ItemUsed();
          }
          ItemUsed.MergeFrom(other.ItemUsed);
          break;
        case MsgOneofCase.StatsChanged:
          if (StatsChanged == null) {
            StatsChanged = new global::RO2.Net.Pb.StatsChanged();
          }
          StatsChanged.MergeFrom(other.StatsChanged);
          break;
        case MsgOneofCase.EquipChanged:
          if (EquipChanged == null) {
            EquipChanged = new global::RO2.Net.Pb.EquipChanged();
          }
          EquipChanged.MergeFrom(other.EquipChanged);
          break;
        case MsgOneofCase.GearChanged:
          if (GearChanged == null) {
            GearChanged = new global::RO2.Net.Pb.GearChanged();
          }
          GearChanged.MergeFrom(other.GearChanged);
          break;
        case MsgOneofCase.WeaponsChanged:
          if (WeaponsChanged == null) {
            WeaponsChanged = new global::RO2.Net.Pb.WeaponsChanged();
          }
          WeaponsChanged.MergeFrom(other.WeaponsChanged);
          break;
        case MsgOneofCase.WeaponShown:
          if (WeaponShown == null) {
            WeaponShown = new global::RO2.Net.Pb.WeaponShown();
          }
          WeaponShown.MergeFrom(other.WeaponShown);
          break;
        case MsgOneofCase.SkillsChanged:
          if (SkillsChanged == null) {
            SkillsChanged = new global::RO2.Net.Pb.SkillsChanged();
          }
          SkillsChanged.MergeFrom(other.SkillsChanged);
          break;
        case MsgOneofCase.SkillUsed:
          if (SkillUsed == null) {
            SkillUsed = new global::RO2.Net.Pb.SkillUsed();
          }
          SkillUsed.MergeFrom(other.SkillUsed);
          break;
        case MsgOneofCase.Emoted:
          if (Emoted == null) {
            Emoted = new global::RO2.Net.Pb.Emoted();
          }
          Emoted.MergeFrom(other.Emoted);
          break;
        case MsgOneofCase.NpcOptions:
          if (NpcOptions == null) {
            NpcOptions = new global::RO2.Net.Pb.NpcOptions();
          }
          NpcOptions.MergeFrom(other.NpcOptions);
          break;
        case MsgOneofCase.QuestChanged:
          if (QuestChanged == null) {
            QuestChanged = new global::RO2.Net.Pb.QuestChanged();
          }
          QuestChanged.MergeFrom(other.QuestChanged);
          break;
        case MsgOneofCase.Jumped:
          if (Jumped == null) {
            Jumped = new global::RO2.Net.Pb.Jumped();
          }
          Jumped.MergeFrom(other.Jumped);
          break;
        case MsgOneofCase.Oxygen:
          if (Oxygen == null) {
            Oxygen = new global::RO2.Net.Pb.Oxygen();
          }
          Oxygen.MergeFrom(other.Oxygen);
          break;
        case MsgOneofCase.LeveledUp:
          if (LeveledUp == null) {
            LeveledUp = new global::RO2.Net.Pb.LeveledUp();
          }
          LeveledUp.MergeFrom(other.LeveledUp);
          break;
        case MsgOneofCase.StanceChanged:
          if (StanceChanged == null) {
            StanceChanged = new global::RO2.Net.Pb.StanceChanged();
          }
          StanceChanged.MergeFrom(other.StanceChanged);
          break;
        case MsgOneofCase.NpcDialog:
          if (NpcDialog == null) {
            NpcDialog = new global::RO2.Net.Pb.NpcDialog();
          }
          NpcDialog.MergeFrom(other.NpcDialog);
          break;
        case MsgOneofCase.MapsChanged:
          if (MapsChanged == null) {
            MapsChanged = new global::RO2.Net.Pb.MapsChanged();
          }
          MapsChanged.MergeFrom(other.MapsChanged);
          break;
        case MsgOneofCase.ShopOpened:
          if (ShopOpened == null) {
            ShopOpened = new global::RO2.Net.Pb.ShopOpened();
          }
          ShopOpened.MergeFrom(other.ShopOpened);
          break;
        case MsgOneofCase.ShopBuyBack:
          if (ShopBuyBack == null) {
            ShopBuyBack = new global::RO2.Net.Pb.ShopBuyBack();
          }
          ShopBuyBack.MergeFrom(other.ShopBuyBack);
          break;
        case MsgOneofCase.TradeInvite:
          if (TradeInvite == null) {
            TradeInvite = new global::RO2.Net.Pb.TradeInvite();
          }
          TradeInvite.MergeFrom(other.TradeInvite);
          break;
        case MsgOneofCase.TradeState:
          if (TradeState == null) {
            TradeState = new global::RO2.Net.Pb.TradeState();
          }
          TradeState.MergeFrom(other.TradeState);
          break;
        case MsgOneofCase.TradeClosed:
          if (TradeClosed == null) {
            TradeClosed = new global::RO2.Net.Pb.TradeClosed();
          }
          TradeClosed.MergeFrom(other.TradeClosed);
          break;
        case MsgOneofCase.KafraOpened:
          if (KafraOpened == null) {
            KafraOpened = new global::RO2.Net.Pb.KafraOpened();
          }
          KafraOpened.MergeFrom(other.KafraOpened);
          break;
        case MsgOneofCase.StorageChanged:
          if (StorageChanged == null) {
            StorageChanged = new global::RO2.Net.Pb.StorageChanged();
          }
          StorageChanged.MergeFrom(other.StorageChanged);
          break;
        case MsgOneofCase.CombatModeChanged:
          if (CombatModeChanged == null) {
            CombatModeChanged = new global::RO2.Net.Pb.CombatModeChanged();
          }
          CombatModeChanged.MergeFrom(other.CombatModeChanged);
          break;
        case MsgOneofCase.SatDown:
          if (SatDown == null) {
            SatDown = new global::RO2.Net.Pb.SatDown();
          }
          SatDown.MergeFrom(other.SatDown);
          break;
        case MsgOneofCase.Clock:
          if (Clock == null) {
            Clock = new global::RO2.Net.Pb.Clock();
          }
          Clock.MergeFrom(other.Clock);
          break;
        case MsgOneofCase.NpcMarks:
          if (NpcMarks == null) {
            NpcMarks = new global::RO2.Net.Pb.NpcMarks();
          }
          NpcMarks.MergeFrom(other.NpcMarks);
          break;
        case MsgOneofCase.PartyInvited:
          if (PartyInvited == null) {
            PartyInvited = new global::RO2.Net.Pb.PartyInvited();
          }
          PartyInvited.MergeFrom(other.PartyInvited);
          break;
        case MsgOneofCase.Party:
          if (Party == null) {
            // Party merges into an existing Party payload only when Party is already the active
            // case here; otherwise it starts from an empty one.
            Party = new global::RO2.Net.Pb.Party();
          }
          Party.MergeFrom(other.Party);
          break;
        case MsgOneofCase.Friends:
          if (Friends == null) {
            Friends = new global::RO2.Net.Pb.Friends();
          }
          Friends.MergeFrom(other.Friends);
          break;
        case MsgOneofCase.Blocks:
          if (Blocks == null) {
            Blocks = new global::RO2.Net.Pb.Blocks();
          }
          Blocks.MergeFrom(other.Blocks);
          break;
        case MsgOneofCase.BoardOpened:
          if (BoardOpened == null) {
            BoardOpened = new global::RO2.Net.Pb.BoardOpened();
          }
          BoardOpened.MergeFrom(other.BoardOpened);
          break;
        case MsgOneofCase.ExpGained:
          if (ExpGained == null) {
            ExpGained = new global::RO2.Net.Pb.ExpGained();
          }
          ExpGained.MergeFrom(other.ExpGained);
          break;
        case MsgOneofCase.PromiseOffer:
          if (PromiseOffer == null) {
            PromiseOffer = new global::RO2.Net.Pb.PromiseOffer();
          }
          PromiseOffer.MergeFrom(other.PromiseOffer);
          break;
        case MsgOneofCase.Casting:
          if (Casting == null) {
            Casting = new global::RO2.Net.Pb.Casting();
          }
          Casting.MergeFrom(other.Casting);
          break;
        case MsgOneofCase.Buffs:
          if (Buffs == null) {
            Buffs = new global::RO2.Net.Pb.Buffs();
          }
          Buffs.MergeFrom(other.Buffs);
          break;
        case MsgOneofCase.Wear:
          if (Wear == null) {
            Wear = new global::RO2.Net.Pb.Wear();
          }
          Wear.MergeFrom(other.Wear);
          break;
        case MsgOneofCase.RepairOpened:
          if (RepairOpened == null) {
            RepairOpened = new global::RO2.Net.Pb.RepairOpened();
          }
          RepairOpened.MergeFrom(other.RepairOpened);
          break;
        case MsgOneofCase.SmithTitles:
          if (SmithTitles == null) {
            SmithTitles = new global::RO2.Net.Pb.SmithTitles();
          }
          SmithTitles.MergeFrom(other.SmithTitles);
          break;
        case MsgOneofCase.Scene:
          if (Scene == null) {
            Scene = new global::RO2.Net.Pb.Scene();
          }
          Scene.MergeFrom(other.Scene);
          break;
        case MsgOneofCase.PetInfo:
          if (PetInfo == null) {
            PetInfo = new global::RO2.Net.Pb.PetInfo();
          }
          PetInfo.MergeFrom(other.PetInfo);
          break;
        case MsgOneofCase.MailBox:
          if (MailBox == null) {
            MailBox = new global::RO2.Net.Pb.MailBox();
          }
          MailBox.MergeFrom(other.MailBox);
          break;
        case MsgOneofCase.MailNew:
          if (MailNew == null) {
            MailNew = new global::RO2.Net.Pb.MailNew();
          }
          MailNew.MergeFrom(other.MailNew);
          break;
        case MsgOneofCase.DeathChoice:
          if (DeathChoice == null) {
            DeathChoice = new global::RO2.Net.Pb.DeathChoice();
          }
          DeathChoice.MergeFrom(other.DeathChoice);
          break;
        case MsgOneofCase.WarpOpened:
          if (WarpOpened == null) {
            WarpOpened = new global::RO2.Net.Pb.WarpOpened();
          }
          WarpOpened.MergeFrom(other.WarpOpened);
          break;
        case MsgOneofCase.SupplyOpened:
          if (SupplyOpened == null) {
            SupplyOpened = new global::RO2.Net.Pb.SupplyOpened();
          }
          SupplyOpened.MergeFrom(other.SupplyOpened);
          break;
        case MsgOneofCase.StatusChanged:
          if (StatusChanged == null) {
            StatusChanged = new global::RO2.Net.Pb.StatusChanged();
          }
          StatusChanged.MergeFrom(other.StatusChanged);
          break;
        case MsgOneofCase.Stamina:
          if (Stamina == null) {
            Stamina = new global::RO2.Net.Pb.Stamina();
          }
          Stamina.MergeFrom(other.Stamina);
          break;
        case MsgOneofCase.PvpZone:
          if (PvpZone == null) {
            PvpZone = new global::RO2.Net.Pb.PvpZone();
          }
          PvpZone.MergeFrom(other.PvpZone);
          break;
        case MsgOneofCase.PvpRanking:
          if (PvpRanking == null) {
            PvpRanking = new global::RO2.Net.Pb.PvpRanking();
          }
          PvpRanking.MergeFrom(other.PvpRanking);
          break;
        case MsgOneofCase.PvpKill:
          if (PvpKill == null) {
            PvpKill = new global::RO2.Net.Pb.PvpKill();
          }
          PvpKill.MergeFrom(other.PvpKill);
          break;
        case MsgOneofCase.PvpTitle:
          // Last case. A case missing from this switch would be skipped, and only the unknown
          // fields would merge.
          if (PvpTitle == null) {
            PvpTitle = new global::RO2.Net.Pb.PvpTitle();
          }
          PvpTitle.MergeFrom(other.PvpTitle);
          break;
      }

      // Combines the two unknown-field sets. The helper returns the resulting set, which may be a
      // newly created object when this envelope had none, so the result has to be assigned back.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the library, which calls InternalMergeFrom below. Bytes read this way are
      // merged into the current contents, not swapped in for them, so decode a standalone envelope
      // into a fresh instance, as Parser does.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of this message's bytes: the end
      // of the input, or the end of the length given to a nested read. Each tag arrives as one
      // decoded number, so DropRemoved is matched as 130 and PvpTitle as 570, not as their byte
      // pairs.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag with no case here lands in the unknown-field set rather than being dropped,
            // and is written back out later. That includes a known field number sent with another
            // wire type, such as field 1 as a varint with tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10: field 1, length-delimited.
          case 10: {
            // Builds a fresh payload each time instead of reading straight into the current one.
            global::RO2.Net.Pb.Welcome subBuilder = new global::RO2.Net.Pb.Welcome();
            // If Welcome is already the active case, its current contents are copied into the
            // builder first. Repeated occurrences of field 1 in one input therefore merge
            // together, as protobuf requires, rather than the last one replacing the earlier.
            if (msgCase_ == MsgOneofCase.Welcome) {
              subBuilder.MergeFrom(Welcome);
            }
            // Reads the length prefix, then exactly that many bytes, into the builder. Its own tag
            // loop stops at that length.
            input.ReadMessage(subBuilder);
            // Assigning through the setter makes Welcome the active case. If a different case
            // arrived earlier in the input, its payload is discarded here, so when cases are mixed
            // the last one on the wire wins.
            Welcome = subBuilder;
            break;
          }
          case 18: {
            global::RO2.Net.Pb.Spawned subBuilder = new global::RO2.Net.Pb.Spawned();
            if (msgCase_ == MsgOneofCase.Spawned) {
              subBuilder.MergeFrom(Spawned);
            }
            input.ReadMessage(subBuilder);
            Spawned = subBuilder;
            break;
          }
          case 26: {
            global::RO2.Net.Pb.Despawned subBuilder = new global::RO2.Net.Pb.Despawned();
            if (msgCase_ == MsgOneofCase.Despawned) {
              subBuilder.MergeFrom(Despawned);
            }
            input.ReadMessage(subBuilder);
            Despawned = subBuilder;
            break;
          }
          case 34: {
            global::RO2.Net.Pb.Moved subBuilder = new global::RO2.Net.Pb.Moved();
            if (msgCase_ == MsgOneofCase.Moved) {
              subBuilder.MergeFrom(Moved);
            }
            input.ReadMessage(subBuilder);
            Moved = subBuilder;
            break;
          }
          case 42: {
            global::RO2.Net.Pb.Corrected subBuilder = new global::RO2.Net.Pb.Corrected();
            if (msgCase_ == MsgOneofCase.Corrected) {
              subBuilder.MergeFrom(Corrected);
            }
            input.ReadMessage(subBuilder);
            Corrected = subBuilder;
            break;
          }
          // Tag 50, field 6. The builder is a ChatMsg, to match the Chat property.
          case 50: {
            global::RO2.Net.Pb.ChatMsg subBuilder = new global::RO2.Net.Pb.ChatMsg();
            if (msgCase_ == MsgOneofCase.Chat) {
              subBuilder.MergeFrom(Chat);
            }
            input.ReadMessage(subBuilder);
            Chat = subBuilder;
            break;
          }
          case 58: {
            global::RO2.Net.Pb.Notice subBuilder = new global::RO2.Net.Pb.Notice();
            if (msgCase_ == MsgOneofCase.Notice) {
              subBuilder.MergeFrom(Notice);
            }
            input.ReadMessage(subBuilder);
            Notice = subBuilder;
            break;
          }
          case 66: {
            global::RO2.Net.Pb.Rejected subBuilder = new global::RO2.Net.Pb.Rejected();
            if (msgCase_ == MsgOneofCase.Rejected) {
              subBuilder.MergeFrom(Rejected);
            }
            input.ReadMessage(subBuilder);
            Rejected = subBuilder;
            break;
          }
          case 74: {
            global::RO2.Net.Pb.Said subBuilder = new global::RO2.Net.Pb.Said();
            if (msgCase_ == MsgOneofCase.Said) {
              subBuilder.MergeFrom(Said);
            }
            input.ReadMessage(subBuilder);
            Said = subBuilder;
            break;
          }
          case 82: {
            global::RO2.Net.Pb.Attacked subBuilder = new global::RO2.Net.Pb.Attacked();
            if (msgCase_ == MsgOneofCase.Attacked) {
              subBuilder.MergeFrom(Attacked);
            }
            input.ReadMessage(subBuilder);
            Attacked = subBuilder;
            break;
          }
          case 90: {
            global::RO2.Net.Pb.Damaged subBuilder = new global::RO2.Net.Pb.Damaged();
            if (msgCase_ == MsgOneofCase.Damaged) {
              subBuilder.MergeFrom(Damaged);
            }
            input.ReadMessage(subBuilder);
            Damaged = subBuilder;
            break;
          }
          case 98: {
            global::RO2.Net.Pb.Died subBuilder = new global::RO2.Net.Pb.Died();
            if (msgCase_ == MsgOneofCase.Died) {
              subBuilder.MergeFrom(Died);
            }
            input.ReadMessage(subBuilder);
            Died = subBuilder;
            break;
          }
          case 106: {
            global::RO2.Net.Pb.HpChanged subBuilder = new global::RO2.Net.Pb.HpChanged();
            if (msgCase_ == MsgOneofCase.HpChanged) {
              subBuilder.MergeFrom(HpChanged);
            }
            input.ReadMessage(subBuilder);
            HpChanged = subBuilder;
            break;
          }
          case 114: {
            global::RO2.Net.Pb.Respawned subBuilder = new global::RO2.Net.Pb.Respawned();
            if (msgCase_ == MsgOneofCase.Respawned) {
              subBuilder.MergeFrom(Respawned);
            }
            input.ReadMessage(subBuilder);
            Respawned = subBuilder;
            break;
          }
          // Tag 122, field 15, the last tag that takes one byte on the wire.
          case 122: {
            global::RO2.Net.Pb.ItemDropped subBuilder = new global::RO2.Net.Pb.ItemDropped();
            if (msgCase_ == MsgOneofCase.ItemDropped) {
              subBuilder.MergeFrom(ItemDropped);
            }
            input.ReadMessage(subBuilder);
            ItemDropped = subBuilder;
            break;
          }
          // Tag 130 is field 16, already decoded from the two bytes 130, 1 that InternalWriteTo
          // writes.
          case 130: {
            global::RO2.Net.Pb.DropRemoved subBuilder = new global::RO2.Net.Pb.DropRemoved();
            if (msgCase_ == MsgOneofCase.DropRemoved) {
              subBuilder.MergeFrom(DropRemoved);
            }
            input.ReadMessage(subBuilder);
            DropRemoved = subBuilder;
            break;
          }
          case 138: {
            global::RO2.Net.Pb.InventoryChanged subBuilder = new global::RO2.Net.Pb.InventoryChanged();
            if (msgCase_ == MsgOneofCase.InventoryChanged) {
              subBuilder.MergeFrom(InventoryChanged);
            }
            input.ReadMessage(subBuilder);
            InventoryChanged = subBuilder;
            break;
          }
          case 146: {
            global::RO2.Net.Pb.Healed subBuilder = new global::RO2.Net.Pb.Healed();
            if (msgCase_ == MsgOneofCase.Healed) {
              subBuilder.MergeFrom(Healed);
            }
            input.ReadMessage(subBuilder);
            Healed = subBuilder;
            break;
          }
          case 154: {
            global::RO2.Net.Pb.ItemUsed subBuilder = new global::RO2.Net.Pb.ItemUsed();
            if (msgCase_ == MsgOneofCase.ItemUsed) {
              subBuilder.MergeFrom(ItemUsed);
            }
            input.ReadMessage(subBuilder);
            ItemUsed = subBuilder;
            break;
          }
          case 162: {
            global::RO2.Net.Pb.StatsChanged subBuilder = new global::RO2.Net.Pb.StatsChanged();
            if (msgCase_ == MsgOneofCase.StatsChanged) {
              subBuilder.MergeFrom(StatsChanged);
            }
            input.ReadMessage(subBuilder);
            StatsChanged = subBuilder;
            break;
          }
          case 170: {
            global::RO2.Net.Pb.EquipChanged subBuilder = new global::RO2.Net.Pb.EquipChanged();
            if (msgCase_ == MsgOneofCase.EquipChanged) {
              subBuilder.MergeFrom(EquipChanged);
            }
            input.ReadMessage(subBuilder);
            EquipChanged = subBuilder;
            break;
          }
          case 178: {
            global::RO2.Net.Pb.GearChanged subBuilder = new global::RO2.Net.Pb.GearChanged();
            if (msgCase_ == MsgOneofCase.GearChanged) {
              subBuilder.MergeFrom(GearChanged);
            }
            input.ReadMessage(subBuilder);
            GearChanged = subBuilder;
            break;
          }
          case 186: {
            global::RO2.Net.Pb.WeaponsChanged subBuilder = new global::RO2.Net.Pb.WeaponsChanged();
            if (msgCase_ == MsgOneofCase.WeaponsChanged) {
              subBuilder.MergeFrom(WeaponsChanged);
            }
            input.ReadMessage(subBuilder);
            WeaponsChanged = subBuilder;
            break;
          }
          case 194: {
            global::RO2.Net.Pb.WeaponShown subBuilder = new global::RO2.Net.Pb.WeaponShown();
            if (msgCase_ == MsgOneofCase.WeaponShown) {
              subBuilder.MergeFrom(WeaponShown);
            }
            input.ReadMessage(subBuilder);
            WeaponShown = subBuilder;
            break;
          }
          case 202: {
            global::RO2.Net.Pb.SkillsChanged subBuilder = new global::RO2.Net.Pb.SkillsChanged();
            if (msgCase_ == MsgOneofCase.SkillsChanged) {
              subBuilder.MergeFrom(SkillsChanged);
            }
            input.ReadMessage(subBuilder);
            SkillsChanged = subBuilder;
            break;
          }
          case 210: {
            global::RO2.Net.Pb.SkillUsed subBuilder = new global::RO2.Net.Pb.SkillUsed();
            if (msgCase_ == MsgOneofCase.SkillUsed) {
              subBuilder.MergeFrom(SkillUsed);
            }
            input.ReadMessage(subBuilder);
            SkillUsed = subBuilder;
            break;
          }
          case 218: {
            global::RO2.Net.Pb.Emoted subBuilder = new global::RO2.Net.Pb.Emoted();
            if (msgCase_ == MsgOneofCase.Emoted) {
              subBuilder.MergeFrom(Emoted);
            }
            input.ReadMessage(subBuilder);
            Emoted = subBuilder;
            break;
          }
          case 226: {
            global::RO2.Net.Pb.NpcOptions subBuilder = new global::RO2.Net.Pb.NpcOptions();
            if (msgCase_ == MsgOneofCase.NpcOptions) {
              subBuilder.MergeFrom(NpcOptions);
            }
            input.ReadMessage(subBuilder);
            NpcOptions = subBuilder;
            break;
          }
          case 234: {
            global::RO2.Net.Pb.QuestChanged subBuilder = new global::RO2.Net.Pb.QuestChanged();
            if (msgCase_ == MsgOneofCase.QuestChanged) {
              subBuilder.MergeFrom(QuestChanged);
            }
            input.ReadMessage(subBuilder);
            QuestChanged = subBuilder;
            break;
          }
          case 242: {
            global::RO2.Net.Pb.Jumped subBuilder = new global::RO2.Net.Pb.Jumped();
            if (msgCase_ == MsgOneofCase.Jumped) {
              subBuilder.MergeFrom(Jumped);
            }
            input.ReadMessage(subBuilder);
            Jumped = subBuilder;
            break;
          }
          // Tag 250, field 31, written as 250, 1.
          case 250: {
            global::RO2.Net.Pb.Oxygen subBuilder = new global::RO2.Net.Pb.Oxygen();
            if (msgCase_ == MsgOneofCase.Oxygen) {
              subBuilder.MergeFrom(Oxygen);
            }
            input.ReadMessage(subBuilder);
            Oxygen = subBuilder;
            break;
          }
          // Tag 258 = 32 × 8 + 2: LeveledUp, sent as 130, 2.
          case 258: {
            global::RO2.Net.Pb.LeveledUp subBuilder = new global::RO2.Net.Pb.LeveledUp();
            if (msgCase_ == MsgOneofCase.LeveledUp) {
              subBuilder.MergeFrom(LeveledUp);
            }
            input.ReadMessage(subBuilder);
            LeveledUp = subBuilder;
            break;
          }
          case 266: {
            global::RO2.Net.Pb.StanceChanged subBuilder = new global::RO2.Net.Pb.StanceChanged();
            if (msgCase_ == MsgOneofCase.StanceChanged) {
              subBuilder.MergeFrom(StanceChanged);
            }
            input.ReadMessage(subBuilder);
            StanceChanged = subBuilder;
            break;
          }
          case 274: {
            global::RO2.Net.Pb.NpcDialog subBuilder = new global::RO2.Net.Pb.NpcDialog();
            if (msgCase_ == MsgOneofCase.NpcDialog) {
              subBuilder.MergeFrom(NpcDialog);
            }
            input.ReadMessage(subBuilder);
            NpcDialog = subBuilder;
            break;
          }
          case 282: {
            global::RO2.Net.Pb.MapsChanged subBuilder = new global::RO2.Net.Pb.MapsChanged();
            if (msgCase_ == MsgOneofCase.MapsChanged) {
              subBuilder.MergeFrom(MapsChanged);
            }
            input.ReadMessage(subBuilder);
            MapsChanged = subBuilder;
            break;
          }
          case 290: {
            global::RO2.Net.Pb.ShopOpened subBuilder = new global::RO2.Net.Pb.ShopOpened();
            if (msgCase_ == MsgOneofCase.ShopOpened) {
              subBuilder.MergeFrom(ShopOpened);
            }
            input.ReadMessage(subBuilder);
            ShopOpened = subBuilder;
            break;
          }
          case 298: {
            global::RO2.Net.Pb.ShopBuyBack subBuilder = new global::RO2.Net.Pb.ShopBuyBack();
            if (msgCase_ == MsgOneofCase.ShopBuyBack) {
              subBuilder.MergeFrom(ShopBuyBack);
            }
            input.ReadMessage(subBuilder);
            ShopBuyBack = subBuilder;
            break;
          }
          case 306: {
            global::RO2.Net.Pb.TradeInvite subBuilder = new global::RO2.Net.Pb.TradeInvite();
            if (msgCase_ == MsgOneofCase.TradeInvite) {
              subBuilder.MergeFrom(TradeInvite);
            }
            input.ReadMessage(subBuilder);
            TradeInvite = subBuilder;
            break;
          }
          case 314: {
            global::RO2.Net.Pb.TradeState subBuilder = new global::RO2.Net.Pb.TradeState();
            if (msgCase_ == MsgOneofCase.TradeState) {
              subBuilder.MergeFrom(TradeState);
            }
            input.ReadMessage(subBuilder);
            TradeState = subBuilder;
            break;
          }
          case 322: {
            global::RO2.Net.Pb.TradeClosed subBuilder = new global::RO2.Net.Pb.TradeClosed();
            if (msgCase_ == MsgOneofCase.TradeClosed) {
              subBuilder.MergeFrom(TradeClosed);
            }
            input.ReadMessage(subBuilder);
            TradeClosed = subBuilder;
            break;
          }
          case 330: {
            global::RO2.Net.Pb.KafraOpened subBuilder = new global::RO2.Net.Pb.KafraOpened();
            if (msgCase_ == MsgOneofCase.KafraOpened) {
              subBuilder.MergeFrom(KafraOpened);
            }
            input.ReadMessage(subBuilder);
            KafraOpened = subBuilder;
            break;
          }
          case 338: {
            global::RO2.Net.Pb.StorageChanged subBuilder = new global::RO2.Net.Pb.StorageChanged();
            if (msgCase_ == MsgOneofCase.StorageChanged) {
              subBuilder.MergeFrom(StorageChanged);
            }
            input.ReadMessage(subBuilder);
            StorageChanged = subBuilder;
            break;
          }
          case 346: {
            global::RO2.Net.Pb.CombatModeChanged subBuilder = new global::RO2.Net.Pb.CombatModeChanged();
            if (msgCase_ == MsgOneofCase.CombatModeChanged) {
              subBuilder.MergeFrom(CombatModeChanged);
            }
            input.ReadMessage(subBuilder);
            CombatModeChanged = subBuilder;
            break;
          }
          case 354: {
            global::RO2.Net.Pb.SatDown subBuilder = new global::RO2.Net.Pb.SatDown();
            if (msgCase_ == MsgOneofCase.SatDown) {
              subBuilder.MergeFrom(SatDown);
            }
            input.ReadMessage(subBuilder);
            SatDown = subBuilder;
            break;
          }
          case 362: {
            global::RO2.Net.Pb.Clock subBuilder = new global::RO2.Net.Pb.Clock();
            if (msgCase_ == MsgOneofCase.Clock) {
              subBuilder.MergeFrom(Clock);
            }
            input.ReadMessage(subBuilder);
            Clock = subBuilder;
            break;
          }
          case 370: {
            global::RO2.Net.Pb.NpcMarks subBuilder = new global::RO2.Net.Pb.NpcMarks();
            if (msgCase_ == MsgOneofCase.NpcMarks) {
              subBuilder.MergeFrom(NpcMarks);
            }
            input.ReadMessage(subBuilder);
            NpcMarks = subBuilder;
            break;
          }
          case 378: {
            global::RO2.Net.Pb.PartyInvited subBuilder = new global::RO2.Net.Pb.PartyInvited();
            if (msgCase_ == MsgOneofCase.PartyInvited) {
              subBuilder.MergeFrom(PartyInvited);
            }
            input.ReadMessage(subBuilder);
            PartyInvited = subBuilder;
            break;
          }
          // Tag 386, field 48, sent as 130, 3.
          case 386: {
            global::RO2.Net.Pb.Party subBuilder = new global::RO2.Net.Pb.Party();
            if (msgCase_ == MsgOneofCase.Party) {
              subBuilder.MergeFrom(Party);
            }
            input.ReadMessage(subBuilder);
            Party = subBuilder;
            break;
          }
          case 394: {
            global::RO2.Net.Pb.Friends subBuilder = new global::RO2.Net.Pb.Friends();
            if (msgCase_ == MsgOneofCase.Friends) {
              subBuilder.MergeFrom(Friends);
            }
            input.ReadMessage(subBuilder);
            Friends = subBuilder;
            break;
          }
          case 402: {
            global::RO2.Net.Pb.Blocks subBuilder = new global::RO2.Net.Pb.Blocks();
            if (msgCase_ == MsgOneofCase.Blocks) {
              subBuilder.MergeFrom(Blocks);
            }
            input.ReadMessage(subBuilder);
            Blocks = subBuilder;
            break;
          }
          case 410: {
            global::RO2.Net.Pb.BoardOpened subBuilder = new global::RO2.Net.Pb.BoardOpened();
            if (msgCase_ == MsgOneofCase.BoardOpened) {
              subBuilder.MergeFrom(BoardOpened);
            }
            input.ReadMessage(subBuilder);
            BoardOpened = subBuilder;
            break;
          }
          case 418: {
            global::RO2.Net.Pb.ExpGained subBuilder = new global::RO2.Net.Pb.ExpGained();
            if (msgCase_ == MsgOneofCase.ExpGained) {
              subBuilder.MergeFrom(ExpGained);
            }
            input.ReadMessage(subBuilder);
            ExpGained = subBuilder;
            break;
          }
          case 426: {
            global::RO2.Net.Pb.PromiseOffer subBuilder = new global::RO2.Net.Pb.PromiseOffer();
            if (msgCase_ == MsgOneofCase.PromiseOffer) {
              subBuilder.MergeFrom(PromiseOffer);
            }
            input.ReadMessage(subBuilder);
            PromiseOffer = subBuilder;
            break;
          }
          case 434: {
            global::RO2.Net.Pb.Casting subBuilder = new global::RO2.Net.Pb.Casting();
            if (msgCase_ == MsgOneofCase.Casting) {
              subBuilder.MergeFrom(Casting);
            }
            input.ReadMessage(subBuilder);
            Casting = subBuilder;
            break;
          }
          case 442: {
            global::RO2.Net.Pb.Buffs subBuilder = new global::RO2.Net.Pb.Buffs();
            if (msgCase_ == MsgOneofCase.Buffs) {
              subBuilder.MergeFrom(Buffs);
            }
            input.ReadMessage(subBuilder);
            Buffs = subBuilder;
            break;
          }
          case 450: {
            global::RO2.Net.Pb.Wear subBuilder = new global::RO2.Net.Pb.Wear();
            if (msgCase_ == MsgOneofCase.Wear) {
              subBuilder.MergeFrom(Wear);
            }
            input.ReadMessage(subBuilder);
            Wear = subBuilder;
            break;
          }
          case 458: {
            global::RO2.Net.Pb.RepairOpened subBuilder = new global::RO2.Net.Pb.RepairOpened();
            if (msgCase_ == MsgOneofCase.RepairOpened) {
              subBuilder.MergeFrom(RepairOpened);
            }
            input.ReadMessage(subBuilder);
            RepairOpened = subBuilder;
            break;
          }
          case 466: {
            global::RO2.Net.Pb.SmithTitles subBuilder = new global::RO2.Net.Pb.SmithTitles();
            if (msgCase_ == MsgOneofCase.SmithTitles) {
              subBuilder.MergeFrom(SmithTitles);
            }
            input.ReadMessage(subBuilder);
            SmithTitles = subBuilder;
            break;
          }
          case 474: {
            global::RO2.Net.Pb.Scene subBuilder = new global::RO2.Net.Pb.Scene();
            if (msgCase_ == MsgOneofCase.Scene) {
              subBuilder.MergeFrom(Scene);
            }
            input.ReadMessage(subBuilder);
            Scene = subBuilder;
            break;
          }
          case 482: {
            global::RO2.Net.Pb.PetInfo subBuilder = new global::RO2.Net.Pb.PetInfo();
            if (msgCase_ == MsgOneofCase.PetInfo) {
              subBuilder.MergeFrom(PetInfo);
            }
            input.ReadMessage(subBuilder);
            PetInfo = subBuilder;
            break;
          }
          case 490: {
            global::RO2.Net.Pb.MailBox subBuilder = new global::RO2.Net.Pb.MailBox();
            if (msgCase_ == MsgOneofCase.MailBox) {
              subBuilder.MergeFrom(MailBox);
            }
            input.ReadMessage(subBuilder);
            MailBox = subBuilder;
            break;
          }
          case 498: {
            global::RO2.Net.Pb.MailNew subBuilder = new global::RO2.Net.Pb.MailNew();
            if (msgCase_ == MsgOneofCase.MailNew) {
              subBuilder.MergeFrom(MailNew);
            }
            input.ReadMessage(subBuilder);
            MailNew = subBuilder;
            break;
          }
          case 506: {
            global::RO2.Net.Pb.DeathChoice subBuilder = new global::RO2.Net.Pb.DeathChoice();
            if (msgCase_ == MsgOneofCase.DeathChoice) {
              subBuilder.MergeFrom(DeathChoice);
            }
            input.ReadMessage(subBuilder);
            DeathChoice = subBuilder;
            break;
          }
          // Tag 514, field 64, sent as 130, 4.
          case 514: {
            global::RO2.Net.Pb.WarpOpened subBuilder = new global::RO2.Net.Pb.WarpOpened();
            if (msgCase_ == MsgOneofCase.WarpOpened) {
              subBuilder.MergeFrom(WarpOpened);
            }
            input.ReadMessage(subBuilder);
            WarpOpened = subBuilder;
            break;
          }
          case 522: {
            global::RO2.Net.Pb.SupplyOpened subBuilder = new global::RO2.Net.Pb.SupplyOpened();
            if (msgCase_ == MsgOneofCase.SupplyOpened) {
              subBuilder.MergeFrom(SupplyOpened);
            }
            input.ReadMessage(subBuilder);
            SupplyOpened = subBuilder;
            break;
          }
          case 530: {
            global::RO2.Net.Pb.StatusChanged subBuilder = new global::RO2.Net.Pb.StatusChanged();
            if (msgCase_ == MsgOneofCase.StatusChanged) {
              subBuilder.MergeFrom(StatusChanged);
            }
            input.ReadMessage(subBuilder);
            StatusChanged = subBuilder;
            break;
          }
          case 538: {
            global::RO2.Net.Pb.Stamina subBuilder = new global::RO2.Net.Pb.Stamina();
            if (msgCase_ == MsgOneofCase.Stamina) {
              subBuilder.MergeFrom(Stamina);
            }
            input.ReadMessage(subBuilder);
            Stamina = subBuilder;
            break;
          }
          case 546: {
            global::RO2.Net.Pb.PvpZone subBuilder = new global::RO2.Net.Pb.PvpZone();
            if (msgCase_ == MsgOneofCase.PvpZone) {
              subBuilder.MergeFrom(PvpZone);
            }
            input.ReadMessage(subBuilder);
            PvpZone = subBuilder;
            break;
          }
          case 554: {
            global::RO2.Net.Pb.PvpRanking subBuilder = new global::RO2.Net.Pb.PvpRanking();
            if (msgCase_ == MsgOneofCase.PvpRanking) {
              subBuilder.MergeFrom(PvpRanking);
            }
            input.ReadMessage(subBuilder);
            PvpRanking = subBuilder;
            break;
          }
          case 562: {
            global::RO2.Net.Pb.PvpKill subBuilder = new global::RO2.Net.Pb.PvpKill();
            if (msgCase_ == MsgOneofCase.PvpKill) {
              subBuilder.MergeFrom(PvpKill);
            }
            input.ReadMessage(subBuilder);
            PvpKill = subBuilder;
            break;
          }
          // Tag 570, field 71, the highest field number this envelope knows. Any higher field
          // number falls through to the default branch and is kept as an unknown field.
          case 570: {
            global::RO2.Net.Pb.PvpTitle subBuilder = new global::RO2.Net.Pb.PvpTitle();
            if (msgCase_ == MsgOneofCase.PvpTitle) {
              subBuilder.MergeFrom(PvpTitle);
            }
            input.ReadMessage(subBuilder);
            // As in every case, the setter stores the builder and sets the case in one step. It is
            // the last payload to be assigned if no further known tag follows.
            PvpTitle = subBuilder;
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
