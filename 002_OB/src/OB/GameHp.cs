/*
 * Holds an enum GameStatus, an integer countdown, a pause flag, red and blue TeamData sub-messages
 * and a float PassTime as one protobuf message. Parser and MergeFrom(CodedInputStream) fill it tag
 * by tag, creating a TeamData the first time its tag appears and merging later occurrences into
 * it. WriteTo emits the fields in field-number order, and CalculateSize must count exactly the
 * bytes WriteTo writes. Fields at their default, including a null team, are skipped when writing,
 * hashing and merging. Tags not handled here go to _unknownFields and are written back after the
 * known fields.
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
  public sealed class GameHp : pb::IMessage<GameHp> {
    /// <summary>
    /// Each parse creates an empty GameHp through this factory and fills it with
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<GameHp> _parser = new pb::MessageParser<GameHp>(() => new GameHp());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameHp> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 0 in GameHpReflection's message list, which has to match this message's place in
      // that list.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameHp() {

    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameHp(GameHp other) : this() {
      gameStatus_ = other.gameStatus_;
      gameCountdown_ = other.gameCountdown_;
      pauseStatus_ = other.pauseStatus_;
      // Each team present is passed through TeamData.Clone; a null team stays null, so the copy
      // also leaves it off the wire.
      RedTeamData = other.redTeamData_ != null ? other.RedTeamData.Clone() : null;
      BlueTeamData = other.blueTeamData_ != null ? other.BlueTeamData.Clone() : null;
      passTime_ = other.passTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameHp Clone() {
      return new GameHp(this);
    }

    /// <summary>Field number for the "gameStatus" field.</summary>
    public const int GameStatusFieldNumber = 1;
    private GameStatus gameStatus_ = global::OB.GameStatus.InvalidGameStatus;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStatus GameStatus {
      get { return gameStatus_; }
      set {
        gameStatus_ = value;
      }
    }

    /// <summary>Field number for the "gameCountdown" field.</summary>
    public const int GameCountdownFieldNumber = 2;
    private int gameCountdown_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GameCountdown {
      get { return gameCountdown_; }
      set {
        gameCountdown_ = value;
      }
    }

    /// <summary>Field number for the "pauseStatus" field.</summary>
    public const int PauseStatusFieldNumber = 3;
    private bool pauseStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool PauseStatus {
      get { return pauseStatus_; }
      set {
        pauseStatus_ = value;
      }
    }

    /// <summary>Field number for the "redTeamData" field.</summary>
    public const int RedTeamDataFieldNumber = 4;
    /// <summary>
    /// Null marks the red team as absent; writing, sizing, hashing and merging test this field for
    /// null rather than comparing it with an empty TeamData.
    /// </summary>
    private global::OB.TeamData redTeamData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.TeamData RedTeamData {
      get { return redTeamData_; }
      set {
        redTeamData_ = value;
      }
    }

    /// <summary>Field number for the "blueTeamData" field.</summary>
    public const int BlueTeamDataFieldNumber = 5;
    private global::OB.TeamData blueTeamData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.TeamData BlueTeamData {
      get { return blueTeamData_; }
      set {
        blueTeamData_ = value;
      }
    }

    /// <summary>Field number for the "PassTime" field.</summary>
    public const int PassTimeFieldNumber = 6;
    /// <summary>
    /// Unlike the varint fields above, PassTime goes on the wire as a fixed 4-byte value (wire type
    /// 5).
    /// </summary>
    private float passTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PassTime {
      get { return passTime_; }
      set {
        passTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameHp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameHp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameStatus != other.GameStatus) return false;
      if (GameCountdown != other.GameCountdown) return false;
      if (PauseStatus != other.PauseStatus) return false;
      // object.Equals treats two nulls as equal and otherwise calls TeamData.Equals, so teams are
      // compared by content, not by reference.
      if (!object.Equals(RedTeamData, other.RedTeamData)) return false;
      if (!object.Equals(BlueTeamData, other.BlueTeamData)) return false;
      // Compares the float bit patterns, so a NaN equals a NaN with identical bits, while 0.0 and
      // -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PassTime, other.PassTime)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameStatus != global::OB.GameStatus.InvalidGameStatus) hash ^= GameStatus.GetHashCode();
      if (GameCountdown != 0) hash ^= GameCountdown.GetHashCode();
      if (PauseStatus != false) hash ^= PauseStatus.GetHashCode();
      if (redTeamData_ != null) hash ^= RedTeamData.GetHashCode();
      if (blueTeamData_ != null) hash ^= BlueTeamData.GetHashCode();
      if (PassTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PassTime);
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
      if (GameStatus != global::OB.GameStatus.InvalidGameStatus) {
        // Each tag is field number times 8 plus wire type: 8, 16 and 24 are fields 1 to 3 as
        // varints, 34 and 42 are fields 4 and 5 length-delimited, and 53 is field 6 as fixed32.
        output.WriteRawTag(8);
        output.WriteEnum((int) GameStatus);
      }
      if (GameCountdown != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GameCountdown);
      }
      if (PauseStatus != false) {
        output.WriteRawTag(24);
        output.WriteBool(PauseStatus);
      }
      if (redTeamData_ != null) {
        output.WriteRawTag(34);
        // WriteMessage puts the sub-message length before its bytes, so an empty but non-null
        // TeamData still costs two bytes, a tag and a zero length.
        output.WriteMessage(RedTeamData);
      }
      if (blueTeamData_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(BlueTeamData);
      }
      if (PassTime != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(PassTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameStatus != global::OB.GameStatus.InvalidGameStatus) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GameStatus);
      }
      if (GameCountdown != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameCountdown);
      }
      if (PauseStatus != false) {
        // A true bool costs one tag byte plus one varint byte.
        size += 1 + 1;
      }
      if (redTeamData_ != null) {
        // ComputeMessageSize counts the length prefix as well as the TeamData bytes, matching what
        // WriteMessage emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RedTeamData);
      }
      if (blueTeamData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BlueTeamData);
      }
      if (PassTime != 0F) {
        // One tag byte plus four fixed bytes, whatever the float's value.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameHp other) {
      if (other == null) {
        return;
      }
      if (other.GameStatus != global::OB.GameStatus.InvalidGameStatus) {
        GameStatus = other.GameStatus;
      }
      if (other.GameCountdown != 0) {
        GameCountdown = other.GameCountdown;
      }
      if (other.PauseStatus != false) {
        PauseStatus = other.PauseStatus;
      }
      // A team is merged field by field into the TeamData already here rather than replacing it;
      // an empty one is created first if this side has none.
      if (other.redTeamData_ != null) {
        if (redTeamData_ == null) {
          redTeamData_ = new global::OB.TeamData();
        }
        RedTeamData.MergeFrom(other.RedTeamData);
      }
      if (other.blueTeamData_ != null) {
        if (blueTeamData_ == null) {
          blueTeamData_ = new global::OB.TeamData();
        }
        BlueTeamData.MergeFrom(other.BlueTeamData);
      }
      // As with the other scalars, a zero PassTime in other leaves this one unchanged: 2.5 merged
      // with 0 stays 2.5.
      if (other.PassTime != 0F) {
        PassTime = other.PassTime;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, ending the loop; repeated scalar tags overwrite, so the
      // last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags, including known field numbers that arrive with another wire type,
            // are kept instead of dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The integer is cast without a range check, so numbers outside the GameStatus enum
            // are stored as they are.
            gameStatus_ = (global::OB.GameStatus) input.ReadEnum();
            break;
          }
          case 16: {
            GameCountdown = input.ReadInt32();
            break;
          }
          case 24: {
            PauseStatus = input.ReadBool();
            break;
          }
          case 34: {
            // A repeated tag 34 merges into the TeamData already read instead of starting over, so
            // two partial red entries combine into one.
            if (redTeamData_ == null) {
              redTeamData_ = new global::OB.TeamData();
            }
            input.ReadMessage(redTeamData_);
            break;
          }
          case 42: {
            if (blueTeamData_ == null) {
              blueTeamData_ = new global::OB.TeamData();
            }
            input.ReadMessage(blueTeamData_);
            break;
          }
          case 53: {
            // Reads the four little-endian bytes that tag 53 announces.
            PassTime = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
