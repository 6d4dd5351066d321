/*
 * Defines five message types that read and write the Protocol Buffers wire format through the
 * Google.Protobuf library: a request holding one unsigned Target, an answer holding From and an
 * Accept flag, an offer holding a list of TradeSlot entries and a signed Zeny amount, and two
 * messages that declare no fields. Each type follows the same path. WriteTo hands the message to
 * the library, which calls InternalWriteTo. MergeFrom on a stream is handled the same way by
 * InternalMergeFrom. Scalars at their default value of 0 or false are neither written nor copied
 * by MergeFrom. Any tag a type does not recognize is kept in its unknown-field set and written out
 * again.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace RO2.Net.Pb;

/// <summary>
/// Carries a single uint, field number 1. A Target of 0 cannot be told apart from an unset one,
/// because 0 is never put on the wire.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TradeRequest : IMessage<TradeRequest>, IBufferMessage
{
    /// <summary>
    /// A single parser is shared by all callers. Its factory gives each parse a new empty instance,
    /// and the bytes are then merged into that instance.
    /// </summary>
    private static readonly MessageParser<TradeRequest> _parser = new MessageParser<TradeRequest>(() => new TradeRequest());
    /// <summary>
    /// Holds fields whose tags this class does not recognize, so they survive a read-then-write
    /// round trip. It stays null until such a field is read or merged, and every null check below
    /// skips it when that is the case.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    public const int TargetFieldNumber = 1;
    private uint target_;

    public static MessageParser<TradeRequest> Parser => _parser;
    /// <summary>
    /// The descriptor is looked up by its position in Ro2Reflection's message list. The index must
    /// match that list's order, or reflection and JSON output would describe a different message.
    /// </summary>
    public static MessageDescriptor Descriptor => Ro2Reflection.Descriptor.MessageTypes[38];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public TradeRequest() { }

    /// <summary>
    /// Copies the scalar and gives the copy its own cloned unknown-field set, so a later merge into
    /// the copy does not add to the original's set.
    /// </summary>
    public TradeRequest(TradeRequest other) : this()
    {
        target_ = other.target_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeRequest Clone() => new TradeRequest(this);

    public uint Target { get => target_; set => target_ = value; }

    public override bool Equals(object other) => Equals(other as TradeRequest);

    public bool Equals(TradeRequest other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Target != other.Target) return false;
        // The static Object.Equals treats two null sets as equal and a null set against a filled
        // one as unequal. Only when both are non-null does it defer to the set's own Equals.
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // Zero is left out of the hash, so a message with no data hashes to 1.
        if (Target != 0u) hash ^= Target.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Renders the message as diagnostic JSON. The DebuggerDisplay attribute above shows this
    /// string in the debugger.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Target != 0u)
        {
            // Tag 8 is (field 1 << 3) | wire type 0 (varint).
            output.WriteRawTag(8);
            output.WriteUInt32(Target);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    public int CalculateSize()
    {
        int size = 0;
        // Must agree byte for byte with InternalWriteTo, or length prefixes computed from it would
        // be wrong. Example: Target 300 is a 2-byte varint, plus 1 tag byte, giving 3.
        if (Target != 0u) size += 1 + CodedOutputStream.ComputeUInt32Size(Target);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(TradeRequest other)
    {
        if (other == null) return;
        // Only a non-zero value overwrites, so merging in a message whose Target is 0 leaves the
        // current Target as it is.
        if (other.Target != 0u) Target = other.Target;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
        // loop.
        while ((tag = input.ReadTag()) != 0u)
        {
            switch (tag)
            {
                case 8:
                    // If tag 8 appears more than once, each read overwrites the last, so the final
                    // occurrence wins.
                    Target = input.ReadUInt32();
                    break;
                default:
                    // Any other tag goes into the unknown-field set. This includes field 1 sent
                    // with a different wire type, such as tag 10.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Carries a uint From as field 1 and a bool Accept as field 2, with the same default-skipping
/// rules as TradeRequest.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TradeAnswer : IMessage<TradeAnswer>, IBufferMessage
{
    private static readonly MessageParser<TradeAnswer> _parser = new MessageParser<TradeAnswer>(() => new TradeAnswer());
    private UnknownFieldSet _unknownFields;

    public const int FromFieldNumber = 1;
    private uint from_;
    public const int AcceptFieldNumber = 2;
    private bool accept_;

    public static MessageParser<TradeAnswer> Parser => _parser;
    public static MessageDescriptor Descriptor => Ro2Reflection.Descriptor.MessageTypes[39];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public TradeAnswer() { }

    public TradeAnswer(TradeAnswer other) : this()
    {
        from_ = other.from_;
        accept_ = other.accept_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeAnswer Clone() => new TradeAnswer(this);

    public uint From { get => from_; set => from_ = value; }
    public bool Accept { get => accept_; set => accept_ = value; }

    public override bool Equals(object other) => Equals(other as TradeAnswer);

    public bool Equals(TradeAnswer other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (From != other.From) return false;
        if (Accept != other.Accept) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (From != 0u) hash ^= From.GetHashCode();
        // Only true is mixed into the hash. False is the default and leaves the hash unchanged.
        if (Accept) hash ^= Accept.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (From != 0u)
        {
            output.WriteRawTag(8);
            output.WriteUInt32(From);
        }
        if (Accept)
        {
            // Tag 16 is (field 2 << 3) | wire type 0. A bool is encoded as a one-byte varint.
            output.WriteRawTag(16);
            output.WriteBool(Accept);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    public int CalculateSize()
    {
        int size = 0;
        if (From != 0u) size += 1 + CodedOutputStream.ComputeUInt32Size(From);
        // One tag byte plus one value byte. False is never written, so it adds nothing.
        if (Accept) size += 2;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(TradeAnswer other)
    {
        if (other == null) return;
        if (other.From != 0u) From = other.From;
        // Because only true is copied, a merge can set Accept but can never clear it back to
        // false.
        if (other.Accept) Accept = other.Accept;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0u)
        {
            switch (tag)
            {
                case 8:
                    From = input.ReadUInt32();
                    break;
                case 16:
                    Accept = input.ReadBool();
                    break;
                default:
                    // Unrecognized tags are kept so they can be written again later.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Carries a repeated list of TradeSlot messages as field 1 and an int64 Zeny as field 2.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TradeOffer : IMessage<TradeOffer>, IBufferMessage
{
    private static readonly MessageParser<TradeOffer> _parser = new MessageParser<TradeOffer>(() => new TradeOffer());
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2 (length-delimited). Each slot is written as its
    /// own tagged, length-prefixed entry and read back with TradeSlot.Parser.
    /// </summary>
    private static readonly FieldCodec<TradeSlot> _repeated_items_codec = FieldCodec.ForMessage(10u, TradeSlot.Parser);
    private UnknownFieldSet _unknownFields;

    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// The field is readonly and Items has no setter, so callers change the list's contents rather
    /// than replacing the list.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<TradeSlot> items_ = new Google.Protobuf.Collections.RepeatedField<TradeSlot>();
    public const int ZenyFieldNumber = 2;
    private long zeny_;

    public static MessageParser<TradeOffer> Parser => _parser;
    public static MessageDescriptor Descriptor => Ro2Reflection.Descriptor.MessageTypes[40];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public TradeOffer() { }

    public TradeOffer(TradeOffer other) : this()
    {
        // Gives the copy a list object of its own. Adding to or removing from one list does not
        // change the other.
        items_ = other.items_.Clone();
        zeny_ = other.zeny_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeOffer Clone() => new TradeOffer(this);

    public Google.Protobuf.Collections.RepeatedField<TradeSlot> Items => items_;
    public long Zeny { get => zeny_; set => zeny_ = value; }

    public override bool Equals(object other) => Equals(other as TradeOffer);

    public bool Equals(TradeOffer other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        // RepeatedField compares element by element in order, so the same slots in a different
        // order make two offers unequal.
        if (!items_.Equals(other.items_)) return false;
        if (Zeny != other.Zeny) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // The list's hash is always mixed in, even when the list is empty.
        hash ^= items_.GetHashCode();
        if (Zeny != 0L) hash ^= Zeny.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // An empty list writes nothing. Otherwise every slot is emitted under tag 10, in list
        // order.
        items_.WriteTo(ref output, _repeated_items_codec);
        if (Zeny != 0L)
        {
            output.WriteRawTag(16);
            // A negative Zeny is encoded as a 10-byte varint, because int64 values are not
            // zigzag-encoded.
            output.WriteInt64(Zeny);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    public int CalculateSize()
    {
        int size = 0;
        size += items_.CalculateSize(_repeated_items_codec);
        // Example: Zeny 1000 takes 2 varint bytes plus 1 tag byte, giving 3. Zeny -1 takes 1 plus
        // 10, giving 11.
        if (Zeny != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(Zeny);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(TradeOffer other)
    {
        if (other == null) return;
        // Appends the other list instead of replacing this one, so merging the same offer twice
        // doubles its slots.
        items_.Add(other.items_);
        if (other.Zeny != 0L) Zeny = other.Zeny;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0u)
        {
            switch (tag)
            {
                case 10:
                    // Each tag-10 occurrence parses one slot and appends it, keeping the order
                    // they arrive in on the wire.
                    items_.AddEntriesFrom(ref input, _repeated_items_codec);
                    break;
                case 16:
                    // As with the other scalars, the last Zeny read wins.
                    Zeny = input.ReadInt64();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Declares no fields, so its content is only whatever unknown fields it has picked up.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TradeConfirm : IMessage<TradeConfirm>, IBufferMessage
{
    private static readonly MessageParser<TradeConfirm> _parser = new MessageParser<TradeConfirm>(() => new TradeConfirm());
    private UnknownFieldSet _unknownFields;

    public static MessageParser<TradeConfirm> Parser => _parser;
    public static MessageDescriptor Descriptor => Ro2Reflection.Descriptor.MessageTypes[41];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public TradeConfirm() { }

    public TradeConfirm(TradeConfirm other) : this()
    {
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeConfirm Clone() => new TradeConfirm(this);

    public override bool Equals(object other) => Equals(other as TradeConfirm);

    public bool Equals(TradeConfirm other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    /// <summary>
    /// With no unknown fields nothing is written, so an empty instance serializes to zero bytes.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    public int CalculateSize()
    {
        int size = 0;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(TradeConfirm other)
    {
        if (other == null) return;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        // Every tag is unknown here. MergeFieldFrom reads the field body that follows the tag just
        // read and stores it.
        while (input.ReadTag() != 0u)
        {
            _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
    }
}

/// <summary>
/// Has the same shape as TradeConfirm and differs only by type and descriptor index. Both encode to
/// zero bytes when empty, so the bytes alone do not show which of the two was sent; that depends on
/// which parser the reader uses.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TradeCancel : IMessage<TradeCancel>, IBufferMessage
{
    private static readonly MessageParser<TradeCancel> _parser = new MessageParser<TradeCancel>(() => new TradeCancel());
    private UnknownFieldSet _unknownFields;

    public static MessageParser<TradeCancel> Parser => _parser;
    public static MessageDescriptor Descriptor => Ro2Reflection.Descriptor.MessageTypes[42];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public TradeCancel() { }

    public TradeCancel(TradeCancel other) : this()
    {
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public TradeCancel Clone() => new TradeCancel(this);

    public override bool Equals(object other) => Equals(other as TradeCancel);

    public bool Equals(TradeCancel other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    public int CalculateSize()
    {
        int size = 0;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(TradeCancel other)
    {
        if (other == null) return;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        // As in TradeConfirm, each field read lands in the unknown-field set until ReadTag returns
        // 0.
        while (input.ReadTag() != 0u)
        {
            _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
    }
}
