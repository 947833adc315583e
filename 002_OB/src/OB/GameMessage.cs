/*
 * Defines two protobuf message classes built on Google.Protobuf: TeamData groups one BaseRobot,
 * seven Role slots, a Rune and a TeamInfo under field numbers 1 to 10, and BaseRobot holds int,
 * enum and bool state plus a nested BuffSlot message. Each class reads its schema from
 * GameHpReflection.Descriptor by list position. The static Parser turns bytes into a message by
 * creating an empty instance and running MergeFrom(CodedInputStream) on it. WriteTo turns a
 * message back into bytes, and the length prefixes it writes for nested messages depend on
 * CalculateSize counting the same bytes. TeamData hands every field to the nested message's own
 * Clone, Equals, WriteTo and MergeFrom, so one call on a team walks down through its base and role
 * objects. Tags that neither class recognises are kept in an UnknownFieldSet and written back out,
 * so they survive a read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OB {

  /// <summary>
  /// 队伍对象
  /// </summary>
  public sealed class TeamData : pb::IMessage<TeamData> {
    /// <summary>
    /// The one shared parser for this type; its factory lambda gives every parse a fresh empty
    /// TeamData, so parsed messages never share state through the parser.
    /// </summary>
    private static readonly pb::MessageParser<TeamData> _parser = new pb::MessageParser<TeamData>(() => new TeamData());
    /// <summary>
    /// Holds any fields read from the wire whose tags this class does not handle; it stays null
    /// until the first such tag arrives, and every method below checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TeamData> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema by its index in the descriptor's message list; reordering
      // the messages in the schema would require this index to change along with it.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TeamData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TeamData(TeamData other) : this() {
      // Each present sub-message is cloned rather than shared, so changing a role on the copy
      // cannot change the original; absent (null) sub-messages stay null in the copy.
      BaseRobot = other.baseRobot_ != null ? other.BaseRobot.Clone() : null;
      Role1 = other.role1_ != null ? other.Role1.Clone() : null;
      Role2 = other.role2_ != null ? other.Role2.Clone() : null;
      Role3 = other.role3_ != null ? other.Role3.Clone() : null;
      Role4 = other.role4_ != null ? other.Role4.Clone() : null;
      Role5 = other.role5_ != null ? other.Role5.Clone() : null;
      Role6 = other.role6_ != null ? other.Role6.Clone() : null;
      Role7 = other.role7_ != null ? other.Role7.Clone() : null;
      Rune = other.rune_ != null ? other.Rune.Clone() : null;
      TeamInfo = other.teamInfo_ != null ? other.TeamInfo.Clone() : null;
      // Unknown fields are copied as well, so a clone writes out exactly the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TeamData Clone() {
      // Deep copy through the copy constructor; the result is equal to this instance under Equals
      // but shares no mutable sub-message with it.
      return new TeamData(this);
    }

    /// <summary>Field number for the "base_robot" field.</summary>
    public const int BaseRobotFieldNumber = 1;
    /// <summary>
    /// Sub-message fields have no default object: null means the field was never set or read, and
    /// in that case WriteTo, CalculateSize and GetHashCode skip the field.
    /// </summary>
    private global::OB.BaseRobot baseRobot_;
    /// <summary>
    /// 基地
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.BaseRobot BaseRobot {
      get { return baseRobot_; }
      set {
        baseRobot_ = value;
      }
    }

    /// <summary>Field number for the "role_1" field.</summary>
    public const int Role1FieldNumber = 2;
    /// <summary>
    /// Role1 to Role7 are seven separate fields numbered 2 to 8 rather than a repeated list, so
    /// each slot is kept, compared and merged on its own and may be null independently of the
    /// others.
    /// </summary>
    private global::OB.Role role1_;
    /// <summary>
    /// 角色1
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role1 {
      get { return role1_; }
      set {
        role1_ = value;
      }
    }

    /// <summary>Field number for the "role_2" field.</summary>
    public const int Role2FieldNumber = 3;
    private global::OB.Role role2_;
    /// <summary>
    /// 角色2
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role2 {
      get { return role2_; }
      set {
        role2_ = value;
      }
    }

    /// <summary>Field number for the "role_3" field.</summary>
    public const int Role3FieldNumber = 4;
    private global::OB.Role role3_;
    /// <summary>
    /// 角色3
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role3 {
      get { return role3_; }
      set {
        role3_ = value;
      }
    }

    /// <summary>Field number for the "role_4" field.</summary>
    public const int Role4FieldNumber = 5;
    private global::OB.Role role4_;
    /// <summary>
    /// 角色4
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role4 {
      get { return role4_; }
      set {
        role4_ = value;
      }
    }

    /// <summary>Field number for the "role_5" field.</summary>
    public const int Role5FieldNumber = 6;
    private global::OB.Role role5_;
    /// <summary>
    /// 角色5
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role5 {
      get { return role5_; }
      set {
        role5_ = value;
      }
    }

    /// <summary>Field number for the "role_6" field.</summary>
    public const int Role6FieldNumber = 7;
    private global::OB.Role role6_;
    /// <summary>
    /// 角色6
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role6 {
      get { return role6_; }
      set {
        role6_ = value;
      }
    }

    /// <summary>Field number for the "role_7" field.</summary>
    public const int Role7FieldNumber = 8;
    private global::OB.Role role7_;
    /// <summary>
    /// 角色7
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Role Role7 {
      get { return role7_; }
      set {
        role7_ = value;
      }
    }

    /// <summary>Field number for the "rune" field.</summary>
    public const int RuneFieldNumber = 9;
    /// <summary>
    /// Same null-means-absent rule as the other sub-message fields; this slot uses field number 9.
    /// </summary>
    private global::OB.Rune rune_;
    /// <summary>
    /// 增益
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.Rune Rune {
      get { return rune_; }
      set {
        rune_ = value;
      }
    }

    /// <summary>Field number for the "team_info" field.</summary>
    public const int TeamInfoFieldNumber = 10;
    /// <summary>
    /// The last field, number 10; its wire tag 82 is the highest tag TeamData reads or writes.
    /// </summary>
    private global::OB.TeamInfo teamInfo_;
    /// <summary>
    /// 队伍信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.TeamInfo TeamInfo {
      get { return teamInfo_; }
      set {
        teamInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast turns any object that is not a TeamData into null, and the typed overload
      // then returns false for it.
      return Equals(other as TeamData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TeamData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null slots as equal and one null slot as unequal, and otherwise
      // defers to the nested message's own Equals, so the comparison goes by value through the
      // whole tree.
      if (!object.Equals(BaseRobot, other.BaseRobot)) return false;
      if (!object.Equals(Role1, other.Role1)) return false;
      if (!object.Equals(Role2, other.Role2)) return false;
      if (!object.Equals(Role3, other.Role3)) return false;
      if (!object.Equals(Role4, other.Role4)) return false;
      if (!object.Equals(Role5, other.Role5)) return false;
      if (!object.Equals(Role6, other.Role6)) return false;
      if (!object.Equals(Role7, other.Role7)) return false;
      if (!object.Equals(Rune, other.Rune)) return false;
      if (!object.Equals(TeamInfo, other.TeamInfo)) return false;
      // Unknown fields take part in equality, so two teams with identical known fields but
      // different unrecognised wire data do not compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each present field only, which keeps the hash
      // consistent with Equals, because absent fields are skipped on both sides.
      int hash = 1;
      if (baseRobot_ != null) hash ^= BaseRobot.GetHashCode();
      if (role1_ != null) hash ^= Role1.GetHashCode();
      if (role2_ != null) hash ^= Role2.GetHashCode();
      if (role3_ != null) hash ^= Role3.GetHashCode();
      if (role4_ != null) hash ^= Role4.GetHashCode();
      if (role5_ != null) hash ^= Role5.GetHashCode();
      if (role6_ != null) hash ^= Role6.GetHashCode();
      if (role7_ != null) hash ^= Role7.GetHashCode();
      if (rune_ != null) hash ^= Rune.GetHashCode();
      if (teamInfo_ != null) hash ^= TeamInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Formats the message as diagnostic JSON through the library's formatter, so the text
      // follows the message's field names rather than C# member names.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is (field number << 3) | wire type; here 10 = (1 << 3) | 2, which marks field
      // 1 as a length-delimited nested message, and the later tags 18, 26 ... 82 step by 8 for
      // fields 2 to 10.
      if (baseRobot_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(BaseRobot);
      }
      if (role1_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Role1);
      }
      if (role2_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Role2);
      }
      if (role3_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Role3);
      }
      if (role4_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Role4);
      }
      if (role5_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Role5);
      }
      if (role6_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Role6);
      }
      if (role7_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Role7);
      }
      if (rune_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(Rune);
      }
      if (teamInfo_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(TeamInfo);
      }
      // Unrecognised fields are written after the known ones, so a message that was parsed and
      // rewritten keeps them, though they may come out in a different position than they were
      // read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every field number here is at most 15, so each tag takes one byte; that is the 1 added
      // before each nested message's length-prefixed size, and this total has to match what
      // WriteTo produces.
      int size = 0;
      if (baseRobot_ != null) {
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
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role5);
      }
      if (role6_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role6);
      }
      if (role7_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role7);
      }
      if (rune_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Rune);
      }
      if (teamInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TeamInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TeamData other) {
      // Merging from null does nothing and leaves this instance as it was.
      if (other == null) {
        return;
      }
      if (other.baseRobot_ != null) {
        // A missing target slot is filled with an empty message first and then merged into, so
        // fields of an existing sub-message that are unset in other keep their current values
        // instead of being replaced.
        if (baseRobot_ == null) {
          baseRobot_ = new global::OB.BaseRobot();
        }
        BaseRobot.MergeFrom(other.BaseRobot);
      }
      if (other.role1_ != null) {
        if (role1_ == null) {
          role1_ = new global::OB.Role();
        }
        Role1.MergeFrom(other.Role1);
      }
      if (other.role2_ != null) {
        if (role2_ == null) {
          role2_ = new global::OB.Role();
        }
        Role2.MergeFrom(other.Role2);
      }
      if (other.role3_ != null) {
        if (role3_ == null) {
          role3_ = new global::OB.Role();
        }
        Role3.MergeFrom(other.Role3);
      }
      if (other.role4_ != null) {
        if (role4_ == null) {
          role4_ = new global::OB.Role();
        }
        Role4.MergeFrom(other.Role4);
      }
      if (other.role5_ != null) {
        if (role5_ == null) {
          role5_ = new global::OB.Role();
        }
        Role5.MergeFrom(other.Role5);
      }
      if (other.role6_ != null) {
        if (role6_ == null) {
          role6_ = new global::OB.Role();
        }
        Role6.MergeFrom(other.Role6);
      }
      if (other.role7_ != null) {
        if (role7_ == null) {
          role7_ = new global::OB.Role();
        }
        Role7.MergeFrom(other.Role7);
      }
      if (other.rune_ != null) {
        if (rune_ == null) {
          rune_ = new global::OB.Rune();
        }
        Rune.MergeFrom(other.Rune);
      }
      if (other.teamInfo_ != null) {
        if (teamInfo_ == null) {
          teamInfo_ = new global::OB.TeamInfo();
        }
        TeamInfo.MergeFrom(other.TeamInfo);
      }
      // Unknown fields from both sides are combined, and those from other are appended to this
      // instance's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 when the input runs out, which ends the loop; each loop pass handles
      // exactly one field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with an unexpected wire
            // type, is stored as an unknown field instead of raising an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Case labels use the same full tag values as WriteTo, so field 1 arrives only with tag
          // 10; field 1 sent with any other wire type falls to the default branch.
          case 10: {
            if (baseRobot_ == null) {
              baseRobot_ = new global::OB.BaseRobot();
            }
            // ReadMessage merges into the existing object, so if the same field appears twice in
            // the input, the two occurrences are merged together rather than the second one
            // replacing the first.
            input.ReadMessage(baseRobot_);
            break;
          }
          case 18: {
            if (role1_ == null) {
              role1_ = new global::OB.Role();
            }
            input.ReadMessage(role1_);
            break;
          }
          case 26: {
            if (role2_ == null) {
              role2_ = new global::OB.Role();
            }
            input.ReadMessage(role2_);
            break;
          }
          case 34: {
            if (role3_ == null) {
              role3_ = new global::OB.Role();
            }
            input.ReadMessage(role3_);
            break;
          }
          case 42: {
            if (role4_ == null) {
              role4_ = new global::OB.Role();
            }
            input.ReadMessage(role4_);
            break;
          }
          case 50: {
            if (role5_ == null) {
              role5_ = new global::OB.Role();
            }
            input.ReadMessage(role5_);
            break;
          }
          case 58: {
            if (role6_ == null) {
              role6_ = new global::OB.Role();
            }
            input.ReadMessage(role6_);
            break;
          }
          case 66: {
            if (role7_ == null) {
              role7_ = new global::OB.Role();
            }
            input.ReadMessage(role7_);
            break;
          }
          case 74: {
            if (rune_ == null) {
              rune_ = new global::OB.Rune();
            }
            input.ReadMessage(rune_);
            break;
          }
          case 82: {
            if (teamInfo_ == null) {
              teamInfo_ = new global::OB.TeamInfo();
            }
            input.ReadMessage(teamInfo_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 机器人基类
  /// </summary>
  public sealed class BaseRobot : pb::IMessage<BaseRobot> {
    /// <summary>
    /// Shared parser for BaseRobot, which works the same way as the TeamData parser: every parse
    /// starts from a new empty instance.
    /// </summary>
    private static readonly pb::MessageParser<BaseRobot> _parser = new pb::MessageParser<BaseRobot>(() => new BaseRobot());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BaseRobot> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Schema lookup by position, the entry right after TeamData's in the same descriptor's
      // message list.
      get { return global::OB.GameHpReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseRobot() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseRobot(BaseRobot other) : this() {
      // Scalar fields are value types and are copied directly; only the nested BuffSlot below
      // needs its own Clone.
      hp_ = other.hp_;
      type_ = other.type_;
      status_ = other.status_;
      userId_ = other.userId_;
      fixHp_ = other.fixHp_;
      connState_ = other.connState_;
      survivalState_ = other.survivalState_;
      byAttackTotal_ = other.byAttackTotal_;
      murderId_ = other.murderId_;
      // BuffSlot is deep-copied when present and stays null when absent, keeping the clone
      // independent of its source.
      BuffSlot = other.buffSlot_ != null ? other.BuffSlot.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseRobot Clone() {
      return new BaseRobot(this);
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 1;
    /// <summary>
    /// Like the other int32 fields, 0 serves both as the default and as "not sent": a zero Hp is
    /// never written, and a reader gets 0 back.
    /// </summary>
    private int hp_;
    /// <summary>
    /// 血量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    /// <summary>
    /// The field starts at InvalidBaseType (0), the enum's zero value, which is the value every
    /// method below treats as unset.
    /// </summary>
    private global::OB.BaseRobot.Types.Type type_ = global::OB.BaseRobot.Types.Type.InvalidBaseType;
    /// <summary>
    /// 基地类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.BaseRobot.Types.Type Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 3;
    private int status_;
    /// <summary>
    /// 基地状态（1已防守，2未防守）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 4;
    /// <summary>
    /// A plain int32 whose value 0 is never written; its meaning depends on how callers fill it.
    /// </summary>
    private int userId_;
    /// <summary>
    /// 最后被攻击者队伍id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "fix_hp" field.</summary>
    public const int FixHpFieldNumber = 5;
    private int fixHp_;
    /// <summary>
    /// 基地修补量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FixHp {
      get { return fixHp_; }
      set {
        fixHp_ = value;
      }
    }

    /// <summary>Field number for the "conn_state" field.</summary>
    public const int ConnStateFieldNumber = 6;
    private bool connState_;
    /// <summary>
    /// 基地连接状态
    /// true 已连接
    /// false 未连接
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ConnState {
      get { return connState_; }
      set {
        connState_ = value;
      }
    }

    /// <summary>Field number for the "survival_state" field.</summary>
    public const int SurvivalStateFieldNumber = 7;
    private bool survivalState_;
    /// <summary>
    /// 基地存活状态
    /// true 存活
    /// false 阵亡
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SurvivalState {
      get { return survivalState_; }
      set {
        survivalState_ = value;
      }
    }

    /// <summary>Field number for the "by_attack_total" field.</summary>
    public const int ByAttackTotalFieldNumber = 8;
    private int byAttackTotal_;
    /// <summary>
    /// 基地被机器人击打总量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ByAttackTotal {
      get { return byAttackTotal_; }
      set {
        byAttackTotal_ = value;
      }
    }

    /// <summary>Field number for the "murder_id" field.</summary>
    public const int MurderIdFieldNumber = 9;
    /// <summary>
    /// A new instance holds 0 here, since the field has no other initializer; a negative value such
    /// as -1 is written and merged like any other nonzero value.
    /// </summary>
    private int murderId_;
    /// <summary>
    /// 凶手/首败攻击方队伍id，默认为-1
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MurderId {
      get { return murderId_; }
      set {
        murderId_ = value;
      }
    }

    /// <summary>Field number for the "buff_slot" field.</summary>
    public const int BuffSlotFieldNumber = 10;
    /// <summary>
    /// Nested buff message; null means absent, and the nested object is created on demand by both
    /// MergeFrom overloads.
    /// </summary>
    private global::OB.BuffSlot buffSlot_;
    /// <summary>
    /// 基地增益
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OB.BuffSlot BuffSlot {
      get { return buffSlot_; }
      set {
        buffSlot_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BaseRobot);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BaseRobot other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared by value first; the nested BuffSlot and the unknown fields are
      // checked last through their own Equals.
      if (Hp != other.Hp) return false;
      if (Type != other.Type) return false;
      if (Status != other.Status) return false;
      if (UserId != other.UserId) return false;
      if (FixHp != other.FixHp) return false;
      if (ConnState != other.ConnState) return false;
      if (SurvivalState != other.SurvivalState) return false;
      if (ByAttackTotal != other.ByAttackTotal) return false;
      if (MurderId != other.MurderId) return false;
      if (!object.Equals(BuffSlot, other.BuffSlot)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default scalars are mixed into the hash, matching WriteTo, which skips defaults,
      // so two instances that differ only in unset fields hash alike.
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (Type != global::OB.BaseRobot.Types.Type.InvalidBaseType) hash ^= Type.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (FixHp != 0) hash ^= FixHp.GetHashCode();
      if (ConnState != false) hash ^= ConnState.GetHashCode();
      if (SurvivalState != false) hash ^= SurvivalState.GetHashCode();
      if (ByAttackTotal != 0) hash ^= ByAttackTotal.GetHashCode();
      if (MurderId != 0) hash ^= MurderId.GetHashCode();
      if (buffSlot_ != null) hash ^= BuffSlot.GetHashCode();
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
      // Tag 8 = (1 << 3) | 0, field 1 as a varint; each scalar is written only when it differs
      // from its default.
      if (Hp != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Hp);
      }
      // Enums go on the wire as their integer value, so Basestation is written as the number
      // declared in the enum.
      if (Type != global::OB.BaseRobot.Types.Type.InvalidBaseType) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Type);
      }
      if (Status != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Status);
      }
      if (UserId != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(UserId);
      }
      if (FixHp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FixHp);
      }
      // Bools are written only when true, so a false ConnState or SurvivalState takes no bytes and
      // reads back as false.
      if (ConnState != false) {
        output.WriteRawTag(48);
        output.WriteBool(ConnState);
      }
      if (SurvivalState != false) {
        output.WriteRawTag(56);
        output.WriteBool(SurvivalState);
      }
      if (ByAttackTotal != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(ByAttackTotal);
      }
      if (MurderId != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(MurderId);
      }
      // Tag 82 = (10 << 3) | 2, field 10 as a length-delimited nested message.
      if (buffSlot_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(BuffSlot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (Type != global::OB.BaseRobot.Types.Type.InvalidBaseType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserId);
      }
      if (FixHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FixHp);
      }
      if (ConnState != false) {
        // One tag byte plus one byte for the bool varint, which is always a single byte.
        size += 1 + 1;
      }
      if (SurvivalState != false) {
        size += 1 + 1;
      }
      if (ByAttackTotal != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ByAttackTotal);
      }
      if (MurderId != 0) {
        // ComputeInt32Size sign-extends negative numbers to 64 bits, so a MurderId of -1 costs 10
        // value bytes plus the tag, 11 in all, while a value such as 3 costs 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MurderId);
      }
      if (buffSlot_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BuffSlot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BaseRobot other) {
      if (other == null) {
        return;
      }
      // Merging copies only nonzero or non-default values: merging an other with Hp 0 into one
      // with Hp 50 leaves 50, so a field can't be reset to zero through MergeFrom.
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.Type != global::OB.BaseRobot.Types.Type.InvalidBaseType) {
        Type = other.Type;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.FixHp != 0) {
        FixHp = other.FixHp;
      }
      if (other.ConnState != false) {
        ConnState = other.ConnState;
      }
      if (other.SurvivalState != false) {
        SurvivalState = other.SurvivalState;
      }
      if (other.ByAttackTotal != 0) {
        ByAttackTotal = other.ByAttackTotal;
      }
      if (other.MurderId != 0) {
        MurderId = other.MurderId;
      }
      if (other.buffSlot_ != null) {
        // Same create-then-merge step as in TeamData, so existing BuffSlot content that is unset
        // in other is kept.
        if (buffSlot_ == null) {
          buffSlot_ = new global::OB.BuffSlot();
        }
        BuffSlot.MergeFrom(other.BuffSlot);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tag after tag until the stream ends; for scalar fields the last occurrence in the
      // input wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 8 is field 1 as a varint; the value is read as int32 and stored through the
          // property.
          case 8: {
            Hp = input.ReadInt32();
            break;
          }
          case 16: {
            // Any integer that arrives is cast straight into the enum, so a value that the enum
            // does not declare is still kept and written out again unchanged.
            type_ = (global::OB.BaseRobot.Types.Type) input.ReadEnum();
            break;
          }
          case 24: {
            Status = input.ReadInt32();
            break;
          }
          case 32: {
            UserId = input.ReadInt32();
            break;
          }
          case 40: {
            FixHp = input.ReadInt32();
            break;
          }
          case 48: {
            // A bool read from the wire sets the field even when it is false, unlike
            // MergeFrom(BaseRobot), which only copies true.
            ConnState = input.ReadBool();
            break;
          }
          case 56: {
            SurvivalState = input.ReadBool();
            break;
          }
          case 64: {
            ByAttackTotal = input.ReadInt32();
            break;
          }
          case 72: {
            MurderId = input.ReadInt32();
            break;
          }
          // Field 10 as a nested message; repeated occurrences merge into the same BuffSlot
          // instance rather than replacing it.
          case 82: {
            if (buffSlot_ == null) {
              buffSlot_ = new global::OB.BuffSlot();
            }
            input.ReadMessage(buffSlot_);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the BaseRobot message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// 基地类型
      /// </summary>
      public enum Type {
        /// <summary>
        /// 默认
        /// </summary>
        [pbr::OriginalName("INVALID_BASE_TYPE")] InvalidBaseType = 0,
        /// <summary>
        /// 基地
        /// </summary>
        [pbr::OriginalName("BASESTATION")] Basestation = 128,
      }

    }
    #endregion

  }
}

#endregion Designer generated code
