/*
 * Defines two Protocol Buffers message classes, each holding int32 fields, plus one byte-string
 * payload in the second. Each class writes itself to the wire format through WriteTo, using
 * CalculateSize to report the encoded length, and rebuilds itself by reading tags in
 * MergeFrom(CodedInputStream). Fields holding their default value (zero or empty bytes) are
 * skipped both when writing and when merging. Tags the class does not recognise are kept in an
 * UnknownFieldSet and written back after the known fields. Each static Parser creates an empty
 * instance and merges the input into it, and Descriptor looks up the type's metadata by index in a
 * shared reflection class.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SimulatorClientProto {

#region Messages
/// <summary>
/// Message with two int32 fields, numbered 1 and 2, that are encoded as varints.
/// </summary>
public sealed class MasterClientValidateAck : pb::IMessage<MasterClientValidateAck> {
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in. It is written after the known
  /// fields, so data from unknown tags survives a parse-and-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<MasterClientValidateAck> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // The index must match this message's position in the shared descriptor's message types, or
    // reflection will describe a different message.
    get { return SimulatorClientProtoReflection.Descriptor.MessageTypes[15]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public MasterClientValidateAck() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public MasterClientValidateAck(MasterClientValidateAck other) : this() {
    userId_ = other.userId_;
    netWorkId_ = other.netWorkId_;
    // The unknown set is cloned so that changes to the copy's unknown fields don't touch the
    // original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public MasterClientValidateAck Clone() {
    return new MasterClientValidateAck(this);
  }

  /// <summary>Field number for the "UserId" field.</summary>
  public const int UserIdFieldNumber = 1;
  private int userId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int UserId {
    get { return userId_; }
    set {
      userId_ = value;
    }
  }

  /// <summary>Field number for the "NetWorkId" field.</summary>
  public const int NetWorkIdFieldNumber = 2;
  private int netWorkId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int NetWorkId {
    get { return netWorkId_; }
    set {
      netWorkId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as MasterClientValidateAck);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(MasterClientValidateAck other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UserId != other.UserId) return false;
    if (NetWorkId != other.NetWorkId) return false;
    // Unknown fields count toward equality, so two messages with the same known values but
    // different unknown data compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field and the unknown set.
    int hash = 1;
    if (UserId != 0) hash ^= UserId.GetHashCode();
    if (NetWorkId != 0) hash ^= NetWorkId.GetHashCode();
    if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (UserId != 0) {
      // Tag 8 is (field 1 << 3) | wire type 0, the varint type.
      output.WriteRawTag(8);
      output.WriteInt32(UserId);
    }
    if (NetWorkId != 0) {
      // Tag 16 is (field 2 << 3) | wire type 0.
      output.WriteRawTag(16);
      output.WriteInt32(NetWorkId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (UserId != 0) {
      // Adds one byte for the tag plus the varint length. For example, UserId 300 takes 2 bytes
      // and adds 3 in total, while any negative value is sign-extended to 10 bytes and adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserId);
    }
    if (NetWorkId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NetWorkId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(MasterClientValidateAck other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-zero values are copied, so a zero in other can't clear a value. Merging {UserId 0,
    // NetWorkId 5} into {UserId 7} gives {7, 5}.
    if (other.UserId != 0) {
      UserId = other.UserId;
    }
    if (other.NetWorkId != 0) {
      NetWorkId = other.NetWorkId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below lands here. This includes a known field number sent with a
          // different wire type, and its data is kept rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a field appears more than once, each read overwrites the last, so the final value
          // wins.
          UserId = input.ReadInt32();
          break;
        }
        case 16: {
          NetWorkId = input.ReadInt32();
          break;
        }
      }
    }
  }

  /// <summary>
  /// The factory gives each parse its own fresh instance, which MergeFrom then fills.
  /// </summary>
  private static readonly pb::MessageParser<MasterClientValidateAck> _parser = new pb::MessageParser<MasterClientValidateAck>(() => new MasterClientValidateAck());
}

/// <summary>
/// Message with two int32 fields (1 and 2) and a length-delimited byte payload (field 3).
/// </summary>
public sealed class RemoteEvent : pb::IMessage<RemoteEvent> {
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RemoteEvent> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return SimulatorClientProtoReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RemoteEvent() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RemoteEvent(RemoteEvent other) : this() {
    eventId_ = other.eventId_;
    userId_ = other.userId_;
    // ByteString is immutable, so the copy shares the same instance instead of duplicating the
    // bytes.
    paras_ = other.paras_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RemoteEvent Clone() {
    return new RemoteEvent(this);
  }

  /// <summary>Field number for the "EventId" field.</summary>
  public const int EventIdFieldNumber = 1;
  private int eventId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int EventId {
    get { return eventId_; }
    set {
      eventId_ = value;
    }
  }

  /// <summary>Field number for the "UserId" field.</summary>
  public const int UserIdFieldNumber = 2;
  private int userId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int UserId {
    get { return userId_; }
    set {
      userId_ = value;
    }
  }

  /// <summary>Field number for the "Paras" field.</summary>
  public const int ParasFieldNumber = 3;
  /// <summary>
  /// Starts as the empty ByteString, so Paras is never null.
  /// </summary>
  private pb::ByteString paras_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pb::ByteString Paras {
    get { return paras_; }
    set {
      // Null is rejected with an exception; use ByteString.Empty to clear the payload.
      paras_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as RemoteEvent);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RemoteEvent other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (EventId != other.EventId) return false;
    if (UserId != other.UserId) return false;
    // ByteString overloads the inequality operator, so this compares byte content rather than
    // references.
    if (Paras != other.Paras) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (EventId != 0) hash ^= EventId.GetHashCode();
    if (UserId != 0) hash ^= UserId.GetHashCode();
    // The payload is hashed by content, which keeps GetHashCode consistent with Equals.
    if (Paras.Length != 0) hash ^= Paras.GetHashCode();
    if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (EventId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(EventId);
    }
    if (UserId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(UserId);
    }
    if (Paras.Length != 0) {
      // Tag 26 is (field 3 << 3) | wire type 2, length-delimited. WriteBytes writes the length
      // before the bytes.
      output.WriteRawTag(26);
      output.WriteBytes(Paras);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (EventId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(EventId);
    }
    if (UserId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserId);
    }
    if (Paras.Length != 0) {
      // ComputeBytesSize counts the length prefix together with the bytes. For example, a 5-byte
      // payload adds 1 tag byte, 1 length byte and 5 data bytes, which is 7.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Paras);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RemoteEvent other) {
    if (other == null) {
      return;
    }
    if (other.EventId != 0) {
      EventId = other.EventId;
    }
    if (other.UserId != 0) {
      UserId = other.UserId;
    }
    // An empty payload in other does not clear a non-empty one here, which matches how the integer
    // fields are merged.
    if (other.Paras.Length != 0) {
      Paras = other.Paras;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          EventId = input.ReadInt32();
          break;
        }
        case 16: {
          UserId = input.ReadInt32();
          break;
        }
        case 26: {
          // The setter's null check always passes here, because ReadBytes returns a ByteString.
          Paras = input.ReadBytes();
          break;
        }
      }
    }
  }

  /// <summary>
  /// Shared parser for RemoteEvent; each parse builds a new empty instance and merges the input
  /// into it.
  /// </summary>
  private static readonly pb::MessageParser<RemoteEvent> _parser = new pb::MessageParser<RemoteEvent>(() => new RemoteEvent());
}


#endregion

}

#endregion Designer generated code
