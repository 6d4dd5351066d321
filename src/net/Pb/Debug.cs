/*
 * Defines two protobuf message classes for the Google.Protobuf runtime. Debug keeps its "cmd"
 * oneof in one shared slot, cmd_, tagged by cmdCase_, so it holds at most one of ten commands at a
 * time. DebugWarp pairs a map name with an optional Vec3 position, and Debug carries it in its
 * warp case. Parsing enters through Parser or MergeFrom(CodedInputStream), which reach
 * InternalMergeFrom; writing enters through WriteTo, which reaches InternalWriteTo, and
 * CalculateSize must count exactly the bytes that method emits. Fields that neither class
 * recognizes collect in _unknownFields and are written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RO2.Net.Pb {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class Debug : pb::IMessage<Debug>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser for all callers; its factory makes a fresh Debug for every parse, so
    /// parsed instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<Debug> _parser = new pb::MessageParser<Debug>(() => new Debug());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in. Every use below checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Debug> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by its position in the Ro2Reflection file descriptor's message
      // list. That position must match the order of messages in the schema, or reflection and JSON
      // formatting would describe the wrong type.
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Debug() {
      // Partial hook. With no implementing declaration, the language removes the call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Debug(Debug other) : this() {
      // Copies only the member that is active in other. Sub-messages are cloned, so the copy
      // shares no mutable object with other. Ints, bools, the long and the enum are copied by
      // value.
      switch (other.CmdCase) {
        case CmdOneofCase.GiveItem:
          GiveItem = other.GiveItem.Clone();
          break;
        case CmdOneofCase.Hit:
          Hit = other.Hit;
          break;
        case CmdOneofCase.Exp:
          Exp = other.Exp.Clone();
          break;
        case CmdOneofCase.KillCredit:
          KillCredit = other.KillCredit.Clone();
          break;
        case CmdOneofCase.FillSp:
          FillSp = other.FillSp;
          break;
        case CmdOneofCase.AllWeapons:
          AllWeapons = other.AllWeapons;
          break;
        case CmdOneofCase.Warp:
          Warp = other.Warp.Clone();
          break;
        case CmdOneofCase.Zeny:
          Zeny = other.Zeny;
          break;
        case CmdOneofCase.Weather:
          Weather = other.Weather;
          break;
        case CmdOneofCase.WeaponLevel:
          WeaponLevel = other.WeaponLevel;
          break;
      }

      // Unknown fields are cloned too, so later merges into either instance leave the other
      // untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Debug Clone() {
      return new Debug(this);
    }

    /// <summary>Field number for the "give_item" field.</summary>
    public const int GiveItemFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DebugItem GiveItem {
      // Returns null whenever another case is active, even though cmd_ then holds a non-null value
      // of a different type.
      get { return cmdCase_ == CmdOneofCase.GiveItem ? (global::RO2.Net.Pb.DebugItem) cmd_ : null; }
      set {
        cmd_ = value;
        // Assigning null does more than reset this member. It sets the case to None and so
        // discards any other member that was set, such as an active Warp.
        cmdCase_ = value == null ? CmdOneofCase.None : CmdOneofCase.GiveItem;
      }
    }

    /// <summary>Field number for the "hit" field.</summary>
    public const int HitFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Hit {
      // Returns 0 both when Hit is unset and when another case is active. Use HasHit to tell an
      // explicit 0 from absence.
      get { return HasHit ? (int) cmd_ : 0; }
      set {
        cmd_ = value;
        // Any assignment selects this case, including 0. Hit = 0 is therefore still serialized, as
        // tag 16 plus one zero byte, which makes two bytes.
        cmdCase_ = CmdOneofCase.Hit;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasHit {
      get { return cmdCase_ == CmdOneofCase.Hit; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearHit() {
      // Clears only while Hit is the active case. Calling it while, say, Exp is set leaves Exp in
      // place.
      if (HasHit) {
        ClearCmd();
      }
    }

    /// <summary>Field number for the "exp" field.</summary>
    public const int ExpFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DebugExp Exp {
      get { return cmdCase_ == CmdOneofCase.Exp ? (global::RO2.Net.Pb.DebugExp) cmd_ : null; }
      set {
        cmd_ = value;
        cmdCase_ = value == null ? CmdOneofCase.None : CmdOneofCase.Exp;
      }
    }

    /// <summary>Field number for the "kill_credit" field.</summary>
    public const int KillCreditFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DebugKill KillCredit {
      get { return cmdCase_ == CmdOneofCase.KillCredit ? (global::RO2.Net.Pb.DebugKill) cmd_ : null; }
      set {
        cmd_ = value;
        cmdCase_ = value == null ? CmdOneofCase.None : CmdOneofCase.KillCredit;
      }
    }

    /// <summary>Field number for the "fill_sp" field.</summary>
    public const int FillSpFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool FillSp {
      // Like Hit: false can mean unset, another case, or an explicit false. HasFillSp is the only
      // way to tell these apart.
      get { return HasFillSp ? (bool) cmd_ : false; }
      set {
        cmd_ = value;
        // Setting false still selects this case and costs two bytes on the wire.
        cmdCase_ = CmdOneofCase.FillSp;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFillSp {
      get { return cmdCase_ == CmdOneofCase.FillSp; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFillSp() {
      if (HasFillSp) {
        ClearCmd();
      }
    }

    /// <summary>Field number for the "all_weapons" field.</summary>
    public const int AllWeaponsFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AllWeapons {
      // Same rule as FillSp: the getter's false is ambiguous without HasAllWeapons.
      get { return HasAllWeapons ? (bool) cmd_ : false; }
      set {
        cmd_ = value;
        cmdCase_ = CmdOneofCase.AllWeapons;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAllWeapons {
      get { return cmdCase_ == CmdOneofCase.AllWeapons; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAllWeapons() {
      if (HasAllWeapons) {
        ClearCmd();
      }
    }

    /// <summary>Field number for the "warp" field.</summary>
    public const int WarpFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.DebugWarp Warp {
      get { return cmdCase_ == CmdOneofCase.Warp ? (global::RO2.Net.Pb.DebugWarp) cmd_ : null; }
      set {
        cmd_ = value;
        cmdCase_ = value == null ? CmdOneofCase.None : CmdOneofCase.Warp;
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Zeny {
      // Reads back as 0L unless Zeny is the active case. The value is stored boxed as a long in
      // cmd_.
      get { return HasZeny ? (long) cmd_ : 0L; }
      set {
        cmd_ = value;
        cmdCase_ = CmdOneofCase.Zeny;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasZeny {
      get { return cmdCase_ == CmdOneofCase.Zeny; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearZeny() {
      if (HasZeny) {
        ClearCmd();
      }
    }

    /// <summary>Field number for the "weather" field.</summary>
    public const int WeatherFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Weather Weather {
      // Falls back to Weather.Fine when another case is active or none is. Check HasWeather before
      // trusting Fine as an explicit choice.
      get { return HasWeather ? (global::RO2.Net.Pb.Weather) cmd_ : global::RO2.Net.Pb.Weather.Fine; }
      set {
        cmd_ = value;
        cmdCase_ = CmdOneofCase.Weather;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasWeather {
      get { return cmdCase_ == CmdOneofCase.Weather; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearWeather() {
      if (HasWeather) {
        ClearCmd();
      }
    }

    /// <summary>Field number for the "weapon_level" field.</summary>
    public const int WeaponLevelFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int WeaponLevel {
      // Reads 0 unless WeaponLevel is active. The same boxed-int storage as Hit, told apart only
      // by cmdCase_.
      get { return HasWeaponLevel ? (int) cmd_ : 0; }
      set {
        cmd_ = value;
        cmdCase_ = CmdOneofCase.WeaponLevel;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasWeaponLevel {
      get { return cmdCase_ == CmdOneofCase.WeaponLevel; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearWeaponLevel() {
      if (HasWeaponLevel) {
        ClearCmd();
      }
    }

    /// <summary>
    /// Holds the active member's value, boxed for the scalar and enum cases, or null when cmdCase_
    /// is None. Its runtime type depends entirely on cmdCase_.
    /// </summary>
    private object cmd_;
    /// <summary>Enum of possible cases for the "cmd" oneof.</summary>
    public enum CmdOneofCase {
      /// <summary>
      /// Each member's value equals its field number on the wire, and None (0) means no command is
      /// set.
      /// </summary>
      None = 0,
      GiveItem = 1,
      Hit = 2,
      Exp = 3,
      KillCredit = 4,
      FillSp = 5,
      AllWeapons = 6,
      Warp = 7,
      Zeny = 8,
      Weather = 9,
      WeaponLevel = 10,
    }
    /// <summary>
    /// Starts as None, so a new Debug holds no command until a setter or parse selects one.
    /// </summary>
    private CmdOneofCase cmdCase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CmdOneofCase CmdCase {
      get { return cmdCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCmd() {
      // Resets the case and the slot together, so no stale value is left for a getter to cast.
      cmdCase_ = CmdOneofCase.None;
      cmd_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Debug);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Debug other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive members read back as defaults on both sides, so these comparisons alone cannot
      // tell Hit = 0 from no command at all. The CmdCase check below settles that case.
      if (!object.Equals(GiveItem, other.GiveItem)) return false;
      if (Hit != other.Hit) return false;
      if (!object.Equals(Exp, other.Exp)) return false;
      if (!object.Equals(KillCredit, other.KillCredit)) return false;
      if (FillSp != other.FillSp) return false;
      if (AllWeapons != other.AllWeapons) return false;
      if (!object.Equals(Warp, other.Warp)) return false;
      if (Zeny != other.Zeny) return false;
      if (Weather != other.Weather) return false;
      if (WeaponLevel != other.WeaponLevel) return false;
      // Example: a Debug with Hit = 0 and an empty Debug agree on every accessor above but differ
      // here, 2 against 0.
      if (CmdCase != other.CmdCase) return false;
      // Unknown fields count toward equality, so two messages with the same commands but different
      // unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Mixes in only the active member, then the case number. Example: Hit = 0 gives 1 ^ 0 ^ 2 =
      // 3, while an empty Debug gives 1 ^ 0 = 1, so the two hash differently, as Equals requires.
      int hash = 1;
      if (cmdCase_ == CmdOneofCase.GiveItem) hash ^= GiveItem.GetHashCode();
      if (HasHit) hash ^= Hit.GetHashCode();
      if (cmdCase_ == CmdOneofCase.Exp) hash ^= Exp.GetHashCode();
      if (cmdCase_ == CmdOneofCase.KillCredit) hash ^= KillCredit.GetHashCode();
      if (HasFillSp) hash ^= FillSp.GetHashCode();
      if (HasAllWeapons) hash ^= AllWeapons.GetHashCode();
      if (cmdCase_ == CmdOneofCase.Warp) hash ^= Warp.GetHashCode();
      if (HasZeny) hash ^= Zeny.GetHashCode();
      if (HasWeather) hash ^= Weather.GetHashCode();
      if (HasWeaponLevel) hash ^= WeaponLevel.GetHashCode();
      hash ^= (int) cmdCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging; the DebuggerDisplay attribute on the class uses
      // this.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only one case can be active, so at most one of these blocks writes anything. Each tag is
      // (field number << 3) | wire type; for example 10 = (1 << 3) | 2, a length-delimited field
      // 1.
      if (cmdCase_ == CmdOneofCase.GiveItem) {
        output.WriteRawTag(10);
        output.WriteMessage(GiveItem);
      }
      if (HasHit) {
        // 16 = (2 << 3) | 0: field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteInt32(Hit);
      }
      if (cmdCase_ == CmdOneofCase.Exp) {
        // 26 = (3 << 3) | 2. WriteMessage writes the length prefix and then the sub-message body.
        output.WriteRawTag(26);
        output.WriteMessage(Exp);
      }
      if (cmdCase_ == CmdOneofCase.KillCredit) {
        output.WriteRawTag(34);
        output.WriteMessage(KillCredit);
      }
      if (HasFillSp) {
        // 40 = (5 << 3) | 0. The bool goes out as a one-byte varint.
        output.WriteRawTag(40);
        output.WriteBool(FillSp);
      }
      if (HasAllWeapons) {
        output.WriteRawTag(48);
        output.WriteBool(AllWeapons);
      }
      if (cmdCase_ == CmdOneofCase.Warp) {
        // 58 = (7 << 3) | 2: the nested DebugWarp, length-prefixed.
        output.WriteRawTag(58);
        output.WriteMessage(Warp);
      }
      if (HasZeny) {
        // 64 = (8 << 3) | 0. The long is a plain varint, not zigzag, so negative values take ten
        // bytes.
        output.WriteRawTag(64);
        output.WriteInt64(Zeny);
      }
      if (HasWeather) {
        output.WriteRawTag(72);
        // 72 = (9 << 3) | 0. The enum is written as its underlying int, so a value with no named
        // member still round-trips.
        output.WriteEnum((int) Weather);
      }
      if (HasWeaponLevel) {
        output.WriteRawTag(80);
        // 80 = (10 << 3) | 0: WeaponLevel as an int32 varint.
        output.WriteInt32(WeaponLevel);
      }
      if (_unknownFields != null) {
        // Unrecognized fields are appended after the known ones, in the order they were collected.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must stay in step with InternalWriteTo, because the length prefix written for an enclosing
      // message comes from this count. Every field number here is at most 15, so each tag takes a
      // single byte, hence the leading 1 in each line.
      int size = 0;
      if (cmdCase_ == CmdOneofCase.GiveItem) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GiveItem);
      }
      if (HasHit) {
        // Example: Hit = 5 adds 1 + 1 = 2 bytes. A negative Hit is sign-extended to ten varint
        // bytes, adding 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hit);
      }
      if (cmdCase_ == CmdOneofCase.Exp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Exp);
      }
      if (cmdCase_ == CmdOneofCase.KillCredit) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(KillCredit);
      }
      if (HasFillSp) {
        // One tag byte plus one byte for the bool's varint, whatever its value.
        size += 1 + 1;
      }
      if (HasAllWeapons) {
        size += 1 + 1;
      }
      if (cmdCase_ == CmdOneofCase.Warp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Warp);
      }
      if (HasZeny) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      if (HasWeather) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Weather);
      }
      if (HasWeaponLevel) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeaponLevel);
      }
      if (_unknownFields != null) {
        // Adds the bytes that unknown fields will contribute when written.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Debug other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only other's active member is merged in. A message with no command in other leaves this
      // oneof as it is.
      switch (other.CmdCase) {
        case CmdOneofCase.GiveItem:
          // The getter returns null when this message holds a different case, so a fresh DebugItem
          // replaces that member. If GiveItem is already active, other's fields merge into the
          // existing instance instead.
          if (GiveItem == null) {
            GiveItem = new global::RO2.Net.Pb.DebugItem();
          }
          GiveItem.MergeFrom(other.GiveItem);
          break;
        case CmdOneofCase.Hit:
          // Scalar and enum members simply overwrite, and assigning them switches the case.
          Hit = other.Hit;
          break;
        case CmdOneofCase.Exp:
          if (Exp == null) {
            Exp = new global::RO2.Net.Pb.DebugExp();
          }
          Exp.MergeFrom(other.Exp);
          break;
        case CmdOneofCase.KillCredit:
          if (KillCredit == null) {
            KillCredit = new global::RO2.Net.Pb.DebugKill();
          }
          KillCredit.MergeFrom(other.KillCredit);
          break;
        case CmdOneofCase.FillSp:
          FillSp = other.FillSp;
          break;
        case CmdOneofCase.AllWeapons:
          AllWeapons = other.AllWeapons;
          break;
        case CmdOneofCase.Warp:
          if (Warp == null) {
            Warp = new global::RO2.Net.Pb.DebugWarp();
          }
          Warp.MergeFrom(other.Warp);
          break;
        case CmdOneofCase.Zeny:
          Zeny = other.Zeny;
          break;
        case CmdOneofCase.Weather:
          Weather = other.Weather;
          break;
        case CmdOneofCase.WeaponLevel:
          WeaponLevel = other.WeaponLevel;
          break;
      }

      // Unknown fields from both sides are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below. Fields read from the stream merge into
      // whatever this instance already holds.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag yields 0 when the input or the current length limit runs out, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number arriving with an unexpected wire
            // type, is kept as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A fresh instance is built each time. If GiveItem is already active its contents are
            // merged in first, so a repeated field 1 on the wire merges rather than replaces.
            // Assigning the result then selects this case.
            global::RO2.Net.Pb.DebugItem subBuilder = new global::RO2.Net.Pb.DebugItem();
            if (cmdCase_ == CmdOneofCase.GiveItem) {
              subBuilder.MergeFrom(GiveItem);
            }
            input.ReadMessage(subBuilder);
            GiveItem = subBuilder;
            break;
          }
          case 16: {
            // A later occurrence of any scalar member overwrites the earlier one and takes over
            // the oneof.
            Hit = input.ReadInt32();
            break;
          }
          case 26: {
            global::RO2.Net.Pb.DebugExp subBuilder = new global::RO2.Net.Pb.DebugExp();
            if (cmdCase_ == CmdOneofCase.Exp) {
              subBuilder.MergeFrom(Exp);
            }
            input.ReadMessage(subBuilder);
            Exp = subBuilder;
            break;
          }
          case 34: {
            global::RO2.Net.Pb.DebugKill subBuilder = new global::RO2.Net.Pb.DebugKill();
            if (cmdCase_ == CmdOneofCase.KillCredit) {
              subBuilder.MergeFrom(KillCredit);
            }
            input.ReadMessage(subBuilder);
            KillCredit = subBuilder;
            break;
          }
          case 40: {
            FillSp = input.ReadBool();
            break;
          }
          case 48: {
            AllWeapons = input.ReadBool();
            break;
          }
          case 58: {
            global::RO2.Net.Pb.DebugWarp subBuilder = new global::RO2.Net.Pb.DebugWarp();
            if (cmdCase_ == CmdOneofCase.Warp) {
              subBuilder.MergeFrom(Warp);
            }
            input.ReadMessage(subBuilder);
            Warp = subBuilder;
            break;
          }
          case 64: {
            Zeny = input.ReadInt64();
            break;
          }
          case 72: {
            // Stores the number read from the stream directly, without passing it through the
            // Weather setter. The getter's cast then returns it as a Weather, even if no named
            // member matches.
            cmd_ = input.ReadEnum();
            cmdCase_ = CmdOneofCase.Weather;
            break;
          }
          case 80: {
            WeaponLevel = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DebugWarp : pb::IMessage<DebugWarp>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser; each parse builds a new DebugWarp through the factory.
    /// </summary>
    private static readonly pb::MessageParser<DebugWarp> _parser = new pb::MessageParser<DebugWarp>(() => new DebugWarp());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DebugWarp> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position in the same reflection message list; it must match schema order just as for
      // Debug.
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DebugWarp() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DebugWarp(DebugWarp other) : this() {
      // Strings are immutable, so sharing the reference is enough. Pos is cloned when present, and
      // stays null when absent.
      map_ = other.map_;
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DebugWarp Clone() {
      return new DebugWarp(this);
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 1;
    /// <summary>
    /// Starts empty rather than null, so Length checks below never need a null guard.
    /// </summary>
    private string map_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Map {
      get { return map_; }
      set {
        // Null is refused with an ArgumentNullException, which keeps map_ non-null at all times.
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 2;
    /// <summary>
    /// Presence of the position is tracked by null; there is no separate flag.
    /// </summary>
    private global::RO2.Net.Pb.Vec3 pos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        // Unlike Map, null is accepted and marks the position as absent.
        pos_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DebugWarp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DebugWarp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String equality compares content, so separately built but identical names match.
      if (Map != other.Map) return false;
      if (!object.Equals(Pos, other.Pos)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty Map contributes nothing, which matches how it is skipped on the wire.
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      if (pos_ != null) hash ^= Pos.GetHashCode();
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
      // An empty Map is not written, so an empty name and an absent one look the same after a
      // round trip.
      if (Map.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Map);
      }
      if (pos_ != null) {
        // 18 = (2 << 3) | 2: Pos as a length-delimited sub-message.
        output.WriteRawTag(18);
        output.WriteMessage(Pos);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Map.Length != 0) {
        // ComputeStringSize counts the UTF-8 bytes plus their length prefix.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DebugWarp other) {
      if (other == null) {
        return;
      }
      // An empty Map in other does not overwrite this one, so MergeFrom can set a name but never
      // clear it.
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      // Pos merges field by field into the existing position, creating one first if this instance
      // has none.
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 simply overwrites Map with the later value.
            Map = input.ReadString();
            break;
          }
          case 18: {
            // Reuses an existing Pos, so several field-2 entries in one stream merge into a single
            // position.
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
