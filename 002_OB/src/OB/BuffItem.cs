/*
 * Holds one buff entry, a BuffId enum value and an integer CdTime, as a protobuf message that can
 * be copied, compared, hashed, written and parsed. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), which fills fields tag by tag. CalculateSize must count exactly the
 * bytes WriteTo emits, and both skip the same defaults. Fields at InvalidBuffId or 0 are never
 * written, so after parsing an absent field and a default one look the same. Tags not handled here
 * are kept in _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OB {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class BuffItem : pb::IMessage<BuffItem> {
    /// <summary>
    /// Each parse creates an empty BuffItem through this factory and fills it with
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BuffItem> _parser = new pb::MessageParser<BuffItem>(() => new BuffItem());
    /// <summary>
    /// Stays null until a tag not matched in MergeFrom is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BuffItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in GameHpReflection's message list, which has to match this message's place in
      // that list.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuffItem() {

    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuffItem(BuffItem other) : this() {
      buffId_ = other.buffId_;
      cdTime_ = other.cdTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuffItem Clone() {
      return new BuffItem(this);
    }

    /// <summary>Field number for the "buffId" field.</summary>
    public const int BuffIdFieldNumber = 1;
    private BuffId buffId_ = global::OB.BuffId.InvalidBuffId;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuffId BuffId {
      get { return buffId_; }
      set {
        buffId_ = value;
      }
    }

    /// <summary>Field number for the "cdTime" field.</summary>
    public const int CdTimeFieldNumber = 2;
    private int cdTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CdTime {
      get { return cdTime_; }
      set {
        cdTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BuffItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BuffItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BuffId != other.BuffId) return false;
      if (CdTime != other.CdTime) return false;
      // Unknown fields count toward equality, so matching BuffId and CdTime are not enough if one
      // side carries unrecognized data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Defaults are left out of the hash just as they are left off the wire; a message with only
      // CdTime 5 hashes to 1 ^ 5 = 4.
      if (BuffId != global::OB.BuffId.InvalidBuffId) hash ^= BuffId.GetHashCode();
      if (CdTime != 0) hash ^= CdTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (BuffId != global::OB.BuffId.InvalidBuffId) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); tag 16 below
        // is field 2 built the same way.
        output.WriteRawTag(8);
        output.WriteEnum((int) BuffId);
      }
      if (CdTime != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CdTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (BuffId != global::OB.BuffId.InvalidBuffId) {
        // The leading 1 is the tag byte, since the tag of any field number below 16 fits in a
        // single varint byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BuffId);
      }
      if (CdTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CdTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BuffItem other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot clear a field: CdTime 7 here merged
      // with CdTime 0 in other stays 7.
      if (other.BuffId != global::OB.BuffId.InvalidBuffId) {
        BuffId = other.BuffId;
      }
      if (other.CdTime != 0) {
        CdTime = other.CdTime;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, ending the loop; a repeated tag overwrites the field,
      // so the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags, including known field numbers that arrive with another wire type,
            // are kept instead of dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The integer is cast without a range check, so numbers outside the enum are stored as
            // they are.
            buffId_ = (global::OB.BuffId) input.ReadEnum();
            break;
          }
          case 16: {
            CdTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
