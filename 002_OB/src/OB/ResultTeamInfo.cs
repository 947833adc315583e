/*
 * Holds one team's per-result counters and up to eight nested RobotDataInfo records, and moves
 * them to and from the Google.Protobuf binary wire format. Parsing goes through the static Parser
 * into MergeFrom(CodedInputStream). That method dispatches on each wire tag to a property setter
 * or a nested read, and keeps unrecognised fields in an unknown-field set. Writing goes through
 * CalculateSize and WriteTo, which handle the same fields in ascending field-number order and skip
 * any int that is zero and any nested record that is null. Clone, Equals, GetHashCode, both merge
 * methods and both serialisation methods each walk the full field set, so a field added to the
 * class must be added to every one of them to keep them consistent.
 */
using pb = global::Google.Protobuf;
using System;
using System.Diagnostics;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = System.Collections.Generic;
namespace OB {
  /// <summary>
  /// Implements IMessage&lt;ResultTeamInfo&gt; so the Google.Protobuf runtime can parse, write,
  /// merge and compare it. For known fields, zero for an int and null for a nested record both mean
  /// "not set" and are never put on the wire.
  /// </summary>
  public sealed class ResultTeamInfo : pb::IMessage<ResultTeamInfo> {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh empty instance, which
    /// MergeFrom(CodedInputStream) then fills. Because the instance starts empty, fields absent
    /// from the input read back as 0 or null.
    /// </summary>
    private static readonly pb::MessageParser<ResultTeamInfo> _parser = new pb::MessageParser<ResultTeamInfo>(() => new ResultTeamInfo());
    /// <summary>
    /// Stays null until MergeFrom(CodedInputStream) meets a tag with no case in its switch, or a
    /// merge brings in unknown fields from another instance. GetHashCode, WriteTo and CalculateSize
    /// check it for null before use. Equals includes it, so two instances with the same known
    /// fields but different unknown data compare unequal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>Field number for the "score" field.</summary>
    public const int ScoreFieldNumber = 1;
    /// <summary>
    /// Each scalar field backs a plain int property with no range check. Any int, negative ones
    /// included, is accepted and round-trips through WriteInt32 and ReadInt32.
    /// </summary>
    private int score_;
    /// <summary>Field number for the "current_hp" field.</summary>
    public const int CurrentHpFieldNumber = 2;
    private int currentHp_;
    /// <summary>Field number for the "total_hp" field.</summary>
    public const int TotalHpFieldNumber = 3;
    /// <summary>Field number for the "warning_1" field.</summary>
    public const int Warning1FieldNumber = 4;
    private int warning1_;
    /// <summary>Field number for the "warning_2" field.</summary>
    public const int Warning2FieldNumber = 5;
    private int warning2_;
    /// <summary>Field number for the "kill_count" field.</summary>
    public const int KillCountFieldNumber = 6;
    private int killCount_;
    private int totalHp_;
    /// <summary>Field number for the "small_rune_count" field.</summary>
    public const int SmallRuneCountFieldNumber = 7;
    private int smallRuneCount_;
    /// <summary>Field number for the "big_rune_count" field.</summary>
    public const int BigRuneCountFieldNumber = 8;
    private int bigRuneCount_;
    /// <summary>Field number for the "hits" field.</summary>
    public const int HitsFieldNumber = 9;
    private int hits_;
    /// <summary>Field number for the "team_id" field.</summary>
    public const int TeamIdFieldNumber = 10;
    private int teamId_;
    /// <summary>Field number for the "base_robot" field.</summary>
    public const int BaseRobotFieldNumber = 11;
    /// <summary>
    /// Nested records are held by reference, and the property setters store whatever is passed,
    /// including null. A null record is skipped by WriteTo, CalculateSize and GetHashCode.
    /// </summary>
    private RobotDataInfo baseRobot_;
    /// <summary>Field number for the "role_1" field.</summary>
    public const int Role1FieldNumber = 12;
    private RobotDataInfo role1_;
    /// <summary>Field number for the "role_2" field.</summary>
    public const int Role2FieldNumber = 13;
    private RobotDataInfo role2_;
    /// <summary>Field number for the "role_3" field.</summary>
    public const int Role3FieldNumber = 14;
    private RobotDataInfo role3_;
    /// <summary>Field number for the "role_4" field.</summary>
    public const int Role4FieldNumber = 15;
    private RobotDataInfo role4_;
    /// <summary>Field number for the "role_5" field.</summary>
    public const int Role5FieldNumber = 16;
    private RobotDataInfo role5_;
    /// <summary>Field number for the "role_6" field.</summary>
    public const int Role6FieldNumber = 17;
    private RobotDataInfo role6_;
    /// <summary>Field number for the "role_7" field.</summary>
    public const int Role7FieldNumber = 18;
    private RobotDataInfo role7_;
    /// <summary>Field number for the "shoot_num" field.</summary>
    public const int ShootNumFieldNumber = 19;
    private int shootNum_;
    /// <summary>Field number for the "reborn_num" field.</summary>
    public const int RebornNumFieldNumber = 20;
    private int rebornNum_;
    /// <summary>Field number for the "assist_num" field.</summary>
    public const int AssistNumFieldNumber = 21;
    private int assistNum_;
    /// <summary>Field number for the "dead_num" field.</summary>
    public const int DeadNumFieldNumber = 22;
    private int deadNum_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ResultTeamInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up entry 22 (zero-based) of the message-type list in GameHpReflection's file
      // descriptor, so this index must keep matching this message's position in that descriptor.
      get { return GameHpReflection.Descriptor.MessageTypes[22]; }
    }

