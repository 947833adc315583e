/*
 * Holds ten independent float fields, numbered 1 to 10, and converts them to and from the protobuf
 * wire format, where each present field is a one-byte tag followed by a four-byte fixed32 value.
 * Parser or MergeFrom(CodedInputStream) fill an instance tag by tag. CalculateSize and WriteTo
 * produce bytes in field-number order and skip fields that compare equal to 0F. Equality and
 * hashing compare floats by bit pattern rather than by ordinary float comparison. The copy
 * constructor, Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom methods each list
 * all ten fields, so a change to one field must be repeated in each.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace OB
{
    /// <summary>
    /// Holds no nested message or list, so the copy constructor needs only value assignments plus a
    /// clone of the unknown fields.
    /// </summary>
    public sealed class HpChangeDetailPct : pb::IMessage<HpChangeDetailPct>
    {
        /// <summary>
        /// Shared parser whose factory makes an empty instance for each parse, which
        /// MergeFrom(CodedInputStream) then fills.
        /// </summary>
        private static readonly pb::MessageParser<HpChangeDetailPct> _parser = new pb::MessageParser<HpChangeDetailPct>(() => new HpChangeDetailPct());
        /// <summary>
        /// Holds tags read from input that this class does not recognize; it stays null until one
        /// arrives, and WriteTo re-emits them after the known fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<HpChangeDetailPct> Parser { get { return _parser; } }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
            // Finds this type at position 8 in the message list of the GameHpReflection
            // descriptor, so the message order there must keep this type at that index.
            get { return global::OB.GameHpReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HpChangeDetailPct() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HpChangeDetailPct(HpChangeDetailPct other) : this() {
            byAttack_ = other.byAttack_;
            byOverspeed_ = other.byOverspeed_;
            byOverfreq_ = other.byOverfreq_;
            byOverpower_ = other.byOverpower_;
            byOverheat_ = other.byOverheat_;
            byModuleOffline_ = other.byModuleOffline_;
            byPunish_ = other.byPunish_;
            byKill_ = other.byKill_;
            byCrash_ = other.byCrash_;
            byWifiOffline_ = other.byWifiOffline_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HpChangeDetailPct Clone() {
            return new HpChangeDetailPct(this);
        }

        /// <summary>Field number for the "by_attack" field.</summary>
        public const int ByAttackFieldNumber = 1;
        /// <summary>
        /// All ten fields start at 0F, which is also the value treated as absent when writing and
        /// merging.
        /// </summary>
        private float byAttack_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByAttack {
            get { return byAttack_; }
            set {
                byAttack_ = value;
            }
        }

        /// <summary>Field number for the "by_overspeed" field.</summary>
        public const int ByOverspeedFieldNumber = 2;
        private float byOverspeed_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByOverspeed {
            get { return byOverspeed_; }
            set {
                byOverspeed_ = value;
            }
        }

        /// <summary>Field number for the "by_overfreq" field.</summary>
        public const int ByOverfreqFieldNumber = 3;
        private float byOverfreq_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByOverfreq {
            get { return byOverfreq_; }
            set {
                byOverfreq_ = value;
            }
        }

        /// <summary>Field number for the "by_overpower" field.</summary>
        public const int ByOverpowerFieldNumber = 4;
        private float byOverpower_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByOverpower {
            get { return byOverpower_; }
            set {
                byOverpower_ = value;
            }
        }

        /// <summary>Field number for the "by_overheat" field.</summary>
        public const int ByOverheatFieldNumber = 5;
        private float byOverheat_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByOverheat {
            get { return byOverheat_; }
            set {
                byOverheat_ = value;
            }
        }

        /// <summary>Field number for the "by_module_offline" field.</summary>
        public const int ByModuleOfflineFieldNumber = 6;
        private float byModuleOffline_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByModuleOffline {
            get { return byModuleOffline_; }
            set {
                byModuleOffline_ = value;
            }
        }

        /// <summary>Field number for the "by_punish" field.</summary>
        public const int ByPunishFieldNumber = 7;
        private float byPunish_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByPunish {
            get { return byPunish_; }
            set {
                byPunish_ = value;
            }
        }

        /// <summary>Field number for the "by_kill" field.</summary>
        public const int ByKillFieldNumber = 8;
        private float byKill_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByKill {
            get { return byKill_; }
            set {
                byKill_ = value;
            }
        }

        /// <summary>Field number for the "by_crash" field.</summary>
        public const int ByCrashFieldNumber = 9;
        private float byCrash_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByCrash {
            get { return byCrash_; }
            set {
                byCrash_ = value;
            }
        }

        /// <summary>Field number for the "by_wifi_offline" field.</summary>
        public const int ByWifiOfflineFieldNumber = 10;
        private float byWifiOffline_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float ByWifiOffline {
            get { return byWifiOffline_; }
            set {
                byWifiOffline_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
            // An object that is not an HpChangeDetailPct becomes null through as, and so compares
            // unequal.
            return Equals(other as HpChangeDetailPct);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(HpChangeDetailPct other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // BitwiseSingleEqualityComparer compares raw bit patterns: two NaNs with the same bits
            // count as equal here although NaN == NaN is false, and 0F and -0F differ although 0F
            // == -0F is true.
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByAttack, other.ByAttack)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByOverspeed, other.ByOverspeed)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByOverfreq, other.ByOverfreq)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByOverpower, other.ByOverpower)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByOverheat, other.ByOverheat)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByModuleOffline, other.ByModuleOffline)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByPunish, other.ByPunish)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByKill, other.ByKill)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByCrash, other.ByCrash)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ByWifiOffline, other.ByWifiOffline)) return false;
            // Unknown fields count as well, so messages that match on all ten floats still differ
            // if only one carried an unrecognized tag.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the bitwise hash of each field that compares unequal to 0F;
            // because -0F == 0F, a -0F field adds nothing to the hash, the same as a 0F field.
            int hash = 1;
            if (ByAttack != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByAttack);
            if (ByOverspeed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByOverspeed);
            if (ByOverfreq != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByOverfreq);
            if (ByOverpower != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByOverpower);
            if (ByOverheat != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByOverheat);
            if (ByModuleOffline != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByModuleOffline);
            if (ByPunish != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByPunish);
            if (ByKill != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByKill);
            if (ByCrash != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByCrash);
            if (ByWifiOffline != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ByWifiOffline);
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
            // Produces a JSON rendering for diagnostics; this class has no method that reads that
            // text back.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Fields go out in field-number order. A field is skipped when it compares equal to 0F,
        /// which includes -0F, so a -0F value reads back as +0F; NaN compares unequal to 0F and is
        /// written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            // Tag 13 is (1 << 3) | 5, field 1 with the fixed32 wire type, and the float follows as
            // four little-endian bytes, so ByAttack = 1F writes 0x0D 0x00 0x00 0x80 0x3F.
            if (ByAttack != 0F) {
                output.WriteRawTag(13);
                output.WriteFloat(ByAttack);
            }
            if (ByOverspeed != 0F) {
                // Each later tag is 8 more than the one before, because the field number rises by
                // one while wire type 5 stays the same: 21, 29, 37 and so on up to 85 for field
                // 10.
                output.WriteRawTag(21);
                output.WriteFloat(ByOverspeed);
            }
            if (ByOverfreq != 0F) {
                output.WriteRawTag(29);
                output.WriteFloat(ByOverfreq);
            }
            if (ByOverpower != 0F) {
                output.WriteRawTag(37);
                output.WriteFloat(ByOverpower);
            }
            if (ByOverheat != 0F) {
                output.WriteRawTag(45);
                output.WriteFloat(ByOverheat);
            }
            if (ByModuleOffline != 0F) {
                output.WriteRawTag(53);
                output.WriteFloat(ByModuleOffline);
            }
            if (ByPunish != 0F) {
                output.WriteRawTag(61);
                output.WriteFloat(ByPunish);
            }
            if (ByKill != 0F) {
                output.WriteRawTag(69);
                output.WriteFloat(ByKill);
            }
            if (ByCrash != 0F) {
                output.WriteRawTag(77);
                output.WriteFloat(ByCrash);
            }
            if (ByWifiOffline != 0F) {
                output.WriteRawTag(85);
                output.WriteFloat(ByWifiOffline);
            }
            // Unknown fields are written after the ten known ones.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            // Mirrors WriteTo: each float that is not 0F costs 1 tag byte plus 4 value bytes,
            // whatever its magnitude, so three such fields and no unknown fields give 15 bytes,
            // and all ten give 50.
            int size = 0;
            if (ByAttack != 0F) {
                size += 1 + 4;
            }
            if (ByOverspeed != 0F) {
                size += 1 + 4;
            }
            if (ByOverfreq != 0F) {
                size += 1 + 4;
            }
            if (ByOverpower != 0F) {
                size += 1 + 4;
            }
            if (ByOverheat != 0F) {
                size += 1 + 4;
            }
            if (ByModuleOffline != 0F) {
                size += 1 + 4;
            }
            if (ByPunish != 0F) {
                size += 1 + 4;
            }
            if (ByKill != 0F) {
                size += 1 + 4;
            }
            if (ByCrash != 0F) {
                size += 1 + 4;
            }
            if (ByWifiOffline != 0F) {
                size += 1 + 4;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(HpChangeDetailPct other) {
            // Merging null changes nothing.
            if (other == null) {
                return;
            }
            // A field in other overwrites this one only when it is not equal to 0F, so a merge
            // cannot clear a field back to zero, and a -0F in other is ignored.
            if (other.ByAttack != 0F) {
                ByAttack = other.ByAttack;
            }
            if (other.ByOverspeed != 0F) {
                ByOverspeed = other.ByOverspeed;
            }
            if (other.ByOverfreq != 0F) {
                ByOverfreq = other.ByOverfreq;
            }
            if (other.ByOverpower != 0F) {
                ByOverpower = other.ByOverpower;
            }
            if (other.ByOverheat != 0F) {
                ByOverheat = other.ByOverheat;
            }
            if (other.ByModuleOffline != 0F) {
                ByModuleOffline = other.ByModuleOffline;
            }
            if (other.ByPunish != 0F) {
                ByPunish = other.ByPunish;
            }
            if (other.ByKill != 0F) {
                ByKill = other.ByKill;
            }
            if (other.ByCrash != 0F) {
                ByCrash = other.ByCrash;
            }
            if (other.ByWifiOffline != 0F) {
                ByWifiOffline = other.ByWifiOffline;
            }
            // Unknown fields from other are combined with this message's own rather than replacing
            // them.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Loops until ReadTag returns 0, at the end of the input or of the current length
            // limit; when a tag repeats, the last value read wins.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Any tag not matched below is kept in _unknownFields, including a known
                        // field number sent with a different wire type, such as field 1 arriving
                        // as varint tag 8.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 13: {
                            // ReadFloat consumes exactly four bytes after the tag, the same fixed
                            // width that CalculateSize counts.
                            ByAttack = input.ReadFloat();
                            break;
                        }
                    case 21: {
                            ByOverspeed = input.ReadFloat();
                            break;
                        }
                    case 29: {
                            ByOverfreq = input.ReadFloat();
                            break;
                        }
                    case 37: {
                            ByOverpower = input.ReadFloat();
                            break;
                        }
                    case 45: {
                            ByOverheat = input.ReadFloat();
                            break;
                        }
                    case 53: {
                            ByModuleOffline = input.ReadFloat();
                            break;
                        }
                    case 61: {
                            ByPunish = input.ReadFloat();
                            break;
                        }
                    case 69: {
                            ByKill = input.ReadFloat();
                            break;
                        }
                    case 77: {
                            ByCrash = input.ReadFloat();
                            break;
                        }
                    case 85: {
                            ByWifiOffline = input.ReadFloat();
                            break;
                        }
                }
            }
        }

    }

}
