/*
 * Two protobuf message classes: GameOverData holds integer and string fields, a repeated integer
 * list and two optional nested GameOverInfo messages, and GameOverInfo holds four integer fields.
 * Each class writes itself through WriteTo, which must emit exactly the bytes that CalculateSize
 * counts. Each reads itself through MergeFrom(CodedInputStream), which loops over tags until the
 * stream yields zero and keeps unrecognised fields in _unknownFields so they are written back out.
 * MergeFrom(other) overlays only non-default values, appends list entries and merges nested
 * messages recursively, while Clone deep-copies through the copy constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OB {

#region Messages
/// <summary>
/// Outer message; its BlueTeam and RedTeam fields hold GameOverInfo instances, so serializing,
/// merging, cloning and comparing this type recurse into that class.
/// </summary>
public sealed class GameOverData : pb::IMessage<GameOverData>
{
  /// <summary>
  /// The factory gives the parser an empty instance, which it then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<GameOverData> _parser = new pb::MessageParser<GameOverData>(() => new GameOverData());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why every use of it below
  /// is null-checked.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GameOverData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by its position in the reflection file's message list, so index 18
    // must keep matching this message's position in the schema.
    get { return global::OB.GameHpReflection.Descriptor.MessageTypes[18]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverData(GameOverData other) : this() {
    // Integers and immutable strings can be copied directly, because sharing a string cannot leak
    // later changes between the two instances.
    gameId_ = other.gameId_;
    criterion_ = other.criterion_;
    startTime_ = other.startTime_;
    durationTime_ = other.durationTime_;
    gameCountdown_ = other.gameCountdown_;
    gameStatus_ = other.gameStatus_;
    gameOrder_ = other.gameOrder_;
    winnerTeamId_ = other.winnerTeamId_;
    totalRound_ = other.totalRound_;
    // The list is cloned rather than shared, so adding to the copy's Records leaves the original
    // unchanged.
    records_ = other.records_.Clone();
    // Nested messages are deep-copied, and an absent team stays null instead of becoming an empty
    // message.
    BlueTeam = other.blueTeam_ != null ? other.BlueTeam.Clone() : null;
    RedTeam = other.redTeam_ != null ? other.RedTeam.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverData Clone() {
    return new GameOverData(this);
  }

  /// <summary>Field number for the "GameId" field.</summary>
  public const int GameIdFieldNumber = 1;
  private int gameId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GameId {
    get { return gameId_; }
    set {
      gameId_ = value;
    }
  }

  /// <summary>Field number for the "Criterion" field.</summary>
  public const int CriterionFieldNumber = 2;
  private int criterion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Criterion {
    get { return criterion_; }
    set {
      criterion_ = value;
    }
  }

  /// <summary>Field number for the "StartTime" field.</summary>
  public const int StartTimeFieldNumber = 3;
  /// <summary>
  /// Defaults to the empty string and the setter rejects null, so the Length checks in WriteTo,
  /// CalculateSize and GetHashCode never see null.
  /// </summary>
  private string startTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string StartTime {
    get { return startTime_; }
    set {
      startTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "DurationTime" field.</summary>
  public const int DurationTimeFieldNumber = 4;
  private int durationTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int DurationTime {
    get { return durationTime_; }
    set {
      durationTime_ = value;
    }
  }

  /// <summary>Field number for the "GameCountdown" field.</summary>
  public const int GameCountdownFieldNumber = 5;
  private int gameCountdown_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GameCountdown {
    get { return gameCountdown_; }
    set {
      gameCountdown_ = value;
    }
  }

  /// <summary>Field number for the "GameStatus" field.</summary>
  public const int GameStatusFieldNumber = 6;
  private string gameStatus_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string GameStatus {
    get { return gameStatus_; }
    set {
      gameStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "GameOrder" field.</summary>
  public const int GameOrderFieldNumber = 7;
  private int gameOrder_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GameOrder {
    get { return gameOrder_; }
    set {
      gameOrder_ = value;
    }
  }

  /// <summary>Field number for the "WinnerTeamId" field.</summary>
  public const int WinnerTeamIdFieldNumber = 8;
  private int winnerTeamId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int WinnerTeamId {
    get { return winnerTeamId_; }
    set {
      winnerTeamId_ = value;
    }
  }

  /// <summary>Field number for the "TotalRound" field.</summary>
  public const int TotalRoundFieldNumber = 9;
  private int totalRound_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TotalRound {
    get { return totalRound_; }
    set {
      totalRound_ = value;
    }
  }

  /// <summary>Field number for the "Records" field.</summary>
  public const int RecordsFieldNumber = 10;
  /// <summary>
  /// Tag 82 is field 10 with wire type 2 (10 &lt;&lt; 3 | 2), so the codec writes the whole list as
  /// one length-delimited packed block.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_records_codec
      = pb::FieldCodec.ForInt32(82);
  /// <summary>
  /// Readonly and without a setter; callers change the contents, and the instance itself is never
  /// replaced.
  /// </summary>
  private readonly pbc::RepeatedField<int> records_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> Records {
    get { return records_; }
  }

  /// <summary>Field number for the "BlueTeam" field.</summary>
  public const int BlueTeamFieldNumber = 11;
  /// <summary>
  /// Null means the field is absent; WriteTo and CalculateSize skip it, and a zero-valued message
  /// assigned here is still written as present.
  /// </summary>
  private global::OB.GameOverInfo blueTeam_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::OB.GameOverInfo BlueTeam {
    get { return blueTeam_; }
    set {
      blueTeam_ = value;
    }
  }

  /// <summary>Field number for the "RedTeam" field.</summary>
  public const int RedTeamFieldNumber = 12;
  private global::OB.GameOverInfo redTeam_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::OB.GameOverInfo RedTeam {
    get { return redTeam_; }
    set {
      redTeam_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GameOverData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GameOverData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Scalars are compared first; any mismatch returns false before the list, the nested messages
    // or the unknown fields are examined.
    if (GameId != other.GameId) return false;
    if (Criterion != other.Criterion) return false;
    if (StartTime != other.StartTime) return false;
    if (DurationTime != other.DurationTime) return false;
    if (GameCountdown != other.GameCountdown) return false;
    if (GameStatus != other.GameStatus) return false;
    if (GameOrder != other.GameOrder) return false;
    if (WinnerTeamId != other.WinnerTeamId) return false;
    if (TotalRound != other.TotalRound) return false;
    // RepeatedField equality is element by element in order, so [1,2] and [2,1] are unequal.
    if(!records_.Equals(other.records_)) return false;
    // object.Equals treats two null teams as equal and a null team as unequal to any instance,
    // even an empty one.
    if (!object.Equals(BlueTeam, other.BlueTeam)) return false;
    if (!object.Equals(RedTeam, other.RedTeam)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Default values are skipped so they add nothing to the hash. Since int hashes are the values
    // themselves and XOR ignores field order, GameId=3 with Criterion=5 hashes the same as
    // GameId=5 with Criterion=3.
    int hash = 1;
    if (GameId != 0) hash ^= GameId.GetHashCode();
    if (Criterion != 0) hash ^= Criterion.GetHashCode();
    if (StartTime.Length != 0) hash ^= StartTime.GetHashCode();
    if (DurationTime != 0) hash ^= DurationTime.GetHashCode();
    if (GameCountdown != 0) hash ^= GameCountdown.GetHashCode();
    if (GameStatus.Length != 0) hash ^= GameStatus.GetHashCode();
    if (GameOrder != 0) hash ^= GameOrder.GetHashCode();
    if (WinnerTeamId != 0) hash ^= WinnerTeamId.GetHashCode();
    if (TotalRound != 0) hash ^= TotalRound.GetHashCode();
    hash ^= records_.GetHashCode();
    if (blueTeam_ != null) hash ^= BlueTeam.GetHashCode();
    if (redTeam_ != null) hash ^= RedTeam.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON through the library's diagnostic formatter, which is meant for debugging
    // output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Zero, the default, is not written at all, and readers treat a missing field as zero. Tag 8
    // is field 1 with varint wire type (1 << 3 | 0).
    if (GameId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(GameId);
    }
    if (Criterion != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Criterion);
    }
    if (StartTime.Length != 0) {
      // Tag 26 is field 3 with length-delimited wire type (3 << 3 | 2), and WriteString writes the
      // length before the UTF-8 bytes.
      output.WriteRawTag(26);
      output.WriteString(StartTime);
    }
    if (DurationTime != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(DurationTime);
    }
    if (GameCountdown != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(GameCountdown);
    }
    if (GameStatus.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(GameStatus);
    }
    if (GameOrder != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(GameOrder);
    }
    if (WinnerTeamId != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(WinnerTeamId);
    }
    if (TotalRound != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(TotalRound);
    }
    // An empty list writes nothing; a non-empty one writes tag 82, a byte length, then the packed
    // varints.
    records_.WriteTo(output, _repeated_records_codec);
    if (blueTeam_ != null) {
      // Tag 90 is field 11, length-delimited; WriteMessage writes the nested message's size and
      // then its own fields.
      output.WriteRawTag(90);
      output.WriteMessage(BlueTeam);
    }
    if (redTeam_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(RedTeam);
    }
    // Unknown fields kept from parsing are written last, after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (GameId != 0) {
      // One byte covers the tag because every field number here is at most 15. Example: GameId 300
      // is a two-byte varint, giving 3; a negative value takes ten varint bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameId);
    }
    if (Criterion != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Criterion);
    }
    if (StartTime.Length != 0) {
      // ComputeStringSize already includes the length prefix, so only the tag byte is added here.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(StartTime);
    }
    if (DurationTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DurationTime);
    }
    if (GameCountdown != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameCountdown);
    }
    if (GameStatus.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GameStatus);
    }
    if (GameOrder != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameOrder);
    }
    if (WinnerTeamId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(WinnerTeamId);
    }
    if (TotalRound != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalRound);
    }
    // The codec computes the size of the whole packed block, including tag and length, and an
    // empty list adds 0.
    size += records_.CalculateSize(_repeated_records_codec);
    if (blueTeam_ != null) {
      // ComputeMessageSize calls the nested CalculateSize and adds its length prefix.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BlueTeam);
    }
    if (redTeam_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RedTeam);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GameOverData other) {
    // Merging null leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // A zero in other cannot clear a value here: with this GameId 7 and other GameId 0, GameId
    // stays 7.
    if (other.GameId != 0) {
      GameId = other.GameId;
    }
    if (other.Criterion != 0) {
      Criterion = other.Criterion;
    }
    if (other.StartTime.Length != 0) {
      StartTime = other.StartTime;
    }
    if (other.DurationTime != 0) {
      DurationTime = other.DurationTime;
    }
    if (other.GameCountdown != 0) {
      GameCountdown = other.GameCountdown;
    }
    if (other.GameStatus.Length != 0) {
      GameStatus = other.GameStatus;
    }
    if (other.GameOrder != 0) {
      GameOrder = other.GameOrder;
    }
    if (other.WinnerTeamId != 0) {
      WinnerTeamId = other.WinnerTeamId;
    }
    if (other.TotalRound != 0) {
      TotalRound = other.TotalRound;
    }
    // List entries are appended, not replaced, so merging the same source twice duplicates them.
    records_.Add(other.records_);
    if (other.blueTeam_ != null) {
      // The nested message is created only when needed and then merged field by field, so values
      // already set on this side survive unless other overrides them.
      if (blueTeam_ == null) {
        blueTeam_ = new global::OB.GameOverInfo();
      }
      BlueTeam.MergeFrom(other.BlueTeam);
    }
    if (other.redTeam_ != null) {
      if (redTeam_ == null) {
        redTeam_ = new global::OB.GameOverInfo();
      }
      RedTeam.MergeFrom(other.RedTeam);
    }
    // Unknown fields from both sides are combined, and the result is assigned back because the
    // helper may return a new set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the stream or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Reached by any tag not listed below, including a known field number with an unexpected
          // wire type; the field is kept rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // When a field appears more than once, the last value read wins.
          GameId = input.ReadInt32();
          break;
        }
        case 16: {
          Criterion = input.ReadInt32();
          break;
        }
        case 26: {
          StartTime = input.ReadString();
          break;
        }
        case 32: {
          DurationTime = input.ReadInt32();
          break;
        }
        case 40: {
          GameCountdown = input.ReadInt32();
          break;
        }
        case 50: {
          GameStatus = input.ReadString();
          break;
        }
        case 56: {
          GameOrder = input.ReadInt32();
          break;
        }
        case 64: {
          WinnerTeamId = input.ReadInt32();
          break;
        }
        case 72: {
          TotalRound = input.ReadInt32();
          break;
        }
        // Both the packed form (82) and the one-value-per-tag form (80, field 10 with varint type)
        // are accepted, and either way the entries are appended.
        case 82:
        case 80: {
          records_.AddEntriesFrom(input, _repeated_records_codec);
          break;
        }
        case 90: {
          // Repeated occurrences of field 11 are merged into the same instance rather than
          // replacing it.
          if (blueTeam_ == null) {
            blueTeam_ = new global::OB.GameOverInfo();
          }
          input.ReadMessage(blueTeam_);
          break;
        }
        case 98: {
          if (redTeam_ == null) {
            redTeam_ = new global::OB.GameOverInfo();
          }
          input.ReadMessage(redTeam_);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Nested message with four integer fields; it has no strings, lists or submessages, so its methods
/// handle only scalars and unknown fields.
/// </summary>
public sealed class GameOverInfo : pb::IMessage<GameOverInfo>
{
  private static readonly pb::MessageParser<GameOverInfo> _parser = new pb::MessageParser<GameOverInfo>(() => new GameOverInfo());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GameOverInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Descriptor lookup by position, index 19 in the same reflection file as GameOverData.
    get { return global::OB.GameHpReflection.Descriptor.MessageTypes[19]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverInfo() {
  }

  /// <summary>
  /// All known fields are integers, so copying them is a full copy; only the unknown-field set
  /// needs its own clone.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverInfo(GameOverInfo other) : this() {
    baseHp_ = other.baseHp_;
    totalDamage_ = other.totalDamage_;
    totalHp_ = other.totalHp_;
    teamId_ = other.teamId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GameOverInfo Clone() {
    return new GameOverInfo(this);
  }

  /// <summary>Field number for the "BaseHp" field.</summary>
  public const int BaseHpFieldNumber = 1;
  private int baseHp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int BaseHp {
    get { return baseHp_; }
    set {
      baseHp_ = value;
    }
  }

  /// <summary>Field number for the "TotalDamage" field.</summary>
  public const int TotalDamageFieldNumber = 2;
  private int totalDamage_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TotalDamage {
    get { return totalDamage_; }
    set {
      totalDamage_ = value;
    }
  }

  /// <summary>Field number for the "TotalHp" field.</summary>
  public const int TotalHpFieldNumber = 3;
  private int totalHp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TotalHp {
    get { return totalHp_; }
    set {
      totalHp_ = value;
    }
  }

  /// <summary>Field number for the "TeamId" field.</summary>
  public const int TeamIdFieldNumber = 4;
  private int teamId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TeamId {
    get { return teamId_; }
    set {
      teamId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GameOverInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GameOverInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (BaseHp != other.BaseHp) return false;
    if (TotalDamage != other.TotalDamage) return false;
    if (TotalHp != other.TotalHp) return false;
    if (TeamId != other.TeamId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // As in GameOverData, zero fields are skipped and values are XORed, so swapping equal values
    // between fields gives the same hash.
    int hash = 1;
    if (BaseHp != 0) hash ^= BaseHp.GetHashCode();
    if (TotalDamage != 0) hash ^= TotalDamage.GetHashCode();
    if (TotalHp != 0) hash ^= TotalHp.GetHashCode();
    if (TeamId != 0) hash ^= TeamId.GetHashCode();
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
    // Each field is written only when nonzero; the tags 8, 16, 24 and 32 are field numbers 1 to 4
    // shifted left by three with varint wire type.
    if (BaseHp != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(BaseHp);
    }
    if (TotalDamage != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(TotalDamage);
    }
    if (TotalHp != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(TotalHp);
    }
    if (TeamId != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(TeamId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (BaseHp != 0) {
      // One tag byte plus the varint length; for example BaseHp 100 needs one varint byte, giving
      // 2.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BaseHp);
    }
    if (TotalDamage != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalDamage);
    }
    if (TotalHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalHp);
    }
    if (TeamId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TeamId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// As with the outer message, only nonzero values from other are copied, so a merge never resets
  /// a field to zero.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GameOverInfo other) {
    if (other == null) {
      return;
    }
    if (other.BaseHp != 0) {
      BaseHp = other.BaseHp;
    }
    if (other.TotalDamage != 0) {
      TotalDamage = other.TotalDamage;
    }
    if (other.TotalHp != 0) {
      TotalHp = other.TotalHp;
    }
    if (other.TeamId != 0) {
      TeamId = other.TeamId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are kept so that a message parsed and written again still carries
          // them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          BaseHp = input.ReadInt32();
          break;
        }
        case 16: {
          TotalDamage = input.ReadInt32();
          break;
        }
        case 24: {
          TotalHp = input.ReadInt32();
          break;
        }
        case 32: {
          TeamId = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
