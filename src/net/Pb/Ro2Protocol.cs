/*
 * Defines two protocol-buffer message types: CombatStats, which holds int32 combat values, a
 * repeated resist list and an attack_ms field numbered 24, and EquipChanged, which holds slot,
 * item, name and icon. Each type parses itself in InternalMergeFrom, writes itself in
 * InternalWriteTo and reports its encoded length in CalculateSize. These three must agree on the
 * same tags and on the rule that zero or empty values are left off the wire. Tags a type does not
 * recognise are kept in _unknownFields and written back out, so data added by a newer peer
 * survives a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RO2.Net.Pb {

  #region Messages

  /// <summary>
  /// Message of ten int32 scalars, a packed repeated int32 list and one more scalar at field 24.
  /// Its three public entry points are the static Parser for decoding, WriteTo/CalculateSize for
  /// encoding, and Clone/MergeFrom for copying and combining.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CombatStats : pb::IMessage<CombatStats>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives each parse a fresh empty CombatStats, so parsing never reuses or
    /// mutates an earlier instance.
    /// </summary>
    private static readonly pb::MessageParser<CombatStats> _parser = new pb::MessageParser<CombatStats>(() => new CombatStats());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CombatStats> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the shared Ro2Reflection file descriptor, so this index must stay
      // in step with the order of message types in that descriptor.
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[77]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CombatStats() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CombatStats(CombatStats other) : this() {
      melee_ = other.melee_;
      meleeBonus_ = other.meleeBonus_;
      ranged_ = other.ranged_;
      rangedBonus_ = other.rangedBonus_;
      magic_ = other.magic_;
      magicBonus_ = other.magicBonus_;
      defense_ = other.defense_;
      magicEvasion_ = other.magicEvasion_;
      meleeEvasion_ = other.meleeEvasion_;
      rangedEvasion_ = other.rangedEvasion_;
      resist_ = other.resist_.Clone();
      attackMs_ = other.attackMs_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CombatStats Clone() {
      return new CombatStats(this);
    }

    /// <summary>Field number for the "melee" field.</summary>
    public const int MeleeFieldNumber = 1;
    /// <summary>
    /// Zero is the default and also means "absent": a zero value is never written, and after a
    /// round trip it cannot be told apart from a field that was never set.
    /// </summary>
    private int melee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Melee {
      get { return melee_; }
      set {
        melee_ = value;
      }
    }

    /// <summary>Field number for the "melee_bonus" field.</summary>
    public const int MeleeBonusFieldNumber = 2;
    private int meleeBonus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MeleeBonus {
      get { return meleeBonus_; }
      set {
        meleeBonus_ = value;
      }
    }

    /// <summary>Field number for the "ranged" field.</summary>
    public const int RangedFieldNumber = 3;
    private int ranged_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Ranged {
      get { return ranged_; }
      set {
        ranged_ = value;
      }
    }

    /// <summary>Field number for the "ranged_bonus" field.</summary>
    public const int RangedBonusFieldNumber = 4;
    private int rangedBonus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RangedBonus {
      get { return rangedBonus_; }
      set {
        rangedBonus_ = value;
      }
    }

    /// <summary>Field number for the "magic" field.</summary>
    public const int MagicFieldNumber = 5;
    private int magic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Magic {
      get { return magic_; }
      set {
        magic_ = value;
      }
    }

    /// <summary>Field number for the "magic_bonus" field.</summary>
    public const int MagicBonusFieldNumber = 6;
    private int magicBonus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MagicBonus {
      get { return magicBonus_; }
      set {
        magicBonus_ = value;
      }
    }

    /// <summary>Field number for the "defense" field.</summary>
    public const int DefenseFieldNumber = 7;
    private int defense_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Defense {
      get { return defense_; }
      set {
        defense_ = value;
      }
    }

    /// <summary>Field number for the "magic_evasion" field.</summary>
    public const int MagicEvasionFieldNumber = 8;
    private int magicEvasion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MagicEvasion {
      get { return magicEvasion_; }
      set {
        magicEvasion_ = value;
      }
    }

    /// <summary>Field number for the "melee_evasion" field.</summary>
    public const int MeleeEvasionFieldNumber = 9;
    private int meleeEvasion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MeleeEvasion {
      get { return meleeEvasion_; }
      set {
        meleeEvasion_ = value;
      }
    }

    /// <summary>Field number for the "ranged_evasion" field.</summary>
    public const int RangedEvasionFieldNumber = 10;
    private int rangedEvasion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RangedEvasion {
      get { return rangedEvasion_; }
      set {
        rangedEvasion_ = value;
      }
    }

    /// <summary>Field number for the "resist" field.</summary>
    public const int ResistFieldNumber = 11;
    /// <summary>
    /// The codec is built from tag 90, which is field 11 with wire type 2 (11 &lt;&lt; 3 | 2 = 90).
    /// As a result, resist is written packed, as one length-delimited block of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_resist_codec
        = pb::FieldCodec.ForInt32(90);
    /// <summary>
    /// Read-only and never replaced; Resist has no setter, so callers change the list in place, and
    /// Clone and MergeFrom copy or append elements instead of swapping the reference.
    /// </summary>
    private readonly pbc::RepeatedField<int> resist_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<int> Resist {
      get { return resist_; }
    }

    /// <summary>Field number for the "attack_ms" field.</summary>
    public const int AttackMsFieldNumber = 24;
    /// <summary>
    /// Field 24 gives a tag value of 24 &lt;&lt; 3 = 192. That no longer fits in one varint byte,
    /// which is why its write and size code differ from the other scalars.
    /// </summary>
    private int attackMs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int AttackMs {
      get { return attackMs_; }
      set {
        attackMs_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CombatStats);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CombatStats other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Melee != other.Melee) return false;
      if (MeleeBonus != other.MeleeBonus) return false;
      if (Ranged != other.Ranged) return false;
      if (RangedBonus != other.RangedBonus) return false;
      if (Magic != other.Magic) return false;
      if (MagicBonus != other.MagicBonus) return false;
      if (Defense != other.Defense) return false;
      if (MagicEvasion != other.MagicEvasion) return false;
      if (MeleeEvasion != other.MeleeEvasion) return false;
      if (RangedEvasion != other.RangedEvasion) return false;
      // RepeatedField equality compares length and then each element in order, so [1, 2] and [2,
      // 1] are unequal.
      if(!resist_.Equals(other.resist_)) return false;
      if (AttackMs != other.AttackMs) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Zero scalars are skipped, so a field left at its default adds nothing to the hash, which
      // matches Equals treating unset and zero as the same.
      int hash = 1;
      if (Melee != 0) hash ^= Melee.GetHashCode();
      if (MeleeBonus != 0) hash ^= MeleeBonus.GetHashCode();
      if (Ranged != 0) hash ^= Ranged.GetHashCode();
      if (RangedBonus != 0) hash ^= RangedBonus.GetHashCode();
      if (Magic != 0) hash ^= Magic.GetHashCode();
      if (MagicBonus != 0) hash ^= MagicBonus.GetHashCode();
      if (Defense != 0) hash ^= Defense.GetHashCode();
      if (MagicEvasion != 0) hash ^= MagicEvasion.GetHashCode();
      if (MeleeEvasion != 0) hash ^= MeleeEvasion.GetHashCode();
      if (RangedEvasion != 0) hash ^= RangedEvasion.GetHashCode();
      hash ^= resist_.GetHashCode();
      if (AttackMs != 0) hash ^= AttackMs.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes the stream API through the buffer-based InternalWriteTo, so only one encoding path
      // exists.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number << 3 with wire type 0 for a varint; for example, Melee is 1 << 3
      // = 8 and RangedEvasion is 10 << 3 = 80. Values equal to zero are skipped entirely.
      if (Melee != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Melee);
      }
      if (MeleeBonus != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MeleeBonus);
      }
      if (Ranged != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Ranged);
      }
      if (RangedBonus != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RangedBonus);
      }
      if (Magic != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Magic);
      }
      if (MagicBonus != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MagicBonus);
      }
      if (Defense != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Defense);
      }
      if (MagicEvasion != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(MagicEvasion);
      }
      if (MeleeEvasion != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(MeleeEvasion);
      }
      if (RangedEvasion != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(RangedEvasion);
      }
      // Writes the packed block only when the list is non-empty; an empty list adds no bytes.
      resist_.WriteTo(ref output, _repeated_resist_codec);
      if (AttackMs != 0) {
        // Two-byte varint form of tag 192: the first byte carries the low seven bits (64) with the
        // continuation bit set, giving 64 + 128 = 192, and the second byte carries the remaining 1
        // × 128.
        output.WriteRawTag(192, 1);
        output.WriteInt32(AttackMs);
      }
      // Unknown fields are written after all known fields, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo exactly, since the library sizes output buffers from it. Each
      // set scalar costs 1 tag byte plus its varint: Melee = 300 costs 1 + 2 = 3 bytes, and any
      // negative int32 costs 1 + 10 = 11.
      int size = 0;
      if (Melee != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Melee);
      }
      if (MeleeBonus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MeleeBonus);
      }
      if (Ranged != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ranged);
      }
      if (RangedBonus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RangedBonus);
      }
      if (Magic != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Magic);
      }
      if (MagicBonus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MagicBonus);
      }
      if (Defense != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Defense);
      }
      if (MagicEvasion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MagicEvasion);
      }
      if (MeleeEvasion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MeleeEvasion);
      }
      if (RangedEvasion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RangedEvasion);
      }
      size += resist_.CalculateSize(_repeated_resist_codec);
      if (AttackMs != 0) {
        // 2 rather than 1 because the tag for field 24 takes two bytes, as written in
        // InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackMs);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CombatStats other) {
      if (other == null) {
        return;
      }
      if (other.Melee != 0) {
        Melee = other.Melee;
      }
      if (other.MeleeBonus != 0) {
        MeleeBonus = other.MeleeBonus;
      }
      if (other.Ranged != 0) {
        Ranged = other.Ranged;
      }
      if (other.RangedBonus != 0) {
        RangedBonus = other.RangedBonus;
      }
      if (other.Magic != 0) {
        Magic = other.Magic;
      }
      if (other.MagicBonus != 0) {
        MagicBonus = other.MagicBonus;
      }
      if (other.Defense != 0) {
        Defense = other.Defense;
      }
      if (other.MagicEvasion != 0) {
        MagicEvasion = other.MagicEvasion;
      }
      if (other.MeleeEvasion != 0) {
        MeleeEvasion = other.MeleeEvasion;
      }
      if (other.RangedEvasion != 0) {
        RangedEvasion = other.RangedEvasion;
      }
      // Appends rather than replaces, so merging [1, 2] into [3] gives [3, 1, 2].
      resist_.Add(other.resist_);
      if (other.AttackMs != 0) {
        AttackMs = other.AttackMs;
      }
      // Combines both sets of unrecognised fields, keeping this message's entries and adding
      // other's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Stream reading goes through ReadRawMessage into InternalMergeFrom below, the same single
      // path used for the buffer API.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Because each case assigns the
      // property, a scalar tag seen twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is stored in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Melee = input.ReadInt32();
            break;
          }
          case 16: {
            MeleeBonus = input.ReadInt32();
            break;
          }
          case 24: {
            Ranged = input.ReadInt32();
            break;
          }
          case 32: {
            RangedBonus = input.ReadInt32();
            break;
          }
          case 40: {
            Magic = input.ReadInt32();
            break;
          }
          case 48: {
            MagicBonus = input.ReadInt32();
            break;
          }
          case 56: {
            Defense = input.ReadInt32();
            break;
          }
          case 64: {
            MagicEvasion = input.ReadInt32();
            break;
          }
          case 72: {
            MeleeEvasion = input.ReadInt32();
            break;
          }
          case 80: {
            RangedEvasion = input.ReadInt32();
            break;
          }
          // Both encodings of field 11 are accepted: 90 for the packed form and 88 (11 << 3 | 0)
          // for one unpacked varint per element. Either way, the elements are appended to resist_.
          case 90:
          case 88: {
            resist_.AddEntriesFrom(ref input, _repeated_resist_codec);
            break;
          }
          // Tag 192 is field 24 as a varint; InternalWriteTo emits it as the two bytes 192, 1, and
          // ReadTag gives back the single value 192.
          case 192: {
            AttackMs = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message carrying slot, item and icon as int32 values and a name string. It follows the same
  /// parse, write, size and merge pattern as CombatStats, with a string field as its only
  /// non-integer member.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class EquipChanged : pb::IMessage<EquipChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<EquipChanged> _parser = new pb::MessageParser<EquipChanged>(() => new EquipChanged());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<EquipChanged> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[78]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EquipChanged() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EquipChanged(EquipChanged other) : this() {
      // Copying the string reference is enough because .NET strings are immutable.
      slot_ = other.slot_;
      item_ = other.item_;
      name_ = other.name_;
      icon_ = other.icon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EquipChanged Clone() {
      return new EquipChanged(this);
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 1;
    private int slot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 2;
    private int item_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    /// <summary>
    /// Starts as the empty string and, through the setter's check, never becomes null, so
    /// Name.Length can be read below without a null test.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Assigning null throws ArgumentNullException; clear the field with "" instead.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 4;
    private int icon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as EquipChanged);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(EquipChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Slot != other.Slot) return false;
      if (Item != other.Item) return false;
      // String inequality here compares characters ordinally, so names that differ only in letter
      // case are unequal.
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      // An empty name is skipped, so "" and an unset name hash the same, as they compare equal.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Slot != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Slot);
      }
      if (Item != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Item);
      }
      // Tag 26 is field 3 with wire type 2 (3 << 3 | 2), a length-delimited UTF-8 string; an empty
      // name writes nothing.
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Icon != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Icon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "Sword" costs 1 + 5
        // = 6, and with the tag byte the field takes 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(EquipChanged other) {
      if (other == null) {
        return;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      // An empty name in other leaves the current name as it is, so a merge cannot blank a name.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0 at end of input; a repeated tag overwrites its earlier
      // value, so the last one read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Slot = input.ReadInt32();
            break;
          }
          case 16: {
            Item = input.ReadInt32();
            break;
          }
          case 26: {
            // ReadString decodes the length-prefixed bytes as UTF-8 and passes the result through
            // the Name setter.
            Name = input.ReadString();
            break;
          }
          case 32: {
            Icon = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
