/*
 * Holds one game result as a protocol buffer message: an integer id plus three optional nested
 * messages, two team records and an advantage graph. Data arrives through the property setters,
 * the copy constructor, MergeFrom from another instance, or MergeFrom from a CodedInputStream that
 * reads tags in a loop. WriteTo and CalculateSize visit the same fields in the same order and with
 * the same skip rules, so the computed size matches the bytes written. A zero id or a null
 * submessage counts as unset: it is not written, and it does not overwrite anything during a
 * merge. Tags the switch does not recognise are kept in _unknownFields and written back after the
 * known fields.
 */
using System;
using System.Diagnostics;

namespace OB {
  public sealed class ResultDataInfo : Google.Protobuf.IMessage<ResultDataInfo> {
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; Equals, GetHashCode, WriteTo and
    /// CalculateSize all include it.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<ResultDataInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the generated file descriptor, so the
      // index depends on the order of messages in that descriptor.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[20]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultDataInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultDataInfo(ResultDataInfo other) : this() {
      gameId_ = other.gameId_;
      // Nested messages are cloned rather than shared, so later changes to the copy's submessages
      // leave the original untouched; a null source field stays null.
      BlueTeamData = other.blueTeamData_ != null ? other.BlueTeamData.Clone() : null;
      RedTeamData = other.redTeamData_ != null ? other.RedTeamData.Clone() : null;
      ResultAdvantageGraph = other.resultAdvantageGraph_ != null ? other.ResultAdvantageGraph.Clone() : null;
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultDataInfo Clone() {
      return new ResultDataInfo(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private int gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "blue_team_data" field.</summary>
    public const int BlueTeamDataFieldNumber = 2;
    private global::OB.ResultTeamInfo blueTeamData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.ResultTeamInfo BlueTeamData {
      get { return blueTeamData_; }
      set {
        blueTeamData_ = value;
      }
    }

    /// <summary>Field number for the "red_team_data" field.</summary>
    public const int RedTeamDataFieldNumber = 3;
    private global::OB.ResultTeamInfo redTeamData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.ResultTeamInfo RedTeamData {
      get { return redTeamData_; }
      set {
        redTeamData_ = value;
      }
    }

    /// <summary>Field number for the "result_advantage_graph" field.</summary>
    public const int ResultAdvantageGraphFieldNumber = 4;
    private global::OB.ResultAdvantageGraph resultAdvantageGraph_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.ResultAdvantageGraph ResultAdvantageGraph {
      get { return resultAdvantageGraph_; }
      set {
        resultAdvantageGraph_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ResultDataInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ResultDataInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nested messages are compared by value through object.Equals, which also handles a null on
      // either side. Unknown fields take part in the comparison as well.
      if (GameId != other.GameId) return false;
      if (!object.Equals(BlueTeamData, other.BlueTeamData)) return false;
      if (!object.Equals(RedTeamData, other.RedTeamData)) return false;
      if (!object.Equals(ResultAdvantageGraph, other.ResultAdvantageGraph)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the set fields, so an empty message hashes to 1, consistent
      // with Equals treating unset fields alike.
      int hash = 1;
      if (GameId != 0) hash ^= GameId.GetHashCode();
      if (blueTeamData_ != null) hash ^= BlueTeamData.GetHashCode();
      if (redTeamData_ != null) hash ^= RedTeamData.GetHashCode();
      if (resultAdvantageGraph_ != null) hash ^= ResultAdvantageGraph.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (GameId != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): 1<<3|0 = 8.
        output.WriteRawTag(8);
        output.WriteInt32(GameId);
      }
      if (blueTeamData_ != null) {
        // Tag 18 is field 2 with wire type 2 (length-delimited): 2<<3|2 = 18; the later tags
        // follow the same pattern, 26 for field 3 and 34 for field 4.
        output.WriteRawTag(18);
        output.WriteMessage(BlueTeamData);
      }
      if (redTeamData_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(RedTeamData);
      }
      if (resultAdvantageGraph_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ResultAdvantageGraph);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0) {
        // The leading 1 is the tag byte, since every tag here is below 128 and fits in one varint
        // byte. ComputeMessageSize counts the nested message's length prefix as well as its body.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(GameId);
      }
      if (blueTeamData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BlueTeamData);
      }
      if (redTeamData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(RedTeamData);
      }
      if (resultAdvantageGraph_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ResultAdvantageGraph);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ResultDataInfo other) {
      if (other == null) {
        return;
      }
      // A zero id in the source is treated as unset, so merging can never reset an existing id
      // back to 0.
      if (other.GameId != 0) {
        GameId = other.GameId;
      }
      if (other.blueTeamData_ != null) {
        // Creates an empty target before merging, so any fields already present in this submessage
        // are combined with the source's fields rather than replaced.
        if (blueTeamData_ == null) {
          blueTeamData_ = new global::OB.ResultTeamInfo();
        }
        BlueTeamData.MergeFrom(other.BlueTeamData);
      }
      if (other.redTeamData_ != null) {
        if (redTeamData_ == null) {
          redTeamData_ = new global::OB.ResultTeamInfo();
        }
        RedTeamData.MergeFrom(other.RedTeamData);
      }
      if (other.resultAdvantageGraph_ != null) {
        if (resultAdvantageGraph_ == null) {
          resultAdvantageGraph_ = new global::OB.ResultAdvantageGraph();
        }
        ResultAdvantageGraph.MergeFrom(other.ResultAdvantageGraph);
      }
      // Appends the source's unknown fields to this instance's own, creating the set only when
      // there is something to add.
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are preserved here so they survive a read-then-write round trip.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If field 1 appears more than once in the input, each read overwrites the previous
            // one, so the last value wins.
            GameId = input.ReadInt32();
            break;
          }
          case 18: {
            if (blueTeamData_ == null) {
              blueTeamData_ = new global::OB.ResultTeamInfo();
            }
            // A repeated occurrence of this field merges into the instance already built from an
            // earlier occurrence instead of replacing it.
            input.ReadMessage(blueTeamData_);
            break;
          }
          case 26: {
            if (redTeamData_ == null) {
              redTeamData_ = new global::OB.ResultTeamInfo();
            }
            input.ReadMessage(redTeamData_);
            break;
          }
          case 34: {
            if (resultAdvantageGraph_ == null) {
              resultAdvantageGraph_ = new global::OB.ResultAdvantageGraph();
            }
            input.ReadMessage(resultAdvantageGraph_);
            break;
          }
        }
      }
    }

    /// <summary>
    /// The parser builds an empty instance and then fills it by merging from the input.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<ResultDataInfo> _parser = new Google.Protobuf.MessageParser<ResultDataInfo>(() => new ResultDataInfo());
  }
}
