/*
 * Defines Role, a Protocol Buffers message holding one unit's state: health, a type enum, a float
 * position (x, y, z) and heading, experience and level, three boolean flags, a death sub-state,
 * combat counters and a nested BuffSlot message. WriteTo and CalculateSize encode the message and
 * must agree byte for byte. MergeFrom(CodedInputStream) decodes it, and MergeFrom(Role) overlays
 * another instance. Equals, GetHashCode and the copy constructor each cover the same set of
 * fields. Fields left at their default of zero, false, the zero enum member or a null BuffSlot are
 * never written, so on the wire they look the same as fields that were never set.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace OB {

  #region Messages

  /// <summary>
  /// A mutable message with no validation in its setters. Any int, float or enum value is accepted
  /// and later encoded as it is, so callers must keep values in range themselves.
  /// </summary>
  public sealed class Role : pb::IMessage<Role> {
    /// <summary>
    /// One shared parser whose factory builds an empty Role for each parse. Parsing goes through
    /// MergeFrom(CodedInputStream) on that new instance.
    /// </summary>
    private static readonly pb::MessageParser<Role> _parser = new pb::MessageParser<Role>(() => new Role());
    /// <summary>
    /// Holds fields read from the wire whose tags match none of the known cases. It stays null
    /// until one appears, and WriteTo and CalculateSize emit it again so unknown data survives a
    /// round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Role> Parser { get { return _parser; } }

    /// <summary>
    /// Resolved by position: the fourth entry in GameHpReflection's message type list. Reordering
    /// the messages in that descriptor would point this at the wrong type.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      get { return GameHpReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public Role() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Scalar and enum fields are copied by value, while BuffSlot is
    /// cloned so the copy does not share a mutable sub-message with the source.
    /// </summary>
    public Role(Role other) : this() {
      hp_ = other.hp_;
      type_ = other.type_;
      x_ = other.x_;
      y_ = other.y_;
      z_ = other.z_;
      compass_ = other.compass_;
      status_ = other.status_;
      userId_ = other.userId_;
      fixHp_ = other.fixHp_;
      curExp_ = other.curExp_;
      fixExp_ = other.fixExp_;
      level_ = other.level_;
      connState_ = other.connState_;
      joinState_ = other.joinState_;
      survivalState_ = other.survivalState_;
      deathSubState_ = other.deathSubState_;
      byAttackTotal_ = other.byAttackTotal_;
      murderId_ = other.murderId_;
      // A null BuffSlot stays null, which keeps "absent" distinct from "present but empty" in the
      // copy.
      BuffSlot = other.buffSlot_ != null ? other.BuffSlot.Clone() : null;
      shootNum_ = other.shootNum_;
      killNum_ = other.killNum_;
      deadNum_ = other.deadNum_;
      assistNum_ = other.assistNum_;
      // Cloning the unknown field set gives the copy its own set, so merging more unknown data
      // into one instance does not change the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public Role Clone() {
      return new Role(this);
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 1;
    private int hp_;
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    /// <summary>
    /// Starts at InvalidType, the zero member, which counts as unset. A Role with this type sends
    /// no type field.
    /// </summary>
    private global::OB.Role.Types.Type type_ = global::OB.Role.Types.Type.InvalidType;
    public global::OB.Role.Types.Type Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "x" field.</summary>
    public const int XFieldNumber = 3;
    /// <summary>
    /// All floats default to 0F. Only a value that compares unequal to 0F is written, so -0.0
    /// compares equal to 0F and is also left out.
    /// </summary>
    private float x_;
    public float X {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    /// <summary>Field number for the "y" field.</summary>
    public const int YFieldNumber = 4;
    private float y_;
    public float Y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    /// <summary>Field number for the "z" field.</summary>
    public const int ZFieldNumber = 5;
    private float z_;
    public float Z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    /// <summary>Field number for the "compass" field.</summary>
    public const int CompassFieldNumber = 6;
    private float compass_;
    public float Compass {
      get { return compass_; }
      set {
        compass_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 7;
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 8;
    private int userId_;
    public int UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "fix_hp" field.</summary>
    public const int FixHpFieldNumber = 9;
    private int fixHp_;
    public int FixHp {
      get { return fixHp_; }
      set {
        fixHp_ = value;
      }
    }

    /// <summary>Field number for the "cur_exp" field.</summary>
    public const int CurExpFieldNumber = 10;
    private float curExp_;
    public float CurExp {
      get { return curExp_; }
      set {
        curExp_ = value;
      }
    }

    /// <summary>Field number for the "fix_exp" field.</summary>
    public const int FixExpFieldNumber = 11;
    private float fixExp_;
    public float FixExp {
      get { return fixExp_; }
      set {
        fixExp_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 12;
    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "conn_state" field.</summary>
    public const int ConnStateFieldNumber = 13;
    private bool connState_;
    public bool ConnState {
      get { return connState_; }
      set {
        connState_ = value;
      }
    }

    /// <summary>Field number for the "join_state" field.</summary>
    public const int JoinStateFieldNumber = 14;
    private bool joinState_;
    public bool JoinState {
      get { return joinState_; }
      set {
        joinState_ = value;
      }
    }

    /// <summary>Field number for the "survival_state" field.</summary>
    public const int SurvivalStateFieldNumber = 15;
    private bool survivalState_;
    public bool SurvivalState {
      get { return survivalState_; }
      set {
        survivalState_ = value;
      }
    }

    /// <summary>Field number for the "death_sub_state" field.</summary>
    public const int DeathSubStateFieldNumber = 16;
    /// <summary>
    /// The zero member InvalidDeathSubState is the unset value. The named states begin at 5, so 1
    /// to 4 have no names.
    /// </summary>
    private global::OB.Role.Types.DeathSubState deathSubState_ = global::OB.Role.Types.DeathSubState.InvalidDeathSubState;
    public global::OB.Role.Types.DeathSubState DeathSubState {
      get { return deathSubState_; }
      set {
        deathSubState_ = value;
      }
    }

    /// <summary>Field number for the "by_attack_total" field.</summary>
    public const int ByAttackTotalFieldNumber = 17;
    private int byAttackTotal_;
    public int ByAttackTotal {
      get { return byAttackTotal_; }
      set {
        byAttackTotal_ = value;
      }
    }

    /// <summary>Field number for the "murder_id" field.</summary>
    public const int MurderIdFieldNumber = 18;
    private int murderId_;
    public int MurderId {
      get { return murderId_; }
      set {
        murderId_ = value;
      }
    }

    /// <summary>Field number for the "buff_slot" field.</summary>
    public const int BuffSlotFieldNumber = 19;
    /// <summary>
    /// Null means the sub-message is absent. Unlike the scalars, it is only written when non-null,
    /// even if the BuffSlot itself holds only defaults.
    /// </summary>
    private global::OB.BuffSlot buffSlot_;
    public global::OB.BuffSlot BuffSlot {
      get { return buffSlot_; }
      set {
        buffSlot_ = value;
      }
    }

    /// <summary>Field number for the "shoot_num" field.</summary>
    public const int ShootNumFieldNumber = 20;
    private int shootNum_;
    public int ShootNum {
      get { return shootNum_; }
      set {
        shootNum_ = value;
      }
    }

    /// <summary>Field number for the "kill_num" field.</summary>
    public const int KillNumFieldNumber = 21;
    private int killNum_;
    public int KillNum {
      get { return killNum_; }
      set {
        killNum_ = value;
      }
    }

    /// <summary>Field number for the "dead_num" field.</summary>
    public const int DeadNumFieldNumber = 22;
    private int deadNum_;
    public int DeadNum {
      get { return deadNum_; }
      set {
        deadNum_ = value;
      }
    }

    /// <summary>Field number for the "assist_num" field.</summary>
    public const int AssistNumFieldNumber = 23;
    private int assistNum_;
    public int AssistNum {
      get { return assistNum_; }
      set {
        assistNum_ = value;
      }
    }

    /// <summary>
    /// Any object that is not a Role, including null, becomes null through the "as" cast and so
    /// compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as Role);
    }

    /// <summary>
    /// Compares field by field and returns false at the first difference, so cheap integer checks
    /// settle most mismatches early. Two references to the same instance are equal without reading
    /// any field.
    /// </summary>
    public bool Equals(Role other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Hp != other.Hp) return false;
      if (Type != other.Type) return false;
      // Floats are compared by their bit patterns, not with ==. Two NaNs with the same bits count
      // as equal, while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(X, other.X)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Y, other.Y)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Z, other.Z)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Compass, other.Compass)) return false;
      if (Status != other.Status) return false;
      if (UserId != other.UserId) return false;
      if (FixHp != other.FixHp) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CurExp, other.CurExp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FixExp, other.FixExp)) return false;
      if (Level != other.Level) return false;
      if (ConnState != other.ConnState) return false;
      if (JoinState != other.JoinState) return false;
      if (SurvivalState != other.SurvivalState) return false;
      if (DeathSubState != other.DeathSubState) return false;
      if (ByAttackTotal != other.ByAttackTotal) return false;
      if (MurderId != other.MurderId) return false;
      // object.Equals handles null on either side. Two null BuffSlots are equal, and null versus
      // an empty BuffSlot is not.
      if (!object.Equals(BuffSlot, other.BuffSlot)) return false;
      if (ShootNum != other.ShootNum) return false;
      if (KillNum != other.KillNum) return false;
      if (DeadNum != other.DeadNum) return false;
      if (AssistNum != other.AssistNum) return false;
      // Unknown fields also take part, so two Roles with the same known fields but different
      // unread wire data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is not at its default. A field at zero
    /// therefore leaves the hash unchanged, matching how WriteTo skips it.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (Type != global::OB.Role.Types.Type.InvalidType) hash ^= Type.GetHashCode();
      if (X != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(X);
      if (Y != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Y);
      if (Z != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Z);
      if (Compass != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Compass);
      if (Status != 0) hash ^= Status.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (FixHp != 0) hash ^= FixHp.GetHashCode();
      if (CurExp != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CurExp);
      if (FixExp != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FixExp);
      if (Level != 0) hash ^= Level.GetHashCode();
      if (ConnState != false) hash ^= ConnState.GetHashCode();
      if (JoinState != false) hash ^= JoinState.GetHashCode();
      if (SurvivalState != false) hash ^= SurvivalState.GetHashCode();
      if (DeathSubState != global::OB.Role.Types.DeathSubState.InvalidDeathSubState) hash ^= DeathSubState.GetHashCode();
      if (ByAttackTotal != 0) hash ^= ByAttackTotal.GetHashCode();
      if (MurderId != 0) hash ^= MurderId.GetHashCode();
      if (buffSlot_ != null) hash ^= BuffSlot.GetHashCode();
      if (ShootNum != 0) hash ^= ShootNum.GetHashCode();
      if (KillNum != 0) hash ^= KillNum.GetHashCode();
      if (DeadNum != 0) hash ^= DeadNum.GetHashCode();
      if (AssistNum != 0) hash ^= AssistNum.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces a JSON rendering of the message for logging and debugging.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-default field as its tag byte or bytes followed by the value, in
    /// field-number order, then any unknown fields. The raw tags here must match the case labels in
    /// MergeFrom(CodedInputStream).
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Hp != 0) {
        // Tag 8 is (field 1 << 3) | wire type 0, a varint. Negative Hp values are written with the
        // full varint width that WriteInt32 uses.
        output.WriteRawTag(8);
        output.WriteInt32(Hp);
      }
      if (Type != global::OB.Role.Types.Type.InvalidType) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Type);
      }
      if (X != 0F) {
        // Tag 29 is (3 << 3) | 5, wire type 5 meaning a fixed 4-byte float. Y, Z, Compass, CurExp
        // and FixExp use the same pattern.
        output.WriteRawTag(29);
        output.WriteFloat(X);
      }
      if (Y != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Y);
      }
      if (Z != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Z);
      }
      if (Compass != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Compass);
      }
      if (Status != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Status);
      }
      if (UserId != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(UserId);
      }
      if (FixHp != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(FixHp);
      }
      if (CurExp != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(CurExp);
      }
      if (FixExp != 0F) {
        output.WriteRawTag(93);
        output.WriteFloat(FixExp);
      }
      if (Level != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Level);
      }
      if (ConnState != false) {
        output.WriteRawTag(104);
        output.WriteBool(ConnState);
      }
      if (JoinState != false) {
        output.WriteRawTag(112);
        output.WriteBool(JoinState);
      }
      if (SurvivalState != false) {
        output.WriteRawTag(120);
        output.WriteBool(SurvivalState);
      }
      if (DeathSubState != global::OB.Role.Types.DeathSubState.InvalidDeathSubState) {
        // Field 16 gives (16 << 3) | 0 = 128, which needs two varint bytes: 128 becomes 0x80 0x01.
        // Every field from 16 up therefore has a two-byte tag.
        output.WriteRawTag(128, 1);
        output.WriteEnum((int) DeathSubState);
      }
      if (ByAttackTotal != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(ByAttackTotal);
      }
      if (MurderId != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(MurderId);
      }
      if (buffSlot_ != null) {
        // Tag 154 is (19 << 3) | 2, the length-delimited type. WriteMessage puts the BuffSlot's
        // byte length before its contents.
        output.WriteRawTag(154, 1);
        output.WriteMessage(BuffSlot);
      }
      if (ShootNum != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(ShootNum);
      }
      if (KillNum != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(KillNum);
      }
      if (DeadNum != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(DeadNum);
      }
      if (AssistNum != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(AssistNum);
      }
      // Unknown fields come last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Returns the exact byte count WriteTo would produce, summing tag width plus value width for
    /// each non-default field. The conditions must mirror WriteTo's, or length-prefixed nesting of
    /// this message will be corrupted.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (Type != global::OB.Role.Types.Type.InvalidType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (X != 0F) {
        // One tag byte plus four fixed bytes for a float field. For example, with X, Y and Z all
        // set, these three fields add 15 bytes.
        size += 1 + 4;
      }
      if (Y != 0F) {
        size += 1 + 4;
      }
      if (Z != 0F) {
        size += 1 + 4;
      }
      if (Compass != 0F) {
        size += 1 + 4;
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
      if (CurExp != 0F) {
        size += 1 + 4;
      }
      if (FixExp != 0F) {
        size += 1 + 4;
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (ConnState != false) {
        // A bool takes one tag byte plus one varint byte, because true encodes as a single 1.
        size += 1 + 1;
      }
      if (JoinState != false) {
        size += 1 + 1;
      }
      if (SurvivalState != false) {
        size += 1 + 1;
      }
      if (DeathSubState != global::OB.Role.Types.DeathSubState.InvalidDeathSubState) {
        // Two tag bytes, because field numbers 16 and above need a second byte (see WriteTo), plus
        // the enum's varint width.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) DeathSubState);
      }
      if (ByAttackTotal != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ByAttackTotal);
      }
      if (MurderId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MurderId);
      }
      if (buffSlot_ != null) {
        // ComputeMessageSize counts the nested length prefix as well as the BuffSlot body.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BuffSlot);
      }
      if (ShootNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ShootNum);
      }
      if (KillNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(KillNum);
      }
      if (DeadNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DeadNum);
      }
      if (AssistNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AssistNum);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays another Role onto this one. A null argument does nothing, and only fields in
    /// "other" that are not at their default overwrite this instance.
    /// </summary>
    public void MergeFrom(Role other) {
      if (other == null) {
        return;
      }
      // Because zero counts as "not set", merging cannot reset Hp, or any other scalar, back to 0,
      // false or the zero enum member. Assign the property directly for that.
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.Type != global::OB.Role.Types.Type.InvalidType) {
        Type = other.Type;
      }
      if (other.X != 0F) {
        X = other.X;
      }
      if (other.Y != 0F) {
        Y = other.Y;
      }
      if (other.Z != 0F) {
        Z = other.Z;
      }
      if (other.Compass != 0F) {
        Compass = other.Compass;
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
      if (other.CurExp != 0F) {
        CurExp = other.CurExp;
      }
      if (other.FixExp != 0F) {
        FixExp = other.FixExp;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.ConnState != false) {
        ConnState = other.ConnState;
      }
      if (other.JoinState != false) {
        JoinState = other.JoinState;
      }
      if (other.SurvivalState != false) {
        SurvivalState = other.SurvivalState;
      }
      if (other.DeathSubState != global::OB.Role.Types.DeathSubState.InvalidDeathSubState) {
        DeathSubState = other.DeathSubState;
      }
      if (other.ByAttackTotal != 0) {
        ByAttackTotal = other.ByAttackTotal;
      }
      if (other.MurderId != 0) {
        MurderId = other.MurderId;
      }
      // BuffSlot is merged into rather than replaced. An empty one is created first if needed, so
      // its own fields combine under BuffSlot's merge rules.
      if (other.buffSlot_ != null) {
        if (buffSlot_ == null) {
          buffSlot_ = new global::OB.BuffSlot();
        }
        BuffSlot.MergeFrom(other.BuffSlot);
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
      // Unknown fields from "other" are added to this instance's set, creating one if it was null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input, handling each known tag. When a
    /// field appears more than once, a later scalar overwrites the earlier one, while a repeated
    /// BuffSlot is merged into the existing one.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below, including a known field number sent with a different wire
          // type, is kept whole in the unknown field set instead of raising an error.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Hp = input.ReadInt32();
            break;
          }
          case 16: {
            // The raw integer is cast without checking, so a value outside the Type enum is kept
            // as an unnamed number and is written back out unchanged.
            type_ = (global::OB.Role.Types.Type) input.ReadEnum();
            break;
          }
          case 29: {
            X = input.ReadFloat();
            break;
          }
          case 37: {
            Y = input.ReadFloat();
            break;
          }
          case 45: {
            Z = input.ReadFloat();
            break;
          }
          case 53: {
            Compass = input.ReadFloat();
            break;
          }
          case 56: {
            Status = input.ReadInt32();
            break;
          }
          case 64: {
            UserId = input.ReadInt32();
            break;
          }
          case 72: {
            FixHp = input.ReadInt32();
            break;
          }
          case 85: {
            CurExp = input.ReadFloat();
            break;
          }
          case 93: {
            FixExp = input.ReadFloat();
            break;
          }
          case 96: {
            Level = input.ReadInt32();
            break;
          }
          case 104: {
            ConnState = input.ReadBool();
            break;
          }
          case 112: {
            JoinState = input.ReadBool();
            break;
          }
          case 120: {
            SurvivalState = input.ReadBool();
            break;
          }
          case 128: {
            // Tag 128 here is the whole decoded tag as one number, while WriteTo writes the same
            // tag as the two raw bytes 128, 1.
            deathSubState_ = (global::OB.Role.Types.DeathSubState) input.ReadEnum();
            break;
          }
          case 136: {
            ByAttackTotal = input.ReadInt32();
            break;
          }
          case 144: {
            MurderId = input.ReadInt32();
            break;
          }
          // Tag 154 is field 19, length-delimited. ReadMessage fills the existing BuffSlot if
          // there is one, so a repeated occurrence merges rather than replaces.
          case 154: {
            if (buffSlot_ == null) {
              buffSlot_ = new global::OB.BuffSlot();
            }
            input.ReadMessage(buffSlot_);
            break;
          }
          case 160: {
            ShootNum = input.ReadInt32();
            break;
          }
          case 168: {
            KillNum = input.ReadInt32();
            break;
          }
          case 176: {
            DeadNum = input.ReadInt32();
            break;
          }
          case 184: {
            AssistNum = input.ReadInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Role message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The zero member InvalidType is the default and is never written. Infantry through Airplane
      /// are 1 to 5 and go on the wire as their integer values.
      /// </summary>
      public enum Type {
        [pbr::OriginalName("INVALID_TYPE")] InvalidType = 0,
        [pbr::OriginalName("INFANTRY")] Infantry = 1,
        [pbr::OriginalName("HERO")] Hero = 2,
        [pbr::OriginalName("SAPPER")] Sapper = 3,
        [pbr::OriginalName("GUARD")] Guard = 4,
        [pbr::OriginalName("AIRPLANE")] Airplane = 5,
      }

      /// <summary>
      /// 死亡子状态
      /// </summary>
      public enum DeathSubState {
        [pbr::OriginalName("INVALID_DEATH_SUB_STATE")] InvalidDeathSubState = 0,
        /// <summary>
        /// Reliving through DeathByServerKill occupy 5 to 8. Because the decode casts without
        /// checks, a received 1 to 4 or any other unnamed value is still stored in DeathSubState.
        /// </summary>
        [pbr::OriginalName("RELIVING")] Reliving = 5,
        [pbr::OriginalName("CAN_RELIVE")] CanRelive = 6,
        [pbr::OriginalName("DEATH_INTERVAL")] DeathInterval = 7,
        /// <summary>
        /// 服务器强杀
        /// </summary>
        [pbr::OriginalName("DEATH_BY_SERVER_KILL")] DeathByServerKill = 8,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
