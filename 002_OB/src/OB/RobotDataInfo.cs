/*
 * Holds one robot's status and match counters as a protobuf message, and converts it to and from
 * the protobuf binary wire format through the Google.Protobuf runtime. WriteTo and CalculateSize
 * walk the fields in field-number order and skip any scalar that equals its default of 0 or false,
 * so the two methods must stay in step. MergeFrom(CodedInputStream) dispatches on the raw tag
 * value and keeps any unrecognized field in _unknownFields, so that data is written back out
 * unchanged. The copy constructor, Equals, GetHashCode and MergeFrom(RobotDataInfo) each list the
 * same fields, so a new field has to be added to every one of them.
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
/// 新增机器人的信息，用于客户端显示，比如连接状态，子弹数量，符卡数量等
/// </summary>
public sealed class RobotDataInfo : pb::IMessage<RobotDataInfo>
{
  /// <summary>
  /// Shared parser whose factory makes an empty instance, which parsing then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<RobotDataInfo> _parser = new pb::MessageParser<RobotDataInfo>(() => new RobotDataInfo());
  /// <summary>
  /// Fields whose tags this class does not recognize are kept here; it stays null until one is
  /// read, and WriteTo, CalculateSize, Equals and GetHashCode all check for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RobotDataInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Takes the entry at index 23 of the message types in GameHpReflection's file descriptor,
    // which ties this class to that position in the list.
    get { return global::OB.GameHpReflection.Descriptor.MessageTypes[23]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RobotDataInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RobotDataInfo(RobotDataInfo other) : this() {
    // Scalar fields are value types, so plain assignment gives the copy its own values.
    robotId_ = other.robotId_;
    robotType_ = other.robotType_;
    curHp_ = other.curHp_;
    maxHp_ = other.maxHp_;
    isConnected_ = other.isConnected_;
    deadReason_ = other.deadReason_;
    beHitedVal_ = other.beHitedVal_;
    shootNum_ = other.shootNum_;
    killNum_ = other.killNum_;
    deadNum_ = other.deadNum_;
    assistNum_ = other.assistNum_;
    rebornNum_ = other.rebornNum_;
    bigBullet_ = other.bigBullet_;
    smallBullet_ = other.smallBullet_;
    // The list is cloned rather than assigned, so adding to the copy's HurtBullet does not change
    // the source's list.
    hurtBullet_ = other.hurtBullet_.Clone();
    smallRune_ = other.smallRune_;
    bigRune_ = other.bigRune_;
    rescueNum_ = other.rescueNum_;
    smallHitNum_ = other.smallHitNum_;
    bigHitNum_ = other.bigHitNum_;
    hurtGolf_ = other.hurtGolf_.Clone();
    hitBaseBulletNum_ = other.hitBaseBulletNum_;
    hitBaseGolfNum_ = other.hitBaseGolfNum_;
    warning2_ = other.warning2_;
    warning3_ = other.warning3_;
    // Unknown fields are cloned as well, so merging later into either object leaves the other's
    // set as it was.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RobotDataInfo Clone() {
    // Goes through the copy constructor, so the two repeated lists and the unknown fields are
    // copied rather than shared.
    return new RobotDataInfo(this);
  }

  /// <summary>Field number for the "RobotId" field.</summary>
  public const int RobotIdFieldNumber = 1;
  /// <summary>
  /// Like every scalar here, it defaults to 0; WriteTo skips a zero value, so setting it back to 0
  /// removes it from the serialized bytes.
  /// </summary>
  private int robotId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int RobotId {
    get { return robotId_; }
    set {
      robotId_ = value;
    }
  }

  /// <summary>Field number for the "RobotType" field.</summary>
  public const int RobotTypeFieldNumber = 2;
  private int robotType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int RobotType {
    get { return robotType_; }
    set {
      robotType_ = value;
    }
  }

  /// <summary>Field number for the "CurHp" field.</summary>
  public const int CurHpFieldNumber = 3;
  private int curHp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CurHp {
    get { return curHp_; }
    set {
      curHp_ = value;
    }
  }

  /// <summary>Field number for the "MaxHp" field.</summary>
  public const int MaxHpFieldNumber = 4;
  private int maxHp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int MaxHp {
    get { return maxHp_; }
    set {
      maxHp_ = value;
    }
  }

  /// <summary>Field number for the "IsConnected" field.</summary>
  public const int IsConnectedFieldNumber = 5;
  /// <summary>
  /// Only true is ever written, because false is the default and WriteTo skips it.
  /// </summary>
  private bool isConnected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool IsConnected {
    get { return isConnected_; }
    set {
      isConnected_ = value;
    }
  }

  /// <summary>Field number for the "DeadReason" field.</summary>
  public const int DeadReasonFieldNumber = 6;
  private int deadReason_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int DeadReason {
    get { return deadReason_; }
    set {
      deadReason_ = value;
    }
  }

  /// <summary>Field number for the "BeHitedVal" field.</summary>
  public const int BeHitedValFieldNumber = 7;
  private int beHitedVal_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int BeHitedVal {
    get { return beHitedVal_; }
    set {
      beHitedVal_ = value;
    }
  }

  /// <summary>Field number for the "ShootNum" field.</summary>
  public const int ShootNumFieldNumber = 8;
  private int shootNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int ShootNum {
    get { return shootNum_; }
    set {
      shootNum_ = value;
    }
  }

  /// <summary>Field number for the "KillNum" field.</summary>
  public const int KillNumFieldNumber = 9;
  private int killNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int KillNum {
    get { return killNum_; }
    set {
      killNum_ = value;
    }
  }

  /// <summary>Field number for the "DeadNum" field.</summary>
  public const int DeadNumFieldNumber = 10;
  private int deadNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int DeadNum {
    get { return deadNum_; }
    set {
      deadNum_ = value;
    }
  }

  /// <summary>Field number for the "AssistNum" field.</summary>
  public const int AssistNumFieldNumber = 11;
  private int assistNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int AssistNum {
    get { return assistNum_; }
    set {
      assistNum_ = value;
    }
  }

  /// <summary>Field number for the "RebornNum" field.</summary>
  public const int RebornNumFieldNumber = 12;
  private int rebornNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int RebornNum {
    get { return rebornNum_; }
    set {
      rebornNum_ = value;
    }
  }

  /// <summary>Field number for the "BigBullet" field.</summary>
  public const int BigBulletFieldNumber = 13;
  private int bigBullet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int BigBullet {
    get { return bigBullet_; }
    set {
      bigBullet_ = value;
    }
  }

  /// <summary>Field number for the "SmallBullet" field.</summary>
  public const int SmallBulletFieldNumber = 14;
  private int smallBullet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int SmallBullet {
    get { return smallBullet_; }
    set {
      smallBullet_ = value;
    }
  }

  /// <summary>Field number for the "HurtBullet" field.</summary>
  public const int HurtBulletFieldNumber = 15;
  /// <summary>
  /// Tag 122 is (15 &lt;&lt; 3) | 2, meaning field 15 with the length-delimited wire type, so the
  /// list is written packed: one tag, a byte length, then the varint values.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_hurtBullet_codec
      = pb::FieldCodec.ForInt32(122);
  /// <summary>
  /// Read-only and exposed without a setter, so callers change it in place with Add or Clear; it is
  /// never null.
  /// </summary>
  private readonly pbc::RepeatedField<int> hurtBullet_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<int> HurtBullet {
    get { return hurtBullet_; }
  }

  /// <summary>Field number for the "SmallRune" field.</summary>
  public const int SmallRuneFieldNumber = 16;
  private int smallRune_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int SmallRune {
    get { return smallRune_; }
    set {
      smallRune_ = value;
    }
  }

  /// <summary>Field number for the "BigRune" field.</summary>
  public const int BigRuneFieldNumber = 17;
  private int bigRune_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int BigRune {
    get { return bigRune_; }
    set {
      bigRune_ = value;
    }
  }

  /// <summary>Field number for the "RescueNum" field.</summary>
  public const int RescueNumFieldNumber = 18;
  private int rescueNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int RescueNum {
    get { return rescueNum_; }
    set {
      rescueNum_ = value;
    }
  }

  /// <summary>Field number for the "SmallHitNum" field.</summary>
  public const int SmallHitNumFieldNumber = 19;
  private int smallHitNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int SmallHitNum {
    get { return smallHitNum_; }
    set {
      smallHitNum_ = value;
    }
  }

  /// <summary>Field number for the "BigHitNum" field.</summary>
  public const int BigHitNumFieldNumber = 20;
  private int bigHitNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int BigHitNum {
    get { return bigHitNum_; }
    set {
      bigHitNum_ = value;
    }
  }

  /// <summary>Field number for the "HurtGolf" field.</summary>
  public const int HurtGolfFieldNumber = 21;
  /// <summary>
  /// Tag 170 is (21 &lt;&lt; 3) | 2, the packed, length-delimited form for field 21.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_hurtGolf_codec
      = pb::FieldCodec.ForInt32(170);
  /// <summary>
  /// Same rules as hurtBullet_: never null, changed in place, and appended to on merge.
  /// </summary>
  private readonly pbc::RepeatedField<int> hurtGolf_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<int> HurtGolf {
    get { return hurtGolf_; }
  }

  /// <summary>Field number for the "HitBaseBulletNum" field.</summary>
  public const int HitBaseBulletNumFieldNumber = 22;
  private int hitBaseBulletNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int HitBaseBulletNum {
    get { return hitBaseBulletNum_; }
    set {
      hitBaseBulletNum_ = value;
    }
  }

  /// <summary>Field number for the "HitBaseGolfNum" field.</summary>
  public const int HitBaseGolfNumFieldNumber = 23;
  private int hitBaseGolfNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int HitBaseGolfNum {
    get { return hitBaseGolfNum_; }
    set {
      hitBaseGolfNum_ = value;
    }
  }

  /// <summary>Field number for the "Warning2" field.</summary>
  public const int Warning2FieldNumber = 24;
  private int warning2_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Warning2 {
    get { return warning2_; }
    set {
      warning2_ = value;
    }
  }

  /// <summary>Field number for the "Warning3" field.</summary>
  public const int Warning3FieldNumber = 25;
  private int warning3_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Warning3 {
    get { return warning3_; }
    set {
      warning3_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, and the typed overload returns false for null.
    return Equals(other as RobotDataInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RobotDataInfo other) {
    // A null argument is unequal, and the same instance is equal without comparing any fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Scalars are compared one by one in field order, and the first difference returns false.
    if (RobotId != other.RobotId) return false;
    if (RobotType != other.RobotType) return false;
    if (CurHp != other.CurHp) return false;
    if (MaxHp != other.MaxHp) return false;
    if (IsConnected != other.IsConnected) return false;
    if (DeadReason != other.DeadReason) return false;
    if (BeHitedVal != other.BeHitedVal) return false;
    if (ShootNum != other.ShootNum) return false;
    if (KillNum != other.KillNum) return false;
    if (DeadNum != other.DeadNum) return false;
    if (AssistNum != other.AssistNum) return false;
    if (RebornNum != other.RebornNum) return false;
    if (BigBullet != other.BigBullet) return false;
    if (SmallBullet != other.SmallBullet) return false;
    // RepeatedField.Equals compares element by element in order, so [1,2] and [2,1] count as
    // different.
    if(!hurtBullet_.Equals(other.hurtBullet_)) return false;
    if (SmallRune != other.SmallRune) return false;
    if (BigRune != other.BigRune) return false;
    if (RescueNum != other.RescueNum) return false;
    if (SmallHitNum != other.SmallHitNum) return false;
    if (BigHitNum != other.BigHitNum) return false;
    if(!hurtGolf_.Equals(other.hurtGolf_)) return false;
    if (HitBaseBulletNum != other.HitBaseBulletNum) return false;
    if (HitBaseGolfNum != other.HitBaseGolfNum) return false;
    if (Warning2 != other.Warning2) return false;
    if (Warning3 != other.Warning3) return false;
    // The static object.Equals returns true when both unknown-field sets are null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default scalar; since int.GetHashCode returns
    // the value itself, a message with only RobotId = 7 hashes to 1 ^ 7 = 6.
    int hash = 1;
    if (RobotId != 0) hash ^= RobotId.GetHashCode();
    if (RobotType != 0) hash ^= RobotType.GetHashCode();
    if (CurHp != 0) hash ^= CurHp.GetHashCode();
    if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
    // Skipping default values keeps the hash consistent with Equals, because 0 or false compares
    // equal whether it was set or not.
    if (IsConnected != false) hash ^= IsConnected.GetHashCode();
    if (DeadReason != 0) hash ^= DeadReason.GetHashCode();
    if (BeHitedVal != 0) hash ^= BeHitedVal.GetHashCode();
    if (ShootNum != 0) hash ^= ShootNum.GetHashCode();
    if (KillNum != 0) hash ^= KillNum.GetHashCode();
    if (DeadNum != 0) hash ^= DeadNum.GetHashCode();
    if (AssistNum != 0) hash ^= AssistNum.GetHashCode();
    if (RebornNum != 0) hash ^= RebornNum.GetHashCode();
    if (BigBullet != 0) hash ^= BigBullet.GetHashCode();
    if (SmallBullet != 0) hash ^= SmallBullet.GetHashCode();
    // Lists are XORed in on every call, even when empty, because an empty list always yields the
    // same hash.
    hash ^= hurtBullet_.GetHashCode();
    if (SmallRune != 0) hash ^= SmallRune.GetHashCode();
    if (BigRune != 0) hash ^= BigRune.GetHashCode();
    if (RescueNum != 0) hash ^= RescueNum.GetHashCode();
    if (SmallHitNum != 0) hash ^= SmallHitNum.GetHashCode();
    if (BigHitNum != 0) hash ^= BigHitNum.GetHashCode();
    hash ^= hurtGolf_.GetHashCode();
    if (HitBaseBulletNum != 0) hash ^= HitBaseBulletNum.GetHashCode();
    if (HitBaseGolfNum != 0) hash ^= HitBaseGolfNum.GetHashCode();
    if (Warning2 != 0) hash ^= Warning2.GetHashCode();
    if (Warning3 != 0) hash ^= Warning3.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Returns JSON-like text from JsonFormatter.ToDiagnosticString, which is meant for logging and
    // debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each present field writes its tag, (field number << 3) | wire type, and then its value; for
    // RobotId that is (1 << 3) | 0 = 8, followed by the varint.
    if (RobotId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(RobotId);
    }
    if (RobotType != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(RobotType);
    }
    if (CurHp != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(CurHp);
    }
    if (MaxHp != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(MaxHp);
    }
    // A bool goes out as a single varint byte after tag 40, which is (5 << 3) | 0.
    if (IsConnected != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsConnected);
    }
    if (DeadReason != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(DeadReason);
    }
    if (BeHitedVal != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(BeHitedVal);
    }
    if (ShootNum != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(ShootNum);
    }
    if (KillNum != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(KillNum);
    }
    if (DeadNum != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(DeadNum);
    }
    if (AssistNum != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(AssistNum);
    }
    if (RebornNum != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(RebornNum);
    }
    if (BigBullet != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(BigBullet);
    }
    if (SmallBullet != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(SmallBullet);
    }
    // Writes nothing for an empty list; otherwise writes one packed record under tag 122.
    hurtBullet_.WriteTo(output, _repeated_hurtBullet_codec);
    if (SmallRune != 0) {
      // Field 16 gives tag (16 << 3) | 0 = 128, which does not fit in one seven-bit varint byte,
      // so it is written as the two bytes 128 and 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(SmallRune);
    }
    if (BigRune != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(BigRune);
    }
    if (RescueNum != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(RescueNum);
    }
    if (SmallHitNum != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(SmallHitNum);
    }
    if (BigHitNum != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(BigHitNum);
    }
    // Packed record for field 21 under tag 170; nothing is written when the list is empty.
    hurtGolf_.WriteTo(output, _repeated_hurtGolf_codec);
    if (HitBaseBulletNum != 0) {
      // Tag 176 is (22 << 3) | 0, written as the two varint bytes 176 and 1 because the value is
      // above 127.
      output.WriteRawTag(176, 1);
      output.WriteInt32(HitBaseBulletNum);
    }
    if (HitBaseGolfNum != 0) {
      output.WriteRawTag(184, 1);
      output.WriteInt32(HitBaseGolfNum);
    }
    if (Warning2 != 0) {
      output.WriteRawTag(192, 1);
      output.WriteInt32(Warning2);
    }
    if (Warning3 != 0) {
      output.WriteRawTag(200, 1);
      output.WriteInt32(Warning3);
    }
    // Unknown fields go after all known ones, so anything read under an unrecognized tag is sent
    // on.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Must count the same bytes WriteTo emits: tag bytes plus the varint length of each present
    // value; RobotId = 300 costs 1 + 2 = 3 bytes, and a negative int32 takes a 10-byte varint.
    int size = 0;
    if (RobotId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RobotId);
    }
    if (RobotType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RobotType);
    }
    if (CurHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurHp);
    }
    if (MaxHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
    }
    if (IsConnected != false) {
      // One tag byte plus one byte for the bool value.
      size += 1 + 1;
    }
    if (DeadReason != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeadReason);
    }
    if (BeHitedVal != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BeHitedVal);
    }
    if (ShootNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShootNum);
    }
    if (KillNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(KillNum);
    }
    if (DeadNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeadNum);
    }
    if (AssistNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AssistNum);
    }
    if (RebornNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RebornNum);
    }
    if (BigBullet != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BigBullet);
    }
    if (SmallBullet != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SmallBullet);
    }
    // Counts the tag, the length prefix and the packed payload, or 0 for an empty list.
    size += hurtBullet_.CalculateSize(_repeated_hurtBullet_codec);
    if (SmallRune != 0) {
      // Fields numbered 16 and above have two-byte tags, hence 2 here instead of 1.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(SmallRune);
    }
    if (BigRune != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(BigRune);
    }
    if (RescueNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(RescueNum);
    }
    if (SmallHitNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(SmallHitNum);
    }
    if (BigHitNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(BigHitNum);
    }
    size += hurtGolf_.CalculateSize(_repeated_hurtGolf_codec);
    if (HitBaseBulletNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HitBaseBulletNum);
    }
    if (HitBaseGolfNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HitBaseGolfNum);
    }
    if (Warning2 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Warning2);
    }
    if (Warning3 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Warning3);
    }
    // Unknown fields add their own encoded size, matching their place at the end of WriteTo.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RobotDataInfo other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default source values overwrite, so a 0 in the source cannot clear a value here; a
    // target CurHp of 50 merged with a source CurHp of 0 stays 50.
    if (other.RobotId != 0) {
      RobotId = other.RobotId;
    }
    if (other.RobotType != 0) {
      RobotType = other.RobotType;
    }
    if (other.CurHp != 0) {
      CurHp = other.CurHp;
    }
    if (other.MaxHp != 0) {
      MaxHp = other.MaxHp;
    }
    if (other.IsConnected != false) {
      IsConnected = other.IsConnected;
    }
    if (other.DeadReason != 0) {
      DeadReason = other.DeadReason;
    }
    if (other.BeHitedVal != 0) {
      BeHitedVal = other.BeHitedVal;
    }
    if (other.ShootNum != 0) {
      ShootNum = other.ShootNum;
    }
    if (other.KillNum != 0) {
      KillNum = other.KillNum;
    }
    if (other.DeadNum != 0) {
      DeadNum = other.DeadNum;
    }
    if (other.AssistNum != 0) {
      AssistNum = other.AssistNum;
    }
    if (other.RebornNum != 0) {
      RebornNum = other.RebornNum;
    }
    if (other.BigBullet != 0) {
      BigBullet = other.BigBullet;
    }
    if (other.SmallBullet != 0) {
      SmallBullet = other.SmallBullet;
    }
    // Lists append instead of replacing: [1,2] merged with [3] becomes [1,2,3].
    hurtBullet_.Add(other.hurtBullet_);
    if (other.SmallRune != 0) {
      SmallRune = other.SmallRune;
    }
    if (other.BigRune != 0) {
      BigRune = other.BigRune;
    }
    if (other.RescueNum != 0) {
      RescueNum = other.RescueNum;
    }
    if (other.SmallHitNum != 0) {
      SmallHitNum = other.SmallHitNum;
    }
    if (other.BigHitNum != 0) {
      BigHitNum = other.BigHitNum;
    }
    hurtGolf_.Add(other.hurtGolf_);
    if (other.HitBaseBulletNum != 0) {
      HitBaseBulletNum = other.HitBaseBulletNum;
    }
    if (other.HitBaseGolfNum != 0) {
      HitBaseGolfNum = other.HitBaseGolfNum;
    }
    if (other.Warning2 != 0) {
      Warning2 = other.Warning2;
    }
    if (other.Warning3 != 0) {
      Warning3 = other.Warning3;
    }
    // Combines both unknown-field sets; with both null the result stays null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a scalar that appears twice
    // keeps the later value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any unmatched tag is stored in _unknownFields. This includes a known field number with
          // an unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        // Case labels are whole tag values, (field number << 3) | wire type, so 8 is field 1 as a
        // varint.
        case 8: {
          RobotId = input.ReadInt32();
          break;
        }
        case 16: {
          RobotType = input.ReadInt32();
          break;
        }
        case 24: {
          CurHp = input.ReadInt32();
          break;
        }
        case 32: {
          MaxHp = input.ReadInt32();
          break;
        }
        case 40: {
          IsConnected = input.ReadBool();
          break;
        }
        case 48: {
          DeadReason = input.ReadInt32();
          break;
        }
        case 56: {
          BeHitedVal = input.ReadInt32();
          break;
        }
        case 64: {
          ShootNum = input.ReadInt32();
          break;
        }
        case 72: {
          KillNum = input.ReadInt32();
          break;
        }
        case 80: {
          DeadNum = input.ReadInt32();
          break;
        }
        case 88: {
          AssistNum = input.ReadInt32();
          break;
        }
        case 96: {
          RebornNum = input.ReadInt32();
          break;
        }
        case 104: {
          BigBullet = input.ReadInt32();
          break;
        }
        case 112: {
          SmallBullet = input.ReadInt32();
          break;
        }
        // Takes both the packed form, 122, and the one-value-per-tag form, 120 = (15 << 3) | 0;
        // either way AddEntriesFrom appends to the list.
        case 122:
        case 120: {
          hurtBullet_.AddEntriesFrom(input, _repeated_hurtBullet_codec);
          break;
        }
        // ReadTag has already decoded the varint, so the two bytes 128, 1 from WriteTo arrive here
        // as the single value 128.
        case 128: {
          SmallRune = input.ReadInt32();
          break;
        }
        case 136: {
          BigRune = input.ReadInt32();
          break;
        }
        case 144: {
          RescueNum = input.ReadInt32();
          break;
        }
        case 152: {
          SmallHitNum = input.ReadInt32();
          break;
        }
        case 160: {
          BigHitNum = input.ReadInt32();
          break;
        }
        // Same as field 15: 170 is the packed tag and 168 = (21 << 3) | 0 is the unpacked one, and
        // both append.
        case 170:
        case 168: {
          hurtGolf_.AddEntriesFrom(input, _repeated_hurtGolf_codec);
          break;
        }
        // Tag 176 is field 22 as a varint; like the other fields above 15, it reaches this switch
        // as one decoded number.
        case 176: {
          HitBaseBulletNum = input.ReadInt32();
          break;
        }
        case 184: {
          HitBaseGolfNum = input.ReadInt32();
          break;
        }
        case 192: {
          Warning2 = input.ReadInt32();
          break;
        }
        // Tag 200 is (25 << 3) | 0, the highest field number this message handles; anything higher
        // goes to the default case.
        case 200: {
          Warning3 = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
