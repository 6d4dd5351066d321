// Generated once from ro2.proto (the descriptor in Ro2Reflection, src/net/Pb/Ro2.cs) by
// protoc 36.2 (NuGet Google.Protobuf.Tools 3.36.2) with --csharp_out; only the message classes that
// no other file of the project holds are kept. Do not edit by hand.
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RO2.Net.Pb {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Vec3 : pb::IMessage<Vec3>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Vec3> _parser = new pb::MessageParser<Vec3>(() => new Vec3());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Vec3> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Vec3() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Vec3(Vec3 other) : this() {
      x_ = other.x_;
      y_ = other.y_;
      z_ = other.z_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Vec3 Clone() {
      return new Vec3(this);
    }

    /// <summary>Field number for the "x" field.</summary>
    public const int XFieldNumber = 1;
    private float x_;
    public float X {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    /// <summary>Field number for the "y" field.</summary>
    public const int YFieldNumber = 2;
    private float y_;
    public float Y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    /// <summary>Field number for the "z" field.</summary>
    public const int ZFieldNumber = 3;
    private float z_;
    public float Z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Vec3);
    }

    public bool Equals(Vec3 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(X, other.X)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Y, other.Y)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Z, other.Z)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (X != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(X);
      if (Y != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Y);
      if (Z != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Z);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (X != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(X);
      }
      if (Y != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Y);
      }
      if (Z != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Z);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (X != 0F) {
        size += 1 + 4;
      }
      if (Y != 0F) {
        size += 1 + 4;
      }
      if (Z != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Vec3 other) {
      if (other == null) {
        return;
      }
      if (other.X != 0F) {
        X = other.X;
      }
      if (other.Y != 0F) {
        Y = other.Y;
      }
      if (other.Z != 0F) {
        Z = other.Z;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 13: {
            X = input.ReadFloat();
            break;
          }
          case 21: {
            Y = input.ReadFloat();
            break;
          }
          case 29: {
            Z = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpRankingRequest : pb::IMessage<PvpRankingRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpRankingRequest> _parser = new pb::MessageParser<PvpRankingRequest>(() => new PvpRankingRequest());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpRankingRequest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpRankingRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpRankingRequest(PvpRankingRequest other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpRankingRequest Clone() {
      return new PvpRankingRequest(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PvpRankingRequest);
    }

    public bool Equals(PvpRankingRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpRankingRequest other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Swing : pb::IMessage<Swing>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Swing> _parser = new pb::MessageParser<Swing>(() => new Swing());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Swing> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Swing() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Swing(Swing other) : this() {
      yaw_ = other.yaw_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Swing Clone() {
      return new Swing(this);
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 1;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Swing);
    }

    public bool Equals(Swing other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Yaw != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(Yaw);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Swing other) {
      if (other == null) {
        return;
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 13: {
            Yaw = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Logout : pb::IMessage<Logout>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Logout> _parser = new pb::MessageParser<Logout>(() => new Logout());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Logout> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[4]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Logout() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Logout(Logout other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Logout Clone() {
      return new Logout(this);
    }

    public override bool Equals(object other) {
      return Equals(other as Logout);
    }

    public bool Equals(Logout other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Logout other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class KafraStore : pb::IMessage<KafraStore>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<KafraStore> _parser = new pb::MessageParser<KafraStore>(() => new KafraStore());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<KafraStore> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[5]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KafraStore() {
      OnConstruction();
    }

    partial void OnConstruction();

    public KafraStore(KafraStore other) : this() {
      npc_ = other.npc_;
      item_ = other.item_;
      count_ = other.count_;
      deposit_ = other.deposit_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public KafraStore Clone() {
      return new KafraStore(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 2;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "deposit" field.</summary>
    public const int DepositFieldNumber = 4;
    private bool deposit_;
    public bool Deposit {
      get { return deposit_; }
      set {
        deposit_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as KafraStore);
    }

    public bool Equals(KafraStore other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      if (Deposit != other.Deposit) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Deposit != false) hash ^= Deposit.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Item != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (Deposit != false) {
        output.WriteRawTag(32);
        output.WriteBool(Deposit);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Deposit != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(KafraStore other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Deposit != false) {
        Deposit = other.Deposit;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Item = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
            break;
          }
          case 32: {
            Deposit = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ChangeJob : pb::IMessage<ChangeJob>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ChangeJob> _parser = new pb::MessageParser<ChangeJob>(() => new ChangeJob());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ChangeJob> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[6]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ChangeJob() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ChangeJob(ChangeJob other) : this() {
      npc_ = other.npc_;
      job_ = other.job_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ChangeJob Clone() {
      return new ChangeJob(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "job" field.</summary>
    public const int JobFieldNumber = 2;
    private int job_;
    public int Job {
      get { return job_; }
      set {
        job_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ChangeJob);
    }

    public bool Equals(ChangeJob other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Job != other.Job) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Job != 0) hash ^= Job.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Job != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Job);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Job != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Job);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ChangeJob other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Job != 0) {
        Job = other.Job;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Job = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class KafraSave : pb::IMessage<KafraSave>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<KafraSave> _parser = new pb::MessageParser<KafraSave>(() => new KafraSave());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<KafraSave> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[7]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KafraSave() {
      OnConstruction();
    }

    partial void OnConstruction();

    public KafraSave(KafraSave other) : this() {
      npc_ = other.npc_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public KafraSave Clone() {
      return new KafraSave(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as KafraSave);
    }

    public bool Equals(KafraSave other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(KafraSave other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class KafraTeleport : pb::IMessage<KafraTeleport>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<KafraTeleport> _parser = new pb::MessageParser<KafraTeleport>(() => new KafraTeleport());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<KafraTeleport> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[8]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KafraTeleport() {
      OnConstruction();
    }

    partial void OnConstruction();

    public KafraTeleport(KafraTeleport other) : this() {
      npc_ = other.npc_;
      dest_ = other.dest_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public KafraTeleport Clone() {
      return new KafraTeleport(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "dest" field.</summary>
    public const int DestFieldNumber = 2;
    private int dest_;
    public int Dest {
      get { return dest_; }
      set {
        dest_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as KafraTeleport);
    }

    public bool Equals(KafraTeleport other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Dest != other.Dest) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Dest != 0) hash ^= Dest.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Dest != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dest);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Dest != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dest);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(KafraTeleport other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Dest != 0) {
        Dest = other.Dest;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Dest = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Hello : pb::IMessage<Hello>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Hello> _parser = new pb::MessageParser<Hello>(() => new Hello());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Hello> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[9]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Hello() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Hello(Hello other) : this() {
      version_ = other.version_;
      ticket_ = other.ticket_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Hello Clone() {
      return new Hello(this);
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 1;
    private uint version_;
    public uint Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "ticket" field.</summary>
    public const int TicketFieldNumber = 3;
    private pb::ByteString ticket_ = pb::ByteString.Empty;
    public pb::ByteString Ticket {
      get { return ticket_; }
      set {
        ticket_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Hello);
    }

    public bool Equals(Hello other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Version != other.Version) return false;
      if (Ticket != other.Ticket) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Version != 0) hash ^= Version.GetHashCode();
      if (Ticket.Length != 0) hash ^= Ticket.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Version != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Version);
      }
      if (Ticket.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(Ticket);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
      }
      if (Ticket.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Ticket);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Hello other) {
      if (other == null) {
        return;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.Ticket.Length != 0) {
        Ticket = other.Ticket;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Version = input.ReadUInt32();
            break;
          }
          case 26: {
            Ticket = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Move : pb::IMessage<Move>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Move> _parser = new pb::MessageParser<Move>(() => new Move());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Move> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[10]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Move() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Move(Move other) : this() {
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      sprint_ = other.sprint_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Move Clone() {
      return new Move(this);
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 1;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 2;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "sprint" field.</summary>
    public const int SprintFieldNumber = 3;
    private bool sprint_;
    public bool Sprint {
      get { return sprint_; }
      set {
        sprint_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Move);
    }

    public bool Equals(Move other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (Sprint != other.Sprint) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (Sprint != false) hash ^= Sprint.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (pos_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Yaw);
      }
      if (Sprint != false) {
        output.WriteRawTag(24);
        output.WriteBool(Sprint);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (Sprint != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Move other) {
      if (other == null) {
        return;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      if (other.Sprint != false) {
        Sprint = other.Sprint;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 21: {
            Yaw = input.ReadFloat();
            break;
          }
          case 24: {
            Sprint = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Chat : pb::IMessage<Chat>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Chat> _parser = new pb::MessageParser<Chat>(() => new Chat());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Chat> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[11]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Chat() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Chat(Chat other) : this() {
      text_ = other.text_;
      mode_ = other.mode_;
      to_ = other.to_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Chat Clone() {
      return new Chat(this);
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 1;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mode" field.</summary>
    public const int ModeFieldNumber = 2;
    private int mode_;
    public int Mode {
      get { return mode_; }
      set {
        mode_ = value;
      }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 3;
    private string to_ = "";
    public string To {
      get { return to_; }
      set {
        to_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Chat);
    }

    public bool Equals(Chat other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Text != other.Text) return false;
      if (Mode != other.Mode) return false;
      if (To != other.To) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Mode != 0) hash ^= Mode.GetHashCode();
      if (To.Length != 0) hash ^= To.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Text.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Text);
      }
      if (Mode != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Mode);
      }
      if (To.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(To);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Mode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mode);
      }
      if (To.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(To);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Chat other) {
      if (other == null) {
        return;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Mode != 0) {
        Mode = other.Mode;
      }
      if (other.To.Length != 0) {
        To = other.To;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Text = input.ReadString();
            break;
          }
          case 16: {
            Mode = input.ReadInt32();
            break;
          }
          case 26: {
            To = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Attack : pb::IMessage<Attack>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Attack> _parser = new pb::MessageParser<Attack>(() => new Attack());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Attack> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[12]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Attack() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Attack(Attack other) : this() {
      target_ = other.target_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Attack Clone() {
      return new Attack(this);
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 1;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Attack);
    }

    public bool Equals(Attack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Target != other.Target) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Target != 0) hash ^= Target.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Target != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Target);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Attack other) {
      if (other == null) {
        return;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Target = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Stop : pb::IMessage<Stop>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Stop> _parser = new pb::MessageParser<Stop>(() => new Stop());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Stop> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[13]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Stop() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Stop(Stop other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Stop Clone() {
      return new Stop(this);
    }

    public override bool Equals(object other) {
      return Equals(other as Stop);
    }

    public bool Equals(Stop other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Stop other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PickUp : pb::IMessage<PickUp>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PickUp> _parser = new pb::MessageParser<PickUp>(() => new PickUp());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PickUp> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[14]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PickUp() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PickUp(PickUp other) : this() {
      drop_ = other.drop_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PickUp Clone() {
      return new PickUp(this);
    }

    /// <summary>Field number for the "drop" field.</summary>
    public const int DropFieldNumber = 1;
    private uint drop_;
    public uint Drop {
      get { return drop_; }
      set {
        drop_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PickUp);
    }

    public bool Equals(PickUp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Drop != other.Drop) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Drop != 0) hash ^= Drop.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Drop != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Drop);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Drop != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Drop);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PickUp other) {
      if (other == null) {
        return;
      }
      if (other.Drop != 0) {
        Drop = other.Drop;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Drop = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AllocateStats : pb::IMessage<AllocateStats>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<AllocateStats> _parser = new pb::MessageParser<AllocateStats>(() => new AllocateStats());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<AllocateStats> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[15]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AllocateStats() {
      OnConstruction();
    }

    partial void OnConstruction();

    public AllocateStats(AllocateStats other) : this() {
      str_ = other.str_;
      dex_ = other.dex_;
      con_ = other.con_;
      intel_ = other.intel_;
      luk_ = other.luk_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public AllocateStats Clone() {
      return new AllocateStats(this);
    }

    /// <summary>Field number for the "str" field.</summary>
    public const int StrFieldNumber = 1;
    private int str_;
    public int Str {
      get { return str_; }
      set {
        str_ = value;
      }
    }

    /// <summary>Field number for the "dex" field.</summary>
    public const int DexFieldNumber = 2;
    private int dex_;
    public int Dex {
      get { return dex_; }
      set {
        dex_ = value;
      }
    }

    /// <summary>Field number for the "con" field.</summary>
    public const int ConFieldNumber = 3;
    private int con_;
    public int Con {
      get { return con_; }
      set {
        con_ = value;
      }
    }

    /// <summary>Field number for the "intel" field.</summary>
    public const int IntelFieldNumber = 4;
    private int intel_;
    public int Intel {
      get { return intel_; }
      set {
        intel_ = value;
      }
    }

    /// <summary>Field number for the "luk" field.</summary>
    public const int LukFieldNumber = 5;
    private int luk_;
    public int Luk {
      get { return luk_; }
      set {
        luk_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AllocateStats);
    }

    public bool Equals(AllocateStats other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Str != other.Str) return false;
      if (Dex != other.Dex) return false;
      if (Con != other.Con) return false;
      if (Intel != other.Intel) return false;
      if (Luk != other.Luk) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Str != 0) hash ^= Str.GetHashCode();
      if (Dex != 0) hash ^= Dex.GetHashCode();
      if (Con != 0) hash ^= Con.GetHashCode();
      if (Intel != 0) hash ^= Intel.GetHashCode();
      if (Luk != 0) hash ^= Luk.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Str != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Str);
      }
      if (Dex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dex);
      }
      if (Con != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Con);
      }
      if (Intel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Intel);
      }
      if (Luk != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Luk);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Str != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Str);
      }
      if (Dex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dex);
      }
      if (Con != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Con);
      }
      if (Intel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Intel);
      }
      if (Luk != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Luk);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(AllocateStats other) {
      if (other == null) {
        return;
      }
      if (other.Str != 0) {
        Str = other.Str;
      }
      if (other.Dex != 0) {
        Dex = other.Dex;
      }
      if (other.Con != 0) {
        Con = other.Con;
      }
      if (other.Intel != 0) {
        Intel = other.Intel;
      }
      if (other.Luk != 0) {
        Luk = other.Luk;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Str = input.ReadInt32();
            break;
          }
          case 16: {
            Dex = input.ReadInt32();
            break;
          }
          case 24: {
            Con = input.ReadInt32();
            break;
          }
          case 32: {
            Intel = input.ReadInt32();
            break;
          }
          case 40: {
            Luk = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DebugItem : pb::IMessage<DebugItem>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DebugItem> _parser = new pb::MessageParser<DebugItem>(() => new DebugItem());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DebugItem> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[18]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public DebugItem() {
      OnConstruction();
    }

    partial void OnConstruction();

    public DebugItem(DebugItem other) : this() {
      item_ = other.item_;
      count_ = other.count_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DebugItem Clone() {
      return new DebugItem(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DebugItem);
    }

    public bool Equals(DebugItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(DebugItem other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DebugExp : pb::IMessage<DebugExp>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DebugExp> _parser = new pb::MessageParser<DebugExp>(() => new DebugExp());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DebugExp> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[19]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public DebugExp() {
      OnConstruction();
    }

    partial void OnConstruction();

    public DebugExp(DebugExp other) : this() {
      cxp_ = other.cxp_;
      jxp_ = other.jxp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DebugExp Clone() {
      return new DebugExp(this);
    }

    /// <summary>Field number for the "cxp" field.</summary>
    public const int CxpFieldNumber = 1;
    private long cxp_;
    public long Cxp {
      get { return cxp_; }
      set {
        cxp_ = value;
      }
    }

    /// <summary>Field number for the "jxp" field.</summary>
    public const int JxpFieldNumber = 2;
    private long jxp_;
    public long Jxp {
      get { return jxp_; }
      set {
        jxp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DebugExp);
    }

    public bool Equals(DebugExp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Cxp != other.Cxp) return false;
      if (Jxp != other.Jxp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Cxp != 0L) hash ^= Cxp.GetHashCode();
      if (Jxp != 0L) hash ^= Jxp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Cxp != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Cxp);
      }
      if (Jxp != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Jxp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Cxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cxp);
      }
      if (Jxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Jxp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(DebugExp other) {
      if (other == null) {
        return;
      }
      if (other.Cxp != 0L) {
        Cxp = other.Cxp;
      }
      if (other.Jxp != 0L) {
        Jxp = other.Jxp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Cxp = input.ReadInt64();
            break;
          }
          case 16: {
            Jxp = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DebugKill : pb::IMessage<DebugKill>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DebugKill> _parser = new pb::MessageParser<DebugKill>(() => new DebugKill());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DebugKill> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[20]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public DebugKill() {
      OnConstruction();
    }

    partial void OnConstruction();

    public DebugKill(DebugKill other) : this() {
      model_ = other.model_;
      count_ = other.count_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DebugKill Clone() {
      return new DebugKill(this);
    }

    /// <summary>Field number for the "model" field.</summary>
    public const int ModelFieldNumber = 1;
    private string model_ = "";
    public string Model {
      get { return model_; }
      set {
        model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DebugKill);
    }

    public bool Equals(DebugKill other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Model != other.Model) return false;
      if (Count != other.Count) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Model.Length != 0) hash ^= Model.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Model.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Model);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Model.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Model);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(DebugKill other) {
      if (other == null) {
        return;
      }
      if (other.Model.Length != 0) {
        Model = other.Model;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Model = input.ReadString();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AcceptQuest : pb::IMessage<AcceptQuest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<AcceptQuest> _parser = new pb::MessageParser<AcceptQuest>(() => new AcceptQuest());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<AcceptQuest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[21]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AcceptQuest() {
      OnConstruction();
    }

    partial void OnConstruction();

    public AcceptQuest(AcceptQuest other) : this() {
      npc_ = other.npc_;
      quest_ = other.quest_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public AcceptQuest Clone() {
      return new AcceptQuest(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "quest" field.</summary>
    public const int QuestFieldNumber = 2;
    private int quest_;
    public int Quest {
      get { return quest_; }
      set {
        quest_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AcceptQuest);
    }

    public bool Equals(AcceptQuest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Quest != other.Quest) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Quest != 0) hash ^= Quest.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Quest != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Quest);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Quest != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quest);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(AcceptQuest other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Quest != 0) {
        Quest = other.Quest;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Quest = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CompleteQuest : pb::IMessage<CompleteQuest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CompleteQuest> _parser = new pb::MessageParser<CompleteQuest>(() => new CompleteQuest());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CompleteQuest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[22]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CompleteQuest() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CompleteQuest(CompleteQuest other) : this() {
      npc_ = other.npc_;
      quest_ = other.quest_;
      choice_ = other.choice_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CompleteQuest Clone() {
      return new CompleteQuest(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "quest" field.</summary>
    public const int QuestFieldNumber = 2;
    private int quest_;
    public int Quest {
      get { return quest_; }
      set {
        quest_ = value;
      }
    }

    /// <summary>Field number for the "choice" field.</summary>
    public const int ChoiceFieldNumber = 3;
    private int choice_;
    public int Choice {
      get { return choice_; }
      set {
        choice_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as CompleteQuest);
    }

    public bool Equals(CompleteQuest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Quest != other.Quest) return false;
      if (Choice != other.Choice) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Quest != 0) hash ^= Quest.GetHashCode();
      if (Choice != 0) hash ^= Choice.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Quest != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Quest);
      }
      if (Choice != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Choice);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Quest != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quest);
      }
      if (Choice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Choice);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CompleteQuest other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Quest != 0) {
        Quest = other.Quest;
      }
      if (other.Choice != 0) {
        Choice = other.Choice;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Quest = input.ReadInt32();
            break;
          }
          case 24: {
            Choice = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class UseSkill : pb::IMessage<UseSkill>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<UseSkill> _parser = new pb::MessageParser<UseSkill>(() => new UseSkill());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<UseSkill> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[23]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UseSkill() {
      OnConstruction();
    }

    partial void OnConstruction();

    public UseSkill(UseSkill other) : this() {
      skill_ = other.skill_;
      target_ = other.target_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public UseSkill Clone() {
      return new UseSkill(this);
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 1;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 2;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UseSkill);
    }

    public bool Equals(UseSkill other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Skill != other.Skill) return false;
      if (Target != other.Target) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Skill != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Skill);
      }
      if (Target != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Target);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(UseSkill other) {
      if (other == null) {
        return;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Skill = input.ReadInt32();
            break;
          }
          case 16: {
            Target = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Emote : pb::IMessage<Emote>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Emote> _parser = new pb::MessageParser<Emote>(() => new Emote());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Emote> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[24]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Emote() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Emote(Emote other) : this() {
      skill_ = other.skill_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Emote Clone() {
      return new Emote(this);
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 1;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Emote);
    }

    public bool Equals(Emote other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Skill != other.Skill) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Skill != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Skill);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Emote other) {
      if (other == null) {
        return;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Skill = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Jump : pb::IMessage<Jump>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Jump> _parser = new pb::MessageParser<Jump>(() => new Jump());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Jump> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[25]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Jump() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Jump(Jump other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Jump Clone() {
      return new Jump(this);
    }

    public override bool Equals(object other) {
      return Equals(other as Jump);
    }

    public bool Equals(Jump other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Jump other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SelectWeapon : pb::IMessage<SelectWeapon>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SelectWeapon> _parser = new pb::MessageParser<SelectWeapon>(() => new SelectWeapon());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SelectWeapon> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[26]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SelectWeapon() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SelectWeapon(SelectWeapon other) : this() {
      slot_ = other.slot_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SelectWeapon Clone() {
      return new SelectWeapon(this);
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 1;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SelectWeapon);
    }

    public bool Equals(SelectWeapon other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Slot != other.Slot) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Slot != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Slot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SelectWeapon other) {
      if (other == null) {
        return;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Slot = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SwapWeaponSet : pb::IMessage<SwapWeaponSet>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SwapWeaponSet> _parser = new pb::MessageParser<SwapWeaponSet>(() => new SwapWeaponSet());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SwapWeaponSet> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[27]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SwapWeaponSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SwapWeaponSet(SwapWeaponSet other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SwapWeaponSet Clone() {
      return new SwapWeaponSet(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SwapWeaponSet);
    }

    public bool Equals(SwapWeaponSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SwapWeaponSet other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Unequip : pb::IMessage<Unequip>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Unequip> _parser = new pb::MessageParser<Unequip>(() => new Unequip());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Unequip> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[28]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Unequip() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Unequip(Unequip other) : this() {
      slot_ = other.slot_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Unequip Clone() {
      return new Unequip(this);
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 1;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Unequip);
    }

    public bool Equals(Unequip other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Slot != other.Slot) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Slot != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Slot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Unequip other) {
      if (other == null) {
        return;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Slot = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class UseItem : pb::IMessage<UseItem>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<UseItem> _parser = new pb::MessageParser<UseItem>(() => new UseItem());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<UseItem> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[29]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UseItem() {
      OnConstruction();
    }

    partial void OnConstruction();

    public UseItem(UseItem other) : this() {
      item_ = other.item_;
      target_ = other.target_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public UseItem Clone() {
      return new UseItem(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 2;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UseItem);
    }

    public bool Equals(UseItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Target != other.Target) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Target != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Target);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(UseItem other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Target = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ApplyAuge : pb::IMessage<ApplyAuge>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ApplyAuge> _parser = new pb::MessageParser<ApplyAuge>(() => new ApplyAuge());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ApplyAuge> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[30]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ApplyAuge() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ApplyAuge(ApplyAuge other) : this() {
      item_ = other.item_;
      weapon_ = other.weapon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ApplyAuge Clone() {
      return new ApplyAuge(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "weapon" field.</summary>
    public const int WeaponFieldNumber = 2;
    private int weapon_;
    public int Weapon {
      get { return weapon_; }
      set {
        weapon_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ApplyAuge);
    }

    public bool Equals(ApplyAuge other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Weapon != other.Weapon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Weapon != 0) hash ^= Weapon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Weapon != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Weapon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Weapon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Weapon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ApplyAuge other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Weapon != 0) {
        Weapon = other.Weapon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Weapon = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ReleasePet : pb::IMessage<ReleasePet>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ReleasePet> _parser = new pb::MessageParser<ReleasePet>(() => new ReleasePet());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ReleasePet> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[31]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ReleasePet() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ReleasePet(ReleasePet other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ReleasePet Clone() {
      return new ReleasePet(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReleasePet);
    }

    public bool Equals(ReleasePet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ReleasePet other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class UpdatePet : pb::IMessage<UpdatePet>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<UpdatePet> _parser = new pb::MessageParser<UpdatePet>(() => new UpdatePet());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<UpdatePet> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[32]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UpdatePet() {
      OnConstruction();
    }

    partial void OnConstruction();

    public UpdatePet(UpdatePet other) : this() {
      name_ = other.name_;
      aggressive_ = other.aggressive_;
      splitXp_ = other.splitXp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public UpdatePet Clone() {
      return new UpdatePet(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "aggressive" field.</summary>
    public const int AggressiveFieldNumber = 2;
    private bool aggressive_;
    public bool Aggressive {
      get { return aggressive_; }
      set {
        aggressive_ = value;
      }
    }

    /// <summary>Field number for the "split_xp" field.</summary>
    public const int SplitXpFieldNumber = 3;
    private bool splitXp_;
    public bool SplitXp {
      get { return splitXp_; }
      set {
        splitXp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UpdatePet);
    }

    public bool Equals(UpdatePet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Aggressive != other.Aggressive) return false;
      if (SplitXp != other.SplitXp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Aggressive != false) hash ^= Aggressive.GetHashCode();
      if (SplitXp != false) hash ^= SplitXp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Aggressive != false) {
        output.WriteRawTag(16);
        output.WriteBool(Aggressive);
      }
      if (SplitXp != false) {
        output.WriteRawTag(24);
        output.WriteBool(SplitXp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Aggressive != false) {
        size += 1 + 1;
      }
      if (SplitXp != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(UpdatePet other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Aggressive != false) {
        Aggressive = other.Aggressive;
      }
      if (other.SplitXp != false) {
        SplitXp = other.SplitXp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Aggressive = input.ReadBool();
            break;
          }
          case 24: {
            SplitXp = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PetInfo : pb::IMessage<PetInfo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PetInfo> _parser = new pb::MessageParser<PetInfo>(() => new PetInfo());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PetInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[33]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PetInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PetInfo(PetInfo other) : this() {
      name_ = other.name_;
      level_ = other.level_;
      cxp_ = other.cxp_;
      cxpNext_ = other.cxpNext_;
      aggressive_ = other.aggressive_;
      splitXp_ = other.splitXp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PetInfo Clone() {
      return new PetInfo(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 2;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "cxp" field.</summary>
    public const int CxpFieldNumber = 3;
    private long cxp_;
    public long Cxp {
      get { return cxp_; }
      set {
        cxp_ = value;
      }
    }

    /// <summary>Field number for the "cxp_next" field.</summary>
    public const int CxpNextFieldNumber = 4;
    private long cxpNext_;
    public long CxpNext {
      get { return cxpNext_; }
      set {
        cxpNext_ = value;
      }
    }

    /// <summary>Field number for the "aggressive" field.</summary>
    public const int AggressiveFieldNumber = 5;
    private bool aggressive_;
    public bool Aggressive {
      get { return aggressive_; }
      set {
        aggressive_ = value;
      }
    }

    /// <summary>Field number for the "split_xp" field.</summary>
    public const int SplitXpFieldNumber = 6;
    private bool splitXp_;
    public bool SplitXp {
      get { return splitXp_; }
      set {
        splitXp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PetInfo);
    }

    public bool Equals(PetInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Level != other.Level) return false;
      if (Cxp != other.Cxp) return false;
      if (CxpNext != other.CxpNext) return false;
      if (Aggressive != other.Aggressive) return false;
      if (SplitXp != other.SplitXp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Cxp != 0L) hash ^= Cxp.GetHashCode();
      if (CxpNext != 0L) hash ^= CxpNext.GetHashCode();
      if (Aggressive != false) hash ^= Aggressive.GetHashCode();
      if (SplitXp != false) hash ^= SplitXp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Level);
      }
      if (Cxp != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Cxp);
      }
      if (CxpNext != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(CxpNext);
      }
      if (Aggressive != false) {
        output.WriteRawTag(40);
        output.WriteBool(Aggressive);
      }
      if (SplitXp != false) {
        output.WriteRawTag(48);
        output.WriteBool(SplitXp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Cxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cxp);
      }
      if (CxpNext != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CxpNext);
      }
      if (Aggressive != false) {
        size += 1 + 1;
      }
      if (SplitXp != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PetInfo other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Cxp != 0L) {
        Cxp = other.Cxp;
      }
      if (other.CxpNext != 0L) {
        CxpNext = other.CxpNext;
      }
      if (other.Aggressive != false) {
        Aggressive = other.Aggressive;
      }
      if (other.SplitXp != false) {
        SplitXp = other.SplitXp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Level = input.ReadInt32();
            break;
          }
          case 24: {
            Cxp = input.ReadInt64();
            break;
          }
          case 32: {
            CxpNext = input.ReadInt64();
            break;
          }
          case 40: {
            Aggressive = input.ReadBool();
            break;
          }
          case 48: {
            SplitXp = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Talk : pb::IMessage<Talk>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Talk> _parser = new pb::MessageParser<Talk>(() => new Talk());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Talk> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[34]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Talk() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Talk(Talk other) : this() {
      target_ = other.target_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Talk Clone() {
      return new Talk(this);
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 1;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Talk);
    }

    public bool Equals(Talk other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Target != other.Target) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Target != 0) hash ^= Target.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Target != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Target);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Talk other) {
      if (other == null) {
        return;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Target = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcMenu : pb::IMessage<NpcMenu>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcMenu> _parser = new pb::MessageParser<NpcMenu>(() => new NpcMenu());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcMenu> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[35]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcMenu() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcMenu(NpcMenu other) : this() {
      npc_ = other.npc_;
      menu_ = other.menu_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcMenu Clone() {
      return new NpcMenu(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "menu" field.</summary>
    public const int MenuFieldNumber = 2;
    private int menu_;
    public int Menu {
      get { return menu_; }
      set {
        menu_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcMenu);
    }

    public bool Equals(NpcMenu other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Menu != other.Menu) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Menu != 0) hash ^= Menu.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Menu != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Menu);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Menu != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Menu);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcMenu other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Menu != 0) {
        Menu = other.Menu;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Menu = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopBuy : pb::IMessage<ShopBuy>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopBuy> _parser = new pb::MessageParser<ShopBuy>(() => new ShopBuy());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopBuy> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[36]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopBuy() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopBuy(ShopBuy other) : this() {
      npc_ = other.npc_;
      item_ = other.item_;
      count_ = other.count_;
      buyBack_ = other.buyBack_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopBuy Clone() {
      return new ShopBuy(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 2;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "buy_back" field.</summary>
    public const int BuyBackFieldNumber = 4;
    private bool buyBack_;
    public bool BuyBack {
      get { return buyBack_; }
      set {
        buyBack_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopBuy);
    }

    public bool Equals(ShopBuy other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      if (BuyBack != other.BuyBack) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (BuyBack != false) hash ^= BuyBack.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Item != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (BuyBack != false) {
        output.WriteRawTag(32);
        output.WriteBool(BuyBack);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (BuyBack != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopBuy other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.BuyBack != false) {
        BuyBack = other.BuyBack;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Item = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
            break;
          }
          case 32: {
            BuyBack = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopSell : pb::IMessage<ShopSell>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopSell> _parser = new pb::MessageParser<ShopSell>(() => new ShopSell());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopSell> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[37]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopSell() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopSell(ShopSell other) : this() {
      npc_ = other.npc_;
      item_ = other.item_;
      count_ = other.count_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopSell Clone() {
      return new ShopSell(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 2;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopSell);
    }

    public bool Equals(ShopSell other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Item != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopSell other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Item = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TradeSlot : pb::IMessage<TradeSlot>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TradeSlot> _parser = new pb::MessageParser<TradeSlot>(() => new TradeSlot());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<TradeSlot> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[43]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TradeSlot() {
      OnConstruction();
    }

    partial void OnConstruction();

    public TradeSlot(TradeSlot other) : this() {
      item_ = other.item_;
      count_ = other.count_;
      name_ = other.name_;
      icon_ = other.icon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeSlot Clone() {
      return new TradeSlot(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 4;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TradeSlot);
    }

    public bool Equals(TradeSlot other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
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

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Name.Length != 0) {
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

    public void MergeFrom(TradeSlot other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          case 26: {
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

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcChoice : pb::IMessage<NpcChoice>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcChoice> _parser = new pb::MessageParser<NpcChoice>(() => new NpcChoice());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcChoice> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[44]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcChoice() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcChoice(NpcChoice other) : this() {
      npc_ = other.npc_;
      dialog_ = other.dialog_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcChoice Clone() {
      return new NpcChoice(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "dialog" field.</summary>
    public const int DialogFieldNumber = 2;
    private int dialog_;
    public int Dialog {
      get { return dialog_; }
      set {
        dialog_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcChoice);
    }

    public bool Equals(NpcChoice other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Dialog != other.Dialog) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Dialog != 0) hash ^= Dialog.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Dialog != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dialog);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Dialog != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dialog);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcChoice other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Dialog != 0) {
        Dialog = other.Dialog;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Dialog = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpTitle : pb::IMessage<PvpTitle>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpTitle> _parser = new pb::MessageParser<PvpTitle>(() => new PvpTitle());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpTitle> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[46]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpTitle() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpTitle(PvpTitle other) : this() {
      id_ = other.id_;
      rank_ = other.rank_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpTitle Clone() {
      return new PvpTitle(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 2;
    private int rank_;
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PvpTitle);
    }

    public bool Equals(PvpTitle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Rank != other.Rank) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Rank != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Rank);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpTitle other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Rank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpKill : pb::IMessage<PvpKill>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpKill> _parser = new pb::MessageParser<PvpKill>(() => new PvpKill());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpKill> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[47]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpKill() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpKill(PvpKill other) : this() {
      killer_ = other.killer_;
      victim_ = other.victim_;
      streak_ = other.streak_;
      ended_ = other.ended_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpKill Clone() {
      return new PvpKill(this);
    }

    /// <summary>Field number for the "killer" field.</summary>
    public const int KillerFieldNumber = 1;
    private string killer_ = "";
    public string Killer {
      get { return killer_; }
      set {
        killer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "victim" field.</summary>
    public const int VictimFieldNumber = 2;
    private string victim_ = "";
    public string Victim {
      get { return victim_; }
      set {
        victim_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "streak" field.</summary>
    public const int StreakFieldNumber = 3;
    private int streak_;
    public int Streak {
      get { return streak_; }
      set {
        streak_ = value;
      }
    }

    /// <summary>Field number for the "ended" field.</summary>
    public const int EndedFieldNumber = 4;
    private int ended_;
    public int Ended {
      get { return ended_; }
      set {
        ended_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PvpKill);
    }

    public bool Equals(PvpKill other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Killer != other.Killer) return false;
      if (Victim != other.Victim) return false;
      if (Streak != other.Streak) return false;
      if (Ended != other.Ended) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Killer.Length != 0) hash ^= Killer.GetHashCode();
      if (Victim.Length != 0) hash ^= Victim.GetHashCode();
      if (Streak != 0) hash ^= Streak.GetHashCode();
      if (Ended != 0) hash ^= Ended.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Killer.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Killer);
      }
      if (Victim.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Victim);
      }
      if (Streak != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Streak);
      }
      if (Ended != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Ended);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Killer.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Killer);
      }
      if (Victim.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Victim);
      }
      if (Streak != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Streak);
      }
      if (Ended != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ended);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpKill other) {
      if (other == null) {
        return;
      }
      if (other.Killer.Length != 0) {
        Killer = other.Killer;
      }
      if (other.Victim.Length != 0) {
        Victim = other.Victim;
      }
      if (other.Streak != 0) {
        Streak = other.Streak;
      }
      if (other.Ended != 0) {
        Ended = other.Ended;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Killer = input.ReadString();
            break;
          }
          case 18: {
            Victim = input.ReadString();
            break;
          }
          case 24: {
            Streak = input.ReadInt32();
            break;
          }
          case 32: {
            Ended = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpZone : pb::IMessage<PvpZone>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpZone> _parser = new pb::MessageParser<PvpZone>(() => new PvpZone());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpZone> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[48]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpZone() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpZone(PvpZone other) : this() {
      inside_ = other.inside_;
      center_ = other.center_ != null ? other.center_.Clone() : null;
      radius_ = other.radius_;
      height_ = other.height_;
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpZone Clone() {
      return new PvpZone(this);
    }

    /// <summary>Field number for the "inside" field.</summary>
    public const int InsideFieldNumber = 1;
    private bool inside_;
    public bool Inside {
      get { return inside_; }
      set {
        inside_ = value;
      }
    }

    /// <summary>Field number for the "center" field.</summary>
    public const int CenterFieldNumber = 2;
    private global::RO2.Net.Pb.Vec3 center_;
    public global::RO2.Net.Pb.Vec3 Center {
      get { return center_; }
      set {
        center_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 3;
    private float radius_;
    public float Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "height" field.</summary>
    public const int HeightFieldNumber = 4;
    private float height_;
    public float Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 5;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PvpZone);
    }

    public bool Equals(PvpZone other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Inside != other.Inside) return false;
      if (!object.Equals(Center, other.Center)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Height, other.Height)) return false;
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Inside != false) hash ^= Inside.GetHashCode();
      if (center_ != null) hash ^= Center.GetHashCode();
      if (Radius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Radius);
      if (Height != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Height);
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Inside != false) {
        output.WriteRawTag(8);
        output.WriteBool(Inside);
      }
      if (center_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Center);
      }
      if (Radius != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Radius);
      }
      if (Height != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Height);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Inside != false) {
        size += 1 + 1;
      }
      if (center_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Center);
      }
      if (Radius != 0F) {
        size += 1 + 4;
      }
      if (Height != 0F) {
        size += 1 + 4;
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpZone other) {
      if (other == null) {
        return;
      }
      if (other.Inside != false) {
        Inside = other.Inside;
      }
      if (other.center_ != null) {
        if (center_ == null) {
          Center = new global::RO2.Net.Pb.Vec3();
        }
        Center.MergeFrom(other.Center);
      }
      if (other.Radius != 0F) {
        Radius = other.Radius;
      }
      if (other.Height != 0F) {
        Height = other.Height;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Inside = input.ReadBool();
            break;
          }
          case 18: {
            if (center_ == null) {
              Center = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Center);
            break;
          }
          case 29: {
            Radius = input.ReadFloat();
            break;
          }
          case 37: {
            Height = input.ReadFloat();
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpRanking : pb::IMessage<PvpRanking>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpRanking> _parser = new pb::MessageParser<PvpRanking>(() => new PvpRanking());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpRanking> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[49]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpRanking() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpRanking(PvpRanking other) : this() {
      top_ = other.top_.Clone();
      mine_ = other.mine_ != null ? other.mine_.Clone() : null;
      myRank_ = other.myRank_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpRanking Clone() {
      return new PvpRanking(this);
    }

    /// <summary>Field number for the "top" field.</summary>
    public const int TopFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.PvpEntry> _repeated_top_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.PvpEntry.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.PvpEntry> top_ = new pbc::RepeatedField<global::RO2.Net.Pb.PvpEntry>();
    public pbc::RepeatedField<global::RO2.Net.Pb.PvpEntry> Top {
      get { return top_; }
    }

    /// <summary>Field number for the "mine" field.</summary>
    public const int MineFieldNumber = 2;
    private global::RO2.Net.Pb.PvpEntry mine_;
    public global::RO2.Net.Pb.PvpEntry Mine {
      get { return mine_; }
      set {
        mine_ = value;
      }
    }

    /// <summary>Field number for the "my_rank" field.</summary>
    public const int MyRankFieldNumber = 3;
    private int myRank_;
    public int MyRank {
      get { return myRank_; }
      set {
        myRank_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PvpRanking);
    }

    public bool Equals(PvpRanking other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!top_.Equals(other.top_)) return false;
      if (!object.Equals(Mine, other.Mine)) return false;
      if (MyRank != other.MyRank) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= top_.GetHashCode();
      if (mine_ != null) hash ^= Mine.GetHashCode();
      if (MyRank != 0) hash ^= MyRank.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      top_.WriteTo(ref output, _repeated_top_codec);
      if (mine_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Mine);
      }
      if (MyRank != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MyRank);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += top_.CalculateSize(_repeated_top_codec);
      if (mine_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Mine);
      }
      if (MyRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MyRank);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpRanking other) {
      if (other == null) {
        return;
      }
      top_.Add(other.top_);
      if (other.mine_ != null) {
        if (mine_ == null) {
          Mine = new global::RO2.Net.Pb.PvpEntry();
        }
        Mine.MergeFrom(other.Mine);
      }
      if (other.MyRank != 0) {
        MyRank = other.MyRank;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            top_.AddEntriesFrom(ref input, _repeated_top_codec);
            break;
          }
          case 18: {
            if (mine_ == null) {
              Mine = new global::RO2.Net.Pb.PvpEntry();
            }
            input.ReadMessage(Mine);
            break;
          }
          case 24: {
            MyRank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PvpEntry : pb::IMessage<PvpEntry>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PvpEntry> _parser = new pb::MessageParser<PvpEntry>(() => new PvpEntry());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PvpEntry> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[50]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PvpEntry() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PvpEntry(PvpEntry other) : this() {
      name_ = other.name_;
      kills_ = other.kills_;
      deaths_ = other.deaths_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PvpEntry Clone() {
      return new PvpEntry(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "kills" field.</summary>
    public const int KillsFieldNumber = 2;
    private int kills_;
    public int Kills {
      get { return kills_; }
      set {
        kills_ = value;
      }
    }

    /// <summary>Field number for the "deaths" field.</summary>
    public const int DeathsFieldNumber = 3;
    private int deaths_;
    public int Deaths {
      get { return deaths_; }
      set {
        deaths_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PvpEntry);
    }

    public bool Equals(PvpEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Kills != other.Kills) return false;
      if (Deaths != other.Deaths) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Kills != 0) hash ^= Kills.GetHashCode();
      if (Deaths != 0) hash ^= Deaths.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Kills != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Kills);
      }
      if (Deaths != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Deaths);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Kills != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Kills);
      }
      if (Deaths != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Deaths);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PvpEntry other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Kills != 0) {
        Kills = other.Kills;
      }
      if (other.Deaths != 0) {
        Deaths = other.Deaths;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Kills = input.ReadInt32();
            break;
          }
          case 24: {
            Deaths = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Stamina : pb::IMessage<Stamina>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Stamina> _parser = new pb::MessageParser<Stamina>(() => new Stamina());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Stamina> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[51]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Stamina() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Stamina(Stamina other) : this() {
      value_ = other.value_;
      max_ = other.max_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Stamina Clone() {
      return new Stamina(this);
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 1;
    private float value_;
    public float Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    /// <summary>Field number for the "max" field.</summary>
    public const int MaxFieldNumber = 2;
    private float max_;
    public float Max {
      get { return max_; }
      set {
        max_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Stamina);
    }

    public bool Equals(Stamina other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Value, other.Value)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Max, other.Max)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Value != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Value);
      if (Max != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Max);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Value != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(Value);
      }
      if (Max != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Max);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Value != 0F) {
        size += 1 + 4;
      }
      if (Max != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Stamina other) {
      if (other == null) {
        return;
      }
      if (other.Value != 0F) {
        Value = other.Value;
      }
      if (other.Max != 0F) {
        Max = other.Max;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 13: {
            Value = input.ReadFloat();
            break;
          }
          case 21: {
            Max = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class KafraOpened : pb::IMessage<KafraOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<KafraOpened> _parser = new pb::MessageParser<KafraOpened>(() => new KafraOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<KafraOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[52]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KafraOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public KafraOpened(KafraOpened other) : this() {
      npc_ = other.npc_;
      destinations_ = other.destinations_.Clone();
      storageSlots_ = other.storageSlots_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public KafraOpened Clone() {
      return new KafraOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "destinations" field.</summary>
    public const int DestinationsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.KafraDest> _repeated_destinations_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.KafraDest.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.KafraDest> destinations_ = new pbc::RepeatedField<global::RO2.Net.Pb.KafraDest>();
    public pbc::RepeatedField<global::RO2.Net.Pb.KafraDest> Destinations {
      get { return destinations_; }
    }

    /// <summary>Field number for the "storage_slots" field.</summary>
    public const int StorageSlotsFieldNumber = 3;
    private int storageSlots_;
    public int StorageSlots {
      get { return storageSlots_; }
      set {
        storageSlots_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as KafraOpened);
    }

    public bool Equals(KafraOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!destinations_.Equals(other.destinations_)) return false;
      if (StorageSlots != other.StorageSlots) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= destinations_.GetHashCode();
      if (StorageSlots != 0) hash ^= StorageSlots.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      destinations_.WriteTo(ref output, _repeated_destinations_codec);
      if (StorageSlots != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(StorageSlots);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += destinations_.CalculateSize(_repeated_destinations_codec);
      if (StorageSlots != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StorageSlots);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(KafraOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      destinations_.Add(other.destinations_);
      if (other.StorageSlots != 0) {
        StorageSlots = other.StorageSlots;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            destinations_.AddEntriesFrom(ref input, _repeated_destinations_codec);
            break;
          }
          case 24: {
            StorageSlots = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class KafraDest : pb::IMessage<KafraDest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<KafraDest> _parser = new pb::MessageParser<KafraDest>(() => new KafraDest());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<KafraDest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[53]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KafraDest() {
      OnConstruction();
    }

    partial void OnConstruction();

    public KafraDest(KafraDest other) : this() {
      map_ = other.map_;
      name_ = other.name_;
      price_ = other.price_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public KafraDest Clone() {
      return new KafraDest(this);
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 1;
    private string map_ = "";
    public string Map {
      get { return map_; }
      set {
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 3;
    private long price_;
    public long Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as KafraDest);
    }

    public bool Equals(KafraDest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Map != other.Map) return false;
      if (Name != other.Name) return false;
      if (Price != other.Price) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Price != 0L) hash ^= Price.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Map.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Map);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Price != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Price);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Price != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Price);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(KafraDest other) {
      if (other == null) {
        return;
      }
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Price != 0L) {
        Price = other.Price;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Map = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Price = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StorageChanged : pb::IMessage<StorageChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<StorageChanged> _parser = new pb::MessageParser<StorageChanged>(() => new StorageChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<StorageChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[54]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StorageChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public StorageChanged(StorageChanged other) : this() {
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public StorageChanged Clone() {
      return new StorageChanged(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.TradeSlot> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.TradeSlot.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot>();
    public pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as StorageChanged);
    }

    public bool Equals(StorageChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(StorageChanged other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Welcome : pb::IMessage<Welcome>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Welcome> _parser = new pb::MessageParser<Welcome>(() => new Welcome());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Welcome> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[55]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Welcome() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Welcome(Welcome other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      look_ = other.look_ != null ? other.look_.Clone() : null;
      map_ = other.map_;
      portals_ = other.portals_.Clone();
      maxDive_ = other.maxDive_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Welcome Clone() {
      return new Welcome(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 3;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 4;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 5;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 6;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "look" field.</summary>
    public const int LookFieldNumber = 7;
    private global::RO2.Net.Pb.Look look_;
    public global::RO2.Net.Pb.Look Look {
      get { return look_; }
      set {
        look_ = value;
      }
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 8;
    private string map_ = "";
    public string Map {
      get { return map_; }
      set {
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "portals" field.</summary>
    public const int PortalsFieldNumber = 9;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.PortalMark> _repeated_portals_codec
        = pb::FieldCodec.ForMessage(74, global::RO2.Net.Pb.PortalMark.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.PortalMark> portals_ = new pbc::RepeatedField<global::RO2.Net.Pb.PortalMark>();
    public pbc::RepeatedField<global::RO2.Net.Pb.PortalMark> Portals {
      get { return portals_; }
    }

    /// <summary>Field number for the "max_dive" field.</summary>
    public const int MaxDiveFieldNumber = 10;
    private float maxDive_;
    public float MaxDive {
      get { return maxDive_; }
      set {
        maxDive_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Welcome);
    }

    public bool Equals(Welcome other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (!object.Equals(Look, other.Look)) return false;
      if (Map != other.Map) return false;
      if(!portals_.Equals(other.portals_)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MaxDive, other.MaxDive)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (look_ != null) hash ^= Look.GetHashCode();
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      hash ^= portals_.GetHashCode();
      if (MaxDive != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MaxDive);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (pos_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Yaw);
      }
      if (Hp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxHp);
      }
      if (look_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Look);
      }
      if (Map.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Map);
      }
      portals_.WriteTo(ref output, _repeated_portals_codec);
      if (MaxDive != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(MaxDive);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (look_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Look);
      }
      if (Map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      size += portals_.CalculateSize(_repeated_portals_codec);
      if (MaxDive != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Welcome other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      if (other.look_ != null) {
        if (look_ == null) {
          Look = new global::RO2.Net.Pb.Look();
        }
        Look.MergeFrom(other.Look);
      }
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      portals_.Add(other.portals_);
      if (other.MaxDive != 0F) {
        MaxDive = other.MaxDive;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 37: {
            Yaw = input.ReadFloat();
            break;
          }
          case 40: {
            Hp = input.ReadInt32();
            break;
          }
          case 48: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 58: {
            if (look_ == null) {
              Look = new global::RO2.Net.Pb.Look();
            }
            input.ReadMessage(Look);
            break;
          }
          case 66: {
            Map = input.ReadString();
            break;
          }
          case 74: {
            portals_.AddEntriesFrom(ref input, _repeated_portals_codec);
            break;
          }
          case 85: {
            MaxDive = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PortalMark : pb::IMessage<PortalMark>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PortalMark> _parser = new pb::MessageParser<PortalMark>(() => new PortalMark());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PortalMark> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[56]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PortalMark() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PortalMark(PortalMark other) : this() {
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      radius_ = other.radius_;
      to_ = other.to_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PortalMark Clone() {
      return new PortalMark(this);
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 1;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 2;
    private float radius_;
    public float Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 3;
    private string to_ = "";
    public string To {
      get { return to_; }
      set {
        to_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PortalMark);
    }

    public bool Equals(PortalMark other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (To != other.To) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Radius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Radius);
      if (To.Length != 0) hash ^= To.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (pos_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Pos);
      }
      if (Radius != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Radius);
      }
      if (To.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(To);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Radius != 0F) {
        size += 1 + 4;
      }
      if (To.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(To);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PortalMark other) {
      if (other == null) {
        return;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Radius != 0F) {
        Radius = other.Radius;
      }
      if (other.To.Length != 0) {
        To = other.To;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 21: {
            Radius = input.ReadFloat();
            break;
          }
          case 26: {
            To = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Spawned : pb::IMessage<Spawned>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Spawned> _parser = new pb::MessageParser<Spawned>(() => new Spawned());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Spawned> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[57]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Spawned() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Spawned(Spawned other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      model_ = other.model_;
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      kind_ = other.kind_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      radius_ = other.radius_;
      look_ = other.look_ != null ? other.look_.Clone() : null;
      gear_ = other.gear_.Clone();
      held_ = other.held_ != null ? other.held_.Clone() : null;
      swimming_ = other.swimming_;
      stance_ = other.stance_;
      combat_ = other.combat_;
      sitting_ = other.sitting_;
      level_ = other.level_;
      owner_ = other.owner_;
      aggressive_ = other.aggressive_;
      pvpRank_ = other.pvpRank_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Spawned Clone() {
      return new Spawned(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "model" field.</summary>
    public const int ModelFieldNumber = 3;
    private string model_ = "";
    public string Model {
      get { return model_; }
      set {
        model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 4;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 5;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 6;
    private global::RO2.Net.Pb.EntityKind kind_ = global::RO2.Net.Pb.EntityKind.Unspecified;
    public global::RO2.Net.Pb.EntityKind Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 7;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 8;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 9;
    private float radius_;
    public float Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "look" field.</summary>
    public const int LookFieldNumber = 10;
    private global::RO2.Net.Pb.Look look_;
    public global::RO2.Net.Pb.Look Look {
      get { return look_; }
      set {
        look_ = value;
      }
    }

    /// <summary>Field number for the "gear" field.</summary>
    public const int GearFieldNumber = 11;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Gear> _repeated_gear_codec
        = pb::FieldCodec.ForMessage(90, global::RO2.Net.Pb.Gear.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Gear> gear_ = new pbc::RepeatedField<global::RO2.Net.Pb.Gear>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Gear> Gear {
      get { return gear_; }
    }

    /// <summary>Field number for the "held" field.</summary>
    public const int HeldFieldNumber = 12;
    private global::RO2.Net.Pb.HeldWeapon held_;
    public global::RO2.Net.Pb.HeldWeapon Held {
      get { return held_; }
      set {
        held_ = value;
      }
    }

    /// <summary>Field number for the "swimming" field.</summary>
    public const int SwimmingFieldNumber = 13;
    private bool swimming_;
    public bool Swimming {
      get { return swimming_; }
      set {
        swimming_ = value;
      }
    }

    /// <summary>Field number for the "stance" field.</summary>
    public const int StanceFieldNumber = 14;
    private int stance_;
    public int Stance {
      get { return stance_; }
      set {
        stance_ = value;
      }
    }

    /// <summary>Field number for the "combat" field.</summary>
    public const int CombatFieldNumber = 15;
    private bool combat_;
    public bool Combat {
      get { return combat_; }
      set {
        combat_ = value;
      }
    }

    /// <summary>Field number for the "sitting" field.</summary>
    public const int SittingFieldNumber = 16;
    private int sitting_;
    public int Sitting {
      get { return sitting_; }
      set {
        sitting_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 17;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "owner" field.</summary>
    public const int OwnerFieldNumber = 18;
    private uint owner_;
    public uint Owner {
      get { return owner_; }
      set {
        owner_ = value;
      }
    }

    /// <summary>Field number for the "aggressive" field.</summary>
    public const int AggressiveFieldNumber = 19;
    private bool aggressive_;
    public bool Aggressive {
      get { return aggressive_; }
      set {
        aggressive_ = value;
      }
    }

    /// <summary>Field number for the "pvp_rank" field.</summary>
    public const int PvpRankFieldNumber = 20;
    private int pvpRank_;
    public int PvpRank {
      get { return pvpRank_; }
      set {
        pvpRank_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Spawned);
    }

    public bool Equals(Spawned other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Model != other.Model) return false;
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (Kind != other.Kind) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (!object.Equals(Look, other.Look)) return false;
      if(!gear_.Equals(other.gear_)) return false;
      if (!object.Equals(Held, other.Held)) return false;
      if (Swimming != other.Swimming) return false;
      if (Stance != other.Stance) return false;
      if (Combat != other.Combat) return false;
      if (Sitting != other.Sitting) return false;
      if (Level != other.Level) return false;
      if (Owner != other.Owner) return false;
      if (Aggressive != other.Aggressive) return false;
      if (PvpRank != other.PvpRank) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Model.Length != 0) hash ^= Model.GetHashCode();
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (Kind != global::RO2.Net.Pb.EntityKind.Unspecified) hash ^= Kind.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (Radius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Radius);
      if (look_ != null) hash ^= Look.GetHashCode();
      hash ^= gear_.GetHashCode();
      if (held_ != null) hash ^= Held.GetHashCode();
      if (Swimming != false) hash ^= Swimming.GetHashCode();
      if (Stance != 0) hash ^= Stance.GetHashCode();
      if (Combat != false) hash ^= Combat.GetHashCode();
      if (Sitting != 0) hash ^= Sitting.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Owner != 0) hash ^= Owner.GetHashCode();
      if (Aggressive != false) hash ^= Aggressive.GetHashCode();
      if (PvpRank != 0) hash ^= PvpRank.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Model.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Model);
      }
      if (pos_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Yaw);
      }
      if (Kind != global::RO2.Net.Pb.EntityKind.Unspecified) {
        output.WriteRawTag(48);
        output.WriteEnum((int) Kind);
      }
      if (Hp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(MaxHp);
      }
      if (Radius != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(Radius);
      }
      if (look_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(Look);
      }
      gear_.WriteTo(ref output, _repeated_gear_codec);
      if (held_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(Held);
      }
      if (Swimming != false) {
        output.WriteRawTag(104);
        output.WriteBool(Swimming);
      }
      if (Stance != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Stance);
      }
      if (Combat != false) {
        output.WriteRawTag(120);
        output.WriteBool(Combat);
      }
      if (Sitting != 0) {
        output.WriteRawTag(128, 1);
        output.WriteInt32(Sitting);
      }
      if (Level != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Level);
      }
      if (Owner != 0) {
        output.WriteRawTag(144, 1);
        output.WriteUInt32(Owner);
      }
      if (Aggressive != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(Aggressive);
      }
      if (PvpRank != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(PvpRank);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Model.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Model);
      }
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (Kind != global::RO2.Net.Pb.EntityKind.Unspecified) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Kind);
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (Radius != 0F) {
        size += 1 + 4;
      }
      if (look_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Look);
      }
      size += gear_.CalculateSize(_repeated_gear_codec);
      if (held_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Held);
      }
      if (Swimming != false) {
        size += 1 + 1;
      }
      if (Stance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Stance);
      }
      if (Combat != false) {
        size += 1 + 1;
      }
      if (Sitting != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sitting);
      }
      if (Level != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Owner != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(Owner);
      }
      if (Aggressive != false) {
        size += 2 + 1;
      }
      if (PvpRank != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PvpRank);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Spawned other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Model.Length != 0) {
        Model = other.Model;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      if (other.Kind != global::RO2.Net.Pb.EntityKind.Unspecified) {
        Kind = other.Kind;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      if (other.Radius != 0F) {
        Radius = other.Radius;
      }
      if (other.look_ != null) {
        if (look_ == null) {
          Look = new global::RO2.Net.Pb.Look();
        }
        Look.MergeFrom(other.Look);
      }
      gear_.Add(other.gear_);
      if (other.held_ != null) {
        if (held_ == null) {
          Held = new global::RO2.Net.Pb.HeldWeapon();
        }
        Held.MergeFrom(other.Held);
      }
      if (other.Swimming != false) {
        Swimming = other.Swimming;
      }
      if (other.Stance != 0) {
        Stance = other.Stance;
      }
      if (other.Combat != false) {
        Combat = other.Combat;
      }
      if (other.Sitting != 0) {
        Sitting = other.Sitting;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Owner != 0) {
        Owner = other.Owner;
      }
      if (other.Aggressive != false) {
        Aggressive = other.Aggressive;
      }
      if (other.PvpRank != 0) {
        PvpRank = other.PvpRank;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Model = input.ReadString();
            break;
          }
          case 34: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 45: {
            Yaw = input.ReadFloat();
            break;
          }
          case 48: {
            Kind = (global::RO2.Net.Pb.EntityKind) input.ReadEnum();
            break;
          }
          case 56: {
            Hp = input.ReadInt32();
            break;
          }
          case 64: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 77: {
            Radius = input.ReadFloat();
            break;
          }
          case 82: {
            if (look_ == null) {
              Look = new global::RO2.Net.Pb.Look();
            }
            input.ReadMessage(Look);
            break;
          }
          case 90: {
            gear_.AddEntriesFrom(ref input, _repeated_gear_codec);
            break;
          }
          case 98: {
            if (held_ == null) {
              Held = new global::RO2.Net.Pb.HeldWeapon();
            }
            input.ReadMessage(Held);
            break;
          }
          case 104: {
            Swimming = input.ReadBool();
            break;
          }
          case 112: {
            Stance = input.ReadInt32();
            break;
          }
          case 120: {
            Combat = input.ReadBool();
            break;
          }
          case 128: {
            Sitting = input.ReadInt32();
            break;
          }
          case 136: {
            Level = input.ReadInt32();
            break;
          }
          case 144: {
            Owner = input.ReadUInt32();
            break;
          }
          case 152: {
            Aggressive = input.ReadBool();
            break;
          }
          case 160: {
            PvpRank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HeldWeapon : pb::IMessage<HeldWeapon>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<HeldWeapon> _parser = new pb::MessageParser<HeldWeapon>(() => new HeldWeapon());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<HeldWeapon> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[58]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public HeldWeapon() {
      OnConstruction();
    }

    partial void OnConstruction();

    public HeldWeapon(HeldWeapon other) : this() {
      type_ = other.type_;
      mesh_ = other.mesh_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public HeldWeapon Clone() {
      return new HeldWeapon(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "mesh" field.</summary>
    public const int MeshFieldNumber = 2;
    private string mesh_ = "";
    public string Mesh {
      get { return mesh_; }
      set {
        mesh_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as HeldWeapon);
    }

    public bool Equals(HeldWeapon other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Mesh != other.Mesh) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Mesh.Length != 0) hash ^= Mesh.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      if (Mesh.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Mesh);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Mesh.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mesh);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(HeldWeapon other) {
      if (other == null) {
        return;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Mesh.Length != 0) {
        Mesh = other.Mesh;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 18: {
            Mesh = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Gear : pb::IMessage<Gear>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Gear> _parser = new pb::MessageParser<Gear>(() => new Gear());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Gear> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[59]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Gear() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Gear(Gear other) : this() {
      slot_ = other.slot_;
      icon_ = other.icon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Gear Clone() {
      return new Gear(this);
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 1;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 2;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Gear);
    }

    public bool Equals(Gear other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Slot != other.Slot) return false;
      if (Icon != other.Icon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Slot != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Slot);
      }
      if (Icon != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Icon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Gear other) {
      if (other == null) {
        return;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Slot = input.ReadInt32();
            break;
          }
          case 16: {
            Icon = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Despawned : pb::IMessage<Despawned>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Despawned> _parser = new pb::MessageParser<Despawned>(() => new Despawned());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Despawned> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[60]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Despawned() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Despawned(Despawned other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Despawned Clone() {
      return new Despawned(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Despawned);
    }

    public bool Equals(Despawned other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Despawned other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Moved : pb::IMessage<Moved>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Moved> _parser = new pb::MessageParser<Moved>(() => new Moved());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Moved> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[61]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Moved() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Moved(Moved other) : this() {
      id_ = other.id_;
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      speed_ = other.speed_;
      swimming_ = other.swimming_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Moved Clone() {
      return new Moved(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 2;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 3;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "speed" field.</summary>
    public const int SpeedFieldNumber = 4;
    private float speed_;
    public float Speed {
      get { return speed_; }
      set {
        speed_ = value;
      }
    }

    /// <summary>Field number for the "swimming" field.</summary>
    public const int SwimmingFieldNumber = 5;
    private bool swimming_;
    public bool Swimming {
      get { return swimming_; }
      set {
        swimming_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Moved);
    }

    public bool Equals(Moved other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Speed, other.Speed)) return false;
      if (Swimming != other.Swimming) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (Speed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Speed);
      if (Swimming != false) hash ^= Swimming.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (pos_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Yaw);
      }
      if (Speed != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Speed);
      }
      if (Swimming != false) {
        output.WriteRawTag(40);
        output.WriteBool(Swimming);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (Speed != 0F) {
        size += 1 + 4;
      }
      if (Swimming != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Moved other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      if (other.Speed != 0F) {
        Speed = other.Speed;
      }
      if (other.Swimming != false) {
        Swimming = other.Swimming;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 29: {
            Yaw = input.ReadFloat();
            break;
          }
          case 37: {
            Speed = input.ReadFloat();
            break;
          }
          case 40: {
            Swimming = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Corrected : pb::IMessage<Corrected>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Corrected> _parser = new pb::MessageParser<Corrected>(() => new Corrected());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Corrected> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[62]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Corrected() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Corrected(Corrected other) : this() {
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Corrected Clone() {
      return new Corrected(this);
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 1;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 2;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Corrected);
    }

    public bool Equals(Corrected other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (pos_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Yaw);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Corrected other) {
      if (other == null) {
        return;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 21: {
            Yaw = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ChatMsg : pb::IMessage<ChatMsg>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ChatMsg> _parser = new pb::MessageParser<ChatMsg>(() => new ChatMsg());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ChatMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[63]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ChatMsg() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ChatMsg(ChatMsg other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      text_ = other.text_;
      mode_ = other.mode_;
      to_ = other.to_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ChatMsg Clone() {
      return new ChatMsg(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 3;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mode" field.</summary>
    public const int ModeFieldNumber = 4;
    private int mode_;
    public int Mode {
      get { return mode_; }
      set {
        mode_ = value;
      }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 5;
    private string to_ = "";
    public string To {
      get { return to_; }
      set {
        to_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ChatMsg);
    }

    public bool Equals(ChatMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Text != other.Text) return false;
      if (Mode != other.Mode) return false;
      if (To != other.To) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Mode != 0) hash ^= Mode.GetHashCode();
      if (To.Length != 0) hash ^= To.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Text);
      }
      if (Mode != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Mode);
      }
      if (To.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(To);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Mode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mode);
      }
      if (To.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(To);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ChatMsg other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Mode != 0) {
        Mode = other.Mode;
      }
      if (other.To.Length != 0) {
        To = other.To;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Text = input.ReadString();
            break;
          }
          case 32: {
            Mode = input.ReadInt32();
            break;
          }
          case 42: {
            To = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Notice : pb::IMessage<Notice>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Notice> _parser = new pb::MessageParser<Notice>(() => new Notice());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Notice> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[64]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Notice() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Notice(Notice other) : this() {
      text_ = other.text_;
      announce_ = other.announce_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Notice Clone() {
      return new Notice(this);
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 1;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "announce" field.</summary>
    public const int AnnounceFieldNumber = 2;
    private bool announce_;
    public bool Announce {
      get { return announce_; }
      set {
        announce_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Notice);
    }

    public bool Equals(Notice other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Text != other.Text) return false;
      if (Announce != other.Announce) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Announce != false) hash ^= Announce.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Text.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Text);
      }
      if (Announce != false) {
        output.WriteRawTag(16);
        output.WriteBool(Announce);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Announce != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Notice other) {
      if (other == null) {
        return;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Announce != false) {
        Announce = other.Announce;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Text = input.ReadString();
            break;
          }
          case 16: {
            Announce = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Attacked : pb::IMessage<Attacked>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Attacked> _parser = new pb::MessageParser<Attacked>(() => new Attacked());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Attacked> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[65]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Attacked() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Attacked(Attacked other) : this() {
      id_ = other.id_;
      target_ = other.target_;
      combo_ = other.combo_;
      whiff_ = other.whiff_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Attacked Clone() {
      return new Attacked(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 2;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "combo" field.</summary>
    public const int ComboFieldNumber = 3;
    private int combo_;
    public int Combo {
      get { return combo_; }
      set {
        combo_ = value;
      }
    }

    /// <summary>Field number for the "whiff" field.</summary>
    public const int WhiffFieldNumber = 4;
    private bool whiff_;
    public bool Whiff {
      get { return whiff_; }
      set {
        whiff_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Attacked);
    }

    public bool Equals(Attacked other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Target != other.Target) return false;
      if (Combo != other.Combo) return false;
      if (Whiff != other.Whiff) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Combo != 0) hash ^= Combo.GetHashCode();
      if (Whiff != false) hash ^= Whiff.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Target != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Target);
      }
      if (Combo != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Combo);
      }
      if (Whiff != false) {
        output.WriteRawTag(32);
        output.WriteBool(Whiff);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (Combo != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Combo);
      }
      if (Whiff != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Attacked other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Combo != 0) {
        Combo = other.Combo;
      }
      if (other.Whiff != false) {
        Whiff = other.Whiff;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Target = input.ReadUInt32();
            break;
          }
          case 24: {
            Combo = input.ReadInt32();
            break;
          }
          case 32: {
            Whiff = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Damaged : pb::IMessage<Damaged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Damaged> _parser = new pb::MessageParser<Damaged>(() => new Damaged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Damaged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[66]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Damaged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Damaged(Damaged other) : this() {
      target_ = other.target_;
      amount_ = other.amount_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      miss_ = other.miss_;
      crit_ = other.crit_;
      attacker_ = other.attacker_;
      skill_ = other.skill_;
      block_ = other.block_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Damaged Clone() {
      return new Damaged(this);
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 1;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "amount" field.</summary>
    public const int AmountFieldNumber = 2;
    private int amount_;
    public int Amount {
      get { return amount_; }
      set {
        amount_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 3;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 4;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "miss" field.</summary>
    public const int MissFieldNumber = 5;
    private bool miss_;
    public bool Miss {
      get { return miss_; }
      set {
        miss_ = value;
      }
    }

    /// <summary>Field number for the "crit" field.</summary>
    public const int CritFieldNumber = 6;
    private bool crit_;
    public bool Crit {
      get { return crit_; }
      set {
        crit_ = value;
      }
    }

    /// <summary>Field number for the "attacker" field.</summary>
    public const int AttackerFieldNumber = 7;
    private uint attacker_;
    public uint Attacker {
      get { return attacker_; }
      set {
        attacker_ = value;
      }
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 8;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    /// <summary>Field number for the "block" field.</summary>
    public const int BlockFieldNumber = 9;
    private bool block_;
    public bool Block {
      get { return block_; }
      set {
        block_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Damaged);
    }

    public bool Equals(Damaged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Target != other.Target) return false;
      if (Amount != other.Amount) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (Miss != other.Miss) return false;
      if (Crit != other.Crit) return false;
      if (Attacker != other.Attacker) return false;
      if (Skill != other.Skill) return false;
      if (Block != other.Block) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Amount != 0) hash ^= Amount.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (Miss != false) hash ^= Miss.GetHashCode();
      if (Crit != false) hash ^= Crit.GetHashCode();
      if (Attacker != 0) hash ^= Attacker.GetHashCode();
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (Block != false) hash ^= Block.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Target != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Target);
      }
      if (Amount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Amount);
      }
      if (Hp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MaxHp);
      }
      if (Miss != false) {
        output.WriteRawTag(40);
        output.WriteBool(Miss);
      }
      if (Crit != false) {
        output.WriteRawTag(48);
        output.WriteBool(Crit);
      }
      if (Attacker != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(Attacker);
      }
      if (Skill != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Skill);
      }
      if (Block != false) {
        output.WriteRawTag(72);
        output.WriteBool(Block);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (Amount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Amount);
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (Miss != false) {
        size += 1 + 1;
      }
      if (Crit != false) {
        size += 1 + 1;
      }
      if (Attacker != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Attacker);
      }
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (Block != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Damaged other) {
      if (other == null) {
        return;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Amount != 0) {
        Amount = other.Amount;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      if (other.Miss != false) {
        Miss = other.Miss;
      }
      if (other.Crit != false) {
        Crit = other.Crit;
      }
      if (other.Attacker != 0) {
        Attacker = other.Attacker;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      if (other.Block != false) {
        Block = other.Block;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Target = input.ReadUInt32();
            break;
          }
          case 16: {
            Amount = input.ReadInt32();
            break;
          }
          case 24: {
            Hp = input.ReadInt32();
            break;
          }
          case 32: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 40: {
            Miss = input.ReadBool();
            break;
          }
          case 48: {
            Crit = input.ReadBool();
            break;
          }
          case 56: {
            Attacker = input.ReadUInt32();
            break;
          }
          case 64: {
            Skill = input.ReadInt32();
            break;
          }
          case 72: {
            Block = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Died : pb::IMessage<Died>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Died> _parser = new pb::MessageParser<Died>(() => new Died());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Died> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[67]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Died() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Died(Died other) : this() {
      id_ = other.id_;
      respawnIn_ = other.respawnIn_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Died Clone() {
      return new Died(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "respawn_in" field.</summary>
    public const int RespawnInFieldNumber = 2;
    private float respawnIn_;
    public float RespawnIn {
      get { return respawnIn_; }
      set {
        respawnIn_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Died);
    }

    public bool Equals(Died other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(RespawnIn, other.RespawnIn)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (RespawnIn != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(RespawnIn);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (RespawnIn != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(RespawnIn);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (RespawnIn != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Died other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.RespawnIn != 0F) {
        RespawnIn = other.RespawnIn;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 21: {
            RespawnIn = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HpChanged : pb::IMessage<HpChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<HpChanged> _parser = new pb::MessageParser<HpChanged>(() => new HpChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<HpChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[68]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public HpChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public HpChanged(HpChanged other) : this() {
      id_ = other.id_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public HpChanged Clone() {
      return new HpChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 2;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 3;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as HpChanged);
    }

    public bool Equals(HpChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Hp != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MaxHp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(HpChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Hp = input.ReadInt32();
            break;
          }
          case 24: {
            MaxHp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Respawned : pb::IMessage<Respawned>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Respawned> _parser = new pb::MessageParser<Respawned>(() => new Respawned());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Respawned> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[69]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Respawned() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Respawned(Respawned other) : this() {
      id_ = other.id_;
      pos_ = other.pos_ != null ? other.pos_.Clone() : null;
      yaw_ = other.yaw_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Respawned Clone() {
      return new Respawned(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 2;
    private global::RO2.Net.Pb.Vec3 pos_;
    public global::RO2.Net.Pb.Vec3 Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 3;
    private float yaw_;
    public float Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 4;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 5;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Respawned);
    }

    public bool Equals(Respawned other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(Pos, other.Pos)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (pos_ != null) hash ^= Pos.GetHashCode();
      if (Yaw != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (pos_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Pos);
      }
      if (Yaw != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Yaw);
      }
      if (Hp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MaxHp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (pos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pos);
      }
      if (Yaw != 0F) {
        size += 1 + 4;
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Respawned other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.pos_ != null) {
        if (pos_ == null) {
          Pos = new global::RO2.Net.Pb.Vec3();
        }
        Pos.MergeFrom(other.Pos);
      }
      if (other.Yaw != 0F) {
        Yaw = other.Yaw;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            if (pos_ == null) {
              Pos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(Pos);
            break;
          }
          case 29: {
            Yaw = input.ReadFloat();
            break;
          }
          case 32: {
            Hp = input.ReadInt32();
            break;
          }
          case 40: {
            MaxHp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Said : pb::IMessage<Said>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Said> _parser = new pb::MessageParser<Said>(() => new Said());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Said> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[70]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Said() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Said(Said other) : this() {
      id_ = other.id_;
      to_ = other.to_;
      text_ = other.text_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Said Clone() {
      return new Said(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 2;
    private uint to_;
    public uint To {
      get { return to_; }
      set {
        to_ = value;
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 3;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Said);
    }

    public bool Equals(Said other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (To != other.To) return false;
      if (Text != other.Text) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (To != 0) hash ^= To.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (To != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(To);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Text);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (To != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(To);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Said other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.To != 0) {
        To = other.To;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            To = input.ReadUInt32();
            break;
          }
          case 26: {
            Text = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class InventoryChanged : pb::IMessage<InventoryChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<InventoryChanged> _parser = new pb::MessageParser<InventoryChanged>(() => new InventoryChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<InventoryChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[73]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public InventoryChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public InventoryChanged(InventoryChanged other) : this() {
      item_ = other.item_;
      name_ = other.name_;
      icon_ = other.icon_;
      count_ = other.count_;
      delta_ = other.delta_;
      silent_ = other.silent_;
      type_ = other.type_;
      part_ = other.part_;
      reqClv_ = other.reqClv_;
      desc_ = other.desc_;
      stats_ = other.stats_;
      maxDur_ = other.maxDur_;
      noTrade_ = other.noTrade_;
      cooldown_ = other.cooldown_;
      jobs_ = other.jobs_.Clone();
      capture_ = other.capture_;
      auge_ = other.auge_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public InventoryChanged Clone() {
      return new InventoryChanged(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 3;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 4;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "delta" field.</summary>
    public const int DeltaFieldNumber = 5;
    private int delta_;
    public int Delta {
      get { return delta_; }
      set {
        delta_ = value;
      }
    }

    /// <summary>Field number for the "silent" field.</summary>
    public const int SilentFieldNumber = 6;
    private bool silent_;
    public bool Silent {
      get { return silent_; }
      set {
        silent_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 7;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "part" field.</summary>
    public const int PartFieldNumber = 8;
    private int part_;
    public int Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "req_clv" field.</summary>
    public const int ReqClvFieldNumber = 9;
    private int reqClv_;
    public int ReqClv {
      get { return reqClv_; }
      set {
        reqClv_ = value;
      }
    }

    /// <summary>Field number for the "desc" field.</summary>
    public const int DescFieldNumber = 10;
    private string desc_ = "";
    public string Desc {
      get { return desc_; }
      set {
        desc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "stats" field.</summary>
    public const int StatsFieldNumber = 11;
    private string stats_ = "";
    public string Stats {
      get { return stats_; }
      set {
        stats_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "max_dur" field.</summary>
    public const int MaxDurFieldNumber = 12;
    private int maxDur_;
    public int MaxDur {
      get { return maxDur_; }
      set {
        maxDur_ = value;
      }
    }

    /// <summary>Field number for the "no_trade" field.</summary>
    public const int NoTradeFieldNumber = 13;
    private bool noTrade_;
    public bool NoTrade {
      get { return noTrade_; }
      set {
        noTrade_ = value;
      }
    }

    /// <summary>Field number for the "cooldown" field.</summary>
    public const int CooldownFieldNumber = 14;
    private float cooldown_;
    public float Cooldown {
      get { return cooldown_; }
      set {
        cooldown_ = value;
      }
    }

    /// <summary>Field number for the "jobs" field.</summary>
    public const int JobsFieldNumber = 15;
    private static readonly pb::FieldCodec<string> _repeated_jobs_codec
        = pb::FieldCodec.ForString(122);
    private readonly pbc::RepeatedField<string> jobs_ = new pbc::RepeatedField<string>();
    public pbc::RepeatedField<string> Jobs {
      get { return jobs_; }
    }

    /// <summary>Field number for the "capture" field.</summary>
    public const int CaptureFieldNumber = 16;
    private bool capture_;
    public bool Capture {
      get { return capture_; }
      set {
        capture_ = value;
      }
    }

    /// <summary>Field number for the "auge" field.</summary>
    public const int AugeFieldNumber = 17;
    private int auge_;
    public int Auge {
      get { return auge_; }
      set {
        auge_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as InventoryChanged);
    }

    public bool Equals(InventoryChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      if (Count != other.Count) return false;
      if (Delta != other.Delta) return false;
      if (Silent != other.Silent) return false;
      if (Type != other.Type) return false;
      if (Part != other.Part) return false;
      if (ReqClv != other.ReqClv) return false;
      if (Desc != other.Desc) return false;
      if (Stats != other.Stats) return false;
      if (MaxDur != other.MaxDur) return false;
      if (NoTrade != other.NoTrade) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Cooldown, other.Cooldown)) return false;
      if(!jobs_.Equals(other.jobs_)) return false;
      if (Capture != other.Capture) return false;
      if (Auge != other.Auge) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Delta != 0) hash ^= Delta.GetHashCode();
      if (Silent != false) hash ^= Silent.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Part != 0) hash ^= Part.GetHashCode();
      if (ReqClv != 0) hash ^= ReqClv.GetHashCode();
      if (Desc.Length != 0) hash ^= Desc.GetHashCode();
      if (Stats.Length != 0) hash ^= Stats.GetHashCode();
      if (MaxDur != 0) hash ^= MaxDur.GetHashCode();
      if (NoTrade != false) hash ^= NoTrade.GetHashCode();
      if (Cooldown != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Cooldown);
      hash ^= jobs_.GetHashCode();
      if (Capture != false) hash ^= Capture.GetHashCode();
      if (Auge != 0) hash ^= Auge.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Icon != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Icon);
      }
      if (Count != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Count);
      }
      if (Delta != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Delta);
      }
      if (Silent != false) {
        output.WriteRawTag(48);
        output.WriteBool(Silent);
      }
      if (Type != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Type);
      }
      if (Part != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Part);
      }
      if (ReqClv != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(ReqClv);
      }
      if (Desc.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Desc);
      }
      if (Stats.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Stats);
      }
      if (MaxDur != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(MaxDur);
      }
      if (NoTrade != false) {
        output.WriteRawTag(104);
        output.WriteBool(NoTrade);
      }
      if (Cooldown != 0F) {
        output.WriteRawTag(117);
        output.WriteFloat(Cooldown);
      }
      jobs_.WriteTo(ref output, _repeated_jobs_codec);
      if (Capture != false) {
        output.WriteRawTag(128, 1);
        output.WriteBool(Capture);
      }
      if (Auge != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Auge);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Delta != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Delta);
      }
      if (Silent != false) {
        size += 1 + 1;
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Part != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Part);
      }
      if (ReqClv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReqClv);
      }
      if (Desc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Desc);
      }
      if (Stats.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Stats);
      }
      if (MaxDur != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxDur);
      }
      if (NoTrade != false) {
        size += 1 + 1;
      }
      if (Cooldown != 0F) {
        size += 1 + 4;
      }
      size += jobs_.CalculateSize(_repeated_jobs_codec);
      if (Capture != false) {
        size += 2 + 1;
      }
      if (Auge != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Auge);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(InventoryChanged other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Delta != 0) {
        Delta = other.Delta;
      }
      if (other.Silent != false) {
        Silent = other.Silent;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.ReqClv != 0) {
        ReqClv = other.ReqClv;
      }
      if (other.Desc.Length != 0) {
        Desc = other.Desc;
      }
      if (other.Stats.Length != 0) {
        Stats = other.Stats;
      }
      if (other.MaxDur != 0) {
        MaxDur = other.MaxDur;
      }
      if (other.NoTrade != false) {
        NoTrade = other.NoTrade;
      }
      if (other.Cooldown != 0F) {
        Cooldown = other.Cooldown;
      }
      jobs_.Add(other.jobs_);
      if (other.Capture != false) {
        Capture = other.Capture;
      }
      if (other.Auge != 0) {
        Auge = other.Auge;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Icon = input.ReadInt32();
            break;
          }
          case 32: {
            Count = input.ReadInt32();
            break;
          }
          case 40: {
            Delta = input.ReadInt32();
            break;
          }
          case 48: {
            Silent = input.ReadBool();
            break;
          }
          case 56: {
            Type = input.ReadInt32();
            break;
          }
          case 64: {
            Part = input.ReadInt32();
            break;
          }
          case 72: {
            ReqClv = input.ReadInt32();
            break;
          }
          case 82: {
            Desc = input.ReadString();
            break;
          }
          case 90: {
            Stats = input.ReadString();
            break;
          }
          case 96: {
            MaxDur = input.ReadInt32();
            break;
          }
          case 104: {
            NoTrade = input.ReadBool();
            break;
          }
          case 117: {
            Cooldown = input.ReadFloat();
            break;
          }
          case 122: {
            jobs_.AddEntriesFrom(ref input, _repeated_jobs_codec);
            break;
          }
          case 128: {
            Capture = input.ReadBool();
            break;
          }
          case 136: {
            Auge = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Healed : pb::IMessage<Healed>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Healed> _parser = new pb::MessageParser<Healed>(() => new Healed());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Healed> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[74]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Healed() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Healed(Healed other) : this() {
      target_ = other.target_;
      amount_ = other.amount_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Healed Clone() {
      return new Healed(this);
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 1;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "amount" field.</summary>
    public const int AmountFieldNumber = 2;
    private int amount_;
    public int Amount {
      get { return amount_; }
      set {
        amount_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 3;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 4;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Healed);
    }

    public bool Equals(Healed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Target != other.Target) return false;
      if (Amount != other.Amount) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Amount != 0) hash ^= Amount.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Target != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Target);
      }
      if (Amount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Amount);
      }
      if (Hp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MaxHp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (Amount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Amount);
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Healed other) {
      if (other == null) {
        return;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Amount != 0) {
        Amount = other.Amount;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Target = input.ReadUInt32();
            break;
          }
          case 16: {
            Amount = input.ReadInt32();
            break;
          }
          case 24: {
            Hp = input.ReadInt32();
            break;
          }
          case 32: {
            MaxHp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ItemUsed : pb::IMessage<ItemUsed>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ItemUsed> _parser = new pb::MessageParser<ItemUsed>(() => new ItemUsed());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ItemUsed> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[75]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ItemUsed() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ItemUsed(ItemUsed other) : this() {
      id_ = other.id_;
      item_ = other.item_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ItemUsed Clone() {
      return new ItemUsed(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 2;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ItemUsed);
    }

    public bool Equals(ItemUsed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Item != other.Item) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Item != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Item);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ItemUsed other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Item = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StatsChanged : pb::IMessage<StatsChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<StatsChanged> _parser = new pb::MessageParser<StatsChanged>(() => new StatsChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<StatsChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[76]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StatsChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public StatsChanged(StatsChanged other) : this() {
      job_ = other.job_;
      clv_ = other.clv_;
      jlv_ = other.jlv_;
      cxp_ = other.cxp_;
      cxpNext_ = other.cxpNext_;
      jxp_ = other.jxp_;
      jxpNext_ = other.jxpNext_;
      base_ = other.base_.Clone();
      bonus_ = other.bonus_.Clone();
      statPoints_ = other.statPoints_;
      sp_ = other.sp_;
      maxSp_ = other.maxSp_;
      zeny_ = other.zeny_;
      combat_ = other.combat_ != null ? other.combat_.Clone() : null;
      moveSpeed_ = other.moveSpeed_;
      lp_ = other.lp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public StatsChanged Clone() {
      return new StatsChanged(this);
    }

    /// <summary>Field number for the "job" field.</summary>
    public const int JobFieldNumber = 1;
    private string job_ = "";
    public string Job {
      get { return job_; }
      set {
        job_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clv" field.</summary>
    public const int ClvFieldNumber = 2;
    private int clv_;
    public int Clv {
      get { return clv_; }
      set {
        clv_ = value;
      }
    }

    /// <summary>Field number for the "jlv" field.</summary>
    public const int JlvFieldNumber = 3;
    private int jlv_;
    public int Jlv {
      get { return jlv_; }
      set {
        jlv_ = value;
      }
    }

    /// <summary>Field number for the "cxp" field.</summary>
    public const int CxpFieldNumber = 4;
    private long cxp_;
    public long Cxp {
      get { return cxp_; }
      set {
        cxp_ = value;
      }
    }

    /// <summary>Field number for the "cxp_next" field.</summary>
    public const int CxpNextFieldNumber = 5;
    private long cxpNext_;
    public long CxpNext {
      get { return cxpNext_; }
      set {
        cxpNext_ = value;
      }
    }

    /// <summary>Field number for the "jxp" field.</summary>
    public const int JxpFieldNumber = 6;
    private long jxp_;
    public long Jxp {
      get { return jxp_; }
      set {
        jxp_ = value;
      }
    }

    /// <summary>Field number for the "jxp_next" field.</summary>
    public const int JxpNextFieldNumber = 7;
    private long jxpNext_;
    public long JxpNext {
      get { return jxpNext_; }
      set {
        jxpNext_ = value;
      }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 8;
    private static readonly pb::FieldCodec<int> _repeated_base_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> base_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Base {
      get { return base_; }
    }

    /// <summary>Field number for the "bonus" field.</summary>
    public const int BonusFieldNumber = 9;
    private static readonly pb::FieldCodec<int> _repeated_bonus_codec
        = pb::FieldCodec.ForInt32(74);
    private readonly pbc::RepeatedField<int> bonus_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Bonus {
      get { return bonus_; }
    }

    /// <summary>Field number for the "stat_points" field.</summary>
    public const int StatPointsFieldNumber = 10;
    private int statPoints_;
    public int StatPoints {
      get { return statPoints_; }
      set {
        statPoints_ = value;
      }
    }

    /// <summary>Field number for the "sp" field.</summary>
    public const int SpFieldNumber = 11;
    private int sp_;
    public int Sp {
      get { return sp_; }
      set {
        sp_ = value;
      }
    }

    /// <summary>Field number for the "max_sp" field.</summary>
    public const int MaxSpFieldNumber = 12;
    private int maxSp_;
    public int MaxSp {
      get { return maxSp_; }
      set {
        maxSp_ = value;
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 13;
    private long zeny_;
    public long Zeny {
      get { return zeny_; }
      set {
        zeny_ = value;
      }
    }

    /// <summary>Field number for the "combat" field.</summary>
    public const int CombatFieldNumber = 15;
    private global::RO2.Net.Pb.CombatStats combat_;
    public global::RO2.Net.Pb.CombatStats Combat {
      get { return combat_; }
      set {
        combat_ = value;
      }
    }

    /// <summary>Field number for the "move_speed" field.</summary>
    public const int MoveSpeedFieldNumber = 16;
    private float moveSpeed_;
    public float MoveSpeed {
      get { return moveSpeed_; }
      set {
        moveSpeed_ = value;
      }
    }

    /// <summary>Field number for the "lp" field.</summary>
    public const int LpFieldNumber = 17;
    private int lp_;
    public int Lp {
      get { return lp_; }
      set {
        lp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as StatsChanged);
    }

    public bool Equals(StatsChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Job != other.Job) return false;
      if (Clv != other.Clv) return false;
      if (Jlv != other.Jlv) return false;
      if (Cxp != other.Cxp) return false;
      if (CxpNext != other.CxpNext) return false;
      if (Jxp != other.Jxp) return false;
      if (JxpNext != other.JxpNext) return false;
      if(!base_.Equals(other.base_)) return false;
      if(!bonus_.Equals(other.bonus_)) return false;
      if (StatPoints != other.StatPoints) return false;
      if (Sp != other.Sp) return false;
      if (MaxSp != other.MaxSp) return false;
      if (Zeny != other.Zeny) return false;
      if (!object.Equals(Combat, other.Combat)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MoveSpeed, other.MoveSpeed)) return false;
      if (Lp != other.Lp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Job.Length != 0) hash ^= Job.GetHashCode();
      if (Clv != 0) hash ^= Clv.GetHashCode();
      if (Jlv != 0) hash ^= Jlv.GetHashCode();
      if (Cxp != 0L) hash ^= Cxp.GetHashCode();
      if (CxpNext != 0L) hash ^= CxpNext.GetHashCode();
      if (Jxp != 0L) hash ^= Jxp.GetHashCode();
      if (JxpNext != 0L) hash ^= JxpNext.GetHashCode();
      hash ^= base_.GetHashCode();
      hash ^= bonus_.GetHashCode();
      if (StatPoints != 0) hash ^= StatPoints.GetHashCode();
      if (Sp != 0) hash ^= Sp.GetHashCode();
      if (MaxSp != 0) hash ^= MaxSp.GetHashCode();
      if (Zeny != 0L) hash ^= Zeny.GetHashCode();
      if (combat_ != null) hash ^= Combat.GetHashCode();
      if (MoveSpeed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MoveSpeed);
      if (Lp != 0) hash ^= Lp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Job.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Job);
      }
      if (Clv != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Clv);
      }
      if (Jlv != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Jlv);
      }
      if (Cxp != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Cxp);
      }
      if (CxpNext != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(CxpNext);
      }
      if (Jxp != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Jxp);
      }
      if (JxpNext != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(JxpNext);
      }
      base_.WriteTo(ref output, _repeated_base_codec);
      bonus_.WriteTo(ref output, _repeated_bonus_codec);
      if (StatPoints != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(StatPoints);
      }
      if (Sp != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Sp);
      }
      if (MaxSp != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(MaxSp);
      }
      if (Zeny != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(Zeny);
      }
      if (combat_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(Combat);
      }
      if (MoveSpeed != 0F) {
        output.WriteRawTag(133, 1);
        output.WriteFloat(MoveSpeed);
      }
      if (Lp != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Lp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Job.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Job);
      }
      if (Clv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Clv);
      }
      if (Jlv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Jlv);
      }
      if (Cxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cxp);
      }
      if (CxpNext != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CxpNext);
      }
      if (Jxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Jxp);
      }
      if (JxpNext != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(JxpNext);
      }
      size += base_.CalculateSize(_repeated_base_codec);
      size += bonus_.CalculateSize(_repeated_bonus_codec);
      if (StatPoints != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatPoints);
      }
      if (Sp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sp);
      }
      if (MaxSp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxSp);
      }
      if (Zeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      if (combat_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Combat);
      }
      if (MoveSpeed != 0F) {
        size += 2 + 4;
      }
      if (Lp != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Lp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(StatsChanged other) {
      if (other == null) {
        return;
      }
      if (other.Job.Length != 0) {
        Job = other.Job;
      }
      if (other.Clv != 0) {
        Clv = other.Clv;
      }
      if (other.Jlv != 0) {
        Jlv = other.Jlv;
      }
      if (other.Cxp != 0L) {
        Cxp = other.Cxp;
      }
      if (other.CxpNext != 0L) {
        CxpNext = other.CxpNext;
      }
      if (other.Jxp != 0L) {
        Jxp = other.Jxp;
      }
      if (other.JxpNext != 0L) {
        JxpNext = other.JxpNext;
      }
      base_.Add(other.base_);
      bonus_.Add(other.bonus_);
      if (other.StatPoints != 0) {
        StatPoints = other.StatPoints;
      }
      if (other.Sp != 0) {
        Sp = other.Sp;
      }
      if (other.MaxSp != 0) {
        MaxSp = other.MaxSp;
      }
      if (other.Zeny != 0L) {
        Zeny = other.Zeny;
      }
      if (other.combat_ != null) {
        if (combat_ == null) {
          Combat = new global::RO2.Net.Pb.CombatStats();
        }
        Combat.MergeFrom(other.Combat);
      }
      if (other.MoveSpeed != 0F) {
        MoveSpeed = other.MoveSpeed;
      }
      if (other.Lp != 0) {
        Lp = other.Lp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Job = input.ReadString();
            break;
          }
          case 16: {
            Clv = input.ReadInt32();
            break;
          }
          case 24: {
            Jlv = input.ReadInt32();
            break;
          }
          case 32: {
            Cxp = input.ReadInt64();
            break;
          }
          case 40: {
            CxpNext = input.ReadInt64();
            break;
          }
          case 48: {
            Jxp = input.ReadInt64();
            break;
          }
          case 56: {
            JxpNext = input.ReadInt64();
            break;
          }
          case 66:
          case 64: {
            base_.AddEntriesFrom(ref input, _repeated_base_codec);
            break;
          }
          case 74:
          case 72: {
            bonus_.AddEntriesFrom(ref input, _repeated_bonus_codec);
            break;
          }
          case 80: {
            StatPoints = input.ReadInt32();
            break;
          }
          case 88: {
            Sp = input.ReadInt32();
            break;
          }
          case 96: {
            MaxSp = input.ReadInt32();
            break;
          }
          case 104: {
            Zeny = input.ReadInt64();
            break;
          }
          case 122: {
            if (combat_ == null) {
              Combat = new global::RO2.Net.Pb.CombatStats();
            }
            input.ReadMessage(Combat);
            break;
          }
          case 133: {
            MoveSpeed = input.ReadFloat();
            break;
          }
          case 136: {
            Lp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GearChanged : pb::IMessage<GearChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<GearChanged> _parser = new pb::MessageParser<GearChanged>(() => new GearChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<GearChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[79]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GearChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public GearChanged(GearChanged other) : this() {
      id_ = other.id_;
      slot_ = other.slot_;
      icon_ = other.icon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public GearChanged Clone() {
      return new GearChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 2;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 3;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GearChanged);
    }

    public bool Equals(GearChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Slot != other.Slot) return false;
      if (Icon != other.Icon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Slot != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Slot);
      }
      if (Icon != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Icon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(GearChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Slot = input.ReadInt32();
            break;
          }
          case 24: {
            Icon = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponsChanged : pb::IMessage<WeaponsChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponsChanged> _parser = new pb::MessageParser<WeaponsChanged>(() => new WeaponsChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponsChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[80]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponsChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponsChanged(WeaponsChanged other) : this() {
      weapons_ = other.weapons_.Clone();
      active_ = other.active_;
      set_ = other.set_;
      sets_ = other.sets_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponsChanged Clone() {
      return new WeaponsChanged(this);
    }

    /// <summary>Field number for the "weapons" field.</summary>
    public const int WeaponsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.WeaponInfo> _repeated_weapons_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.WeaponInfo.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.WeaponInfo> weapons_ = new pbc::RepeatedField<global::RO2.Net.Pb.WeaponInfo>();
    public pbc::RepeatedField<global::RO2.Net.Pb.WeaponInfo> Weapons {
      get { return weapons_; }
    }

    /// <summary>Field number for the "active" field.</summary>
    public const int ActiveFieldNumber = 2;
    private int active_;
    public int Active {
      get { return active_; }
      set {
        active_ = value;
      }
    }

    /// <summary>Field number for the "set" field.</summary>
    public const int SetFieldNumber = 3;
    private int set_;
    public int Set {
      get { return set_; }
      set {
        set_ = value;
      }
    }

    /// <summary>Field number for the "sets" field.</summary>
    public const int SetsFieldNumber = 4;
    private static readonly pb::FieldCodec<int> _repeated_sets_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> sets_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Sets {
      get { return sets_; }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponsChanged);
    }

    public bool Equals(WeaponsChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!weapons_.Equals(other.weapons_)) return false;
      if (Active != other.Active) return false;
      if (Set != other.Set) return false;
      if(!sets_.Equals(other.sets_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= weapons_.GetHashCode();
      if (Active != 0) hash ^= Active.GetHashCode();
      if (Set != 0) hash ^= Set.GetHashCode();
      hash ^= sets_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      weapons_.WriteTo(ref output, _repeated_weapons_codec);
      if (Active != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Active);
      }
      if (Set != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Set);
      }
      sets_.WriteTo(ref output, _repeated_sets_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += weapons_.CalculateSize(_repeated_weapons_codec);
      if (Active != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Active);
      }
      if (Set != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Set);
      }
      size += sets_.CalculateSize(_repeated_sets_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponsChanged other) {
      if (other == null) {
        return;
      }
      weapons_.Add(other.weapons_);
      if (other.Active != 0) {
        Active = other.Active;
      }
      if (other.Set != 0) {
        Set = other.Set;
      }
      sets_.Add(other.sets_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            weapons_.AddEntriesFrom(ref input, _repeated_weapons_codec);
            break;
          }
          case 16: {
            Active = input.ReadInt32();
            break;
          }
          case 24: {
            Set = input.ReadInt32();
            break;
          }
          case 34:
          case 32: {
            sets_.AddEntriesFrom(ref input, _repeated_sets_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponInfo : pb::IMessage<WeaponInfo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponInfo> _parser = new pb::MessageParser<WeaponInfo>(() => new WeaponInfo());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[81]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponInfo(WeaponInfo other) : this() {
      type_ = other.type_;
      level_ = other.level_;
      name_ = other.name_;
      mesh_ = other.mesh_;
      range_ = other.range_;
      interval_ = other.interval_;
      minAtk_ = other.minAtk_;
      maxAtk_ = other.maxAtk_;
      xp_ = other.xp_;
      xpNext_ = other.xpNext_;
      dur_ = other.dur_;
      maxDur_ = other.maxDur_;
      kindName_ = other.kindName_;
      upgradeCost_ = other.upgradeCost_;
      addName_ = other.addName_;
      baseName_ = other.baseName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponInfo Clone() {
      return new WeaponInfo(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 2;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mesh" field.</summary>
    public const int MeshFieldNumber = 4;
    private string mesh_ = "";
    public string Mesh {
      get { return mesh_; }
      set {
        mesh_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "range" field.</summary>
    public const int RangeFieldNumber = 5;
    private float range_;
    public float Range {
      get { return range_; }
      set {
        range_ = value;
      }
    }

    /// <summary>Field number for the "interval" field.</summary>
    public const int IntervalFieldNumber = 6;
    private float interval_;
    public float Interval {
      get { return interval_; }
      set {
        interval_ = value;
      }
    }

    /// <summary>Field number for the "min_atk" field.</summary>
    public const int MinAtkFieldNumber = 7;
    private int minAtk_;
    public int MinAtk {
      get { return minAtk_; }
      set {
        minAtk_ = value;
      }
    }

    /// <summary>Field number for the "max_atk" field.</summary>
    public const int MaxAtkFieldNumber = 8;
    private int maxAtk_;
    public int MaxAtk {
      get { return maxAtk_; }
      set {
        maxAtk_ = value;
      }
    }

    /// <summary>Field number for the "xp" field.</summary>
    public const int XpFieldNumber = 9;
    private long xp_;
    public long Xp {
      get { return xp_; }
      set {
        xp_ = value;
      }
    }

    /// <summary>Field number for the "xp_next" field.</summary>
    public const int XpNextFieldNumber = 10;
    private long xpNext_;
    public long XpNext {
      get { return xpNext_; }
      set {
        xpNext_ = value;
      }
    }

    /// <summary>Field number for the "dur" field.</summary>
    public const int DurFieldNumber = 11;
    private int dur_;
    public int Dur {
      get { return dur_; }
      set {
        dur_ = value;
      }
    }

    /// <summary>Field number for the "max_dur" field.</summary>
    public const int MaxDurFieldNumber = 12;
    private int maxDur_;
    public int MaxDur {
      get { return maxDur_; }
      set {
        maxDur_ = value;
      }
    }

    /// <summary>Field number for the "kind_name" field.</summary>
    public const int KindNameFieldNumber = 13;
    private string kindName_ = "";
    public string KindName {
      get { return kindName_; }
      set {
        kindName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "upgrade_cost" field.</summary>
    public const int UpgradeCostFieldNumber = 14;
    private long upgradeCost_;
    public long UpgradeCost {
      get { return upgradeCost_; }
      set {
        upgradeCost_ = value;
      }
    }

    /// <summary>Field number for the "add_name" field.</summary>
    public const int AddNameFieldNumber = 15;
    private int addName_;
    public int AddName {
      get { return addName_; }
      set {
        addName_ = value;
      }
    }

    /// <summary>Field number for the "base_name" field.</summary>
    public const int BaseNameFieldNumber = 16;
    private string baseName_ = "";
    public string BaseName {
      get { return baseName_; }
      set {
        baseName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponInfo);
    }

    public bool Equals(WeaponInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Level != other.Level) return false;
      if (Name != other.Name) return false;
      if (Mesh != other.Mesh) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Range, other.Range)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Interval, other.Interval)) return false;
      if (MinAtk != other.MinAtk) return false;
      if (MaxAtk != other.MaxAtk) return false;
      if (Xp != other.Xp) return false;
      if (XpNext != other.XpNext) return false;
      if (Dur != other.Dur) return false;
      if (MaxDur != other.MaxDur) return false;
      if (KindName != other.KindName) return false;
      if (UpgradeCost != other.UpgradeCost) return false;
      if (AddName != other.AddName) return false;
      if (BaseName != other.BaseName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Mesh.Length != 0) hash ^= Mesh.GetHashCode();
      if (Range != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Range);
      if (Interval != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Interval);
      if (MinAtk != 0) hash ^= MinAtk.GetHashCode();
      if (MaxAtk != 0) hash ^= MaxAtk.GetHashCode();
      if (Xp != 0L) hash ^= Xp.GetHashCode();
      if (XpNext != 0L) hash ^= XpNext.GetHashCode();
      if (Dur != 0) hash ^= Dur.GetHashCode();
      if (MaxDur != 0) hash ^= MaxDur.GetHashCode();
      if (KindName.Length != 0) hash ^= KindName.GetHashCode();
      if (UpgradeCost != 0L) hash ^= UpgradeCost.GetHashCode();
      if (AddName != 0) hash ^= AddName.GetHashCode();
      if (BaseName.Length != 0) hash ^= BaseName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      if (Level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Level);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Mesh.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Mesh);
      }
      if (Range != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Range);
      }
      if (Interval != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Interval);
      }
      if (MinAtk != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(MinAtk);
      }
      if (MaxAtk != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(MaxAtk);
      }
      if (Xp != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(Xp);
      }
      if (XpNext != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(XpNext);
      }
      if (Dur != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Dur);
      }
      if (MaxDur != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(MaxDur);
      }
      if (KindName.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(KindName);
      }
      if (UpgradeCost != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(UpgradeCost);
      }
      if (AddName != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(AddName);
      }
      if (BaseName.Length != 0) {
        output.WriteRawTag(130, 1);
        output.WriteString(BaseName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Mesh.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mesh);
      }
      if (Range != 0F) {
        size += 1 + 4;
      }
      if (Interval != 0F) {
        size += 1 + 4;
      }
      if (MinAtk != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinAtk);
      }
      if (MaxAtk != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxAtk);
      }
      if (Xp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Xp);
      }
      if (XpNext != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(XpNext);
      }
      if (Dur != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dur);
      }
      if (MaxDur != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxDur);
      }
      if (KindName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(KindName);
      }
      if (UpgradeCost != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(UpgradeCost);
      }
      if (AddName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AddName);
      }
      if (BaseName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(BaseName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponInfo other) {
      if (other == null) {
        return;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Mesh.Length != 0) {
        Mesh = other.Mesh;
      }
      if (other.Range != 0F) {
        Range = other.Range;
      }
      if (other.Interval != 0F) {
        Interval = other.Interval;
      }
      if (other.MinAtk != 0) {
        MinAtk = other.MinAtk;
      }
      if (other.MaxAtk != 0) {
        MaxAtk = other.MaxAtk;
      }
      if (other.Xp != 0L) {
        Xp = other.Xp;
      }
      if (other.XpNext != 0L) {
        XpNext = other.XpNext;
      }
      if (other.Dur != 0) {
        Dur = other.Dur;
      }
      if (other.MaxDur != 0) {
        MaxDur = other.MaxDur;
      }
      if (other.KindName.Length != 0) {
        KindName = other.KindName;
      }
      if (other.UpgradeCost != 0L) {
        UpgradeCost = other.UpgradeCost;
      }
      if (other.AddName != 0) {
        AddName = other.AddName;
      }
      if (other.BaseName.Length != 0) {
        BaseName = other.BaseName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 16: {
            Level = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 34: {
            Mesh = input.ReadString();
            break;
          }
          case 45: {
            Range = input.ReadFloat();
            break;
          }
          case 53: {
            Interval = input.ReadFloat();
            break;
          }
          case 56: {
            MinAtk = input.ReadInt32();
            break;
          }
          case 64: {
            MaxAtk = input.ReadInt32();
            break;
          }
          case 72: {
            Xp = input.ReadInt64();
            break;
          }
          case 80: {
            XpNext = input.ReadInt64();
            break;
          }
          case 88: {
            Dur = input.ReadInt32();
            break;
          }
          case 96: {
            MaxDur = input.ReadInt32();
            break;
          }
          case 106: {
            KindName = input.ReadString();
            break;
          }
          case 112: {
            UpgradeCost = input.ReadInt64();
            break;
          }
          case 120: {
            AddName = input.ReadInt32();
            break;
          }
          case 130: {
            BaseName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponShown : pb::IMessage<WeaponShown>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponShown> _parser = new pb::MessageParser<WeaponShown>(() => new WeaponShown());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponShown> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[82]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponShown() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponShown(WeaponShown other) : this() {
      id_ = other.id_;
      held_ = other.held_ != null ? other.held_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponShown Clone() {
      return new WeaponShown(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "held" field.</summary>
    public const int HeldFieldNumber = 2;
    private global::RO2.Net.Pb.HeldWeapon held_;
    public global::RO2.Net.Pb.HeldWeapon Held {
      get { return held_; }
      set {
        held_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponShown);
    }

    public bool Equals(WeaponShown other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(Held, other.Held)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (held_ != null) hash ^= Held.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (held_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Held);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (held_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Held);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponShown other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.held_ != null) {
        if (held_ == null) {
          Held = new global::RO2.Net.Pb.HeldWeapon();
        }
        Held.MergeFrom(other.Held);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            if (held_ == null) {
              Held = new global::RO2.Net.Pb.HeldWeapon();
            }
            input.ReadMessage(Held);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SkillsChanged : pb::IMessage<SkillsChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SkillsChanged> _parser = new pb::MessageParser<SkillsChanged>(() => new SkillsChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SkillsChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[83]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SkillsChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SkillsChanged(SkillsChanged other) : this() {
      skills_ = other.skills_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SkillsChanged Clone() {
      return new SkillsChanged(this);
    }

    /// <summary>Field number for the "skills" field.</summary>
    public const int SkillsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.SkillInfo> _repeated_skills_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.SkillInfo.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.SkillInfo> skills_ = new pbc::RepeatedField<global::RO2.Net.Pb.SkillInfo>();
    public pbc::RepeatedField<global::RO2.Net.Pb.SkillInfo> Skills {
      get { return skills_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SkillsChanged);
    }

    public bool Equals(SkillsChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!skills_.Equals(other.skills_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= skills_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      skills_.WriteTo(ref output, _repeated_skills_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += skills_.CalculateSize(_repeated_skills_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SkillsChanged other) {
      if (other == null) {
        return;
      }
      skills_.Add(other.skills_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            skills_.AddEntriesFrom(ref input, _repeated_skills_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SkillInfo : pb::IMessage<SkillInfo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SkillInfo> _parser = new pb::MessageParser<SkillInfo>(() => new SkillInfo());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SkillInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[84]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SkillInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SkillInfo(SkillInfo other) : this() {
      skill_ = other.skill_;
      level_ = other.level_;
      name_ = other.name_;
      icon_ = other.icon_;
      type_ = other.type_;
      target_ = other.target_;
      sp_ = other.sp_;
      range_ = other.range_;
      cooldown_ = other.cooldown_;
      anim_ = other.anim_;
      desc_ = other.desc_;
      cast_ = other.cast_;
      weapons_ = other.weapons_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SkillInfo Clone() {
      return new SkillInfo(this);
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 1;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 2;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 4;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 5;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 6;
    private int target_;
    public int Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "sp" field.</summary>
    public const int SpFieldNumber = 7;
    private int sp_;
    public int Sp {
      get { return sp_; }
      set {
        sp_ = value;
      }
    }

    /// <summary>Field number for the "range" field.</summary>
    public const int RangeFieldNumber = 8;
    private float range_;
    public float Range {
      get { return range_; }
      set {
        range_ = value;
      }
    }

    /// <summary>Field number for the "cooldown" field.</summary>
    public const int CooldownFieldNumber = 9;
    private float cooldown_;
    public float Cooldown {
      get { return cooldown_; }
      set {
        cooldown_ = value;
      }
    }

    /// <summary>Field number for the "anim" field.</summary>
    public const int AnimFieldNumber = 10;
    private string anim_ = "";
    public string Anim {
      get { return anim_; }
      set {
        anim_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "desc" field.</summary>
    public const int DescFieldNumber = 11;
    private string desc_ = "";
    public string Desc {
      get { return desc_; }
      set {
        desc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "cast" field.</summary>
    public const int CastFieldNumber = 12;
    private float cast_;
    public float Cast {
      get { return cast_; }
      set {
        cast_ = value;
      }
    }

    /// <summary>Field number for the "weapons" field.</summary>
    public const int WeaponsFieldNumber = 13;
    private static readonly pb::FieldCodec<int> _repeated_weapons_codec
        = pb::FieldCodec.ForInt32(106);
    private readonly pbc::RepeatedField<int> weapons_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Weapons {
      get { return weapons_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SkillInfo);
    }

    public bool Equals(SkillInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Skill != other.Skill) return false;
      if (Level != other.Level) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      if (Type != other.Type) return false;
      if (Target != other.Target) return false;
      if (Sp != other.Sp) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Range, other.Range)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Cooldown, other.Cooldown)) return false;
      if (Anim != other.Anim) return false;
      if (Desc != other.Desc) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Cast, other.Cast)) return false;
      if(!weapons_.Equals(other.weapons_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Sp != 0) hash ^= Sp.GetHashCode();
      if (Range != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Range);
      if (Cooldown != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Cooldown);
      if (Anim.Length != 0) hash ^= Anim.GetHashCode();
      if (Desc.Length != 0) hash ^= Desc.GetHashCode();
      if (Cast != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Cast);
      hash ^= weapons_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Skill != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Skill);
      }
      if (Level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Level);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Icon != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Icon);
      }
      if (Type != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Type);
      }
      if (Target != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Target);
      }
      if (Sp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Sp);
      }
      if (Range != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(Range);
      }
      if (Cooldown != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(Cooldown);
      }
      if (Anim.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Anim);
      }
      if (Desc.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Desc);
      }
      if (Cast != 0F) {
        output.WriteRawTag(101);
        output.WriteFloat(Cast);
      }
      weapons_.WriteTo(ref output, _repeated_weapons_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Target);
      }
      if (Sp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sp);
      }
      if (Range != 0F) {
        size += 1 + 4;
      }
      if (Cooldown != 0F) {
        size += 1 + 4;
      }
      if (Anim.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Anim);
      }
      if (Desc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Desc);
      }
      if (Cast != 0F) {
        size += 1 + 4;
      }
      size += weapons_.CalculateSize(_repeated_weapons_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SkillInfo other) {
      if (other == null) {
        return;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Sp != 0) {
        Sp = other.Sp;
      }
      if (other.Range != 0F) {
        Range = other.Range;
      }
      if (other.Cooldown != 0F) {
        Cooldown = other.Cooldown;
      }
      if (other.Anim.Length != 0) {
        Anim = other.Anim;
      }
      if (other.Desc.Length != 0) {
        Desc = other.Desc;
      }
      if (other.Cast != 0F) {
        Cast = other.Cast;
      }
      weapons_.Add(other.weapons_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Skill = input.ReadInt32();
            break;
          }
          case 16: {
            Level = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 32: {
            Icon = input.ReadInt32();
            break;
          }
          case 40: {
            Type = input.ReadInt32();
            break;
          }
          case 48: {
            Target = input.ReadInt32();
            break;
          }
          case 56: {
            Sp = input.ReadInt32();
            break;
          }
          case 69: {
            Range = input.ReadFloat();
            break;
          }
          case 77: {
            Cooldown = input.ReadFloat();
            break;
          }
          case 82: {
            Anim = input.ReadString();
            break;
          }
          case 90: {
            Desc = input.ReadString();
            break;
          }
          case 101: {
            Cast = input.ReadFloat();
            break;
          }
          case 106:
          case 104: {
            weapons_.AddEntriesFrom(ref input, _repeated_weapons_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SkillUsed : pb::IMessage<SkillUsed>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SkillUsed> _parser = new pb::MessageParser<SkillUsed>(() => new SkillUsed());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SkillUsed> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[85]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SkillUsed() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SkillUsed(SkillUsed other) : this() {
      id_ = other.id_;
      skill_ = other.skill_;
      target_ = other.target_;
      cooldown_ = other.cooldown_;
      cast_ = other.cast_;
      castAnim_ = other.castAnim_;
      waitAnim_ = other.waitAnim_;
      actAnim_ = other.actAnim_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SkillUsed Clone() {
      return new SkillUsed(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 2;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 3;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "cooldown" field.</summary>
    public const int CooldownFieldNumber = 4;
    private float cooldown_;
    public float Cooldown {
      get { return cooldown_; }
      set {
        cooldown_ = value;
      }
    }

    /// <summary>Field number for the "cast" field.</summary>
    public const int CastFieldNumber = 5;
    private float cast_;
    public float Cast {
      get { return cast_; }
      set {
        cast_ = value;
      }
    }

    /// <summary>Field number for the "cast_anim" field.</summary>
    public const int CastAnimFieldNumber = 6;
    private string castAnim_ = "";
    public string CastAnim {
      get { return castAnim_; }
      set {
        castAnim_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "wait_anim" field.</summary>
    public const int WaitAnimFieldNumber = 7;
    private string waitAnim_ = "";
    public string WaitAnim {
      get { return waitAnim_; }
      set {
        waitAnim_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "act_anim" field.</summary>
    public const int ActAnimFieldNumber = 8;
    private string actAnim_ = "";
    public string ActAnim {
      get { return actAnim_; }
      set {
        actAnim_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SkillUsed);
    }

    public bool Equals(SkillUsed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Skill != other.Skill) return false;
      if (Target != other.Target) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Cooldown, other.Cooldown)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Cast, other.Cast)) return false;
      if (CastAnim != other.CastAnim) return false;
      if (WaitAnim != other.WaitAnim) return false;
      if (ActAnim != other.ActAnim) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Cooldown != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Cooldown);
      if (Cast != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Cast);
      if (CastAnim.Length != 0) hash ^= CastAnim.GetHashCode();
      if (WaitAnim.Length != 0) hash ^= WaitAnim.GetHashCode();
      if (ActAnim.Length != 0) hash ^= ActAnim.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Skill != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Skill);
      }
      if (Target != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Target);
      }
      if (Cooldown != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Cooldown);
      }
      if (Cast != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Cast);
      }
      if (CastAnim.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(CastAnim);
      }
      if (WaitAnim.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(WaitAnim);
      }
      if (ActAnim.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ActAnim);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (Cooldown != 0F) {
        size += 1 + 4;
      }
      if (Cast != 0F) {
        size += 1 + 4;
      }
      if (CastAnim.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CastAnim);
      }
      if (WaitAnim.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WaitAnim);
      }
      if (ActAnim.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ActAnim);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SkillUsed other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Cooldown != 0F) {
        Cooldown = other.Cooldown;
      }
      if (other.Cast != 0F) {
        Cast = other.Cast;
      }
      if (other.CastAnim.Length != 0) {
        CastAnim = other.CastAnim;
      }
      if (other.WaitAnim.Length != 0) {
        WaitAnim = other.WaitAnim;
      }
      if (other.ActAnim.Length != 0) {
        ActAnim = other.ActAnim;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Skill = input.ReadInt32();
            break;
          }
          case 24: {
            Target = input.ReadUInt32();
            break;
          }
          case 37: {
            Cooldown = input.ReadFloat();
            break;
          }
          case 45: {
            Cast = input.ReadFloat();
            break;
          }
          case 50: {
            CastAnim = input.ReadString();
            break;
          }
          case 58: {
            WaitAnim = input.ReadString();
            break;
          }
          case 66: {
            ActAnim = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Emoted : pb::IMessage<Emoted>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Emoted> _parser = new pb::MessageParser<Emoted>(() => new Emoted());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Emoted> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[86]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Emoted() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Emoted(Emoted other) : this() {
      id_ = other.id_;
      skill_ = other.skill_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Emoted Clone() {
      return new Emoted(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 2;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Emoted);
    }

    public bool Equals(Emoted other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Skill != other.Skill) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Skill != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Skill);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Emoted other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Skill = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Jumped : pb::IMessage<Jumped>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Jumped> _parser = new pb::MessageParser<Jumped>(() => new Jumped());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Jumped> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[87]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Jumped() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Jumped(Jumped other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Jumped Clone() {
      return new Jumped(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Jumped);
    }

    public bool Equals(Jumped other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Jumped other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Sit : pb::IMessage<Sit>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Sit> _parser = new pb::MessageParser<Sit>(() => new Sit());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Sit> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[88]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Sit() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Sit(Sit other) : this() {
      kind_ = other.kind_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Sit Clone() {
      return new Sit(this);
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 1;
    private int kind_;
    public int Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Sit);
    }

    public bool Equals(Sit other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Kind != other.Kind) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Kind != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Kind);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Kind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Kind);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Sit other) {
      if (other == null) {
        return;
      }
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Kind = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SatDown : pb::IMessage<SatDown>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SatDown> _parser = new pb::MessageParser<SatDown>(() => new SatDown());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SatDown> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[89]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SatDown() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SatDown(SatDown other) : this() {
      id_ = other.id_;
      kind_ = other.kind_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SatDown Clone() {
      return new SatDown(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 2;
    private int kind_;
    public int Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SatDown);
    }

    public bool Equals(SatDown other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Kind != other.Kind) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Kind != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Kind);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Kind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Kind);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SatDown other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Kind = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CombatMode : pb::IMessage<CombatMode>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CombatMode> _parser = new pb::MessageParser<CombatMode>(() => new CombatMode());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CombatMode> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[90]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CombatMode() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CombatMode(CombatMode other) : this() {
      on_ = other.on_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CombatMode Clone() {
      return new CombatMode(this);
    }

    /// <summary>Field number for the "on" field.</summary>
    public const int OnFieldNumber = 1;
    private bool on_;
    public bool On {
      get { return on_; }
      set {
        on_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as CombatMode);
    }

    public bool Equals(CombatMode other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (On != other.On) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (On != false) hash ^= On.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (On != false) {
        output.WriteRawTag(8);
        output.WriteBool(On);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (On != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CombatMode other) {
      if (other == null) {
        return;
      }
      if (other.On != false) {
        On = other.On;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            On = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CombatModeChanged : pb::IMessage<CombatModeChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CombatModeChanged> _parser = new pb::MessageParser<CombatModeChanged>(() => new CombatModeChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CombatModeChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[91]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CombatModeChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CombatModeChanged(CombatModeChanged other) : this() {
      id_ = other.id_;
      on_ = other.on_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CombatModeChanged Clone() {
      return new CombatModeChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "on" field.</summary>
    public const int OnFieldNumber = 2;
    private bool on_;
    public bool On {
      get { return on_; }
      set {
        on_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as CombatModeChanged);
    }

    public bool Equals(CombatModeChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (On != other.On) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (On != false) hash ^= On.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (On != false) {
        output.WriteRawTag(16);
        output.WriteBool(On);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (On != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CombatModeChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.On != false) {
        On = other.On;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            On = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StanceChanged : pb::IMessage<StanceChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<StanceChanged> _parser = new pb::MessageParser<StanceChanged>(() => new StanceChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<StanceChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[92]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StanceChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public StanceChanged(StanceChanged other) : this() {
      id_ = other.id_;
      skill_ = other.skill_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public StanceChanged Clone() {
      return new StanceChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 2;
    private int skill_;
    public int Skill {
      get { return skill_; }
      set {
        skill_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as StanceChanged);
    }

    public bool Equals(StanceChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Skill != other.Skill) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Skill != 0) hash ^= Skill.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Skill != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Skill);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Skill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(StanceChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Skill != 0) {
        Skill = other.Skill;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Skill = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LeveledUp : pb::IMessage<LeveledUp>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LeveledUp> _parser = new pb::MessageParser<LeveledUp>(() => new LeveledUp());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LeveledUp> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[93]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LeveledUp() {
      OnConstruction();
    }

    partial void OnConstruction();

    public LeveledUp(LeveledUp other) : this() {
      id_ = other.id_;
      kind_ = other.kind_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LeveledUp Clone() {
      return new LeveledUp(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 2;
    private int kind_;
    public int Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as LeveledUp);
    }

    public bool Equals(LeveledUp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Kind != other.Kind) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Kind != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Kind);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Kind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Kind);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(LeveledUp other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Kind = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Oxygen : pb::IMessage<Oxygen>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Oxygen> _parser = new pb::MessageParser<Oxygen>(() => new Oxygen());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Oxygen> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[94]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Oxygen() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Oxygen(Oxygen other) : this() {
      left_ = other.left_;
      max_ = other.max_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Oxygen Clone() {
      return new Oxygen(this);
    }

    /// <summary>Field number for the "left" field.</summary>
    public const int LeftFieldNumber = 1;
    private float left_;
    public float Left {
      get { return left_; }
      set {
        left_ = value;
      }
    }

    /// <summary>Field number for the "max" field.</summary>
    public const int MaxFieldNumber = 2;
    private float max_;
    public float Max {
      get { return max_; }
      set {
        max_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Oxygen);
    }

    public bool Equals(Oxygen other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Left, other.Left)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Max, other.Max)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Left != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Left);
      if (Max != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Max);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Left != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(Left);
      }
      if (Max != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Max);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Left != 0F) {
        size += 1 + 4;
      }
      if (Max != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Oxygen other) {
      if (other == null) {
        return;
      }
      if (other.Left != 0F) {
        Left = other.Left;
      }
      if (other.Max != 0F) {
        Max = other.Max;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 13: {
            Left = input.ReadFloat();
            break;
          }
          case 21: {
            Max = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcDialog : pb::IMessage<NpcDialog>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcDialog> _parser = new pb::MessageParser<NpcDialog>(() => new NpcDialog());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcDialog> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[95]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcDialog() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcDialog(NpcDialog other) : this() {
      npc_ = other.npc_;
      dialog_ = other.dialog_;
      menu_ = other.menu_.Clone();
      text_ = other.text_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcDialog Clone() {
      return new NpcDialog(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "dialog" field.</summary>
    public const int DialogFieldNumber = 2;
    private int dialog_;
    public int Dialog {
      get { return dialog_; }
      set {
        dialog_ = value;
      }
    }

    /// <summary>Field number for the "menu" field.</summary>
    public const int MenuFieldNumber = 3;
    private static readonly pb::FieldCodec<int> _repeated_menu_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> menu_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Menu {
      get { return menu_; }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 4;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcDialog);
    }

    public bool Equals(NpcDialog other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Dialog != other.Dialog) return false;
      if(!menu_.Equals(other.menu_)) return false;
      if (Text != other.Text) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Dialog != 0) hash ^= Dialog.GetHashCode();
      hash ^= menu_.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Dialog != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dialog);
      }
      menu_.WriteTo(ref output, _repeated_menu_codec);
      if (Text.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Text);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Dialog != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dialog);
      }
      size += menu_.CalculateSize(_repeated_menu_codec);
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcDialog other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Dialog != 0) {
        Dialog = other.Dialog;
      }
      menu_.Add(other.menu_);
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Dialog = input.ReadInt32();
            break;
          }
          case 26:
          case 24: {
            menu_.AddEntriesFrom(ref input, _repeated_menu_codec);
            break;
          }
          case 34: {
            Text = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopOpened : pb::IMessage<ShopOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopOpened> _parser = new pb::MessageParser<ShopOpened>(() => new ShopOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[96]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopOpened(ShopOpened other) : this() {
      npc_ = other.npc_;
      items_ = other.items_.Clone();
      sellPercent_ = other.sellPercent_;
      sell_ = other.sell_.Clone();
      books_ = other.books_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopOpened Clone() {
      return new ShopOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ShopItem> _repeated_items_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.ShopItem.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.ShopItem>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "sell_percent" field.</summary>
    public const int SellPercentFieldNumber = 3;
    private int sellPercent_;
    public int SellPercent {
      get { return sellPercent_; }
      set {
        sellPercent_ = value;
      }
    }

    /// <summary>Field number for the "sell" field.</summary>
    public const int SellFieldNumber = 4;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ShopPrice> _repeated_sell_codec
        = pb::FieldCodec.ForMessage(34, global::RO2.Net.Pb.ShopPrice.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ShopPrice> sell_ = new pbc::RepeatedField<global::RO2.Net.Pb.ShopPrice>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ShopPrice> Sell {
      get { return sell_; }
    }

    /// <summary>Field number for the "books" field.</summary>
    public const int BooksFieldNumber = 5;
    private bool books_;
    public bool Books {
      get { return books_; }
      set {
        books_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopOpened);
    }

    public bool Equals(ShopOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!items_.Equals(other.items_)) return false;
      if (SellPercent != other.SellPercent) return false;
      if(!sell_.Equals(other.sell_)) return false;
      if (Books != other.Books) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= items_.GetHashCode();
      if (SellPercent != 0) hash ^= SellPercent.GetHashCode();
      hash ^= sell_.GetHashCode();
      if (Books != false) hash ^= Books.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (SellPercent != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(SellPercent);
      }
      sell_.WriteTo(ref output, _repeated_sell_codec);
      if (Books != false) {
        output.WriteRawTag(40);
        output.WriteBool(Books);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (SellPercent != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SellPercent);
      }
      size += sell_.CalculateSize(_repeated_sell_codec);
      if (Books != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      items_.Add(other.items_);
      if (other.SellPercent != 0) {
        SellPercent = other.SellPercent;
      }
      sell_.Add(other.sell_);
      if (other.Books != false) {
        Books = other.Books;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 24: {
            SellPercent = input.ReadInt32();
            break;
          }
          case 34: {
            sell_.AddEntriesFrom(ref input, _repeated_sell_codec);
            break;
          }
          case 40: {
            Books = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopBuyBack : pb::IMessage<ShopBuyBack>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopBuyBack> _parser = new pb::MessageParser<ShopBuyBack>(() => new ShopBuyBack());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopBuyBack> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[97]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopBuyBack() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopBuyBack(ShopBuyBack other) : this() {
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopBuyBack Clone() {
      return new ShopBuyBack(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ShopItem> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.ShopItem.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.ShopItem>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopBuyBack);
    }

    public bool Equals(ShopBuyBack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopBuyBack other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopPrice : pb::IMessage<ShopPrice>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopPrice> _parser = new pb::MessageParser<ShopPrice>(() => new ShopPrice());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopPrice> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[98]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopPrice() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopPrice(ShopPrice other) : this() {
      item_ = other.item_;
      price_ = other.price_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopPrice Clone() {
      return new ShopPrice(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 2;
    private long price_;
    public long Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopPrice);
    }

    public bool Equals(ShopPrice other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Price != other.Price) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Price != 0L) hash ^= Price.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Price != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Price);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Price != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Price);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopPrice other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Price != 0L) {
        Price = other.Price;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Price = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShopItem : pb::IMessage<ShopItem>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ShopItem> _parser = new pb::MessageParser<ShopItem>(() => new ShopItem());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ShopItem> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[99]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShopItem() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ShopItem(ShopItem other) : this() {
      item_ = other.item_;
      name_ = other.name_;
      icon_ = other.icon_;
      price_ = other.price_;
      count_ = other.count_;
      jobs_ = other.jobs_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ShopItem Clone() {
      return new ShopItem(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 3;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 4;
    private long price_;
    public long Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 5;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "jobs" field.</summary>
    public const int JobsFieldNumber = 6;
    private static readonly pb::FieldCodec<string> _repeated_jobs_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> jobs_ = new pbc::RepeatedField<string>();
    public pbc::RepeatedField<string> Jobs {
      get { return jobs_; }
    }

    public override bool Equals(object other) {
      return Equals(other as ShopItem);
    }

    public bool Equals(ShopItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      if (Price != other.Price) return false;
      if (Count != other.Count) return false;
      if(!jobs_.Equals(other.jobs_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (Price != 0L) hash ^= Price.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      hash ^= jobs_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Icon != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Icon);
      }
      if (Price != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Price);
      }
      if (Count != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Count);
      }
      jobs_.WriteTo(ref output, _repeated_jobs_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (Price != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Price);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      size += jobs_.CalculateSize(_repeated_jobs_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ShopItem other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      if (other.Price != 0L) {
        Price = other.Price;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      jobs_.Add(other.jobs_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Icon = input.ReadInt32();
            break;
          }
          case 32: {
            Price = input.ReadInt64();
            break;
          }
          case 40: {
            Count = input.ReadInt32();
            break;
          }
          case 50: {
            jobs_.AddEntriesFrom(ref input, _repeated_jobs_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TradeInvite : pb::IMessage<TradeInvite>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TradeInvite> _parser = new pb::MessageParser<TradeInvite>(() => new TradeInvite());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<TradeInvite> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[100]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TradeInvite() {
      OnConstruction();
    }

    partial void OnConstruction();

    public TradeInvite(TradeInvite other) : this() {
      from_ = other.from_;
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeInvite Clone() {
      return new TradeInvite(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    private uint from_;
    public uint From {
      get { return from_; }
      set {
        from_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TradeInvite);
    }

    public bool Equals(TradeInvite other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (From != other.From) return false;
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (From != 0) hash ^= From.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (From != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(From);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (From != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(From);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(TradeInvite other) {
      if (other == null) {
        return;
      }
      if (other.From != 0) {
        From = other.From;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            From = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TradeState : pb::IMessage<TradeState>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TradeState> _parser = new pb::MessageParser<TradeState>(() => new TradeState());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<TradeState> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[101]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TradeState() {
      OnConstruction();
    }

    partial void OnConstruction();

    public TradeState(TradeState other) : this() {
      partner_ = other.partner_;
      partnerName_ = other.partnerName_;
      mine_ = other.mine_.Clone();
      theirs_ = other.theirs_.Clone();
      myZeny_ = other.myZeny_;
      theirZeny_ = other.theirZeny_;
      myOk_ = other.myOk_;
      theirOk_ = other.theirOk_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeState Clone() {
      return new TradeState(this);
    }

    /// <summary>Field number for the "partner" field.</summary>
    public const int PartnerFieldNumber = 1;
    private uint partner_;
    public uint Partner {
      get { return partner_; }
      set {
        partner_ = value;
      }
    }

    /// <summary>Field number for the "partner_name" field.</summary>
    public const int PartnerNameFieldNumber = 2;
    private string partnerName_ = "";
    public string PartnerName {
      get { return partnerName_; }
      set {
        partnerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mine" field.</summary>
    public const int MineFieldNumber = 3;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.TradeSlot> _repeated_mine_codec
        = pb::FieldCodec.ForMessage(26, global::RO2.Net.Pb.TradeSlot.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> mine_ = new pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot>();
    public pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> Mine {
      get { return mine_; }
    }

    /// <summary>Field number for the "theirs" field.</summary>
    public const int TheirsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.TradeSlot> _repeated_theirs_codec
        = pb::FieldCodec.ForMessage(34, global::RO2.Net.Pb.TradeSlot.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> theirs_ = new pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot>();
    public pbc::RepeatedField<global::RO2.Net.Pb.TradeSlot> Theirs {
      get { return theirs_; }
    }

    /// <summary>Field number for the "my_zeny" field.</summary>
    public const int MyZenyFieldNumber = 5;
    private long myZeny_;
    public long MyZeny {
      get { return myZeny_; }
      set {
        myZeny_ = value;
      }
    }

    /// <summary>Field number for the "their_zeny" field.</summary>
    public const int TheirZenyFieldNumber = 6;
    private long theirZeny_;
    public long TheirZeny {
      get { return theirZeny_; }
      set {
        theirZeny_ = value;
      }
    }

    /// <summary>Field number for the "my_ok" field.</summary>
    public const int MyOkFieldNumber = 7;
    private bool myOk_;
    public bool MyOk {
      get { return myOk_; }
      set {
        myOk_ = value;
      }
    }

    /// <summary>Field number for the "their_ok" field.</summary>
    public const int TheirOkFieldNumber = 8;
    private bool theirOk_;
    public bool TheirOk {
      get { return theirOk_; }
      set {
        theirOk_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TradeState);
    }

    public bool Equals(TradeState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Partner != other.Partner) return false;
      if (PartnerName != other.PartnerName) return false;
      if(!mine_.Equals(other.mine_)) return false;
      if(!theirs_.Equals(other.theirs_)) return false;
      if (MyZeny != other.MyZeny) return false;
      if (TheirZeny != other.TheirZeny) return false;
      if (MyOk != other.MyOk) return false;
      if (TheirOk != other.TheirOk) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Partner != 0) hash ^= Partner.GetHashCode();
      if (PartnerName.Length != 0) hash ^= PartnerName.GetHashCode();
      hash ^= mine_.GetHashCode();
      hash ^= theirs_.GetHashCode();
      if (MyZeny != 0L) hash ^= MyZeny.GetHashCode();
      if (TheirZeny != 0L) hash ^= TheirZeny.GetHashCode();
      if (MyOk != false) hash ^= MyOk.GetHashCode();
      if (TheirOk != false) hash ^= TheirOk.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Partner != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Partner);
      }
      if (PartnerName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PartnerName);
      }
      mine_.WriteTo(ref output, _repeated_mine_codec);
      theirs_.WriteTo(ref output, _repeated_theirs_codec);
      if (MyZeny != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(MyZeny);
      }
      if (TheirZeny != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(TheirZeny);
      }
      if (MyOk != false) {
        output.WriteRawTag(56);
        output.WriteBool(MyOk);
      }
      if (TheirOk != false) {
        output.WriteRawTag(64);
        output.WriteBool(TheirOk);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Partner != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Partner);
      }
      if (PartnerName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartnerName);
      }
      size += mine_.CalculateSize(_repeated_mine_codec);
      size += theirs_.CalculateSize(_repeated_theirs_codec);
      if (MyZeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MyZeny);
      }
      if (TheirZeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TheirZeny);
      }
      if (MyOk != false) {
        size += 1 + 1;
      }
      if (TheirOk != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(TradeState other) {
      if (other == null) {
        return;
      }
      if (other.Partner != 0) {
        Partner = other.Partner;
      }
      if (other.PartnerName.Length != 0) {
        PartnerName = other.PartnerName;
      }
      mine_.Add(other.mine_);
      theirs_.Add(other.theirs_);
      if (other.MyZeny != 0L) {
        MyZeny = other.MyZeny;
      }
      if (other.TheirZeny != 0L) {
        TheirZeny = other.TheirZeny;
      }
      if (other.MyOk != false) {
        MyOk = other.MyOk;
      }
      if (other.TheirOk != false) {
        TheirOk = other.TheirOk;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Partner = input.ReadUInt32();
            break;
          }
          case 18: {
            PartnerName = input.ReadString();
            break;
          }
          case 26: {
            mine_.AddEntriesFrom(ref input, _repeated_mine_codec);
            break;
          }
          case 34: {
            theirs_.AddEntriesFrom(ref input, _repeated_theirs_codec);
            break;
          }
          case 40: {
            MyZeny = input.ReadInt64();
            break;
          }
          case 48: {
            TheirZeny = input.ReadInt64();
            break;
          }
          case 56: {
            MyOk = input.ReadBool();
            break;
          }
          case 64: {
            TheirOk = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TradeClosed : pb::IMessage<TradeClosed>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TradeClosed> _parser = new pb::MessageParser<TradeClosed>(() => new TradeClosed());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<TradeClosed> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[102]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TradeClosed() {
      OnConstruction();
    }

    partial void OnConstruction();

    public TradeClosed(TradeClosed other) : this() {
      done_ = other.done_;
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeClosed Clone() {
      return new TradeClosed(this);
    }

    /// <summary>Field number for the "done" field.</summary>
    public const int DoneFieldNumber = 1;
    private bool done_;
    public bool Done {
      get { return done_; }
      set {
        done_ = value;
      }
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 2;
    private string reason_ = "";
    public string Reason {
      get { return reason_; }
      set {
        reason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TradeClosed);
    }

    public bool Equals(TradeClosed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Done != other.Done) return false;
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Done != false) hash ^= Done.GetHashCode();
      if (Reason.Length != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Done != false) {
        output.WriteRawTag(8);
        output.WriteBool(Done);
      }
      if (Reason.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Done != false) {
        size += 1 + 1;
      }
      if (Reason.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(TradeClosed other) {
      if (other == null) {
        return;
      }
      if (other.Done != false) {
        Done = other.Done;
      }
      if (other.Reason.Length != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Done = input.ReadBool();
            break;
          }
          case 18: {
            Reason = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MapsChanged : pb::IMessage<MapsChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MapsChanged> _parser = new pb::MessageParser<MapsChanged>(() => new MapsChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MapsChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[103]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MapsChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MapsChanged(MapsChanged other) : this() {
      pieces_ = other.pieces_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MapsChanged Clone() {
      return new MapsChanged(this);
    }

    /// <summary>Field number for the "pieces" field.</summary>
    public const int PiecesFieldNumber = 1;
    private static readonly pb::FieldCodec<int> _repeated_pieces_codec
        = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> pieces_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Pieces {
      get { return pieces_; }
    }

    public override bool Equals(object other) {
      return Equals(other as MapsChanged);
    }

    public bool Equals(MapsChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!pieces_.Equals(other.pieces_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= pieces_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      pieces_.WriteTo(ref output, _repeated_pieces_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += pieces_.CalculateSize(_repeated_pieces_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MapsChanged other) {
      if (other == null) {
        return;
      }
      pieces_.Add(other.pieces_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10:
          case 8: {
            pieces_.AddEntriesFrom(ref input, _repeated_pieces_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcOptions : pb::IMessage<NpcOptions>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcOptions> _parser = new pb::MessageParser<NpcOptions>(() => new NpcOptions());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcOptions> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[104]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcOptions() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcOptions(NpcOptions other) : this() {
      npc_ = other.npc_;
      options_ = other.options_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcOptions Clone() {
      return new NpcOptions(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "options" field.</summary>
    public const int OptionsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.NpcOption> _repeated_options_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.NpcOption.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.NpcOption> options_ = new pbc::RepeatedField<global::RO2.Net.Pb.NpcOption>();
    public pbc::RepeatedField<global::RO2.Net.Pb.NpcOption> Options {
      get { return options_; }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcOptions);
    }

    public bool Equals(NpcOptions other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!options_.Equals(other.options_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= options_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      options_.WriteTo(ref output, _repeated_options_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += options_.CalculateSize(_repeated_options_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcOptions other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      options_.Add(other.options_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            options_.AddEntriesFrom(ref input, _repeated_options_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcOption : pb::IMessage<NpcOption>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcOption> _parser = new pb::MessageParser<NpcOption>(() => new NpcOption());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcOption> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[105]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcOption() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcOption(NpcOption other) : this() {
      quest_ = other.quest_;
      title_ = other.title_;
      complete_ = other.complete_;
      description_ = other.description_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcOption Clone() {
      return new NpcOption(this);
    }

    /// <summary>Field number for the "quest" field.</summary>
    public const int QuestFieldNumber = 1;
    private int quest_;
    public int Quest {
      get { return quest_; }
      set {
        quest_ = value;
      }
    }

    /// <summary>Field number for the "title" field.</summary>
    public const int TitleFieldNumber = 2;
    private string title_ = "";
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "complete" field.</summary>
    public const int CompleteFieldNumber = 3;
    private bool complete_;
    public bool Complete {
      get { return complete_; }
      set {
        complete_ = value;
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private string description_ = "";
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcOption);
    }

    public bool Equals(NpcOption other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Quest != other.Quest) return false;
      if (Title != other.Title) return false;
      if (Complete != other.Complete) return false;
      if (Description != other.Description) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Quest != 0) hash ^= Quest.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (Complete != false) hash ^= Complete.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Quest != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Quest);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Title);
      }
      if (Complete != false) {
        output.WriteRawTag(24);
        output.WriteBool(Complete);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Description);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Quest != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quest);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (Complete != false) {
        size += 1 + 1;
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcOption other) {
      if (other == null) {
        return;
      }
      if (other.Quest != 0) {
        Quest = other.Quest;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.Complete != false) {
        Complete = other.Complete;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Quest = input.ReadInt32();
            break;
          }
          case 18: {
            Title = input.ReadString();
            break;
          }
          case 24: {
            Complete = input.ReadBool();
            break;
          }
          case 34: {
            Description = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class QuestChanged : pb::IMessage<QuestChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<QuestChanged> _parser = new pb::MessageParser<QuestChanged>(() => new QuestChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<QuestChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[106]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public QuestChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public QuestChanged(QuestChanged other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      giver_ = other.giver_;
      description_ = other.description_;
      objective_ = other.objective_;
      count_ = other.count_;
      need_ = other.need_;
      state_ = other.state_;
      cxp_ = other.cxp_;
      jxp_ = other.jxp_;
      zeny_ = other.zeny_;
      items_ = other.items_.Clone();
      giverPos_ = other.giverPos_ != null ? other.giverPos_.Clone() : null;
      giverMap_ = other.giverMap_;
      kind_ = other.kind_;
      level_ = other.level_;
      story_ = other.story_;
      howto_ = other.howto_;
      steps_ = other.steps_.Clone();
      step_ = other.step_;
      finisher_ = other.finisher_;
      board_ = other.board_;
      choices_ = other.choices_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public QuestChanged Clone() {
      return new QuestChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "giver" field.</summary>
    public const int GiverFieldNumber = 3;
    private string giver_ = "";
    public string Giver {
      get { return giver_; }
      set {
        giver_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private string description_ = "";
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "objective" field.</summary>
    public const int ObjectiveFieldNumber = 5;
    private string objective_ = "";
    public string Objective {
      get { return objective_; }
      set {
        objective_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 6;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "need" field.</summary>
    public const int NeedFieldNumber = 7;
    private int need_;
    public int Need {
      get { return need_; }
      set {
        need_ = value;
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 8;
    private int state_;
    public int State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "cxp" field.</summary>
    public const int CxpFieldNumber = 9;
    private long cxp_;
    public long Cxp {
      get { return cxp_; }
      set {
        cxp_ = value;
      }
    }

    /// <summary>Field number for the "jxp" field.</summary>
    public const int JxpFieldNumber = 10;
    private long jxp_;
    public long Jxp {
      get { return jxp_; }
      set {
        jxp_ = value;
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 11;
    private long zeny_;
    public long Zeny {
      get { return zeny_; }
      set {
        zeny_ = value;
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 12;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.QuestReward> _repeated_items_codec
        = pb::FieldCodec.ForMessage(98, global::RO2.Net.Pb.QuestReward.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.QuestReward> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.QuestReward>();
    public pbc::RepeatedField<global::RO2.Net.Pb.QuestReward> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "giver_pos" field.</summary>
    public const int GiverPosFieldNumber = 13;
    private global::RO2.Net.Pb.Vec3 giverPos_;
    public global::RO2.Net.Pb.Vec3 GiverPos {
      get { return giverPos_; }
      set {
        giverPos_ = value;
      }
    }

    /// <summary>Field number for the "giver_map" field.</summary>
    public const int GiverMapFieldNumber = 14;
    private string giverMap_ = "";
    public string GiverMap {
      get { return giverMap_; }
      set {
        giverMap_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 15;
    private string kind_ = "";
    public string Kind {
      get { return kind_; }
      set {
        kind_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 16;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "story" field.</summary>
    public const int StoryFieldNumber = 17;
    private string story_ = "";
    public string Story {
      get { return story_; }
      set {
        story_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "howto" field.</summary>
    public const int HowtoFieldNumber = 18;
    private string howto_ = "";
    public string Howto {
      get { return howto_; }
      set {
        howto_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "steps" field.</summary>
    public const int StepsFieldNumber = 19;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.QuestStep> _repeated_steps_codec
        = pb::FieldCodec.ForMessage(154, global::RO2.Net.Pb.QuestStep.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.QuestStep> steps_ = new pbc::RepeatedField<global::RO2.Net.Pb.QuestStep>();
    public pbc::RepeatedField<global::RO2.Net.Pb.QuestStep> Steps {
      get { return steps_; }
    }

    /// <summary>Field number for the "step" field.</summary>
    public const int StepFieldNumber = 20;
    private int step_;
    public int Step {
      get { return step_; }
      set {
        step_ = value;
      }
    }

    /// <summary>Field number for the "finisher" field.</summary>
    public const int FinisherFieldNumber = 21;
    private string finisher_ = "";
    public string Finisher {
      get { return finisher_; }
      set {
        finisher_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "board" field.</summary>
    public const int BoardFieldNumber = 22;
    private bool board_;
    public bool Board {
      get { return board_; }
      set {
        board_ = value;
      }
    }

    /// <summary>Field number for the "choices" field.</summary>
    public const int ChoicesFieldNumber = 24;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.QuestReward> _repeated_choices_codec
        = pb::FieldCodec.ForMessage(194, global::RO2.Net.Pb.QuestReward.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.QuestReward> choices_ = new pbc::RepeatedField<global::RO2.Net.Pb.QuestReward>();
    public pbc::RepeatedField<global::RO2.Net.Pb.QuestReward> Choices {
      get { return choices_; }
    }

    public override bool Equals(object other) {
      return Equals(other as QuestChanged);
    }

    public bool Equals(QuestChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Giver != other.Giver) return false;
      if (Description != other.Description) return false;
      if (Objective != other.Objective) return false;
      if (Count != other.Count) return false;
      if (Need != other.Need) return false;
      if (State != other.State) return false;
      if (Cxp != other.Cxp) return false;
      if (Jxp != other.Jxp) return false;
      if (Zeny != other.Zeny) return false;
      if(!items_.Equals(other.items_)) return false;
      if (!object.Equals(GiverPos, other.GiverPos)) return false;
      if (GiverMap != other.GiverMap) return false;
      if (Kind != other.Kind) return false;
      if (Level != other.Level) return false;
      if (Story != other.Story) return false;
      if (Howto != other.Howto) return false;
      if(!steps_.Equals(other.steps_)) return false;
      if (Step != other.Step) return false;
      if (Finisher != other.Finisher) return false;
      if (Board != other.Board) return false;
      if(!choices_.Equals(other.choices_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Giver.Length != 0) hash ^= Giver.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Objective.Length != 0) hash ^= Objective.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Need != 0) hash ^= Need.GetHashCode();
      if (State != 0) hash ^= State.GetHashCode();
      if (Cxp != 0L) hash ^= Cxp.GetHashCode();
      if (Jxp != 0L) hash ^= Jxp.GetHashCode();
      if (Zeny != 0L) hash ^= Zeny.GetHashCode();
      hash ^= items_.GetHashCode();
      if (giverPos_ != null) hash ^= GiverPos.GetHashCode();
      if (GiverMap.Length != 0) hash ^= GiverMap.GetHashCode();
      if (Kind.Length != 0) hash ^= Kind.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Story.Length != 0) hash ^= Story.GetHashCode();
      if (Howto.Length != 0) hash ^= Howto.GetHashCode();
      hash ^= steps_.GetHashCode();
      if (Step != 0) hash ^= Step.GetHashCode();
      if (Finisher.Length != 0) hash ^= Finisher.GetHashCode();
      if (Board != false) hash ^= Board.GetHashCode();
      hash ^= choices_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Giver.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Giver);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Description);
      }
      if (Objective.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Objective);
      }
      if (Count != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Count);
      }
      if (Need != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Need);
      }
      if (State != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(State);
      }
      if (Cxp != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(Cxp);
      }
      if (Jxp != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(Jxp);
      }
      if (Zeny != 0L) {
        output.WriteRawTag(88);
        output.WriteInt64(Zeny);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (giverPos_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(GiverPos);
      }
      if (GiverMap.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(GiverMap);
      }
      if (Kind.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Kind);
      }
      if (Level != 0) {
        output.WriteRawTag(128, 1);
        output.WriteInt32(Level);
      }
      if (Story.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(Story);
      }
      if (Howto.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Howto);
      }
      steps_.WriteTo(ref output, _repeated_steps_codec);
      if (Step != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(Step);
      }
      if (Finisher.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(Finisher);
      }
      if (Board != false) {
        output.WriteRawTag(176, 1);
        output.WriteBool(Board);
      }
      choices_.WriteTo(ref output, _repeated_choices_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Giver.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Giver);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Objective.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Objective);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Need != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Need);
      }
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(State);
      }
      if (Cxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cxp);
      }
      if (Jxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Jxp);
      }
      if (Zeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (giverPos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GiverPos);
      }
      if (GiverMap.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GiverMap);
      }
      if (Kind.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Kind);
      }
      if (Level != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Story.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Story);
      }
      if (Howto.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Howto);
      }
      size += steps_.CalculateSize(_repeated_steps_codec);
      if (Step != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Step);
      }
      if (Finisher.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Finisher);
      }
      if (Board != false) {
        size += 2 + 1;
      }
      size += choices_.CalculateSize(_repeated_choices_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(QuestChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Giver.Length != 0) {
        Giver = other.Giver;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Objective.Length != 0) {
        Objective = other.Objective;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Need != 0) {
        Need = other.Need;
      }
      if (other.State != 0) {
        State = other.State;
      }
      if (other.Cxp != 0L) {
        Cxp = other.Cxp;
      }
      if (other.Jxp != 0L) {
        Jxp = other.Jxp;
      }
      if (other.Zeny != 0L) {
        Zeny = other.Zeny;
      }
      items_.Add(other.items_);
      if (other.giverPos_ != null) {
        if (giverPos_ == null) {
          GiverPos = new global::RO2.Net.Pb.Vec3();
        }
        GiverPos.MergeFrom(other.GiverPos);
      }
      if (other.GiverMap.Length != 0) {
        GiverMap = other.GiverMap;
      }
      if (other.Kind.Length != 0) {
        Kind = other.Kind;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Story.Length != 0) {
        Story = other.Story;
      }
      if (other.Howto.Length != 0) {
        Howto = other.Howto;
      }
      steps_.Add(other.steps_);
      if (other.Step != 0) {
        Step = other.Step;
      }
      if (other.Finisher.Length != 0) {
        Finisher = other.Finisher;
      }
      if (other.Board != false) {
        Board = other.Board;
      }
      choices_.Add(other.choices_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Giver = input.ReadString();
            break;
          }
          case 34: {
            Description = input.ReadString();
            break;
          }
          case 42: {
            Objective = input.ReadString();
            break;
          }
          case 48: {
            Count = input.ReadInt32();
            break;
          }
          case 56: {
            Need = input.ReadInt32();
            break;
          }
          case 64: {
            State = input.ReadInt32();
            break;
          }
          case 72: {
            Cxp = input.ReadInt64();
            break;
          }
          case 80: {
            Jxp = input.ReadInt64();
            break;
          }
          case 88: {
            Zeny = input.ReadInt64();
            break;
          }
          case 98: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 106: {
            if (giverPos_ == null) {
              GiverPos = new global::RO2.Net.Pb.Vec3();
            }
            input.ReadMessage(GiverPos);
            break;
          }
          case 114: {
            GiverMap = input.ReadString();
            break;
          }
          case 122: {
            Kind = input.ReadString();
            break;
          }
          case 128: {
            Level = input.ReadInt32();
            break;
          }
          case 138: {
            Story = input.ReadString();
            break;
          }
          case 146: {
            Howto = input.ReadString();
            break;
          }
          case 154: {
            steps_.AddEntriesFrom(ref input, _repeated_steps_codec);
            break;
          }
          case 160: {
            Step = input.ReadInt32();
            break;
          }
          case 170: {
            Finisher = input.ReadString();
            break;
          }
          case 176: {
            Board = input.ReadBool();
            break;
          }
          case 194: {
            choices_.AddEntriesFrom(ref input, _repeated_choices_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class QuestReward : pb::IMessage<QuestReward>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<QuestReward> _parser = new pb::MessageParser<QuestReward>(() => new QuestReward());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<QuestReward> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[107]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public QuestReward() {
      OnConstruction();
    }

    partial void OnConstruction();

    public QuestReward(QuestReward other) : this() {
      item_ = other.item_;
      name_ = other.name_;
      icon_ = other.icon_;
      count_ = other.count_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public QuestReward Clone() {
      return new QuestReward(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 3;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 4;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as QuestReward);
    }

    public bool Equals(QuestReward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      if (Count != other.Count) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Icon != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Icon);
      }
      if (Count != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Count);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(QuestReward other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Icon = input.ReadInt32();
            break;
          }
          case 32: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Rejected : pb::IMessage<Rejected>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Rejected> _parser = new pb::MessageParser<Rejected>(() => new Rejected());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Rejected> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[108]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Rejected() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Rejected(Rejected other) : this() {
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Rejected Clone() {
      return new Rejected(this);
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 1;
    private string reason_ = "";
    public string Reason {
      get { return reason_; }
      set {
        reason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Rejected);
    }

    public bool Equals(Rejected other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Reason.Length != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Reason.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Reason.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Rejected other) {
      if (other == null) {
        return;
      }
      if (other.Reason.Length != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Reason = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Look : pb::IMessage<Look>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Look> _parser = new pb::MessageParser<Look>(() => new Look());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Look> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[109]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Look() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Look(Look other) : this() {
      hair_ = other.hair_;
      hairColor_ = other.hairColor_;
      brow_ = other.brow_;
      eye_ = other.eye_;
      eyeColor_ = other.eyeColor_;
      race_ = other.race_;
      sex_ = other.sex_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Look Clone() {
      return new Look(this);
    }

    /// <summary>Field number for the "hair" field.</summary>
    public const int HairFieldNumber = 1;
    private int hair_;
    public int Hair {
      get { return hair_; }
      set {
        hair_ = value;
      }
    }

    /// <summary>Field number for the "hair_color" field.</summary>
    public const int HairColorFieldNumber = 2;
    private int hairColor_;
    public int HairColor {
      get { return hairColor_; }
      set {
        hairColor_ = value;
      }
    }

    /// <summary>Field number for the "brow" field.</summary>
    public const int BrowFieldNumber = 3;
    private int brow_;
    public int Brow {
      get { return brow_; }
      set {
        brow_ = value;
      }
    }

    /// <summary>Field number for the "eye" field.</summary>
    public const int EyeFieldNumber = 4;
    private int eye_;
    public int Eye {
      get { return eye_; }
      set {
        eye_ = value;
      }
    }

    /// <summary>Field number for the "eye_color" field.</summary>
    public const int EyeColorFieldNumber = 5;
    private int eyeColor_;
    public int EyeColor {
      get { return eyeColor_; }
      set {
        eyeColor_ = value;
      }
    }

    /// <summary>Field number for the "race" field.</summary>
    public const int RaceFieldNumber = 6;
    private int race_;
    public int Race {
      get { return race_; }
      set {
        race_ = value;
      }
    }

    /// <summary>Field number for the "sex" field.</summary>
    public const int SexFieldNumber = 7;
    private int sex_;
    public int Sex {
      get { return sex_; }
      set {
        sex_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Look);
    }

    public bool Equals(Look other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Hair != other.Hair) return false;
      if (HairColor != other.HairColor) return false;
      if (Brow != other.Brow) return false;
      if (Eye != other.Eye) return false;
      if (EyeColor != other.EyeColor) return false;
      if (Race != other.Race) return false;
      if (Sex != other.Sex) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Hair != 0) hash ^= Hair.GetHashCode();
      if (HairColor != 0) hash ^= HairColor.GetHashCode();
      if (Brow != 0) hash ^= Brow.GetHashCode();
      if (Eye != 0) hash ^= Eye.GetHashCode();
      if (EyeColor != 0) hash ^= EyeColor.GetHashCode();
      if (Race != 0) hash ^= Race.GetHashCode();
      if (Sex != 0) hash ^= Sex.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Hair != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Hair);
      }
      if (HairColor != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(HairColor);
      }
      if (Brow != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Brow);
      }
      if (Eye != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Eye);
      }
      if (EyeColor != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(EyeColor);
      }
      if (Race != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Race);
      }
      if (Sex != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Sex);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Hair != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hair);
      }
      if (HairColor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HairColor);
      }
      if (Brow != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Brow);
      }
      if (Eye != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Eye);
      }
      if (EyeColor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EyeColor);
      }
      if (Race != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Race);
      }
      if (Sex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sex);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Look other) {
      if (other == null) {
        return;
      }
      if (other.Hair != 0) {
        Hair = other.Hair;
      }
      if (other.HairColor != 0) {
        HairColor = other.HairColor;
      }
      if (other.Brow != 0) {
        Brow = other.Brow;
      }
      if (other.Eye != 0) {
        Eye = other.Eye;
      }
      if (other.EyeColor != 0) {
        EyeColor = other.EyeColor;
      }
      if (other.Race != 0) {
        Race = other.Race;
      }
      if (other.Sex != 0) {
        Sex = other.Sex;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Hair = input.ReadInt32();
            break;
          }
          case 16: {
            HairColor = input.ReadInt32();
            break;
          }
          case 24: {
            Brow = input.ReadInt32();
            break;
          }
          case 32: {
            Eye = input.ReadInt32();
            break;
          }
          case 40: {
            EyeColor = input.ReadInt32();
            break;
          }
          case 48: {
            Race = input.ReadInt32();
            break;
          }
          case 56: {
            Sex = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LoginClientMsg : pb::IMessage<LoginClientMsg>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LoginClientMsg> _parser = new pb::MessageParser<LoginClientMsg>(() => new LoginClientMsg());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LoginClientMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[110]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginClientMsg() {
      OnConstruction();
    }

    partial void OnConstruction();

    public LoginClientMsg(LoginClientMsg other) : this() {
      switch (other.MsgCase) {
        case MsgOneofCase.Login:
          Login = other.Login.Clone();
          break;
        case MsgOneofCase.CreateCharacter:
          CreateCharacter = other.CreateCharacter.Clone();
          break;
        case MsgOneofCase.DeleteCharacter:
          DeleteCharacter = other.DeleteCharacter.Clone();
          break;
        case MsgOneofCase.EnterWorld:
          EnterWorld = other.EnterWorld.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginClientMsg Clone() {
      return new LoginClientMsg(this);
    }

    /// <summary>Field number for the "login" field.</summary>
    public const int LoginFieldNumber = 1;
    public global::RO2.Net.Pb.Login Login {
      get { return msgCase_ == MsgOneofCase.Login ? (global::RO2.Net.Pb.Login) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Login;
      }
    }

    /// <summary>Field number for the "create_character" field.</summary>
    public const int CreateCharacterFieldNumber = 2;
    public global::RO2.Net.Pb.CreateCharacter CreateCharacter {
      get { return msgCase_ == MsgOneofCase.CreateCharacter ? (global::RO2.Net.Pb.CreateCharacter) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.CreateCharacter;
      }
    }

    /// <summary>Field number for the "delete_character" field.</summary>
    public const int DeleteCharacterFieldNumber = 3;
    public global::RO2.Net.Pb.DeleteCharacter DeleteCharacter {
      get { return msgCase_ == MsgOneofCase.DeleteCharacter ? (global::RO2.Net.Pb.DeleteCharacter) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.DeleteCharacter;
      }
    }

    /// <summary>Field number for the "enter_world" field.</summary>
    public const int EnterWorldFieldNumber = 4;
    public global::RO2.Net.Pb.EnterWorld EnterWorld {
      get { return msgCase_ == MsgOneofCase.EnterWorld ? (global::RO2.Net.Pb.EnterWorld) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.EnterWorld;
      }
    }

    private object msg_;
    /// <summary>Enum of possible cases for the "msg" oneof.</summary>
    public enum MsgOneofCase {
      None = 0,
      Login = 1,
      CreateCharacter = 2,
      DeleteCharacter = 3,
      EnterWorld = 4,
    }
    private MsgOneofCase msgCase_ = MsgOneofCase.None;
    public MsgOneofCase MsgCase {
      get { return msgCase_; }
    }

    public void ClearMsg() {
      msgCase_ = MsgOneofCase.None;
      msg_ = null;
    }

    public override bool Equals(object other) {
      return Equals(other as LoginClientMsg);
    }

    public bool Equals(LoginClientMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Login, other.Login)) return false;
      if (!object.Equals(CreateCharacter, other.CreateCharacter)) return false;
      if (!object.Equals(DeleteCharacter, other.DeleteCharacter)) return false;
      if (!object.Equals(EnterWorld, other.EnterWorld)) return false;
      if (MsgCase != other.MsgCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (msgCase_ == MsgOneofCase.Login) hash ^= Login.GetHashCode();
      if (msgCase_ == MsgOneofCase.CreateCharacter) hash ^= CreateCharacter.GetHashCode();
      if (msgCase_ == MsgOneofCase.DeleteCharacter) hash ^= DeleteCharacter.GetHashCode();
      if (msgCase_ == MsgOneofCase.EnterWorld) hash ^= EnterWorld.GetHashCode();
      hash ^= (int) msgCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (msgCase_ == MsgOneofCase.Login) {
        output.WriteRawTag(10);
        output.WriteMessage(Login);
      }
      if (msgCase_ == MsgOneofCase.CreateCharacter) {
        output.WriteRawTag(18);
        output.WriteMessage(CreateCharacter);
      }
      if (msgCase_ == MsgOneofCase.DeleteCharacter) {
        output.WriteRawTag(26);
        output.WriteMessage(DeleteCharacter);
      }
      if (msgCase_ == MsgOneofCase.EnterWorld) {
        output.WriteRawTag(34);
        output.WriteMessage(EnterWorld);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (msgCase_ == MsgOneofCase.Login) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Login);
      }
      if (msgCase_ == MsgOneofCase.CreateCharacter) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreateCharacter);
      }
      if (msgCase_ == MsgOneofCase.DeleteCharacter) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeleteCharacter);
      }
      if (msgCase_ == MsgOneofCase.EnterWorld) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EnterWorld);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(LoginClientMsg other) {
      if (other == null) {
        return;
      }
      switch (other.MsgCase) {
        case MsgOneofCase.Login:
          if (Login == null) {
            Login = new global::RO2.Net.Pb.Login();
          }
          Login.MergeFrom(other.Login);
          break;
        case MsgOneofCase.CreateCharacter:
          if (CreateCharacter == null) {
            CreateCharacter = new global::RO2.Net.Pb.CreateCharacter();
          }
          CreateCharacter.MergeFrom(other.CreateCharacter);
          break;
        case MsgOneofCase.DeleteCharacter:
          if (DeleteCharacter == null) {
            DeleteCharacter = new global::RO2.Net.Pb.DeleteCharacter();
          }
          DeleteCharacter.MergeFrom(other.DeleteCharacter);
          break;
        case MsgOneofCase.EnterWorld:
          if (EnterWorld == null) {
            EnterWorld = new global::RO2.Net.Pb.EnterWorld();
          }
          EnterWorld.MergeFrom(other.EnterWorld);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            global::RO2.Net.Pb.Login subBuilder = new global::RO2.Net.Pb.Login();
            if (msgCase_ == MsgOneofCase.Login) {
              subBuilder.MergeFrom(Login);
            }
            input.ReadMessage(subBuilder);
            Login = subBuilder;
            break;
          }
          case 18: {
            global::RO2.Net.Pb.CreateCharacter subBuilder = new global::RO2.Net.Pb.CreateCharacter();
            if (msgCase_ == MsgOneofCase.CreateCharacter) {
              subBuilder.MergeFrom(CreateCharacter);
            }
            input.ReadMessage(subBuilder);
            CreateCharacter = subBuilder;
            break;
          }
          case 26: {
            global::RO2.Net.Pb.DeleteCharacter subBuilder = new global::RO2.Net.Pb.DeleteCharacter();
            if (msgCase_ == MsgOneofCase.DeleteCharacter) {
              subBuilder.MergeFrom(DeleteCharacter);
            }
            input.ReadMessage(subBuilder);
            DeleteCharacter = subBuilder;
            break;
          }
          case 34: {
            global::RO2.Net.Pb.EnterWorld subBuilder = new global::RO2.Net.Pb.EnterWorld();
            if (msgCase_ == MsgOneofCase.EnterWorld) {
              subBuilder.MergeFrom(EnterWorld);
            }
            input.ReadMessage(subBuilder);
            EnterWorld = subBuilder;
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Login : pb::IMessage<Login>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Login> _parser = new pb::MessageParser<Login>(() => new Login());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Login> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[111]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Login() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Login(Login other) : this() {
      version_ = other.version_;
      account_ = other.account_;
      password_ = other.password_;
      register_ = other.register_;
      relog_ = other.relog_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Login Clone() {
      return new Login(this);
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 1;
    private uint version_;
    public uint Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int AccountFieldNumber = 2;
    private string account_ = "";
    public string Account {
      get { return account_; }
      set {
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 3;
    private string password_ = "";
    public string Password {
      get { return password_; }
      set {
        password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "register" field.</summary>
    public const int RegisterFieldNumber = 4;
    private bool register_;
    public bool Register {
      get { return register_; }
      set {
        register_ = value;
      }
    }

    /// <summary>Field number for the "relog" field.</summary>
    public const int RelogFieldNumber = 5;
    private pb::ByteString relog_ = pb::ByteString.Empty;
    public pb::ByteString Relog {
      get { return relog_; }
      set {
        relog_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Login);
    }

    public bool Equals(Login other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Version != other.Version) return false;
      if (Account != other.Account) return false;
      if (Password != other.Password) return false;
      if (Register != other.Register) return false;
      if (Relog != other.Relog) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Version != 0) hash ^= Version.GetHashCode();
      if (Account.Length != 0) hash ^= Account.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (Register != false) hash ^= Register.GetHashCode();
      if (Relog.Length != 0) hash ^= Relog.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Version != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Version);
      }
      if (Account.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Account);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Password);
      }
      if (Register != false) {
        output.WriteRawTag(32);
        output.WriteBool(Register);
      }
      if (Relog.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(Relog);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
      }
      if (Account.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Account);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (Register != false) {
        size += 1 + 1;
      }
      if (Relog.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Relog);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Login other) {
      if (other == null) {
        return;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.Account.Length != 0) {
        Account = other.Account;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.Register != false) {
        Register = other.Register;
      }
      if (other.Relog.Length != 0) {
        Relog = other.Relog;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Version = input.ReadUInt32();
            break;
          }
          case 18: {
            Account = input.ReadString();
            break;
          }
          case 26: {
            Password = input.ReadString();
            break;
          }
          case 32: {
            Register = input.ReadBool();
            break;
          }
          case 42: {
            Relog = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CreateCharacter : pb::IMessage<CreateCharacter>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CreateCharacter> _parser = new pb::MessageParser<CreateCharacter>(() => new CreateCharacter());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CreateCharacter> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[112]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CreateCharacter() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CreateCharacter(CreateCharacter other) : this() {
      name_ = other.name_;
      look_ = other.look_ != null ? other.look_.Clone() : null;
      weapon_ = other.weapon_;
      weaponName_ = other.weaponName_;
      weaponTitle_ = other.weaponTitle_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CreateCharacter Clone() {
      return new CreateCharacter(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "look" field.</summary>
    public const int LookFieldNumber = 2;
    private global::RO2.Net.Pb.Look look_;
    public global::RO2.Net.Pb.Look Look {
      get { return look_; }
      set {
        look_ = value;
      }
    }

    /// <summary>Field number for the "weapon" field.</summary>
    public const int WeaponFieldNumber = 3;
    private int weapon_;
    public int Weapon {
      get { return weapon_; }
      set {
        weapon_ = value;
      }
    }

    /// <summary>Field number for the "weapon_name" field.</summary>
    public const int WeaponNameFieldNumber = 4;
    private string weaponName_ = "";
    public string WeaponName {
      get { return weaponName_; }
      set {
        weaponName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "weapon_title" field.</summary>
    public const int WeaponTitleFieldNumber = 5;
    private int weaponTitle_;
    public int WeaponTitle {
      get { return weaponTitle_; }
      set {
        weaponTitle_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as CreateCharacter);
    }

    public bool Equals(CreateCharacter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (!object.Equals(Look, other.Look)) return false;
      if (Weapon != other.Weapon) return false;
      if (WeaponName != other.WeaponName) return false;
      if (WeaponTitle != other.WeaponTitle) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (look_ != null) hash ^= Look.GetHashCode();
      if (Weapon != 0) hash ^= Weapon.GetHashCode();
      if (WeaponName.Length != 0) hash ^= WeaponName.GetHashCode();
      if (WeaponTitle != 0) hash ^= WeaponTitle.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (look_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Look);
      }
      if (Weapon != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Weapon);
      }
      if (WeaponName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(WeaponName);
      }
      if (WeaponTitle != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(WeaponTitle);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (look_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Look);
      }
      if (Weapon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Weapon);
      }
      if (WeaponName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WeaponName);
      }
      if (WeaponTitle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeaponTitle);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CreateCharacter other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.look_ != null) {
        if (look_ == null) {
          Look = new global::RO2.Net.Pb.Look();
        }
        Look.MergeFrom(other.Look);
      }
      if (other.Weapon != 0) {
        Weapon = other.Weapon;
      }
      if (other.WeaponName.Length != 0) {
        WeaponName = other.WeaponName;
      }
      if (other.WeaponTitle != 0) {
        WeaponTitle = other.WeaponTitle;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 18: {
            if (look_ == null) {
              Look = new global::RO2.Net.Pb.Look();
            }
            input.ReadMessage(Look);
            break;
          }
          case 24: {
            Weapon = input.ReadInt32();
            break;
          }
          case 34: {
            WeaponName = input.ReadString();
            break;
          }
          case 40: {
            WeaponTitle = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DeleteCharacter : pb::IMessage<DeleteCharacter>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DeleteCharacter> _parser = new pb::MessageParser<DeleteCharacter>(() => new DeleteCharacter());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DeleteCharacter> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[113]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public DeleteCharacter() {
      OnConstruction();
    }

    partial void OnConstruction();

    public DeleteCharacter(DeleteCharacter other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DeleteCharacter Clone() {
      return new DeleteCharacter(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DeleteCharacter);
    }

    public bool Equals(DeleteCharacter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(DeleteCharacter other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EnterWorld : pb::IMessage<EnterWorld>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<EnterWorld> _parser = new pb::MessageParser<EnterWorld>(() => new EnterWorld());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<EnterWorld> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[114]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public EnterWorld() {
      OnConstruction();
    }

    partial void OnConstruction();

    public EnterWorld(EnterWorld other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public EnterWorld Clone() {
      return new EnterWorld(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as EnterWorld);
    }

    public bool Equals(EnterWorld other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(EnterWorld other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LoginServerMsg : pb::IMessage<LoginServerMsg>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LoginServerMsg> _parser = new pb::MessageParser<LoginServerMsg>(() => new LoginServerMsg());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LoginServerMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[115]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginServerMsg() {
      OnConstruction();
    }

    partial void OnConstruction();

    public LoginServerMsg(LoginServerMsg other) : this() {
      switch (other.MsgCase) {
        case MsgOneofCase.Failed:
          Failed = other.Failed.Clone();
          break;
        case MsgOneofCase.Characters:
          Characters = other.Characters.Clone();
          break;
        case MsgOneofCase.Error:
          Error = other.Error.Clone();
          break;
        case MsgOneofCase.Ticket:
          Ticket = other.Ticket.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginServerMsg Clone() {
      return new LoginServerMsg(this);
    }

    /// <summary>Field number for the "failed" field.</summary>
    public const int FailedFieldNumber = 1;
    public global::RO2.Net.Pb.LoginFailed Failed {
      get { return msgCase_ == MsgOneofCase.Failed ? (global::RO2.Net.Pb.LoginFailed) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Failed;
      }
    }

    /// <summary>Field number for the "characters" field.</summary>
    public const int CharactersFieldNumber = 2;
    public global::RO2.Net.Pb.CharacterList Characters {
      get { return msgCase_ == MsgOneofCase.Characters ? (global::RO2.Net.Pb.CharacterList) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Characters;
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 3;
    public global::RO2.Net.Pb.LoginError Error {
      get { return msgCase_ == MsgOneofCase.Error ? (global::RO2.Net.Pb.LoginError) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Error;
      }
    }

    /// <summary>Field number for the "ticket" field.</summary>
    public const int TicketFieldNumber = 4;
    public global::RO2.Net.Pb.WorldTicket Ticket {
      get { return msgCase_ == MsgOneofCase.Ticket ? (global::RO2.Net.Pb.WorldTicket) msg_ : null; }
      set {
        msg_ = value;
        msgCase_ = value == null ? MsgOneofCase.None : MsgOneofCase.Ticket;
      }
    }

    private object msg_;
    /// <summary>Enum of possible cases for the "msg" oneof.</summary>
    public enum MsgOneofCase {
      None = 0,
      Failed = 1,
      Characters = 2,
      Error = 3,
      Ticket = 4,
    }
    private MsgOneofCase msgCase_ = MsgOneofCase.None;
    public MsgOneofCase MsgCase {
      get { return msgCase_; }
    }

    public void ClearMsg() {
      msgCase_ = MsgOneofCase.None;
      msg_ = null;
    }

    public override bool Equals(object other) {
      return Equals(other as LoginServerMsg);
    }

    public bool Equals(LoginServerMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Failed, other.Failed)) return false;
      if (!object.Equals(Characters, other.Characters)) return false;
      if (!object.Equals(Error, other.Error)) return false;
      if (!object.Equals(Ticket, other.Ticket)) return false;
      if (MsgCase != other.MsgCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (msgCase_ == MsgOneofCase.Failed) hash ^= Failed.GetHashCode();
      if (msgCase_ == MsgOneofCase.Characters) hash ^= Characters.GetHashCode();
      if (msgCase_ == MsgOneofCase.Error) hash ^= Error.GetHashCode();
      if (msgCase_ == MsgOneofCase.Ticket) hash ^= Ticket.GetHashCode();
      hash ^= (int) msgCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (msgCase_ == MsgOneofCase.Failed) {
        output.WriteRawTag(10);
        output.WriteMessage(Failed);
      }
      if (msgCase_ == MsgOneofCase.Characters) {
        output.WriteRawTag(18);
        output.WriteMessage(Characters);
      }
      if (msgCase_ == MsgOneofCase.Error) {
        output.WriteRawTag(26);
        output.WriteMessage(Error);
      }
      if (msgCase_ == MsgOneofCase.Ticket) {
        output.WriteRawTag(34);
        output.WriteMessage(Ticket);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (msgCase_ == MsgOneofCase.Failed) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Failed);
      }
      if (msgCase_ == MsgOneofCase.Characters) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Characters);
      }
      if (msgCase_ == MsgOneofCase.Error) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (msgCase_ == MsgOneofCase.Ticket) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ticket);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(LoginServerMsg other) {
      if (other == null) {
        return;
      }
      switch (other.MsgCase) {
        case MsgOneofCase.Failed:
          if (Failed == null) {
            Failed = new global::RO2.Net.Pb.LoginFailed();
          }
          Failed.MergeFrom(other.Failed);
          break;
        case MsgOneofCase.Characters:
          if (Characters == null) {
            Characters = new global::RO2.Net.Pb.CharacterList();
          }
          Characters.MergeFrom(other.Characters);
          break;
        case MsgOneofCase.Error:
          if (Error == null) {
            Error = new global::RO2.Net.Pb.LoginError();
          }
          Error.MergeFrom(other.Error);
          break;
        case MsgOneofCase.Ticket:
          if (Ticket == null) {
            Ticket = new global::RO2.Net.Pb.WorldTicket();
          }
          Ticket.MergeFrom(other.Ticket);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            global::RO2.Net.Pb.LoginFailed subBuilder = new global::RO2.Net.Pb.LoginFailed();
            if (msgCase_ == MsgOneofCase.Failed) {
              subBuilder.MergeFrom(Failed);
            }
            input.ReadMessage(subBuilder);
            Failed = subBuilder;
            break;
          }
          case 18: {
            global::RO2.Net.Pb.CharacterList subBuilder = new global::RO2.Net.Pb.CharacterList();
            if (msgCase_ == MsgOneofCase.Characters) {
              subBuilder.MergeFrom(Characters);
            }
            input.ReadMessage(subBuilder);
            Characters = subBuilder;
            break;
          }
          case 26: {
            global::RO2.Net.Pb.LoginError subBuilder = new global::RO2.Net.Pb.LoginError();
            if (msgCase_ == MsgOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            input.ReadMessage(subBuilder);
            Error = subBuilder;
            break;
          }
          case 34: {
            global::RO2.Net.Pb.WorldTicket subBuilder = new global::RO2.Net.Pb.WorldTicket();
            if (msgCase_ == MsgOneofCase.Ticket) {
              subBuilder.MergeFrom(Ticket);
            }
            input.ReadMessage(subBuilder);
            Ticket = subBuilder;
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LoginFailed : pb::IMessage<LoginFailed>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LoginFailed> _parser = new pb::MessageParser<LoginFailed>(() => new LoginFailed());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LoginFailed> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[116]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginFailed() {
      OnConstruction();
    }

    partial void OnConstruction();

    public LoginFailed(LoginFailed other) : this() {
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginFailed Clone() {
      return new LoginFailed(this);
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 1;
    private string reason_ = "";
    public string Reason {
      get { return reason_; }
      set {
        reason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as LoginFailed);
    }

    public bool Equals(LoginFailed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Reason.Length != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Reason.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Reason.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(LoginFailed other) {
      if (other == null) {
        return;
      }
      if (other.Reason.Length != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Reason = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LoginError : pb::IMessage<LoginError>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LoginError> _parser = new pb::MessageParser<LoginError>(() => new LoginError());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LoginError> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[117]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginError() {
      OnConstruction();
    }

    partial void OnConstruction();

    public LoginError(LoginError other) : this() {
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginError Clone() {
      return new LoginError(this);
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 1;
    private string reason_ = "";
    public string Reason {
      get { return reason_; }
      set {
        reason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as LoginError);
    }

    public bool Equals(LoginError other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Reason.Length != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Reason.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Reason.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(LoginError other) {
      if (other == null) {
        return;
      }
      if (other.Reason.Length != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Reason = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CharacterSummary : pb::IMessage<CharacterSummary>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CharacterSummary> _parser = new pb::MessageParser<CharacterSummary>(() => new CharacterSummary());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CharacterSummary> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[118]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CharacterSummary() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CharacterSummary(CharacterSummary other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      look_ = other.look_ != null ? other.look_.Clone() : null;
      weapon_ = other.weapon_;
      clv_ = other.clv_;
      jlv_ = other.jlv_;
      map_ = other.map_;
      weaponName_ = other.weaponName_;
      job_ = other.job_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CharacterSummary Clone() {
      return new CharacterSummary(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "look" field.</summary>
    public const int LookFieldNumber = 3;
    private global::RO2.Net.Pb.Look look_;
    public global::RO2.Net.Pb.Look Look {
      get { return look_; }
      set {
        look_ = value;
      }
    }

    /// <summary>Field number for the "weapon" field.</summary>
    public const int WeaponFieldNumber = 4;
    private int weapon_;
    public int Weapon {
      get { return weapon_; }
      set {
        weapon_ = value;
      }
    }

    /// <summary>Field number for the "clv" field.</summary>
    public const int ClvFieldNumber = 5;
    private int clv_;
    public int Clv {
      get { return clv_; }
      set {
        clv_ = value;
      }
    }

    /// <summary>Field number for the "jlv" field.</summary>
    public const int JlvFieldNumber = 6;
    private int jlv_;
    public int Jlv {
      get { return jlv_; }
      set {
        jlv_ = value;
      }
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 7;
    private string map_ = "";
    public string Map {
      get { return map_; }
      set {
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "weapon_name" field.</summary>
    public const int WeaponNameFieldNumber = 8;
    private string weaponName_ = "";
    public string WeaponName {
      get { return weaponName_; }
      set {
        weaponName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "job" field.</summary>
    public const int JobFieldNumber = 9;
    private string job_ = "";
    public string Job {
      get { return job_; }
      set {
        job_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as CharacterSummary);
    }

    public bool Equals(CharacterSummary other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (!object.Equals(Look, other.Look)) return false;
      if (Weapon != other.Weapon) return false;
      if (Clv != other.Clv) return false;
      if (Jlv != other.Jlv) return false;
      if (Map != other.Map) return false;
      if (WeaponName != other.WeaponName) return false;
      if (Job != other.Job) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (look_ != null) hash ^= Look.GetHashCode();
      if (Weapon != 0) hash ^= Weapon.GetHashCode();
      if (Clv != 0) hash ^= Clv.GetHashCode();
      if (Jlv != 0) hash ^= Jlv.GetHashCode();
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      if (WeaponName.Length != 0) hash ^= WeaponName.GetHashCode();
      if (Job.Length != 0) hash ^= Job.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (look_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Look);
      }
      if (Weapon != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Weapon);
      }
      if (Clv != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Clv);
      }
      if (Jlv != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Jlv);
      }
      if (Map.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Map);
      }
      if (WeaponName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(WeaponName);
      }
      if (Job.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Job);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (look_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Look);
      }
      if (Weapon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Weapon);
      }
      if (Clv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Clv);
      }
      if (Jlv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Jlv);
      }
      if (Map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      if (WeaponName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WeaponName);
      }
      if (Job.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Job);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CharacterSummary other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.look_ != null) {
        if (look_ == null) {
          Look = new global::RO2.Net.Pb.Look();
        }
        Look.MergeFrom(other.Look);
      }
      if (other.Weapon != 0) {
        Weapon = other.Weapon;
      }
      if (other.Clv != 0) {
        Clv = other.Clv;
      }
      if (other.Jlv != 0) {
        Jlv = other.Jlv;
      }
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      if (other.WeaponName.Length != 0) {
        WeaponName = other.WeaponName;
      }
      if (other.Job.Length != 0) {
        Job = other.Job;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            if (look_ == null) {
              Look = new global::RO2.Net.Pb.Look();
            }
            input.ReadMessage(Look);
            break;
          }
          case 32: {
            Weapon = input.ReadInt32();
            break;
          }
          case 40: {
            Clv = input.ReadInt32();
            break;
          }
          case 48: {
            Jlv = input.ReadInt32();
            break;
          }
          case 58: {
            Map = input.ReadString();
            break;
          }
          case 66: {
            WeaponName = input.ReadString();
            break;
          }
          case 74: {
            Job = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CharacterList : pb::IMessage<CharacterList>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CharacterList> _parser = new pb::MessageParser<CharacterList>(() => new CharacterList());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CharacterList> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[119]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public CharacterList() {
      OnConstruction();
    }

    partial void OnConstruction();

    public CharacterList(CharacterList other) : this() {
      characters_ = other.characters_.Clone();
      max_ = other.max_;
      weaponTitles_ = other.weaponTitles_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public CharacterList Clone() {
      return new CharacterList(this);
    }

    /// <summary>Field number for the "characters" field.</summary>
    public const int CharactersFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.CharacterSummary> _repeated_characters_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.CharacterSummary.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.CharacterSummary> characters_ = new pbc::RepeatedField<global::RO2.Net.Pb.CharacterSummary>();
    public pbc::RepeatedField<global::RO2.Net.Pb.CharacterSummary> Characters {
      get { return characters_; }
    }

    /// <summary>Field number for the "max" field.</summary>
    public const int MaxFieldNumber = 2;
    private int max_;
    public int Max {
      get { return max_; }
      set {
        max_ = value;
      }
    }

    /// <summary>Field number for the "weapon_titles" field.</summary>
    public const int WeaponTitlesFieldNumber = 3;
    private static readonly pb::FieldCodec<string> _repeated_weaponTitles_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> weaponTitles_ = new pbc::RepeatedField<string>();
    public pbc::RepeatedField<string> WeaponTitles {
      get { return weaponTitles_; }
    }

    public override bool Equals(object other) {
      return Equals(other as CharacterList);
    }

    public bool Equals(CharacterList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!characters_.Equals(other.characters_)) return false;
      if (Max != other.Max) return false;
      if(!weaponTitles_.Equals(other.weaponTitles_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= characters_.GetHashCode();
      if (Max != 0) hash ^= Max.GetHashCode();
      hash ^= weaponTitles_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      characters_.WriteTo(ref output, _repeated_characters_codec);
      if (Max != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Max);
      }
      weaponTitles_.WriteTo(ref output, _repeated_weaponTitles_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += characters_.CalculateSize(_repeated_characters_codec);
      if (Max != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Max);
      }
      size += weaponTitles_.CalculateSize(_repeated_weaponTitles_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(CharacterList other) {
      if (other == null) {
        return;
      }
      characters_.Add(other.characters_);
      if (other.Max != 0) {
        Max = other.Max;
      }
      weaponTitles_.Add(other.weaponTitles_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            characters_.AddEntriesFrom(ref input, _repeated_characters_codec);
            break;
          }
          case 16: {
            Max = input.ReadInt32();
            break;
          }
          case 26: {
            weaponTitles_.AddEntriesFrom(ref input, _repeated_weaponTitles_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WorldTicket : pb::IMessage<WorldTicket>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WorldTicket> _parser = new pb::MessageParser<WorldTicket>(() => new WorldTicket());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WorldTicket> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[120]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WorldTicket() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WorldTicket(WorldTicket other) : this() {
      addr_ = other.addr_;
      ticket_ = other.ticket_;
      relog_ = other.relog_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WorldTicket Clone() {
      return new WorldTicket(this);
    }

    /// <summary>Field number for the "addr" field.</summary>
    public const int AddrFieldNumber = 1;
    private string addr_ = "";
    public string Addr {
      get { return addr_; }
      set {
        addr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ticket" field.</summary>
    public const int TicketFieldNumber = 2;
    private pb::ByteString ticket_ = pb::ByteString.Empty;
    public pb::ByteString Ticket {
      get { return ticket_; }
      set {
        ticket_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "relog" field.</summary>
    public const int RelogFieldNumber = 3;
    private pb::ByteString relog_ = pb::ByteString.Empty;
    public pb::ByteString Relog {
      get { return relog_; }
      set {
        relog_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WorldTicket);
    }

    public bool Equals(WorldTicket other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Addr != other.Addr) return false;
      if (Ticket != other.Ticket) return false;
      if (Relog != other.Relog) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Addr.Length != 0) hash ^= Addr.GetHashCode();
      if (Ticket.Length != 0) hash ^= Ticket.GetHashCode();
      if (Relog.Length != 0) hash ^= Relog.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Addr.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Addr);
      }
      if (Ticket.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(Ticket);
      }
      if (Relog.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(Relog);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Addr.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Addr);
      }
      if (Ticket.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Ticket);
      }
      if (Relog.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Relog);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WorldTicket other) {
      if (other == null) {
        return;
      }
      if (other.Addr.Length != 0) {
        Addr = other.Addr;
      }
      if (other.Ticket.Length != 0) {
        Ticket = other.Ticket;
      }
      if (other.Relog.Length != 0) {
        Relog = other.Relog;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Addr = input.ReadString();
            break;
          }
          case 18: {
            Ticket = input.ReadBytes();
            break;
          }
          case 26: {
            Relog = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Clock : pb::IMessage<Clock>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Clock> _parser = new pb::MessageParser<Clock>(() => new Clock());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Clock> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[121]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Clock() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Clock(Clock other) : this() {
      gameMinutes_ = other.gameMinutes_;
      minuteSeconds_ = other.minuteSeconds_;
      weather_ = other.weather_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Clock Clone() {
      return new Clock(this);
    }

    /// <summary>Field number for the "game_minutes" field.</summary>
    public const int GameMinutesFieldNumber = 1;
    private double gameMinutes_;
    public double GameMinutes {
      get { return gameMinutes_; }
      set {
        gameMinutes_ = value;
      }
    }

    /// <summary>Field number for the "minute_seconds" field.</summary>
    public const int MinuteSecondsFieldNumber = 2;
    private float minuteSeconds_;
    public float MinuteSeconds {
      get { return minuteSeconds_; }
      set {
        minuteSeconds_ = value;
      }
    }

    /// <summary>Field number for the "weather" field.</summary>
    public const int WeatherFieldNumber = 3;
    private global::RO2.Net.Pb.Weather weather_ = global::RO2.Net.Pb.Weather.Fine;
    public global::RO2.Net.Pb.Weather Weather {
      get { return weather_; }
      set {
        weather_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Clock);
    }

    public bool Equals(Clock other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GameMinutes, other.GameMinutes)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MinuteSeconds, other.MinuteSeconds)) return false;
      if (Weather != other.Weather) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (GameMinutes != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GameMinutes);
      if (MinuteSeconds != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MinuteSeconds);
      if (Weather != global::RO2.Net.Pb.Weather.Fine) hash ^= Weather.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (GameMinutes != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(GameMinutes);
      }
      if (MinuteSeconds != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(MinuteSeconds);
      }
      if (Weather != global::RO2.Net.Pb.Weather.Fine) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Weather);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (GameMinutes != 0D) {
        size += 1 + 8;
      }
      if (MinuteSeconds != 0F) {
        size += 1 + 4;
      }
      if (Weather != global::RO2.Net.Pb.Weather.Fine) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Weather);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Clock other) {
      if (other == null) {
        return;
      }
      if (other.GameMinutes != 0D) {
        GameMinutes = other.GameMinutes;
      }
      if (other.MinuteSeconds != 0F) {
        MinuteSeconds = other.MinuteSeconds;
      }
      if (other.Weather != global::RO2.Net.Pb.Weather.Fine) {
        Weather = other.Weather;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            GameMinutes = input.ReadDouble();
            break;
          }
          case 21: {
            MinuteSeconds = input.ReadFloat();
            break;
          }
          case 24: {
            Weather = (global::RO2.Net.Pb.Weather) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcMarks : pb::IMessage<NpcMarks>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcMarks> _parser = new pb::MessageParser<NpcMarks>(() => new NpcMarks());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcMarks> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[122]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcMarks() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcMarks(NpcMarks other) : this() {
      marks_ = other.marks_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcMarks Clone() {
      return new NpcMarks(this);
    }

    /// <summary>Field number for the "marks" field.</summary>
    public const int MarksFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.NpcMark> _repeated_marks_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.NpcMark.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.NpcMark> marks_ = new pbc::RepeatedField<global::RO2.Net.Pb.NpcMark>();
    public pbc::RepeatedField<global::RO2.Net.Pb.NpcMark> Marks {
      get { return marks_; }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcMarks);
    }

    public bool Equals(NpcMarks other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!marks_.Equals(other.marks_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= marks_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      marks_.WriteTo(ref output, _repeated_marks_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += marks_.CalculateSize(_repeated_marks_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcMarks other) {
      if (other == null) {
        return;
      }
      marks_.Add(other.marks_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            marks_.AddEntriesFrom(ref input, _repeated_marks_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class NpcMark : pb::IMessage<NpcMark>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<NpcMark> _parser = new pb::MessageParser<NpcMark>(() => new NpcMark());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<NpcMark> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[123]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public NpcMark() {
      OnConstruction();
    }

    partial void OnConstruction();

    public NpcMark(NpcMark other) : this() {
      npc_ = other.npc_;
      mark_ = other.mark_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public NpcMark Clone() {
      return new NpcMark(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "mark" field.</summary>
    public const int MarkFieldNumber = 2;
    private int mark_;
    public int Mark {
      get { return mark_; }
      set {
        mark_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as NpcMark);
    }

    public bool Equals(NpcMark other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Mark != other.Mark) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Mark != 0) hash ^= Mark.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Mark != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Mark);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Mark != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mark);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(NpcMark other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Mark != 0) {
        Mark = other.Mark;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Mark = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyInvite : pb::IMessage<PartyInvite>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyInvite> _parser = new pb::MessageParser<PartyInvite>(() => new PartyInvite());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyInvite> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[124]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyInvite() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyInvite(PartyInvite other) : this() {
      target_ = other.target_;
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyInvite Clone() {
      return new PartyInvite(this);
    }

    /// <summary>Field number for the "target" field.</summary>
    public const int TargetFieldNumber = 1;
    private uint target_;
    public uint Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyInvite);
    }

    public bool Equals(PartyInvite other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Target != other.Target) return false;
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Target != 0) hash ^= Target.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Target != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Target);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Target);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyInvite other) {
      if (other == null) {
        return;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Target = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyAnswer : pb::IMessage<PartyAnswer>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyAnswer> _parser = new pb::MessageParser<PartyAnswer>(() => new PartyAnswer());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyAnswer> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[125]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyAnswer() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyAnswer(PartyAnswer other) : this() {
      from_ = other.from_;
      accept_ = other.accept_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyAnswer Clone() {
      return new PartyAnswer(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    private long from_;
    public long From {
      get { return from_; }
      set {
        from_ = value;
      }
    }

    /// <summary>Field number for the "accept" field.</summary>
    public const int AcceptFieldNumber = 2;
    private bool accept_;
    public bool Accept {
      get { return accept_; }
      set {
        accept_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyAnswer);
    }

    public bool Equals(PartyAnswer other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (From != other.From) return false;
      if (Accept != other.Accept) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (From != 0L) hash ^= From.GetHashCode();
      if (Accept != false) hash ^= Accept.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (From != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(From);
      }
      if (Accept != false) {
        output.WriteRawTag(16);
        output.WriteBool(Accept);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (From != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(From);
      }
      if (Accept != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyAnswer other) {
      if (other == null) {
        return;
      }
      if (other.From != 0L) {
        From = other.From;
      }
      if (other.Accept != false) {
        Accept = other.Accept;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            From = input.ReadInt64();
            break;
          }
          case 16: {
            Accept = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyLeave : pb::IMessage<PartyLeave>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyLeave> _parser = new pb::MessageParser<PartyLeave>(() => new PartyLeave());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyLeave> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[126]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyLeave() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyLeave(PartyLeave other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyLeave Clone() {
      return new PartyLeave(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PartyLeave);
    }

    public bool Equals(PartyLeave other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyLeave other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyKick : pb::IMessage<PartyKick>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyKick> _parser = new pb::MessageParser<PartyKick>(() => new PartyKick());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyKick> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[127]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyKick() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyKick(PartyKick other) : this() {
      char_ = other.char_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyKick Clone() {
      return new PartyKick(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyKick);
    }

    public bool Equals(PartyKick other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyKick other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyLeader : pb::IMessage<PartyLeader>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyLeader> _parser = new pb::MessageParser<PartyLeader>(() => new PartyLeader());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyLeader> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[128]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyLeader() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyLeader(PartyLeader other) : this() {
      char_ = other.char_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyLeader Clone() {
      return new PartyLeader(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyLeader);
    }

    public bool Equals(PartyLeader other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyLeader other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyInvited : pb::IMessage<PartyInvited>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyInvited> _parser = new pb::MessageParser<PartyInvited>(() => new PartyInvited());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyInvited> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[129]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyInvited() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyInvited(PartyInvited other) : this() {
      from_ = other.from_;
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyInvited Clone() {
      return new PartyInvited(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    private long from_;
    public long From {
      get { return from_; }
      set {
        from_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyInvited);
    }

    public bool Equals(PartyInvited other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (From != other.From) return false;
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (From != 0L) hash ^= From.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (From != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(From);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (From != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(From);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyInvited other) {
      if (other == null) {
        return;
      }
      if (other.From != 0L) {
        From = other.From;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            From = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Party : pb::IMessage<Party>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Party> _parser = new pb::MessageParser<Party>(() => new Party());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Party> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[130]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Party() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Party(Party other) : this() {
      members_ = other.members_.Clone();
      loot_ = other.loot_;
      exp_ = other.exp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Party Clone() {
      return new Party(this);
    }

    /// <summary>Field number for the "members" field.</summary>
    public const int MembersFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.PartyMember> _repeated_members_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.PartyMember.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.PartyMember> members_ = new pbc::RepeatedField<global::RO2.Net.Pb.PartyMember>();
    public pbc::RepeatedField<global::RO2.Net.Pb.PartyMember> Members {
      get { return members_; }
    }

    /// <summary>Field number for the "loot" field.</summary>
    public const int LootFieldNumber = 2;
    private int loot_;
    public int Loot {
      get { return loot_; }
      set {
        loot_ = value;
      }
    }

    /// <summary>Field number for the "exp" field.</summary>
    public const int ExpFieldNumber = 3;
    private int exp_;
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Party);
    }

    public bool Equals(Party other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!members_.Equals(other.members_)) return false;
      if (Loot != other.Loot) return false;
      if (Exp != other.Exp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= members_.GetHashCode();
      if (Loot != 0) hash ^= Loot.GetHashCode();
      if (Exp != 0) hash ^= Exp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      members_.WriteTo(ref output, _repeated_members_codec);
      if (Loot != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Loot);
      }
      if (Exp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Exp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += members_.CalculateSize(_repeated_members_codec);
      if (Loot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Loot);
      }
      if (Exp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Party other) {
      if (other == null) {
        return;
      }
      members_.Add(other.members_);
      if (other.Loot != 0) {
        Loot = other.Loot;
      }
      if (other.Exp != 0) {
        Exp = other.Exp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            members_.AddEntriesFrom(ref input, _repeated_members_codec);
            break;
          }
          case 16: {
            Loot = input.ReadInt32();
            break;
          }
          case 24: {
            Exp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyMember : pb::IMessage<PartyMember>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyMember> _parser = new pb::MessageParser<PartyMember>(() => new PartyMember());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyMember> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[131]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyMember() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyMember(PartyMember other) : this() {
      char_ = other.char_;
      name_ = other.name_;
      leader_ = other.leader_;
      map_ = other.map_;
      entity_ = other.entity_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      clv_ = other.clv_;
      look_ = other.look_ != null ? other.look_.Clone() : null;
      sp_ = other.sp_;
      maxSp_ = other.maxSp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyMember Clone() {
      return new PartyMember(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "leader" field.</summary>
    public const int LeaderFieldNumber = 3;
    private bool leader_;
    public bool Leader {
      get { return leader_; }
      set {
        leader_ = value;
      }
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 4;
    private string map_ = "";
    public string Map {
      get { return map_; }
      set {
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "entity" field.</summary>
    public const int EntityFieldNumber = 5;
    private uint entity_;
    public uint Entity {
      get { return entity_; }
      set {
        entity_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 6;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 7;
    private int maxHp_;
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "clv" field.</summary>
    public const int ClvFieldNumber = 8;
    private int clv_;
    public int Clv {
      get { return clv_; }
      set {
        clv_ = value;
      }
    }

    /// <summary>Field number for the "look" field.</summary>
    public const int LookFieldNumber = 9;
    private global::RO2.Net.Pb.Look look_;
    public global::RO2.Net.Pb.Look Look {
      get { return look_; }
      set {
        look_ = value;
      }
    }

    /// <summary>Field number for the "sp" field.</summary>
    public const int SpFieldNumber = 10;
    private int sp_;
    public int Sp {
      get { return sp_; }
      set {
        sp_ = value;
      }
    }

    /// <summary>Field number for the "max_sp" field.</summary>
    public const int MaxSpFieldNumber = 11;
    private int maxSp_;
    public int MaxSp {
      get { return maxSp_; }
      set {
        maxSp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyMember);
    }

    public bool Equals(PartyMember other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      if (Name != other.Name) return false;
      if (Leader != other.Leader) return false;
      if (Map != other.Map) return false;
      if (Entity != other.Entity) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (Clv != other.Clv) return false;
      if (!object.Equals(Look, other.Look)) return false;
      if (Sp != other.Sp) return false;
      if (MaxSp != other.MaxSp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Leader != false) hash ^= Leader.GetHashCode();
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      if (Entity != 0) hash ^= Entity.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (Clv != 0) hash ^= Clv.GetHashCode();
      if (look_ != null) hash ^= Look.GetHashCode();
      if (Sp != 0) hash ^= Sp.GetHashCode();
      if (MaxSp != 0) hash ^= MaxSp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Leader != false) {
        output.WriteRawTag(24);
        output.WriteBool(Leader);
      }
      if (Map.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Map);
      }
      if (Entity != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Entity);
      }
      if (Hp != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(MaxHp);
      }
      if (Clv != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Clv);
      }
      if (look_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(Look);
      }
      if (Sp != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Sp);
      }
      if (MaxSp != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(MaxSp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Leader != false) {
        size += 1 + 1;
      }
      if (Map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      if (Entity != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Entity);
      }
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (Clv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Clv);
      }
      if (look_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Look);
      }
      if (Sp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sp);
      }
      if (MaxSp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxSp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyMember other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Leader != false) {
        Leader = other.Leader;
      }
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      if (other.Entity != 0) {
        Entity = other.Entity;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      if (other.Clv != 0) {
        Clv = other.Clv;
      }
      if (other.look_ != null) {
        if (look_ == null) {
          Look = new global::RO2.Net.Pb.Look();
        }
        Look.MergeFrom(other.Look);
      }
      if (other.Sp != 0) {
        Sp = other.Sp;
      }
      if (other.MaxSp != 0) {
        MaxSp = other.MaxSp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Leader = input.ReadBool();
            break;
          }
          case 34: {
            Map = input.ReadString();
            break;
          }
          case 40: {
            Entity = input.ReadUInt32();
            break;
          }
          case 48: {
            Hp = input.ReadInt32();
            break;
          }
          case 56: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 64: {
            Clv = input.ReadInt32();
            break;
          }
          case 74: {
            if (look_ == null) {
              Look = new global::RO2.Net.Pb.Look();
            }
            input.ReadMessage(Look);
            break;
          }
          case 80: {
            Sp = input.ReadInt32();
            break;
          }
          case 88: {
            MaxSp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class FriendAdd : pb::IMessage<FriendAdd>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<FriendAdd> _parser = new pb::MessageParser<FriendAdd>(() => new FriendAdd());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<FriendAdd> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[132]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public FriendAdd() {
      OnConstruction();
    }

    partial void OnConstruction();

    public FriendAdd(FriendAdd other) : this() {
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public FriendAdd Clone() {
      return new FriendAdd(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as FriendAdd);
    }

    public bool Equals(FriendAdd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(FriendAdd other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class FriendRemove : pb::IMessage<FriendRemove>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<FriendRemove> _parser = new pb::MessageParser<FriendRemove>(() => new FriendRemove());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<FriendRemove> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[133]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public FriendRemove() {
      OnConstruction();
    }

    partial void OnConstruction();

    public FriendRemove(FriendRemove other) : this() {
      char_ = other.char_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public FriendRemove Clone() {
      return new FriendRemove(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as FriendRemove);
    }

    public bool Equals(FriendRemove other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(FriendRemove other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class FriendsRefresh : pb::IMessage<FriendsRefresh>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<FriendsRefresh> _parser = new pb::MessageParser<FriendsRefresh>(() => new FriendsRefresh());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<FriendsRefresh> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[134]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public FriendsRefresh() {
      OnConstruction();
    }

    partial void OnConstruction();

    public FriendsRefresh(FriendsRefresh other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public FriendsRefresh Clone() {
      return new FriendsRefresh(this);
    }

    public override bool Equals(object other) {
      return Equals(other as FriendsRefresh);
    }

    public bool Equals(FriendsRefresh other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(FriendsRefresh other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlockAdd : pb::IMessage<BlockAdd>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<BlockAdd> _parser = new pb::MessageParser<BlockAdd>(() => new BlockAdd());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<BlockAdd> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[135]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public BlockAdd() {
      OnConstruction();
    }

    partial void OnConstruction();

    public BlockAdd(BlockAdd other) : this() {
      name_ = other.name_;
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public BlockAdd Clone() {
      return new BlockAdd(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 2;
    private int reason_;
    public int Reason {
      get { return reason_; }
      set {
        reason_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as BlockAdd);
    }

    public bool Equals(BlockAdd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Reason != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Reason != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Reason != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(BlockAdd other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Reason != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Reason = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlockRemove : pb::IMessage<BlockRemove>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<BlockRemove> _parser = new pb::MessageParser<BlockRemove>(() => new BlockRemove());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<BlockRemove> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[136]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public BlockRemove() {
      OnConstruction();
    }

    partial void OnConstruction();

    public BlockRemove(BlockRemove other) : this() {
      char_ = other.char_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public BlockRemove Clone() {
      return new BlockRemove(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as BlockRemove);
    }

    public bool Equals(BlockRemove other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(BlockRemove other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Friends : pb::IMessage<Friends>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Friends> _parser = new pb::MessageParser<Friends>(() => new Friends());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Friends> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[137]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Friends() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Friends(Friends other) : this() {
      friends_ = other.friends_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Friends Clone() {
      return new Friends(this);
    }

    /// <summary>Field number for the "friends" field.</summary>
    public const int Friends_FieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Friend> _repeated_friends_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.Friend.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Friend> friends_ = new pbc::RepeatedField<global::RO2.Net.Pb.Friend>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Friend> Friends_ {
      get { return friends_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Friends);
    }

    public bool Equals(Friends other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!friends_.Equals(other.friends_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= friends_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      friends_.WriteTo(ref output, _repeated_friends_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += friends_.CalculateSize(_repeated_friends_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Friends other) {
      if (other == null) {
        return;
      }
      friends_.Add(other.friends_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            friends_.AddEntriesFrom(ref input, _repeated_friends_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Friend : pb::IMessage<Friend>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Friend> _parser = new pb::MessageParser<Friend>(() => new Friend());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Friend> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[138]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Friend() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Friend(Friend other) : this() {
      char_ = other.char_;
      name_ = other.name_;
      online_ = other.online_;
      clv_ = other.clv_;
      jlv_ = other.jlv_;
      job_ = other.job_;
      map_ = other.map_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Friend Clone() {
      return new Friend(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "online" field.</summary>
    public const int OnlineFieldNumber = 3;
    private bool online_;
    public bool Online {
      get { return online_; }
      set {
        online_ = value;
      }
    }

    /// <summary>Field number for the "clv" field.</summary>
    public const int ClvFieldNumber = 4;
    private int clv_;
    public int Clv {
      get { return clv_; }
      set {
        clv_ = value;
      }
    }

    /// <summary>Field number for the "jlv" field.</summary>
    public const int JlvFieldNumber = 5;
    private int jlv_;
    public int Jlv {
      get { return jlv_; }
      set {
        jlv_ = value;
      }
    }

    /// <summary>Field number for the "job" field.</summary>
    public const int JobFieldNumber = 6;
    private string job_ = "";
    public string Job {
      get { return job_; }
      set {
        job_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "map" field.</summary>
    public const int MapFieldNumber = 7;
    private string map_ = "";
    public string Map {
      get { return map_; }
      set {
        map_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Friend);
    }

    public bool Equals(Friend other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      if (Name != other.Name) return false;
      if (Online != other.Online) return false;
      if (Clv != other.Clv) return false;
      if (Jlv != other.Jlv) return false;
      if (Job != other.Job) return false;
      if (Map != other.Map) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Online != false) hash ^= Online.GetHashCode();
      if (Clv != 0) hash ^= Clv.GetHashCode();
      if (Jlv != 0) hash ^= Jlv.GetHashCode();
      if (Job.Length != 0) hash ^= Job.GetHashCode();
      if (Map.Length != 0) hash ^= Map.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Online != false) {
        output.WriteRawTag(24);
        output.WriteBool(Online);
      }
      if (Clv != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Clv);
      }
      if (Jlv != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Jlv);
      }
      if (Job.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Job);
      }
      if (Map.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Map);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Online != false) {
        size += 1 + 1;
      }
      if (Clv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Clv);
      }
      if (Jlv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Jlv);
      }
      if (Job.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Job);
      }
      if (Map.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Map);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Friend other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Online != false) {
        Online = other.Online;
      }
      if (other.Clv != 0) {
        Clv = other.Clv;
      }
      if (other.Jlv != 0) {
        Jlv = other.Jlv;
      }
      if (other.Job.Length != 0) {
        Job = other.Job;
      }
      if (other.Map.Length != 0) {
        Map = other.Map;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Online = input.ReadBool();
            break;
          }
          case 32: {
            Clv = input.ReadInt32();
            break;
          }
          case 40: {
            Jlv = input.ReadInt32();
            break;
          }
          case 50: {
            Job = input.ReadString();
            break;
          }
          case 58: {
            Map = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Blocks : pb::IMessage<Blocks>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Blocks> _parser = new pb::MessageParser<Blocks>(() => new Blocks());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Blocks> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[139]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Blocks() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Blocks(Blocks other) : this() {
      blocked_ = other.blocked_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Blocks Clone() {
      return new Blocks(this);
    }

    /// <summary>Field number for the "blocked" field.</summary>
    public const int BlockedFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Blocked> _repeated_blocked_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.Blocked.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Blocked> blocked_ = new pbc::RepeatedField<global::RO2.Net.Pb.Blocked>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Blocked> Blocked {
      get { return blocked_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Blocks);
    }

    public bool Equals(Blocks other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!blocked_.Equals(other.blocked_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= blocked_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      blocked_.WriteTo(ref output, _repeated_blocked_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += blocked_.CalculateSize(_repeated_blocked_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Blocks other) {
      if (other == null) {
        return;
      }
      blocked_.Add(other.blocked_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            blocked_.AddEntriesFrom(ref input, _repeated_blocked_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Blocked : pb::IMessage<Blocked>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Blocked> _parser = new pb::MessageParser<Blocked>(() => new Blocked());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Blocked> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[140]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Blocked() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Blocked(Blocked other) : this() {
      char_ = other.char_;
      name_ = other.name_;
      reason_ = other.reason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Blocked Clone() {
      return new Blocked(this);
    }

    /// <summary>Field number for the "char" field.</summary>
    public const int CharFieldNumber = 1;
    private long char_;
    public long Char {
      get { return char_; }
      set {
        char_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 3;
    private int reason_;
    public int Reason {
      get { return reason_; }
      set {
        reason_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Blocked);
    }

    public bool Equals(Blocked other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Char != other.Char) return false;
      if (Name != other.Name) return false;
      if (Reason != other.Reason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Char != 0L) hash ^= Char.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Reason != 0) hash ^= Reason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Char != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Char);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Reason != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Reason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Char != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Char);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Reason != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Blocked other) {
      if (other == null) {
        return;
      }
      if (other.Char != 0L) {
        Char = other.Char;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Reason != 0) {
        Reason = other.Reason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Char = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Reason = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class QuestStep : pb::IMessage<QuestStep>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<QuestStep> _parser = new pb::MessageParser<QuestStep>(() => new QuestStep());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<QuestStep> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[141]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public QuestStep() {
      OnConstruction();
    }

    partial void OnConstruction();

    public QuestStep(QuestStep other) : this() {
      text_ = other.text_;
      count_ = other.count_;
      need_ = other.need_;
      done_ = other.done_;
      scene_ = other.scene_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public QuestStep Clone() {
      return new QuestStep(this);
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 1;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "need" field.</summary>
    public const int NeedFieldNumber = 3;
    private int need_;
    public int Need {
      get { return need_; }
      set {
        need_ = value;
      }
    }

    /// <summary>Field number for the "done" field.</summary>
    public const int DoneFieldNumber = 4;
    private bool done_;
    public bool Done {
      get { return done_; }
      set {
        done_ = value;
      }
    }

    /// <summary>Field number for the "scene" field.</summary>
    public const int SceneFieldNumber = 5;
    private string scene_ = "";
    public string Scene {
      get { return scene_; }
      set {
        scene_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as QuestStep);
    }

    public bool Equals(QuestStep other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Text != other.Text) return false;
      if (Count != other.Count) return false;
      if (Need != other.Need) return false;
      if (Done != other.Done) return false;
      if (Scene != other.Scene) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Need != 0) hash ^= Need.GetHashCode();
      if (Done != false) hash ^= Done.GetHashCode();
      if (Scene.Length != 0) hash ^= Scene.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Text.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Text);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (Need != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Need);
      }
      if (Done != false) {
        output.WriteRawTag(32);
        output.WriteBool(Done);
      }
      if (Scene.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Scene);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Need != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Need);
      }
      if (Done != false) {
        size += 1 + 1;
      }
      if (Scene.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Scene);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(QuestStep other) {
      if (other == null) {
        return;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Need != 0) {
        Need = other.Need;
      }
      if (other.Done != false) {
        Done = other.Done;
      }
      if (other.Scene.Length != 0) {
        Scene = other.Scene;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Text = input.ReadString();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          case 24: {
            Need = input.ReadInt32();
            break;
          }
          case 32: {
            Done = input.ReadBool();
            break;
          }
          case 42: {
            Scene = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BoardOpened : pb::IMessage<BoardOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<BoardOpened> _parser = new pb::MessageParser<BoardOpened>(() => new BoardOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<BoardOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[142]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public BoardOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public BoardOpened(BoardOpened other) : this() {
      npc_ = other.npc_;
      quests_ = other.quests_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public BoardOpened Clone() {
      return new BoardOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "quests" field.</summary>
    public const int QuestsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.QuestChanged> _repeated_quests_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.QuestChanged.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.QuestChanged> quests_ = new pbc::RepeatedField<global::RO2.Net.Pb.QuestChanged>();
    public pbc::RepeatedField<global::RO2.Net.Pb.QuestChanged> Quests {
      get { return quests_; }
    }

    public override bool Equals(object other) {
      return Equals(other as BoardOpened);
    }

    public bool Equals(BoardOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!quests_.Equals(other.quests_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= quests_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      quests_.WriteTo(ref output, _repeated_quests_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += quests_.CalculateSize(_repeated_quests_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(BoardOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      quests_.Add(other.quests_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            quests_.AddEntriesFrom(ref input, _repeated_quests_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartyRules : pb::IMessage<PartyRules>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PartyRules> _parser = new pb::MessageParser<PartyRules>(() => new PartyRules());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PartyRules> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[143]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartyRules() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PartyRules(PartyRules other) : this() {
      loot_ = other.loot_;
      exp_ = other.exp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PartyRules Clone() {
      return new PartyRules(this);
    }

    /// <summary>Field number for the "loot" field.</summary>
    public const int LootFieldNumber = 1;
    private int loot_;
    public int Loot {
      get { return loot_; }
      set {
        loot_ = value;
      }
    }

    /// <summary>Field number for the "exp" field.</summary>
    public const int ExpFieldNumber = 2;
    private int exp_;
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartyRules);
    }

    public bool Equals(PartyRules other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Loot != other.Loot) return false;
      if (Exp != other.Exp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Loot != 0) hash ^= Loot.GetHashCode();
      if (Exp != 0) hash ^= Exp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Loot != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Loot);
      }
      if (Exp != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Exp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Loot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Loot);
      }
      if (Exp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PartyRules other) {
      if (other == null) {
        return;
      }
      if (other.Loot != 0) {
        Loot = other.Loot;
      }
      if (other.Exp != 0) {
        Exp = other.Exp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Loot = input.ReadInt32();
            break;
          }
          case 16: {
            Exp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class UsePromise : pb::IMessage<UsePromise>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<UsePromise> _parser = new pb::MessageParser<UsePromise>(() => new UsePromise());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<UsePromise> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[144]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UsePromise() {
      OnConstruction();
    }

    partial void OnConstruction();

    public UsePromise(UsePromise other) : this() {
      confirm_ = other.confirm_;
      cancel_ = other.cancel_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public UsePromise Clone() {
      return new UsePromise(this);
    }

    /// <summary>Field number for the "confirm" field.</summary>
    public const int ConfirmFieldNumber = 1;
    private bool confirm_;
    public bool Confirm {
      get { return confirm_; }
      set {
        confirm_ = value;
      }
    }

    /// <summary>Field number for the "cancel" field.</summary>
    public const int CancelFieldNumber = 2;
    private bool cancel_;
    public bool Cancel {
      get { return cancel_; }
      set {
        cancel_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UsePromise);
    }

    public bool Equals(UsePromise other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Confirm != other.Confirm) return false;
      if (Cancel != other.Cancel) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Confirm != false) hash ^= Confirm.GetHashCode();
      if (Cancel != false) hash ^= Cancel.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Confirm != false) {
        output.WriteRawTag(8);
        output.WriteBool(Confirm);
      }
      if (Cancel != false) {
        output.WriteRawTag(16);
        output.WriteBool(Cancel);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Confirm != false) {
        size += 1 + 1;
      }
      if (Cancel != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(UsePromise other) {
      if (other == null) {
        return;
      }
      if (other.Confirm != false) {
        Confirm = other.Confirm;
      }
      if (other.Cancel != false) {
        Cancel = other.Cancel;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Confirm = input.ReadBool();
            break;
          }
          case 16: {
            Cancel = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PromiseOffer : pb::IMessage<PromiseOffer>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PromiseOffer> _parser = new pb::MessageParser<PromiseOffer>(() => new PromiseOffer());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PromiseOffer> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[145]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PromiseOffer() {
      OnConstruction();
    }

    partial void OnConstruction();

    public PromiseOffer(PromiseOffer other) : this() {
      destination_ = other.destination_;
      zeny_ = other.zeny_;
      back_ = other.back_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PromiseOffer Clone() {
      return new PromiseOffer(this);
    }

    /// <summary>Field number for the "destination" field.</summary>
    public const int DestinationFieldNumber = 1;
    private string destination_ = "";
    public string Destination {
      get { return destination_; }
      set {
        destination_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 2;
    private long zeny_;
    public long Zeny {
      get { return zeny_; }
      set {
        zeny_ = value;
      }
    }

    /// <summary>Field number for the "back" field.</summary>
    public const int BackFieldNumber = 3;
    private bool back_;
    public bool Back {
      get { return back_; }
      set {
        back_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PromiseOffer);
    }

    public bool Equals(PromiseOffer other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Destination != other.Destination) return false;
      if (Zeny != other.Zeny) return false;
      if (Back != other.Back) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Destination.Length != 0) hash ^= Destination.GetHashCode();
      if (Zeny != 0L) hash ^= Zeny.GetHashCode();
      if (Back != false) hash ^= Back.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Destination.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Destination);
      }
      if (Zeny != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Zeny);
      }
      if (Back != false) {
        output.WriteRawTag(24);
        output.WriteBool(Back);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Destination.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Destination);
      }
      if (Zeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      if (Back != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PromiseOffer other) {
      if (other == null) {
        return;
      }
      if (other.Destination.Length != 0) {
        Destination = other.Destination;
      }
      if (other.Zeny != 0L) {
        Zeny = other.Zeny;
      }
      if (other.Back != false) {
        Back = other.Back;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Destination = input.ReadString();
            break;
          }
          case 16: {
            Zeny = input.ReadInt64();
            break;
          }
          case 24: {
            Back = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Casting : pb::IMessage<Casting>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Casting> _parser = new pb::MessageParser<Casting>(() => new Casting());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Casting> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[146]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Casting() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Casting(Casting other) : this() {
      id_ = other.id_;
      seconds_ = other.seconds_;
      kind_ = other.kind_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Casting Clone() {
      return new Casting(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "seconds" field.</summary>
    public const int SecondsFieldNumber = 2;
    private float seconds_;
    public float Seconds {
      get { return seconds_; }
      set {
        seconds_ = value;
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 3;
    private int kind_;
    public int Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Casting);
    }

    public bool Equals(Casting other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Seconds, other.Seconds)) return false;
      if (Kind != other.Kind) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Seconds != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Seconds);
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Seconds != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Seconds);
      }
      if (Kind != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Kind);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Seconds != 0F) {
        size += 1 + 4;
      }
      if (Kind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Kind);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Casting other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Seconds != 0F) {
        Seconds = other.Seconds;
      }
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 21: {
            Seconds = input.ReadFloat();
            break;
          }
          case 24: {
            Kind = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ExpGained : pb::IMessage<ExpGained>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ExpGained> _parser = new pb::MessageParser<ExpGained>(() => new ExpGained());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ExpGained> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[147]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ExpGained() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ExpGained(ExpGained other) : this() {
      cxp_ = other.cxp_;
      jxp_ = other.jxp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ExpGained Clone() {
      return new ExpGained(this);
    }

    /// <summary>Field number for the "cxp" field.</summary>
    public const int CxpFieldNumber = 1;
    private long cxp_;
    public long Cxp {
      get { return cxp_; }
      set {
        cxp_ = value;
      }
    }

    /// <summary>Field number for the "jxp" field.</summary>
    public const int JxpFieldNumber = 2;
    private long jxp_;
    public long Jxp {
      get { return jxp_; }
      set {
        jxp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ExpGained);
    }

    public bool Equals(ExpGained other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Cxp != other.Cxp) return false;
      if (Jxp != other.Jxp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Cxp != 0L) hash ^= Cxp.GetHashCode();
      if (Jxp != 0L) hash ^= Jxp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Cxp != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Cxp);
      }
      if (Jxp != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Jxp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Cxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cxp);
      }
      if (Jxp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Jxp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ExpGained other) {
      if (other == null) {
        return;
      }
      if (other.Cxp != 0L) {
        Cxp = other.Cxp;
      }
      if (other.Jxp != 0L) {
        Jxp = other.Jxp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Cxp = input.ReadInt64();
            break;
          }
          case 16: {
            Jxp = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Buffs : pb::IMessage<Buffs>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Buffs> _parser = new pb::MessageParser<Buffs>(() => new Buffs());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Buffs> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[148]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Buffs() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Buffs(Buffs other) : this() {
      buffs_ = other.buffs_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Buffs Clone() {
      return new Buffs(this);
    }

    /// <summary>Field number for the "buffs" field.</summary>
    public const int Buffs_FieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Buff> _repeated_buffs_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.Buff.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Buff> buffs_ = new pbc::RepeatedField<global::RO2.Net.Pb.Buff>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Buff> Buffs_ {
      get { return buffs_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Buffs);
    }

    public bool Equals(Buffs other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!buffs_.Equals(other.buffs_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= buffs_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      buffs_.WriteTo(ref output, _repeated_buffs_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += buffs_.CalculateSize(_repeated_buffs_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Buffs other) {
      if (other == null) {
        return;
      }
      buffs_.Add(other.buffs_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            buffs_.AddEntriesFrom(ref input, _repeated_buffs_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Buff : pb::IMessage<Buff>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Buff> _parser = new pb::MessageParser<Buff>(() => new Buff());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Buff> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[149]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Buff() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Buff(Buff other) : this() {
      addition_ = other.addition_;
      name_ = other.name_;
      desc_ = other.desc_;
      icon_ = other.icon_;
      secsLeft_ = other.secsLeft_;
      secs_ = other.secs_;
      item_ = other.item_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Buff Clone() {
      return new Buff(this);
    }

    /// <summary>Field number for the "addition" field.</summary>
    public const int AdditionFieldNumber = 1;
    private int addition_;
    public int Addition {
      get { return addition_; }
      set {
        addition_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "desc" field.</summary>
    public const int DescFieldNumber = 3;
    private string desc_ = "";
    public string Desc {
      get { return desc_; }
      set {
        desc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 4;
    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    /// <summary>Field number for the "secs_left" field.</summary>
    public const int SecsLeftFieldNumber = 5;
    private float secsLeft_;
    public float SecsLeft {
      get { return secsLeft_; }
      set {
        secsLeft_ = value;
      }
    }

    /// <summary>Field number for the "secs" field.</summary>
    public const int SecsFieldNumber = 6;
    private float secs_;
    public float Secs {
      get { return secs_; }
      set {
        secs_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 7;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Buff);
    }

    public bool Equals(Buff other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Addition != other.Addition) return false;
      if (Name != other.Name) return false;
      if (Desc != other.Desc) return false;
      if (Icon != other.Icon) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SecsLeft, other.SecsLeft)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Secs, other.Secs)) return false;
      if (Item != other.Item) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Addition != 0) hash ^= Addition.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Desc.Length != 0) hash ^= Desc.GetHashCode();
      if (Icon != 0) hash ^= Icon.GetHashCode();
      if (SecsLeft != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SecsLeft);
      if (Secs != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Secs);
      if (Item != 0) hash ^= Item.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Addition != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Addition);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Desc.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Desc);
      }
      if (Icon != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Icon);
      }
      if (SecsLeft != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(SecsLeft);
      }
      if (Secs != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Secs);
      }
      if (Item != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Item);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Addition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Addition);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Desc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Desc);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (SecsLeft != 0F) {
        size += 1 + 4;
      }
      if (Secs != 0F) {
        size += 1 + 4;
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Buff other) {
      if (other == null) {
        return;
      }
      if (other.Addition != 0) {
        Addition = other.Addition;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Desc.Length != 0) {
        Desc = other.Desc;
      }
      if (other.Icon != 0) {
        Icon = other.Icon;
      }
      if (other.SecsLeft != 0F) {
        SecsLeft = other.SecsLeft;
      }
      if (other.Secs != 0F) {
        Secs = other.Secs;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Addition = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Desc = input.ReadString();
            break;
          }
          case 32: {
            Icon = input.ReadInt32();
            break;
          }
          case 45: {
            SecsLeft = input.ReadFloat();
            break;
          }
          case 53: {
            Secs = input.ReadFloat();
            break;
          }
          case 56: {
            Item = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Wear : pb::IMessage<Wear>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Wear> _parser = new pb::MessageParser<Wear>(() => new Wear());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Wear> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[150]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Wear() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Wear(Wear other) : this() {
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Wear Clone() {
      return new Wear(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ItemWear> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.ItemWear.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ItemWear> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.ItemWear>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ItemWear> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Wear);
    }

    public bool Equals(Wear other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Wear other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ItemWear : pb::IMessage<ItemWear>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ItemWear> _parser = new pb::MessageParser<ItemWear>(() => new ItemWear());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ItemWear> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[151]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ItemWear() {
      OnConstruction();
    }

    partial void OnConstruction();

    public ItemWear(ItemWear other) : this() {
      item_ = other.item_;
      dur_ = other.dur_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ItemWear Clone() {
      return new ItemWear(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "dur" field.</summary>
    public const int DurFieldNumber = 2;
    private int dur_;
    public int Dur {
      get { return dur_; }
      set {
        dur_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ItemWear);
    }

    public bool Equals(ItemWear other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Dur != other.Dur) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Dur != 0) hash ^= Dur.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Dur != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dur);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Dur != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dur);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ItemWear other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Dur != 0) {
        Dur = other.Dur;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Dur = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RepairOpened : pb::IMessage<RepairOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<RepairOpened> _parser = new pb::MessageParser<RepairOpened>(() => new RepairOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<RepairOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[152]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public RepairOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public RepairOpened(RepairOpened other) : this() {
      npc_ = other.npc_;
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public RepairOpened Clone() {
      return new RepairOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.RepairCost> _repeated_items_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.RepairCost.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.RepairCost> items_ = new pbc::RepeatedField<global::RO2.Net.Pb.RepairCost>();
    public pbc::RepeatedField<global::RO2.Net.Pb.RepairCost> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as RepairOpened);
    }

    public bool Equals(RepairOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= items_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(RepairOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RepairCost : pb::IMessage<RepairCost>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<RepairCost> _parser = new pb::MessageParser<RepairCost>(() => new RepairCost());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<RepairCost> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[153]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public RepairCost() {
      OnConstruction();
    }

    partial void OnConstruction();

    public RepairCost(RepairCost other) : this() {
      item_ = other.item_;
      cost_ = other.cost_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public RepairCost Clone() {
      return new RepairCost(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "cost" field.</summary>
    public const int CostFieldNumber = 2;
    private long cost_;
    public long Cost {
      get { return cost_; }
      set {
        cost_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as RepairCost);
    }

    public bool Equals(RepairCost other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Item != other.Item) return false;
      if (Cost != other.Cost) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Cost != 0L) hash ^= Cost.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Item != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Item);
      }
      if (Cost != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Cost);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Cost != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cost);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(RepairCost other) {
      if (other == null) {
        return;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Cost != 0L) {
        Cost = other.Cost;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Item = input.ReadInt32();
            break;
          }
          case 16: {
            Cost = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Repair : pb::IMessage<Repair>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Repair> _parser = new pb::MessageParser<Repair>(() => new Repair());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Repair> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[154]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Repair() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Repair(Repair other) : this() {
      npc_ = other.npc_;
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Repair Clone() {
      return new Repair(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 2;
    private static readonly pb::FieldCodec<int> _repeated_items_codec
        = pb::FieldCodec.ForInt32(18);
    private readonly pbc::RepeatedField<int> items_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Repair);
    }

    public bool Equals(Repair other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= items_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Repair other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18:
          case 16: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponUpgrade : pb::IMessage<WeaponUpgrade>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponUpgrade> _parser = new pb::MessageParser<WeaponUpgrade>(() => new WeaponUpgrade());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponUpgrade> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[155]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponUpgrade() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponUpgrade(WeaponUpgrade other) : this() {
      npc_ = other.npc_;
      slot_ = other.slot_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponUpgrade Clone() {
      return new WeaponUpgrade(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 2;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponUpgrade);
    }

    public bool Equals(WeaponUpgrade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Slot != other.Slot) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Slot != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Slot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponUpgrade other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Slot = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponRetype : pb::IMessage<WeaponRetype>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponRetype> _parser = new pb::MessageParser<WeaponRetype>(() => new WeaponRetype());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponRetype> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[156]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponRetype() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponRetype(WeaponRetype other) : this() {
      npc_ = other.npc_;
      slot_ = other.slot_;
      type_ = other.type_;
      addName_ = other.addName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponRetype Clone() {
      return new WeaponRetype(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 2;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 3;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "add_name" field.</summary>
    public const int AddNameFieldNumber = 4;
    private int addName_;
    public int AddName {
      get { return addName_; }
      set {
        addName_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponRetype);
    }

    public bool Equals(WeaponRetype other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Slot != other.Slot) return false;
      if (Type != other.Type) return false;
      if (AddName != other.AddName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (AddName != 0) hash ^= AddName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Slot != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Slot);
      }
      if (Type != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Type);
      }
      if (AddName != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(AddName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (AddName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AddName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponRetype other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.AddName != 0) {
        AddName = other.AddName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Slot = input.ReadInt32();
            break;
          }
          case 24: {
            Type = input.ReadInt32();
            break;
          }
          case 32: {
            AddName = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponRename : pb::IMessage<WeaponRename>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponRename> _parser = new pb::MessageParser<WeaponRename>(() => new WeaponRename());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponRename> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[157]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponRename() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponRename(WeaponRename other) : this() {
      npc_ = other.npc_;
      slot_ = other.slot_;
      addName_ = other.addName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponRename Clone() {
      return new WeaponRename(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 2;
    private int slot_;
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "add_name" field.</summary>
    public const int AddNameFieldNumber = 3;
    private int addName_;
    public int AddName {
      get { return addName_; }
      set {
        addName_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponRename);
    }

    public bool Equals(WeaponRename other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Slot != other.Slot) return false;
      if (AddName != other.AddName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (AddName != 0) hash ^= AddName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Slot != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Slot);
      }
      if (AddName != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(AddName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Slot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (AddName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AddName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponRename other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.AddName != 0) {
        AddName = other.AddName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Slot = input.ReadInt32();
            break;
          }
          case 24: {
            AddName = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SmithTitles : pb::IMessage<SmithTitles>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SmithTitles> _parser = new pb::MessageParser<SmithTitles>(() => new SmithTitles());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SmithTitles> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[158]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SmithTitles() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SmithTitles(SmithTitles other) : this() {
      npc_ = other.npc_;
      titles_ = other.titles_.Clone();
      kinds_ = other.kinds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SmithTitles Clone() {
      return new SmithTitles(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "titles" field.</summary>
    public const int TitlesFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.SmithTitle> _repeated_titles_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.SmithTitle.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.SmithTitle> titles_ = new pbc::RepeatedField<global::RO2.Net.Pb.SmithTitle>();
    public pbc::RepeatedField<global::RO2.Net.Pb.SmithTitle> Titles {
      get { return titles_; }
    }

    /// <summary>Field number for the "kinds" field.</summary>
    public const int KindsFieldNumber = 3;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.WeaponKind> _repeated_kinds_codec
        = pb::FieldCodec.ForMessage(26, global::RO2.Net.Pb.WeaponKind.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.WeaponKind> kinds_ = new pbc::RepeatedField<global::RO2.Net.Pb.WeaponKind>();
    public pbc::RepeatedField<global::RO2.Net.Pb.WeaponKind> Kinds {
      get { return kinds_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SmithTitles);
    }

    public bool Equals(SmithTitles other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!titles_.Equals(other.titles_)) return false;
      if(!kinds_.Equals(other.kinds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= titles_.GetHashCode();
      hash ^= kinds_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      titles_.WriteTo(ref output, _repeated_titles_codec);
      kinds_.WriteTo(ref output, _repeated_kinds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += titles_.CalculateSize(_repeated_titles_codec);
      size += kinds_.CalculateSize(_repeated_kinds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SmithTitles other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      titles_.Add(other.titles_);
      kinds_.Add(other.kinds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            titles_.AddEntriesFrom(ref input, _repeated_titles_codec);
            break;
          }
          case 26: {
            kinds_.AddEntriesFrom(ref input, _repeated_kinds_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SmithTitle : pb::IMessage<SmithTitle>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SmithTitle> _parser = new pb::MessageParser<SmithTitle>(() => new SmithTitle());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SmithTitle> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[159]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SmithTitle() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SmithTitle(SmithTitle other) : this() {
      id_ = other.id_;
      type_ = other.type_;
      wlv_ = other.wlv_;
      cost_ = other.cost_;
      text_ = other.text_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SmithTitle Clone() {
      return new SmithTitle(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "wlv" field.</summary>
    public const int WlvFieldNumber = 3;
    private int wlv_;
    public int Wlv {
      get { return wlv_; }
      set {
        wlv_ = value;
      }
    }

    /// <summary>Field number for the "cost" field.</summary>
    public const int CostFieldNumber = 4;
    private long cost_;
    public long Cost {
      get { return cost_; }
      set {
        cost_ = value;
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 5;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SmithTitle);
    }

    public bool Equals(SmithTitle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Type != other.Type) return false;
      if (Wlv != other.Wlv) return false;
      if (Cost != other.Cost) return false;
      if (Text != other.Text) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Wlv != 0) hash ^= Wlv.GetHashCode();
      if (Cost != 0L) hash ^= Cost.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Type != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Type);
      }
      if (Wlv != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Wlv);
      }
      if (Cost != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Cost);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Text);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Wlv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wlv);
      }
      if (Cost != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cost);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SmithTitle other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Wlv != 0) {
        Wlv = other.Wlv;
      }
      if (other.Cost != 0L) {
        Cost = other.Cost;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            Type = input.ReadInt32();
            break;
          }
          case 24: {
            Wlv = input.ReadInt32();
            break;
          }
          case 32: {
            Cost = input.ReadInt64();
            break;
          }
          case 42: {
            Text = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponKind : pb::IMessage<WeaponKind>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WeaponKind> _parser = new pb::MessageParser<WeaponKind>(() => new WeaponKind());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WeaponKind> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[160]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WeaponKind() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WeaponKind(WeaponKind other) : this() {
      type_ = other.type_;
      name_ = other.name_;
      mesh_ = other.mesh_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WeaponKind Clone() {
      return new WeaponKind(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mesh" field.</summary>
    public const int MeshFieldNumber = 3;
    private string mesh_ = "";
    public string Mesh {
      get { return mesh_; }
      set {
        mesh_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WeaponKind);
    }

    public bool Equals(WeaponKind other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Name != other.Name) return false;
      if (Mesh != other.Mesh) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Mesh.Length != 0) hash ^= Mesh.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Mesh.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Mesh);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Mesh.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mesh);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WeaponKind other) {
      if (other == null) {
        return;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Mesh.Length != 0) {
        Mesh = other.Mesh;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Mesh = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Scene : pb::IMessage<Scene>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Scene> _parser = new pb::MessageParser<Scene>(() => new Scene());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Scene> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[161]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Scene() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Scene(Scene other) : this() {
      name_ = other.name_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Scene Clone() {
      return new Scene(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Scene);
    }

    public bool Equals(Scene other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Scene other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailList : pb::IMessage<MailList>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailList> _parser = new pb::MessageParser<MailList>(() => new MailList());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailList> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[162]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailList() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailList(MailList other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailList Clone() {
      return new MailList(this);
    }

    public override bool Equals(object other) {
      return Equals(other as MailList);
    }

    public bool Equals(MailList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailList other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailSend : pb::IMessage<MailSend>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailSend> _parser = new pb::MessageParser<MailSend>(() => new MailSend());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailSend> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[163]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailSend() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailSend(MailSend other) : this() {
      to_ = other.to_;
      subject_ = other.subject_;
      text_ = other.text_;
      item_ = other.item_;
      count_ = other.count_;
      zeny_ = other.zeny_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailSend Clone() {
      return new MailSend(this);
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 1;
    private string to_ = "";
    public string To {
      get { return to_; }
      set {
        to_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "subject" field.</summary>
    public const int SubjectFieldNumber = 2;
    private string subject_ = "";
    public string Subject {
      get { return subject_; }
      set {
        subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 3;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 4;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 5;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 6;
    private long zeny_;
    public long Zeny {
      get { return zeny_; }
      set {
        zeny_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailSend);
    }

    public bool Equals(MailSend other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (To != other.To) return false;
      if (Subject != other.Subject) return false;
      if (Text != other.Text) return false;
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      if (Zeny != other.Zeny) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (To.Length != 0) hash ^= To.GetHashCode();
      if (Subject.Length != 0) hash ^= Subject.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Zeny != 0L) hash ^= Zeny.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (To.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(To);
      }
      if (Subject.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Subject);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Text);
      }
      if (Item != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Count);
      }
      if (Zeny != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Zeny);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (To.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(To);
      }
      if (Subject.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Zeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailSend other) {
      if (other == null) {
        return;
      }
      if (other.To.Length != 0) {
        To = other.To;
      }
      if (other.Subject.Length != 0) {
        Subject = other.Subject;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Zeny != 0L) {
        Zeny = other.Zeny;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            To = input.ReadString();
            break;
          }
          case 18: {
            Subject = input.ReadString();
            break;
          }
          case 26: {
            Text = input.ReadString();
            break;
          }
          case 32: {
            Item = input.ReadInt32();
            break;
          }
          case 40: {
            Count = input.ReadInt32();
            break;
          }
          case 48: {
            Zeny = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailRead : pb::IMessage<MailRead>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailRead> _parser = new pb::MessageParser<MailRead>(() => new MailRead());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailRead> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[164]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailRead() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailRead(MailRead other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailRead Clone() {
      return new MailRead(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailRead);
    }

    public bool Equals(MailRead other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailRead other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailTake : pb::IMessage<MailTake>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailTake> _parser = new pb::MessageParser<MailTake>(() => new MailTake());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailTake> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[165]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailTake() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailTake(MailTake other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailTake Clone() {
      return new MailTake(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailTake);
    }

    public bool Equals(MailTake other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailTake other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailDelete : pb::IMessage<MailDelete>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailDelete> _parser = new pb::MessageParser<MailDelete>(() => new MailDelete());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailDelete> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[166]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailDelete() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailDelete(MailDelete other) : this() {
      id_ = other.id_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailDelete Clone() {
      return new MailDelete(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailDelete);
    }

    public bool Equals(MailDelete other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailDelete other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Mail : pb::IMessage<Mail>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Mail> _parser = new pb::MessageParser<Mail>(() => new Mail());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Mail> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[167]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Mail() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Mail(Mail other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      subject_ = other.subject_;
      text_ = other.text_;
      item_ = other.item_;
      count_ = other.count_;
      zeny_ = other.zeny_;
      sentAt_ = other.sentAt_;
      expiresAt_ = other.expiresAt_;
      read_ = other.read_;
      taken_ = other.taken_;
      arrivesAt_ = other.arrivesAt_;
      itemName_ = other.itemName_;
      itemIcon_ = other.itemIcon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Mail Clone() {
      return new Mail(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "subject" field.</summary>
    public const int SubjectFieldNumber = 3;
    private string subject_ = "";
    public string Subject {
      get { return subject_; }
      set {
        subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 4;
    private string text_ = "";
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 5;
    private int item_;
    public int Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 6;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "zeny" field.</summary>
    public const int ZenyFieldNumber = 7;
    private long zeny_;
    public long Zeny {
      get { return zeny_; }
      set {
        zeny_ = value;
      }
    }

    /// <summary>Field number for the "sent_at" field.</summary>
    public const int SentAtFieldNumber = 9;
    private long sentAt_;
    public long SentAt {
      get { return sentAt_; }
      set {
        sentAt_ = value;
      }
    }

    /// <summary>Field number for the "expires_at" field.</summary>
    public const int ExpiresAtFieldNumber = 10;
    private long expiresAt_;
    public long ExpiresAt {
      get { return expiresAt_; }
      set {
        expiresAt_ = value;
      }
    }

    /// <summary>Field number for the "read" field.</summary>
    public const int ReadFieldNumber = 11;
    private bool read_;
    public bool Read {
      get { return read_; }
      set {
        read_ = value;
      }
    }

    /// <summary>Field number for the "taken" field.</summary>
    public const int TakenFieldNumber = 12;
    private bool taken_;
    public bool Taken {
      get { return taken_; }
      set {
        taken_ = value;
      }
    }

    /// <summary>Field number for the "arrives_at" field.</summary>
    public const int ArrivesAtFieldNumber = 13;
    private long arrivesAt_;
    public long ArrivesAt {
      get { return arrivesAt_; }
      set {
        arrivesAt_ = value;
      }
    }

    /// <summary>Field number for the "item_name" field.</summary>
    public const int ItemNameFieldNumber = 14;
    private string itemName_ = "";
    public string ItemName {
      get { return itemName_; }
      set {
        itemName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "item_icon" field.</summary>
    public const int ItemIconFieldNumber = 15;
    private int itemIcon_;
    public int ItemIcon {
      get { return itemIcon_; }
      set {
        itemIcon_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Mail);
    }

    public bool Equals(Mail other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Subject != other.Subject) return false;
      if (Text != other.Text) return false;
      if (Item != other.Item) return false;
      if (Count != other.Count) return false;
      if (Zeny != other.Zeny) return false;
      if (SentAt != other.SentAt) return false;
      if (ExpiresAt != other.ExpiresAt) return false;
      if (Read != other.Read) return false;
      if (Taken != other.Taken) return false;
      if (ArrivesAt != other.ArrivesAt) return false;
      if (ItemName != other.ItemName) return false;
      if (ItemIcon != other.ItemIcon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Subject.Length != 0) hash ^= Subject.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (Item != 0) hash ^= Item.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Zeny != 0L) hash ^= Zeny.GetHashCode();
      if (SentAt != 0L) hash ^= SentAt.GetHashCode();
      if (ExpiresAt != 0L) hash ^= ExpiresAt.GetHashCode();
      if (Read != false) hash ^= Read.GetHashCode();
      if (Taken != false) hash ^= Taken.GetHashCode();
      if (ArrivesAt != 0L) hash ^= ArrivesAt.GetHashCode();
      if (ItemName.Length != 0) hash ^= ItemName.GetHashCode();
      if (ItemIcon != 0) hash ^= ItemIcon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Subject.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Subject);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Text);
      }
      if (Item != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Item);
      }
      if (Count != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Count);
      }
      if (Zeny != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(Zeny);
      }
      if (SentAt != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(SentAt);
      }
      if (ExpiresAt != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(ExpiresAt);
      }
      if (Read != false) {
        output.WriteRawTag(88);
        output.WriteBool(Read);
      }
      if (Taken != false) {
        output.WriteRawTag(96);
        output.WriteBool(Taken);
      }
      if (ArrivesAt != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(ArrivesAt);
      }
      if (ItemName.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(ItemName);
      }
      if (ItemIcon != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(ItemIcon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Subject.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (Item != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Item);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Zeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Zeny);
      }
      if (SentAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SentAt);
      }
      if (ExpiresAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ExpiresAt);
      }
      if (Read != false) {
        size += 1 + 1;
      }
      if (Taken != false) {
        size += 1 + 1;
      }
      if (ArrivesAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ArrivesAt);
      }
      if (ItemName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemName);
      }
      if (ItemIcon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemIcon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Mail other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Subject.Length != 0) {
        Subject = other.Subject;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.Item != 0) {
        Item = other.Item;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Zeny != 0L) {
        Zeny = other.Zeny;
      }
      if (other.SentAt != 0L) {
        SentAt = other.SentAt;
      }
      if (other.ExpiresAt != 0L) {
        ExpiresAt = other.ExpiresAt;
      }
      if (other.Read != false) {
        Read = other.Read;
      }
      if (other.Taken != false) {
        Taken = other.Taken;
      }
      if (other.ArrivesAt != 0L) {
        ArrivesAt = other.ArrivesAt;
      }
      if (other.ItemName.Length != 0) {
        ItemName = other.ItemName;
      }
      if (other.ItemIcon != 0) {
        ItemIcon = other.ItemIcon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Subject = input.ReadString();
            break;
          }
          case 34: {
            Text = input.ReadString();
            break;
          }
          case 40: {
            Item = input.ReadInt32();
            break;
          }
          case 48: {
            Count = input.ReadInt32();
            break;
          }
          case 56: {
            Zeny = input.ReadInt64();
            break;
          }
          case 72: {
            SentAt = input.ReadInt64();
            break;
          }
          case 80: {
            ExpiresAt = input.ReadInt64();
            break;
          }
          case 88: {
            Read = input.ReadBool();
            break;
          }
          case 96: {
            Taken = input.ReadBool();
            break;
          }
          case 104: {
            ArrivesAt = input.ReadInt64();
            break;
          }
          case 114: {
            ItemName = input.ReadString();
            break;
          }
          case 120: {
            ItemIcon = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailBox : pb::IMessage<MailBox>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailBox> _parser = new pb::MessageParser<MailBox>(() => new MailBox());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailBox> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[168]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailBox() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailBox(MailBox other) : this() {
      inbox_ = other.inbox_.Clone();
      sent_ = other.sent_.Clone();
      feeZeny_ = other.feeZeny_;
      delayMinutes_ = other.delayMinutes_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailBox Clone() {
      return new MailBox(this);
    }

    /// <summary>Field number for the "inbox" field.</summary>
    public const int InboxFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Mail> _repeated_inbox_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.Mail.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Mail> inbox_ = new pbc::RepeatedField<global::RO2.Net.Pb.Mail>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Mail> Inbox {
      get { return inbox_; }
    }

    /// <summary>Field number for the "sent" field.</summary>
    public const int SentFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.Mail> _repeated_sent_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.Mail.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.Mail> sent_ = new pbc::RepeatedField<global::RO2.Net.Pb.Mail>();
    public pbc::RepeatedField<global::RO2.Net.Pb.Mail> Sent {
      get { return sent_; }
    }

    /// <summary>Field number for the "fee_zeny" field.</summary>
    public const int FeeZenyFieldNumber = 3;
    private long feeZeny_;
    public long FeeZeny {
      get { return feeZeny_; }
      set {
        feeZeny_ = value;
      }
    }

    /// <summary>Field number for the "delay_minutes" field.</summary>
    public const int DelayMinutesFieldNumber = 4;
    private int delayMinutes_;
    public int DelayMinutes {
      get { return delayMinutes_; }
      set {
        delayMinutes_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailBox);
    }

    public bool Equals(MailBox other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!inbox_.Equals(other.inbox_)) return false;
      if(!sent_.Equals(other.sent_)) return false;
      if (FeeZeny != other.FeeZeny) return false;
      if (DelayMinutes != other.DelayMinutes) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= inbox_.GetHashCode();
      hash ^= sent_.GetHashCode();
      if (FeeZeny != 0L) hash ^= FeeZeny.GetHashCode();
      if (DelayMinutes != 0) hash ^= DelayMinutes.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      inbox_.WriteTo(ref output, _repeated_inbox_codec);
      sent_.WriteTo(ref output, _repeated_sent_codec);
      if (FeeZeny != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(FeeZeny);
      }
      if (DelayMinutes != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(DelayMinutes);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += inbox_.CalculateSize(_repeated_inbox_codec);
      size += sent_.CalculateSize(_repeated_sent_codec);
      if (FeeZeny != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FeeZeny);
      }
      if (DelayMinutes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DelayMinutes);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailBox other) {
      if (other == null) {
        return;
      }
      inbox_.Add(other.inbox_);
      sent_.Add(other.sent_);
      if (other.FeeZeny != 0L) {
        FeeZeny = other.FeeZeny;
      }
      if (other.DelayMinutes != 0) {
        DelayMinutes = other.DelayMinutes;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            inbox_.AddEntriesFrom(ref input, _repeated_inbox_codec);
            break;
          }
          case 18: {
            sent_.AddEntriesFrom(ref input, _repeated_sent_codec);
            break;
          }
          case 24: {
            FeeZeny = input.ReadInt64();
            break;
          }
          case 32: {
            DelayMinutes = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MailNew : pb::IMessage<MailNew>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<MailNew> _parser = new pb::MessageParser<MailNew>(() => new MailNew());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<MailNew> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[169]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public MailNew() {
      OnConstruction();
    }

    partial void OnConstruction();

    public MailNew(MailNew other) : this() {
      unread_ = other.unread_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public MailNew Clone() {
      return new MailNew(this);
    }

    /// <summary>Field number for the "unread" field.</summary>
    public const int UnreadFieldNumber = 1;
    private int unread_;
    public int Unread {
      get { return unread_; }
      set {
        unread_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as MailNew);
    }

    public bool Equals(MailNew other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Unread != other.Unread) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Unread != 0) hash ^= Unread.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Unread != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Unread);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Unread != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Unread);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(MailNew other) {
      if (other == null) {
        return;
      }
      if (other.Unread != 0) {
        Unread = other.Unread;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Unread = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Revive : pb::IMessage<Revive>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<Revive> _parser = new pb::MessageParser<Revive>(() => new Revive());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Revive> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[170]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Revive() {
      OnConstruction();
    }

    partial void OnConstruction();

    public Revive(Revive other) : this() {
      choice_ = other.choice_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Revive Clone() {
      return new Revive(this);
    }

    /// <summary>Field number for the "choice" field.</summary>
    public const int ChoiceFieldNumber = 1;
    private int choice_;
    public int Choice {
      get { return choice_; }
      set {
        choice_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Revive);
    }

    public bool Equals(Revive other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Choice != other.Choice) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Choice != 0) hash ^= Choice.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Choice != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Choice);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Choice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Choice);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Revive other) {
      if (other == null) {
        return;
      }
      if (other.Choice != 0) {
        Choice = other.Choice;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Choice = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DeathChoice : pb::IMessage<DeathChoice>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DeathChoice> _parser = new pb::MessageParser<DeathChoice>(() => new DeathChoice());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DeathChoice> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[171]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public DeathChoice() {
      OnConstruction();
    }

    partial void OnConstruction();

    public DeathChoice(DeathChoice other) : this() {
      homeMap_ = other.homeMap_;
      campMap_ = other.campMap_;
      waitSeconds_ = other.waitSeconds_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DeathChoice Clone() {
      return new DeathChoice(this);
    }

    /// <summary>Field number for the "home_map" field.</summary>
    public const int HomeMapFieldNumber = 1;
    private string homeMap_ = "";
    public string HomeMap {
      get { return homeMap_; }
      set {
        homeMap_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "camp_map" field.</summary>
    public const int CampMapFieldNumber = 2;
    private string campMap_ = "";
    public string CampMap {
      get { return campMap_; }
      set {
        campMap_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "wait_seconds" field.</summary>
    public const int WaitSecondsFieldNumber = 3;
    private float waitSeconds_;
    public float WaitSeconds {
      get { return waitSeconds_; }
      set {
        waitSeconds_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DeathChoice);
    }

    public bool Equals(DeathChoice other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HomeMap != other.HomeMap) return false;
      if (CampMap != other.CampMap) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(WaitSeconds, other.WaitSeconds)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (HomeMap.Length != 0) hash ^= HomeMap.GetHashCode();
      if (CampMap.Length != 0) hash ^= CampMap.GetHashCode();
      if (WaitSeconds != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(WaitSeconds);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HomeMap.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(HomeMap);
      }
      if (CampMap.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(CampMap);
      }
      if (WaitSeconds != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(WaitSeconds);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (HomeMap.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HomeMap);
      }
      if (CampMap.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CampMap);
      }
      if (WaitSeconds != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(DeathChoice other) {
      if (other == null) {
        return;
      }
      if (other.HomeMap.Length != 0) {
        HomeMap = other.HomeMap;
      }
      if (other.CampMap.Length != 0) {
        CampMap = other.CampMap;
      }
      if (other.WaitSeconds != 0F) {
        WaitSeconds = other.WaitSeconds;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            HomeMap = input.ReadString();
            break;
          }
          case 18: {
            CampMap = input.ReadString();
            break;
          }
          case 29: {
            WaitSeconds = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WarpOpened : pb::IMessage<WarpOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WarpOpened> _parser = new pb::MessageParser<WarpOpened>(() => new WarpOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WarpOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[172]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WarpOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WarpOpened(WarpOpened other) : this() {
      npc_ = other.npc_;
      destinations_ = other.destinations_.Clone();
      menu_ = other.menu_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WarpOpened Clone() {
      return new WarpOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "destinations" field.</summary>
    public const int DestinationsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.WarpDest> _repeated_destinations_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.WarpDest.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.WarpDest> destinations_ = new pbc::RepeatedField<global::RO2.Net.Pb.WarpDest>();
    public pbc::RepeatedField<global::RO2.Net.Pb.WarpDest> Destinations {
      get { return destinations_; }
    }

    /// <summary>Field number for the "menu" field.</summary>
    public const int MenuFieldNumber = 3;
    private int menu_;
    public int Menu {
      get { return menu_; }
      set {
        menu_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WarpOpened);
    }

    public bool Equals(WarpOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!destinations_.Equals(other.destinations_)) return false;
      if (Menu != other.Menu) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= destinations_.GetHashCode();
      if (Menu != 0) hash ^= Menu.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      destinations_.WriteTo(ref output, _repeated_destinations_codec);
      if (Menu != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Menu);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += destinations_.CalculateSize(_repeated_destinations_codec);
      if (Menu != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Menu);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WarpOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      destinations_.Add(other.destinations_);
      if (other.Menu != 0) {
        Menu = other.Menu;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            destinations_.AddEntriesFrom(ref input, _repeated_destinations_codec);
            break;
          }
          case 24: {
            Menu = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WarpDest : pb::IMessage<WarpDest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WarpDest> _parser = new pb::MessageParser<WarpDest>(() => new WarpDest());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WarpDest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[173]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WarpDest() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WarpDest(WarpDest other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      price_ = other.price_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WarpDest Clone() {
      return new WarpDest(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 3;
    private long price_;
    public long Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WarpDest);
    }

    public bool Equals(WarpDest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Price != other.Price) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Price != 0L) hash ^= Price.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Price != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Price);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Price != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Price);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WarpDest other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Price != 0L) {
        Price = other.Price;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Price = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WarpTo : pb::IMessage<WarpTo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<WarpTo> _parser = new pb::MessageParser<WarpTo>(() => new WarpTo());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WarpTo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[174]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WarpTo() {
      OnConstruction();
    }

    partial void OnConstruction();

    public WarpTo(WarpTo other) : this() {
      npc_ = other.npc_;
      warp_ = other.warp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WarpTo Clone() {
      return new WarpTo(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "warp" field.</summary>
    public const int WarpFieldNumber = 2;
    private int warp_;
    public int Warp {
      get { return warp_; }
      set {
        warp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WarpTo);
    }

    public bool Equals(WarpTo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Warp != other.Warp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Warp != 0) hash ^= Warp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Warp != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Warp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Warp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Warp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(WarpTo other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Warp != 0) {
        Warp = other.Warp;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Warp = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SupplyOpened : pb::IMessage<SupplyOpened>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SupplyOpened> _parser = new pb::MessageParser<SupplyOpened>(() => new SupplyOpened());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SupplyOpened> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[175]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SupplyOpened() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SupplyOpened(SupplyOpened other) : this() {
      npc_ = other.npc_;
      trades_ = other.trades_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SupplyOpened Clone() {
      return new SupplyOpened(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "trades" field.</summary>
    public const int TradesFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.SupplyTrade> _repeated_trades_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.SupplyTrade.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.SupplyTrade> trades_ = new pbc::RepeatedField<global::RO2.Net.Pb.SupplyTrade>();
    public pbc::RepeatedField<global::RO2.Net.Pb.SupplyTrade> Trades {
      get { return trades_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SupplyOpened);
    }

    public bool Equals(SupplyOpened other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if(!trades_.Equals(other.trades_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      hash ^= trades_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      trades_.WriteTo(ref output, _repeated_trades_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      size += trades_.CalculateSize(_repeated_trades_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SupplyOpened other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      trades_.Add(other.trades_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 18: {
            trades_.AddEntriesFrom(ref input, _repeated_trades_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SupplyTrade : pb::IMessage<SupplyTrade>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SupplyTrade> _parser = new pb::MessageParser<SupplyTrade>(() => new SupplyTrade());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SupplyTrade> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[176]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SupplyTrade() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SupplyTrade(SupplyTrade other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      fee_ = other.fee_;
      groups_ = other.groups_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SupplyTrade Clone() {
      return new SupplyTrade(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fee" field.</summary>
    public const int FeeFieldNumber = 3;
    private long fee_;
    public long Fee {
      get { return fee_; }
      set {
        fee_ = value;
      }
    }

    /// <summary>Field number for the "groups" field.</summary>
    public const int GroupsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.SupplyGroup> _repeated_groups_codec
        = pb::FieldCodec.ForMessage(34, global::RO2.Net.Pb.SupplyGroup.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.SupplyGroup> groups_ = new pbc::RepeatedField<global::RO2.Net.Pb.SupplyGroup>();
    public pbc::RepeatedField<global::RO2.Net.Pb.SupplyGroup> Groups {
      get { return groups_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SupplyTrade);
    }

    public bool Equals(SupplyTrade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Fee != other.Fee) return false;
      if(!groups_.Equals(other.groups_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Fee != 0L) hash ^= Fee.GetHashCode();
      hash ^= groups_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Fee != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Fee);
      }
      groups_.WriteTo(ref output, _repeated_groups_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Fee != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Fee);
      }
      size += groups_.CalculateSize(_repeated_groups_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SupplyTrade other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Fee != 0L) {
        Fee = other.Fee;
      }
      groups_.Add(other.groups_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Fee = input.ReadInt64();
            break;
          }
          case 34: {
            groups_.AddEntriesFrom(ref input, _repeated_groups_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SupplyGroup : pb::IMessage<SupplyGroup>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SupplyGroup> _parser = new pb::MessageParser<SupplyGroup>(() => new SupplyGroup());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SupplyGroup> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[177]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SupplyGroup() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SupplyGroup(SupplyGroup other) : this() {
      give_ = other.give_.Clone();
      get_ = other.get_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SupplyGroup Clone() {
      return new SupplyGroup(this);
    }

    /// <summary>Field number for the "give" field.</summary>
    public const int GiveFieldNumber = 1;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ShopItem> _repeated_give_codec
        = pb::FieldCodec.ForMessage(10, global::RO2.Net.Pb.ShopItem.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> give_ = new pbc::RepeatedField<global::RO2.Net.Pb.ShopItem>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> Give {
      get { return give_; }
    }

    /// <summary>Field number for the "get" field.</summary>
    public const int GetFieldNumber = 2;
    private static readonly pb::FieldCodec<global::RO2.Net.Pb.ShopItem> _repeated_get_codec
        = pb::FieldCodec.ForMessage(18, global::RO2.Net.Pb.ShopItem.Parser);
    private readonly pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> get_ = new pbc::RepeatedField<global::RO2.Net.Pb.ShopItem>();
    public pbc::RepeatedField<global::RO2.Net.Pb.ShopItem> Get {
      get { return get_; }
    }

    public override bool Equals(object other) {
      return Equals(other as SupplyGroup);
    }

    public bool Equals(SupplyGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!give_.Equals(other.give_)) return false;
      if(!get_.Equals(other.get_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= give_.GetHashCode();
      hash ^= get_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      give_.WriteTo(ref output, _repeated_give_codec);
      get_.WriteTo(ref output, _repeated_get_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += give_.CalculateSize(_repeated_give_codec);
      size += get_.CalculateSize(_repeated_get_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SupplyGroup other) {
      if (other == null) {
        return;
      }
      give_.Add(other.give_);
      get_.Add(other.get_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            give_.AddEntriesFrom(ref input, _repeated_give_codec);
            break;
          }
          case 18: {
            get_.AddEntriesFrom(ref input, _repeated_get_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SupplyExchange : pb::IMessage<SupplyExchange>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SupplyExchange> _parser = new pb::MessageParser<SupplyExchange>(() => new SupplyExchange());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SupplyExchange> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[178]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SupplyExchange() {
      OnConstruction();
    }

    partial void OnConstruction();

    public SupplyExchange(SupplyExchange other) : this() {
      npc_ = other.npc_;
      trade_ = other.trade_;
      group_ = other.group_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SupplyExchange Clone() {
      return new SupplyExchange(this);
    }

    /// <summary>Field number for the "npc" field.</summary>
    public const int NpcFieldNumber = 1;
    private uint npc_;
    public uint Npc {
      get { return npc_; }
      set {
        npc_ = value;
      }
    }

    /// <summary>Field number for the "trade" field.</summary>
    public const int TradeFieldNumber = 2;
    private int trade_;
    public int Trade {
      get { return trade_; }
      set {
        trade_ = value;
      }
    }

    /// <summary>Field number for the "group" field.</summary>
    public const int GroupFieldNumber = 3;
    private int group_;
    public int Group {
      get { return group_; }
      set {
        group_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SupplyExchange);
    }

    public bool Equals(SupplyExchange other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Npc != other.Npc) return false;
      if (Trade != other.Trade) return false;
      if (Group != other.Group) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Npc != 0) hash ^= Npc.GetHashCode();
      if (Trade != 0) hash ^= Trade.GetHashCode();
      if (Group != 0) hash ^= Group.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Npc != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Npc);
      }
      if (Trade != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Trade);
      }
      if (Group != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Group);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Npc != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Npc);
      }
      if (Trade != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Trade);
      }
      if (Group != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Group);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(SupplyExchange other) {
      if (other == null) {
        return;
      }
      if (other.Npc != 0) {
        Npc = other.Npc;
      }
      if (other.Trade != 0) {
        Trade = other.Trade;
      }
      if (other.Group != 0) {
        Group = other.Group;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Npc = input.ReadUInt32();
            break;
          }
          case 16: {
            Trade = input.ReadInt32();
            break;
          }
          case 24: {
            Group = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StatusChanged : pb::IMessage<StatusChanged>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<StatusChanged> _parser = new pb::MessageParser<StatusChanged>(() => new StatusChanged());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<StatusChanged> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::RO2.Net.Pb.Ro2Reflection.Descriptor.MessageTypes[179]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StatusChanged() {
      OnConstruction();
    }

    partial void OnConstruction();

    public StatusChanged(StatusChanged other) : this() {
      id_ = other.id_;
      kind_ = other.kind_;
      secs_ = other.secs_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public StatusChanged Clone() {
      return new StatusChanged(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 2;
    private string kind_ = "";
    public string Kind {
      get { return kind_; }
      set {
        kind_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "secs" field.</summary>
    public const int SecsFieldNumber = 3;
    private float secs_;
    public float Secs {
      get { return secs_; }
      set {
        secs_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as StatusChanged);
    }

    public bool Equals(StatusChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Kind != other.Kind) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Secs, other.Secs)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Kind.Length != 0) hash ^= Kind.GetHashCode();
      if (Secs != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Secs);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Kind.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Kind);
      }
      if (Secs != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Secs);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Kind.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Kind);
      }
      if (Secs != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(StatusChanged other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Kind.Length != 0) {
        Kind = other.Kind;
      }
      if (other.Secs != 0F) {
        Secs = other.Secs;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Kind = input.ReadString();
            break;
          }
          case 29: {
            Secs = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
