/*
 * Holds a protobuf message carrying a list of BuffItem messages, and reads, writes, compares,
 * copies and merges it through the Google.Protobuf runtime. Parsing through the static Parser runs
 * MergeFrom(CodedInputStream), which appends each field-1 entry to the list and keeps every other
 * tag in an unknown-field set. WriteTo and CalculateSize then cover that list plus the kept
 * unknown fields, so unrecognised data survives a round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace OB {

  public sealed class BuffSlot : pb::IMessage<BuffSlot> {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BuffSlot() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BuffSlot(BuffSlot other) : this() {
      // The copy gets its own list and unknown-field set, so later changes to one message's
      // contents do not change the other's.
      buffArray_ = other.buffArray_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BuffSlot Clone() {
      return new BuffSlot(this);
    }

    /// <summary>Field number for the "buffArray" field.</summary>
    public const int BuffArrayFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10, so
    /// each BuffItem travels as one length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::OB.BuffItem> _repeated_buffArray_codec
        = pb::FieldCodec.ForMessage(10, global::OB.BuffItem.Parser);
    /// <summary>
    /// The list is readonly and never null; callers change its contents through BuffArray rather
    /// than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::OB.BuffItem> buffArray_ = new pbc::RepeatedField<global::OB.BuffItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::OB.BuffItem> BuffArray {
      get { return buffArray_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as BuffSlot);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(BuffSlot other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Items are compared in order, and unknown fields must match too, so equal buffs with
      // different unrecognised data still compare unequal.
      if(!buffArray_.Equals(other.buffArray_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= buffArray_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Unknown fields go after the buff entries, so a parse-then-write keeps them but may change
      // their position.
      buffArray_.WriteTo(output, _repeated_buffArray_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += buffArray_.CalculateSize(_repeated_buffArray_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(BuffSlot other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging 2 items into a message holding 3 leaves 5.
      buffArray_.Add(other.buffArray_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag but 10, including field 1 under another wire type, is kept as unknown data
            // rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Entries are appended, so repeated occurrences of field 1 in the stream accumulate.
            buffArray_.AddEntriesFrom(input, _repeated_buffArray_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<BuffSlot> _parser = new pb::MessageParser<BuffSlot>(() => new BuffSlot());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<BuffSlot> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects this message among the types in the GameHp file descriptor and must match
      // its position there.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }

}

#endregion Designer generated code