    /// <summary>
    /// Explicit interface member that returns the same static descriptor, so code reflecting on an
    /// instance and code reflecting on the type see the same description.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultTeamInfo() {
    }

    /// <summary>
    /// Copy constructor used by Clone. Ints are copied by value, and each non-null nested record is
    /// replaced by its own Clone, so the copy holds its own RobotDataInfo instances rather than
    /// sharing the source's.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultTeamInfo(ResultTeamInfo other) : this() {
      score_ = other.score_;
      currentHp_ = other.currentHp_;
      totalHp_ = other.totalHp_;
      warning1_ = other.warning1_;
      warning2_ = other.warning2_;
      killCount_ = other.killCount_;
      smallRuneCount_ = other.smallRuneCount_;
      bigRuneCount_ = other.bigRuneCount_;
      hits_ = other.hits_;
      teamId_ = other.teamId_;
      // The null test reads the private field before calling the property, so a missing record
      // stays null in the copy instead of becoming an empty RobotDataInfo.
      BaseRobot = other.baseRobot_ != null ? other.BaseRobot.Clone() : null;
      Role1 = other.role1_ != null ? other.Role1.Clone() : null;
      Role2 = other.role2_ != null ? other.Role2.Clone() : null;
      Role3 = other.role3_ != null ? other.Role3.Clone() : null;
      Role4 = other.role4_ != null ? other.Role4.Clone() : null;
      Role5 = other.role5_ != null ? other.Role5.Clone() : null;
      Role6 = other.role6_ != null ? other.Role6.Clone() : null;
      Role7 = other.role7_ != null ? other.Role7.Clone() : null;
      shootNum_ = other.shootNum_;
      rebornNum_ = other.rebornNum_;
      assistNum_ = other.assistNum_;
      deadNum_ = other.deadNum_;
      // UnknownFieldSet.Clone gives null for a null set, so a source with no unknown fields
      // produces a copy with none.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultTeamInfo Clone() {
      return new ResultTeamInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentHp {
      get { return currentHp_; }
      set {
        currentHp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalHp {
      get { return totalHp_; }
      set {
        totalHp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Warning1 {
      get { return warning1_; }
      set {
        warning1_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Warning2 {
      get { return warning2_; }
      set {
        warning2_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int KillCount {
      get { return killCount_; }
      set {
        killCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SmallRuneCount {
      get { return smallRuneCount_; }
      set {
        smallRuneCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BigRuneCount {
      get { return bigRuneCount_; }
      set {
        bigRuneCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Hits {
      get { return hits_; }
      set {
        hits_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TeamId {
      get { return teamId_; }
      set {
        teamId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo BaseRobot {
      get { return baseRobot_; }
      // There is no null check: assigning null clears the record, and the next WriteTo leaves
      // field 11 out entirely.
      set {
        baseRobot_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role1 {
      get { return role1_; }
      set {
        role1_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role2 {
      get { return role2_; }
      set {
        role2_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role3 {
      get { return role3_; }
      set {
        role3_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role4 {
      get { return role4_; }
      set {
        role4_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role5 {
      get { return role5_; }
      set {
        role5_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role6 {
      get { return role6_; }
      set {
        role6_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotDataInfo Role7 {
      get { return role7_; }
      set {
        role7_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ShootNum {
      get { return shootNum_; }
      set {
        shootNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RebornNum {
      get { return rebornNum_; }
      set {
        rebornNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AssistNum {
      get { return assistNum_; }
      set {
        assistNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DeadNum {
      get { return deadNum_; }
      set {
        deadNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast uses as, so an object of any other type becomes null and the typed overload
      // returns false for it.
      return Equals(other as ResultTeamInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ResultTeamInfo other) {
      // A null argument is never equal, and the same reference is equal at once without comparing
      // any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Score != other.Score) return false;
      if (CurrentHp != other.CurrentHp) return false;
      if (TotalHp != other.TotalHp) return false;
      if (Warning1 != other.Warning1) return false;
      if (Warning2 != other.Warning2) return false;
      if (KillCount != other.KillCount) return false;
      if (SmallRuneCount != other.SmallRuneCount) return false;
      if (BigRuneCount != other.BigRuneCount) return false;
      if (Hits != other.Hits) return false;
      if (TeamId != other.TeamId) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal before
      // calling RobotDataInfo's own Equals. As a result, an unset record and an empty but set
      // record do not match.
      if (!object.Equals(BaseRobot, other.BaseRobot)) return false;
      if (!object.Equals(Role1, other.Role1)) return false;
      if (!object.Equals(Role2, other.Role2)) return false;
      if (!object.Equals(Role3, other.Role3)) return false;
      if (!object.Equals(Role4, other.Role4)) return false;
      if (!object.Equals(Role5, other.Role5)) return false;
      if (!object.Equals(Role6, other.Role6)) return false;
      if (!object.Equals(Role7, other.Role7)) return false;
      if (ShootNum != other.ShootNum) return false;
      if (RebornNum != other.RebornNum) return false;
      if (AssistNum != other.AssistNum) return false;
      if (DeadNum != other.DeadNum) return false;
      // Unknown fields take part in equality, so parsing the same known values from inputs that
      // differ only in unrecognised tags yields unequal instances.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-zero int and each non-null record. Int hash codes equal
      // the values themselves, so Score 5 with Hits 5 cancel out and give 1, the same as an empty
      // instance. Skipped fields are 0 or null, which Equals matches only against 0 or null, so
      // equal instances hash alike.
      int hash = 1;
      if (Score != 0) hash ^= Score.GetHashCode();
      if (CurrentHp != 0) hash ^= CurrentHp.GetHashCode();
      if (TotalHp != 0) hash ^= TotalHp.GetHashCode();
      if (Warning1 != 0) hash ^= Warning1.GetHashCode();
      if (Warning2 != 0) hash ^= Warning2.GetHashCode();
      if (KillCount != 0) hash ^= KillCount.GetHashCode();
      if (SmallRuneCount != 0) hash ^= SmallRuneCount.GetHashCode();
      if (BigRuneCount != 0) hash ^= BigRuneCount.GetHashCode();
      if (Hits != 0) hash ^= Hits.GetHashCode();
      if (TeamId != 0) hash ^= TeamId.GetHashCode();
      if (baseRobot_ != null) hash ^= BaseRobot.GetHashCode();
      if (role1_ != null) hash ^= Role1.GetHashCode();
      if (role2_ != null) hash ^= Role2.GetHashCode();
      if (role3_ != null) hash ^= Role3.GetHashCode();
      if (role4_ != null) hash ^= Role4.GetHashCode();
      if (role5_ != null) hash ^= Role5.GetHashCode();
      if (role6_ != null) hash ^= Role6.GetHashCode();
      if (role7_ != null) hash ^= Role7.GetHashCode();
      if (ShootNum != 0) hash ^= ShootNum.GetHashCode();
      if (RebornNum != 0) hash ^= RebornNum.GetHashCode();
      if (AssistNum != 0) hash ^= AssistNum.GetHashCode();
      if (DeadNum != 0) hash ^= DeadNum.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through JsonFormatter.ToDiagnosticString, for display in
      // logs and debuggers.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when non-zero. A reader that finds the tag missing leaves the
      // property at 0, so zero values survive a round trip without costing any bytes.
      if (Score != 0) {
        // The raw tag is the field number times 8 plus the wire type. Score is field 1 with varint
        // type 0, so 1 × 8 + 0 = 8, and the matching case in MergeFrom(CodedInputStream) reads
        // that same number.
        output.WriteRawTag(8);
        output.WriteInt32(Score);
      }
      if (CurrentHp != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CurrentHp);
      }
      if (TotalHp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TotalHp);
      }
      if (Warning1 != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Warning1);
      }
      if (Warning2 != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Warning2);
      }
      if (KillCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(KillCount);
      }
      if (SmallRuneCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(SmallRuneCount);
      }
      if (BigRuneCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(BigRuneCount);
      }
      if (Hits != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Hits);
      }
      if (TeamId != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(TeamId);
      }
      if (baseRobot_ != null) {
        // Field 11 with length-delimited type 2 gives 11 × 8 + 2 = 90. WriteMessage writes the
        // nested record's size first and then its bytes.
        output.WriteRawTag(90);
        output.WriteMessage(BaseRobot);
      }
      if (role1_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(Role1);
      }
      if (role2_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(Role2);
      }
      if (role3_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(Role3);
      }
      if (role4_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(Role4);
      }
      if (role5_ != null) {
        // Field 16 gives 16 × 8 + 2 = 130, which does not fit in seven bits, so the tag varint
        // takes two bytes. The low seven bits are 2, plus the continuation bit 128, giving 130;
        // then 130 >> 7 = 1.
        output.WriteRawTag(130, 1);
        output.WriteMessage(Role5);
      }
      if (role6_ != null) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(Role6);
      }
      if (role7_ != null) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(Role7);
      }
      if (ShootNum != 0) {
        // Field 19 with varint type 0 gives 19 × 8 = 152, written as the two bytes 152 and 1 in
        // the same way. Every field from 16 onward needs a two-byte tag.
        output.WriteRawTag(152, 1);
        output.WriteInt32(ShootNum);
      }
      if (RebornNum != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(RebornNum);
      }
      if (AssistNum != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(AssistNum);
      }
      if (DeadNum != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(DeadNum);
      }
      // Unrecognised fields kept from parsing are written after all known ones, so data for fields
      // this class does not define is carried through to the output.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must total exactly the bytes WriteTo produces, because the runtime uses it to size buffers
      // and the length prefixes of enclosing messages. Each term is tag length plus value length,
      // under the same non-zero or non-null conditions WriteTo uses.
      int size = 0;
      if (Score != 0) {
        // Tags for fields 1 to 15 take one byte, and ComputeInt32Size counts the value's varint.
        // For example, Score 300 takes 2 bytes, giving 3, while any negative value takes 10 bytes,
        // giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
      }
      if (CurrentHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentHp);
      }
      if (TotalHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalHp);
      }
      if (Warning1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Warning1);
      }
      if (Warning2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Warning2);
      }
      if (KillCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(KillCount);
      }
      if (SmallRuneCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SmallRuneCount);
      }
      if (BigRuneCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BigRuneCount);
      }
      if (Hits != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hits);
      }
      if (TeamId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TeamId);
      }
      if (baseRobot_ != null) {
        // ComputeMessageSize includes the nested record's length prefix as well as its body, so
        // only the one-byte tag 90 is added here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseRobot);
      }
      if (role1_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role1);
      }
      if (role2_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role2);
      }
      if (role3_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role3);
      }
      if (role4_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role4);
      }
      if (role5_ != null) {
        // Fields 16 to 22 add 2 for their two-byte tags, matching the byte pairs passed to
        // WriteRawTag in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Role5);
      }
      if (role6_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Role6);
      }
      if (role7_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Role7);
      }
      if (ShootNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ShootNum);
      }
      if (RebornNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RebornNum);
      }
      if (AssistNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AssistNum);
      }
      if (DeadNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DeadNum);
      }
      if (_unknownFields != null) {
        // Adds the encoded size of any retained unknown fields, which WriteTo appends last.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ResultTeamInfo other) {
      // Merging from null returns without changes rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-zero values are copied across, so a merge can set a field but never reset one to
      // 0. For example, merging Score 0 into Score 7 leaves 7.
      if (other.Score != 0) {
        Score = other.Score;
      }
      if (other.CurrentHp != 0) {
        CurrentHp = other.CurrentHp;
      }
      if (other.TotalHp != 0) {
        TotalHp = other.TotalHp;
      }
      if (other.Warning1 != 0) {
        Warning1 = other.Warning1;
      }
      if (other.Warning2 != 0) {
        Warning2 = other.Warning2;
      }
      if (other.KillCount != 0) {
        KillCount = other.KillCount;
      }
      if (other.SmallRuneCount != 0) {
        SmallRuneCount = other.SmallRuneCount;
      }
      if (other.BigRuneCount != 0) {
        BigRuneCount = other.BigRuneCount;
      }
      if (other.Hits != 0) {
        Hits = other.Hits;
      }
      if (other.TeamId != 0) {
        TeamId = other.TeamId;
      }
      // A non-null nested record is merged field by field into the existing one rather than
      // replacing the reference. An empty RobotDataInfo is created first when this side has none.
      // A null on the other side leaves this side's record untouched.
      if (other.baseRobot_ != null) {
        if (baseRobot_ == null) {
          BaseRobot = new RobotDataInfo();
        }
        BaseRobot.MergeFrom(other.BaseRobot);
      }
      if (other.role1_ != null) {
        if (role1_ == null) {
          Role1 = new RobotDataInfo();
        }
        Role1.MergeFrom(other.Role1);
      }
      if (other.role2_ != null) {
        if (role2_ == null) {
          Role2 = new RobotDataInfo();
        }
        Role2.MergeFrom(other.Role2);
      }
      if (other.role3_ != null) {
        if (role3_ == null) {
          Role3 = new RobotDataInfo();
        }
        Role3.MergeFrom(other.Role3);
      }
      if (other.role4_ != null) {
        if (role4_ == null) {
          Role4 = new RobotDataInfo();
        }
        Role4.MergeFrom(other.Role4);
      }
      if (other.role5_ != null) {
        if (role5_ == null) {
          Role5 = new RobotDataInfo();
        }
        Role5.MergeFrom(other.Role5);
      }
      if (other.role6_ != null) {
        if (role6_ == null) {
          Role6 = new RobotDataInfo();
        }
        Role6.MergeFrom(other.Role6);
      }
      if (other.role7_ != null) {
        if (role7_ == null) {
          Role7 = new RobotDataInfo();
        }
        Role7.MergeFrom(other.Role7);
      }
      if (other.ShootNum != 0) {
        ShootNum = other.ShootNum;
      }
      if (other.RebornNum != 0) {
        RebornNum = other.RebornNum;
      }
      if (other.AssistNum != 0) {
        AssistNum = other.AssistNum;
      }
      if (other.DeadNum != 0) {
        DeadNum = other.DeadNum;
      }
      // Combines both unknown-field sets; the result is null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input or of the enclosing nested
      // limit. Values are applied in stream order, so when a scalar field appears twice, the later
      // value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // An unrecognised tag is handed to the unknown-field set, which reads and stores that
          // field's value so the loop stays aligned on the next tag. WriteTo later writes it back
          // out.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Case labels are the full tag values WriteTo emits, such as 8 for field 1 as a varint.
          // An int arriving with a different wire type for the same field number, such as 1 × 8 +
          // 2 = 10, has a different tag and falls to default.
          case 8: {
            Score = input.ReadInt32();
            break;
          }
          case 16: {
            CurrentHp = input.ReadInt32();
            break;
          }
          case 24: {
            TotalHp = input.ReadInt32();
            break;
          }
          case 32: {
            Warning1 = input.ReadInt32();
            break;
          }
          case 40: {
            Warning2 = input.ReadInt32();
            break;
          }
          case 48: {
            KillCount = input.ReadInt32();
            break;
          }
          case 56: {
            SmallRuneCount = input.ReadInt32();
            break;
          }
          case 64: {
            BigRuneCount = input.ReadInt32();
            break;
          }
          case 72: {
            Hits = input.ReadInt32();
            break;
          }
          case 80: {
            TeamId = input.ReadInt32();
            break;
          }
          // A repeated occurrence of field 11 merges into the record already read instead of
          // replacing it. A new RobotDataInfo is created only on the first occurrence.
          case 90: {
            if (baseRobot_ == null) {
              BaseRobot = new RobotDataInfo();
            }
            input.ReadMessage(BaseRobot);
            break;
          }
          case 98: {
            if (role1_ == null) {
              Role1 = new RobotDataInfo();
            }
            input.ReadMessage(Role1);
            break;
          }
          case 106: {
            if (role2_ == null) {
              Role2 = new RobotDataInfo();
            }
            input.ReadMessage(Role2);
            break;
          }
          case 114: {
            if (role3_ == null) {
              Role3 = new RobotDataInfo();
            }
            input.ReadMessage(Role3);
            break;
          }
          case 122: {
            if (role4_ == null) {
              Role4 = new RobotDataInfo();
            }
            input.ReadMessage(Role4);
            break;
          }
          // ReadTag returns the decoded tag value, so the two wire bytes 130 and 1 arrive here as
          // the single number 130.
          case 130: {
            if (role5_ == null) {
              Role5 = new RobotDataInfo();
            }
            input.ReadMessage(Role5);
            break;
          }
          case 138: {
            if (role6_ == null) {
              Role6 = new RobotDataInfo();
            }
            input.ReadMessage(Role6);
            break;
          }
          case 146: {
            if (role7_ == null) {
              Role7 = new RobotDataInfo();
            }
            input.ReadMessage(Role7);
            break;
          }
          case 152: {
            ShootNum = input.ReadInt32();
            break;
          }
          case 160: {
            RebornNum = input.ReadInt32();
            break;
          }
          case 168: {
            AssistNum = input.ReadInt32();
            break;
          }
          // Field 22 with varint type 0 gives 22 × 8 = 176, the highest tag this switch handles.
          case 176: {
            DeadNum = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
