/*
 * Holds one game's two teams, their scores, round counters, a stage string and a list of integer
 * records, and converts the whole thing to and from the protobuf wire format. Input is read
 * through Parser or MergeFrom(CodedInputStream), which sends each tag to its field. Output is
 * produced by CalculateSize and WriteTo, which walk the fields in the same field-number order and
 * skip any field still at its default. Clone, the copy constructor, Equals, GetHashCode and both
 * MergeFrom methods each cover the same nine fields plus the unknown-field set, so a new field
 * must be added to every one of them.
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
    /// Instances can be changed through the property setters and the Records list, and Equals
    /// compares them by field values rather than by reference.
    /// </summary>
    public sealed class GameSchedule : pb::IMessage<GameSchedule>
    {
        /// <summary>
        /// Shared parser whose factory creates an empty GameSchedule for each parse, which
        /// MergeFrom(CodedInputStream) then fills.
        /// </summary>
        private static readonly pb::MessageParser<GameSchedule> _parser = new pb::MessageParser<GameSchedule>(() => new GameSchedule());
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not recognize; it stays null
        /// until the first such field arrives, and WriteTo re-emits them so a round trip keeps
        /// them.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<GameSchedule> Parser { get { return _parser; } }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
            // Finds this type at position 9 in the message list of the GameHpReflection
            // descriptor, so the message order there must keep this type at that index.
            get { return global::OB.GameHpReflection.Descriptor.MessageTypes[9]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GameSchedule() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GameSchedule(GameSchedule other) : this() {
            blueScore_ = other.blueScore_;
            BlueTeam = other.blueTeam_ != null ? other.BlueTeam.Clone() : null;
            gameId_ = other.gameId_;
            redScore_ = other.redScore_;
            RedTeam = other.redTeam_ != null ? other.RedTeam.Clone() : null;
            round_ = other.round_;
            stage_ = other.stage_;
            totalRound_ = other.totalRound_;
            records_ = other.records_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GameSchedule Clone() {
            return new GameSchedule(this);
        }

        /// <summary>Field number for the "blue_score" field.</summary>
        public const int BlueScoreFieldNumber = 1;
        private int blueScore_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int BlueScore {
            get { return blueScore_; }
            set {
                blueScore_ = value;
            }
        }

        /// <summary>Field number for the "blue_team" field.</summary>
        public const int BlueTeamFieldNumber = 2;
        private global::OB.TeamMessage blueTeam_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::OB.TeamMessage BlueTeam {
            get { return blueTeam_; }
            set {
                blueTeam_ = value;
            }
        }

        /// <summary>Field number for the "game_id" field.</summary>
        public const int GameIdFieldNumber = 3;
        private int gameId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GameId {
            get { return gameId_; }
            set {
                gameId_ = value;
            }
        }

        /// <summary>Field number for the "red_score" field.</summary>
        public const int RedScoreFieldNumber = 4;
        private int redScore_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RedScore {
            get { return redScore_; }
            set {
                redScore_ = value;
            }
        }

        /// <summary>Field number for the "red_team" field.</summary>
        public const int RedTeamFieldNumber = 5;
        private global::OB.TeamMessage redTeam_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::OB.TeamMessage RedTeam {
            get { return redTeam_; }
            set {
                redTeam_ = value;
            }
        }

        /// <summary>Field number for the "round" field.</summary>
        public const int RoundFieldNumber = 6;
        private int round_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Round {
            get { return round_; }
            set {
                round_ = value;
            }
        }

        /// <summary>Field number for the "stage" field.</summary>
        public const int StageFieldNumber = 7;
        /// <summary>
        /// Starts as the empty string rather than null, so the Stage.Length checks in GetHashCode,
        /// WriteTo, CalculateSize and MergeFrom never see null.
        /// </summary>
        private string stage_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Stage {
            get { return stage_; }
            set {
                // Null is rejected with an ArgumentNullException, which keeps the non-null rule
                // that those Length checks depend on.
                stage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "total_round" field.</summary>
        public const int TotalRoundFieldNumber = 8;
        private int totalRound_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int TotalRound {
            get { return totalRound_; }
            set {
                totalRound_ = value;
            }
        }

        /// <summary>Field number for the "records" field.</summary>
        public const int RecordsFieldNumber = 9;
        /// <summary>
        /// Tag 74 is (9 &lt;&lt; 3) | 2, field 9 with the length-delimited wire type, so WriteTo
        /// emits the records as one packed block: for records {1, 300} it writes tag 74, length 3,
        /// then 0x01 and the two-byte varint 0xAC 0x02.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_records_codec
            = pb::FieldCodec.ForInt32(74);
        /// <summary>
        /// Read-only and never null: callers change the list through Records rather than replacing
        /// it, and MergeFrom appends to it.
        /// </summary>
        private readonly pbc::RepeatedField<int> records_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<int> Records {
            get { return records_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
            // An object that is not a GameSchedule becomes null through as, and so compares
            // unequal.
            return Equals(other as GameSchedule);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(GameSchedule other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (BlueScore != other.BlueScore) return false;
            // object.Equals treats two null teams as equal and a null team against a non-null team
            // as unequal; otherwise it defers to the team's own Equals.
            if (!object.Equals(BlueTeam, other.BlueTeam)) return false;
            if (GameId != other.GameId) return false;
            if (RedScore != other.RedScore) return false;
            if (!object.Equals(RedTeam, other.RedTeam)) return false;
            if (Round != other.Round) return false;
            if (Stage != other.Stage) return false;
            if (TotalRound != other.TotalRound) return false;
            // Compares the records element by element in order, so {1, 2} and {2, 1} differ.
            if(!records_.Equals(other.records_)) return false;
            // Unknown fields count as well, so two messages that agree on every known field still
            // differ if only one carried an unrecognized tag.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the hash of each field that is not at its default; an
            // all-default message with no unknown fields hashes to 1 XOR the empty list's hash.
            int hash = 1;
            if (BlueScore != 0) hash ^= BlueScore.GetHashCode();
            if (blueTeam_ != null) hash ^= BlueTeam.GetHashCode();
            if (GameId != 0) hash ^= GameId.GetHashCode();
            if (RedScore != 0) hash ^= RedScore.GetHashCode();
            if (redTeam_ != null) hash ^= RedTeam.GetHashCode();
            if (Round != 0) hash ^= Round.GetHashCode();
            if (Stage.Length != 0) hash ^= Stage.GetHashCode();
            if (TotalRound != 0) hash ^= TotalRound.GetHashCode();
            hash ^= records_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            // A field is written only when it is non-default, as a tag byte followed by the value;
            // tag 8 is (1 << 3) | 0, field 1 as a varint, so BlueScore = 5 becomes the bytes 0x08
            // 0x05 and BlueScore = 0 writes nothing.
            if (BlueScore != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(BlueScore);
            }
            if (blueTeam_ != null) {
                // Tag 18 is (2 << 3) | 2, so the team is written with a length prefix; an empty
                // but non-null team still writes its tag and a zero length, while a null team
                // writes nothing.
                output.WriteRawTag(18);
                output.WriteMessage(BlueTeam);
            }
            if (GameId != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(GameId);
            }
            if (RedScore != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(RedScore);
            }
            if (redTeam_ != null) {
                output.WriteRawTag(42);
                output.WriteMessage(RedTeam);
            }
            if (Round != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(Round);
            }
            if (Stage.Length != 0) {
                // Tag 58 is field 7 as length-delimited; the string goes out as a length prefix
                // followed by its UTF-8 bytes.
                output.WriteRawTag(58);
                output.WriteString(Stage);
            }
            if (TotalRound != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(TotalRound);
            }
            // Records follow the scalar fields, and an empty list writes nothing.
            records_.WriteTo(output, _repeated_records_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            // Must match what WriteTo emits byte for byte, because length prefixes for this
            // message, such as the one ComputeMessageSize produces when the message is nested, are
            // taken from this result.
            int size = 0;
            if (BlueScore != 0) {
                // Each tag here is one byte, because field numbers 1 to 15 fit in a single tag
                // byte; ComputeInt32Size gives 1 to 5 bytes for non-negative values and 10 for
                // negative ones, so RedScore = -1 costs 11 bytes.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(BlueScore);
            }
            if (blueTeam_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(BlueTeam);
            }
            if (GameId != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameId);
            }
            if (RedScore != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedScore);
            }
            if (redTeam_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(RedTeam);
            }
            if (Round != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Round);
            }
            if (Stage.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Stage);
            }
            if (TotalRound != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalRound);
            }
            // For packed records this includes the tag and length prefix, so {1, 300} adds 1 + 1 +
            // 3 = 5 bytes, and an empty list adds 0.
            size += records_.CalculateSize(_repeated_records_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(GameSchedule other) {
            // Merging null changes nothing.
            if (other == null) {
                return;
            }
            // A scalar in other overwrites this one only when it is non-zero, so a merge can never
            // reset a field to 0 or Stage to empty.
            if (other.BlueScore != 0) {
                BlueScore = other.BlueScore;
            }
            if (other.blueTeam_ != null) {
                // A team from other is merged field by field into this message's team, which is
                // created empty first if absent, instead of replacing this team with other's
                // instance.
                if (blueTeam_ == null) {
                    blueTeam_ = new global::OB.TeamMessage();
                }
                BlueTeam.MergeFrom(other.BlueTeam);
            }
            if (other.GameId != 0) {
                GameId = other.GameId;
            }
            if (other.RedScore != 0) {
                RedScore = other.RedScore;
            }
            if (other.redTeam_ != null) {
                if (redTeam_ == null) {
                    redTeam_ = new global::OB.TeamMessage();
                }
                RedTeam.MergeFrom(other.RedTeam);
            }
            if (other.Round != 0) {
                Round = other.Round;
            }
            if (other.Stage.Length != 0) {
                Stage = other.Stage;
            }
            if (other.TotalRound != 0) {
                TotalRound = other.TotalRound;
            }
            // Records are appended rather than replaced: merging {3} into {1, 2} gives {1, 2, 3}.
            records_.Add(other.records_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Reads until ReadTag returns 0, which means the end of the input or of the current
            // length limit; if a scalar tag appears again, the later value overwrites the earlier
            // one.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Tags not listed below are kept in _unknownFields instead of being
                        // dropped, so WriteTo can write them back.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8: {
                            BlueScore = input.ReadInt32();
                            break;
                        }
                    case 18: {
                            // A repeated tag 18 merges into the team already read rather than
                            // replacing it.
                            if (blueTeam_ == null) {
                                blueTeam_ = new global::OB.TeamMessage();
                            }
                            input.ReadMessage(blueTeam_);
                            break;
                        }
                    case 24: {
                            GameId = input.ReadInt32();
                            break;
                        }
                    case 32: {
                            RedScore = input.ReadInt32();
                            break;
                        }
                    case 42: {
                            if (redTeam_ == null) {
                                redTeam_ = new global::OB.TeamMessage();
                            }
                            input.ReadMessage(redTeam_);
                            break;
                        }
                    case 48: {
                            Round = input.ReadInt32();
                            break;
                        }
                    case 58: {
                            Stage = input.ReadString();
                            break;
                        }
                    case 64: {
                            TotalRound = input.ReadInt32();
                            break;
                        }
                    // Both encodings of field 9 are accepted: 74 is a packed block and 72, (9 <<
                    // 3) | 0, is a single unpacked varint; AddEntriesFrom appends either one to
                    // records_.
                    case 74:
                    case 72: {
                            records_.AddEntriesFrom(input, _repeated_records_codec);
                            break;
                        }
                }
            }
        }

    }

}
