/*
 * Defines the protobuf-net contracts for a set of battle messages: request and response pairs for
 * claiming awards, destiny battle statistics, info, tasks and rankings, flag battle info and flag
 * box awards, plus a few record types. The classes hold no logic and share no state. The
 * serializer creates each one through its parameterless constructor, which runs the field
 * initializers, and then sets members by tag number. Each class with a msgID member has it at tag
 * 1, and its initializer equals its DefaultValue, so the field stays off the wire unless changed.
 * Unknown tags are kept in a per-instance extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    /// <summary>
    /// The contract Name sets the message name used in schema output. Binary encoding uses only the
    /// tag numbers below, so renaming the class or this Name does not change the bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleIntegralAwardGetRequest")]
    public class BattleIntegralAwardGetRequest : IExtensible
    {
        /// <summary>
        /// protobuf-net needs this parameterless constructor to build an instance while reading.
        /// Field initializers run first, so an omitted msgID comes back as
        /// BattleIntegralAwardGetReq.
        /// </summary>
        public BattleIntegralAwardGetRequest() {}
        /// <summary>
        /// The initializer and the DefaultValue below must name the same MID. The writer skips the
        /// value when it equals the DefaultValue, and the reader keeps whatever the initializer
        /// set. If the two differed, an unchanged msgID would read back wrong.
        /// </summary>
        private MID _msgID = MID.BattleIntegralAwardGetReq;
        /// <summary>
        /// The field is optional, and a value equal to the default is not written. With msgID left
        /// at BattleIntegralAwardGetReq, nothing is emitted for tag 1. TwosComplement encodes the
        /// enum's integer as a plain varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.BattleIntegralAwardGetReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _configId;
        /// <summary>
        /// IsRequired makes the writer always emit tag 2, even when configId is 0. A receiver can
        /// therefore tell an explicit 0 from an older payload without the field only by its
        /// presence on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        /// <summary>
        /// This field is created lazily and holds fields whose tags this class does not declare, so
        /// they survive a read followed by a write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// When createIfMissing is false and nothing unknown was read, the helper can return null;
        /// passing the field by ref lets it allocate and store a new extension on first need.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses the same tag layout as BattleIntegralAwardGetRequest. Only the default MID differs, so
    /// the two bodies encode identically when msgID is left unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleIntegralAwardGetResponse")]
    public class BattleIntegralAwardGetResponse : IExtensible
    {
        public BattleIntegralAwardGetResponse() {}
        /// <summary>
        /// Keep this value in step with the DefaultValue on msgID; see the request class for what a
        /// mismatch does.
        /// </summary>
        private MID _msgID = MID.BattleIntegralAwardGetRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.BattleIntegralAwardGetRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _configId;
        /// <summary>
        /// This configId is always written, so a response carrying 0 still emits tag 2 with a zero
        /// varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This record has no msgID, so tag 1 is configId. Both fields are required and are written
    /// even when they are zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"IntegralAwardInfo")]
    public class IntegralAwardInfo : IExtensible
    {
        public IntegralAwardInfo() {}
        private int _configId;
        [ProtoMember(1, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private int _status;
        /// <summary>
        /// status is carried as a raw int. No meaning for its values is defined in these classes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This record has four required ints. The wire order follows the tag numbers, not the order of
    /// the declarations: configId, endTime, startTime, createTime.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleInfo")]
    public class BattleInfo : IExtensible
    {
        public BattleInfo() {}
        private int _configId;
        [ProtoMember(1, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        private int _endTime;
        /// <summary>
        /// The time fields are 32-bit signed ints in plain varint form. A negative value encodes as
        /// ten bytes under TwosComplement, unlike ZigZag, while small positive values stay short.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _startTime;
        [ProtoMember(3, IsRequired = true, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public int startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private int _createTime;
        [ProtoMember(4, IsRequired = true, Name = @"createTime", DataFormat = DataFormat.TwosComplement)]
        public int createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The kill notice holds the same four facts for two players: tags 2 to 5 describe the killer
    /// and tags 6 to 9 the killed player, with type at tag 10. All of them are required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleBeatResponse")]
    public class BattleBeatResponse : IExtensible
    {
        public BattleBeatResponse() {}
        private MID _msgID = MID.BattleBeatRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.BattleBeatRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _killPlayerId;
        /// <summary>
        /// Player ids are 64-bit longs written as varints, so an id up to 127 takes one byte after
        /// the tag.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"killPlayerId", DataFormat = DataFormat.TwosComplement)]
        public long killPlayerId
        {
            get { return _killPlayerId; }
            set { _killPlayerId = value; }
        }
        private string _killPlayerName;
        /// <summary>
        /// DataFormat.Default for a string means a length-prefixed UTF-8 value. It is required, so
        /// an empty string is still written as a tag with length 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"killPlayerName", DataFormat = DataFormat.Default)]
        public string killPlayerName
        {
            get { return _killPlayerName; }
            set { _killPlayerName = value; }
        }
        private int _killPlayerJob;
        [ProtoMember(4, IsRequired = true, Name = @"killPlayerJob", DataFormat = DataFormat.TwosComplement)]
        public int killPlayerJob
        {
            get { return _killPlayerJob; }
            set { _killPlayerJob = value; }
        }
        private int _killPlayerSex;
        [ProtoMember(5, IsRequired = true, Name = @"killPlayerSex", DataFormat = DataFormat.TwosComplement)]
        public int killPlayerSex
        {
            get { return _killPlayerSex; }
            set { _killPlayerSex = value; }
        }
        private long _killedPlayerId;
        [ProtoMember(6, IsRequired = true, Name = @"killedPlayerId", DataFormat = DataFormat.TwosComplement)]
        public long killedPlayerId
        {
            get { return _killedPlayerId; }
            set { _killedPlayerId = value; }
        }
        private string _killedPlayerName;
        [ProtoMember(7, IsRequired = true, Name = @"killedPlayerName", DataFormat = DataFormat.Default)]
        public string killedPlayerName
        {
            get { return _killedPlayerName; }
            set { _killedPlayerName = value; }
        }
        private int _killedPlayerJob;
        [ProtoMember(8, IsRequired = true, Name = @"killedPlayerJob", DataFormat = DataFormat.TwosComplement)]
        public int killedPlayerJob
        {
            get { return _killedPlayerJob; }
            set { _killedPlayerJob = value; }
        }
        private int _killedPlayerSex;
        [ProtoMember(9, IsRequired = true, Name = @"killedPlayerSex", DataFormat = DataFormat.TwosComplement)]
        public int killedPlayerSex
        {
            get { return _killedPlayerSex; }
            set { _killedPlayerSex = value; }
        }
        private int _type;
        /// <summary>
        /// type is a raw int that the kill notice carries as it stands. No values are defined in
        /// these classes.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Every field here is optional with a default. An entry with name "" and all three ints at 0
    /// encodes to no body bytes at all, yet inside a list it still counts as one element (a tag
    /// plus a zero length).
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyPlayerInfo")]
    public class DestinyPlayerInfo : IExtensible
    {
        public DestinyPlayerInfo() {}

        /// <summary>
        /// This starts as string.Empty to match DefaultValue(""). Otherwise a default-constructed
        /// entry would hold null, and a name omitted on the wire would not read back as "".
        /// </summary>
        private string _name = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _killIntegral;
        /// <summary>
        /// killIntegral, member_level and member_fight all default to 0, so a 0 value is
        /// indistinguishable from an absent one after reading.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"killIntegral", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killIntegral
        {
            get { return _killIntegral; }
            set { _killIntegral = value; }
        }

        private int _member_level;
        [ProtoMember(3, IsRequired = false, Name = @"member_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int member_level
        {
            get { return _member_level; }
            set { _member_level = value; }
        }

        private int _member_fight;
        [ProtoMember(4, IsRequired = false, Name = @"member_fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int member_fight
        {
            get { return _member_fight; }
            set { _member_fight = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request has only msgID. Left at its default, it serializes to an empty payload, so the
    /// message body alone does not show which request it is.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleStatisticsRequest")]
    public class DestinyBattleStatisticsRequest : IExtensible
    {
        public DestinyBattleStatisticsRequest() {}
        private MID _msgID = MID.DestinyBattleStatisticsReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleStatisticsReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Five required counters follow msgID. They are written even when they are zero, so a reader
    /// always receives all of tags 2 to 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleStatisticsResponse")]
    public class DestinyBattleStatisticsResponse : IExtensible
    {
        public DestinyBattleStatisticsResponse() {}
        private MID _msgID = MID.DestinyBattleStatisticsRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleStatisticsRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _personNumber;
        [ProtoMember(2, IsRequired = true, Name = @"personNumber", DataFormat = DataFormat.TwosComplement)]
        public int personNumber
        {
            get { return _personNumber; }
            set { _personNumber = value; }
        }

        private int _ReviveCount;
        /// <summary>
        /// The odd capitalisation of ReviveCount is kept in the schema Name. Only tag 3 matters for
        /// the binary form, so renaming the property would not change the bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ReviveCount", DataFormat = DataFormat.TwosComplement)]
        public int ReviveCount
        {
            get { return _ReviveCount; }
            set { _ReviveCount = value; }
        }

        private int _integral;
        [ProtoMember(4, IsRequired = true, Name = @"integral", DataFormat = DataFormat.TwosComplement)]
        public int integral
        {
            get { return _integral; }
            set { _integral = value; }
        }

        private int _awardCount;
        [ProtoMember(5, IsRequired = true, Name = @"awardCount", DataFormat = DataFormat.TwosComplement)]
        public int awardCount
        {
            get { return _awardCount; }
            set { _awardCount = value; }
        }

        private int _selfRank;
        [ProtoMember(6, IsRequired = true, Name = @"selfRank", DataFormat = DataFormat.TwosComplement)]
        public int selfRank
        {
            get { return _selfRank; }
            set { _selfRank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request carries only msgID, like DestinyBattleStatisticsRequest, and encodes to zero
    /// bytes when msgID is unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleInfoRequest")]
    public class DestinyBattleInfoRequest : IExtensible
    {
        public DestinyBattleInfoRequest() {}
        private MID _msgID = MID.DestinyBattleInfoReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleInfoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two required integral totals come first, followed by optional task data and a season number.
    /// The optional fields are omitted when they hold their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleInfoResponse")]
    public class DestinyBattleInfoResponse : IExtensible
    {
        public DestinyBattleInfoResponse() {}
        private MID _msgID = MID.DestinyBattleInfoRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _destinyIntegral;
        [ProtoMember(2, IsRequired = true, Name = @"destinyIntegral", DataFormat = DataFormat.TwosComplement)]
        public int destinyIntegral
        {
            get { return _destinyIntegral; }
            set { _destinyIntegral = value; }
        }

        private int _allIntegral;
        [ProtoMember(3, IsRequired = true, Name = @"allIntegral", DataFormat = DataFormat.TwosComplement)]
        public int allIntegral
        {
            get { return _allIntegral; }
            set { _allIntegral = value; }
        }

        private ConditionInfo _task;
        /// <summary>
        /// task is a nested message that is null by default and not written while null. When set,
        /// its fields are written length-delimited under tag 4. Reading a payload without tag 4
        /// leaves it null, so callers must check before use.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"task", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ConditionInfo task
        {
            get { return _task; }
            set { _task = value; }
        }

        private int _taskId;
        /// <summary>
        /// taskId and season default to 0 and are skipped at 0. A reader cannot tell whether the
        /// sender set 0 or omitted the field.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        private int _season;
        [ProtoMember(6, IsRequired = false, Name = @"season", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int season
        {
            get { return _season; }
            set { _season = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request has only msgID and carries no filter, so its body is empty at the default.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleTaskListRequest")]
    public class DestinyBattleTaskListRequest : IExtensible
    {
        public DestinyBattleTaskListRequest() {}
        private MID _msgID = MID.DestinyBattleTaskListReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleTaskListReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The response carries a repeated list of task ids.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleTaskListResponse")]
    public class DestinyBattleTaskListResponse : IExtensible
    {
        public DestinyBattleTaskListResponse() {}
        private MID _msgID = MID.DestinyBattleTaskListRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleTaskListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net adds to the existing instance
        /// when reading. Without IsPacked, each id gets its own tag: [5, 7] becomes two tag-2
        /// varints. Reading into an instance that already holds items appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<int> _taskId = new List<int>();
        [ProtoMember(2, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public List<int> taskId
        {
            get { return _taskId; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request pairs with DestinyBattleTaskAcceptResponse and uses the same tags.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleTaskAcceptRequest")]
    public class DestinyBattleTaskAcceptRequest : IExtensible
    {
        public DestinyBattleTaskAcceptRequest() {}
        private MID _msgID = MID.DestinyBattleTaskAcceptReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleTaskAcceptReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _taskId;
        /// <summary>
        /// This taskId is optional with default 0, so a request for task 0 sends no tag 2. It reads
        /// back as 0 either way.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The response echoes the request layout: msgID, then an optional taskId that is skipped when
    /// it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleTaskAcceptResponse")]
    public class DestinyBattleTaskAcceptResponse : IExtensible
    {
        public DestinyBattleTaskAcceptResponse() {}
        private MID _msgID = MID.DestinyBattleTaskAcceptRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleTaskAcceptRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _taskId;
        [ProtoMember(2, IsRequired = false, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request has only msgID and produces an empty body when msgID is unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleRankingRequest")]
    public class DestinyBattleRankingRequest : IExtensible
    {
        public DestinyBattleRankingRequest() {}
        private MID _msgID = MID.DestinyBattleRankingReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleRankingReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The response combines the player list, an optional type, a list of items and a flag. Empty
    /// lists and default scalars add nothing to the payload.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DestinyBattleRankingResponse")]
    public class DestinyBattleRankingResponse : IExtensible
    {
        public DestinyBattleRankingResponse() {}
        private MID _msgID = MID.DestinyBattleRankingRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.DestinyBattleRankingRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// This list holds DestinyPlayerInfo entries. Each one is written as a separate
        /// length-delimited tag-2 record, in list order, so the receiver sees them in the sender's
        /// order.
        /// </summary>
        private readonly List<DestinyPlayerInfo> _destinyPlayerInfo = new List<DestinyPlayerInfo>();
        [ProtoMember(2, Name = @"destinyPlayerInfo", DataFormat = DataFormat.Default)]
        public List<DestinyPlayerInfo> destinyPlayerInfo
        {
            get { return _destinyPlayerInfo; }
        }
        private int _type;
        /// <summary>
        /// type defaults to 0 and is skipped at 0. Its values are not interpreted here.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// This is a readonly list of ItemAttribute records under tag 4. Like the player list,
        /// reading appends to it, and an empty list writes nothing.
        /// </summary>
        private readonly List<ItemAttribute> _itemAttribute = new List<ItemAttribute>();
        [ProtoMember(4, Name = @"itemAttribute", DataFormat = DataFormat.Default)]
        public List<ItemAttribute> itemAttribute
        {
            get { return _itemAttribute; }
        }

        private bool _firstAward;
        /// <summary>
        /// firstAward defaults to false. Only true is written, as a one-byte varint under tag 5.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"firstAward", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool firstAward
        {
            get { return _firstAward; }
            set { _firstAward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This request has only msgID and encodes to an empty body at the default.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FlagBattleInfoRequest")]
    public class FlagBattleInfoRequest : IExtensible
    {
        public FlagBattleInfoRequest() {}
        private MID _msgID = MID.FlagBattleInfoReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleInfoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two required ints, flagIntergal and allIntegral, are always written. applyCount, selfStatus
    /// and season are written only when nonzero, and boxInfo only when it has entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FlagBattleInfoResponse")]
    public class FlagBattleInfoResponse : IExtensible
    {
        public FlagBattleInfoResponse() {}
        private MID _msgID = MID.FlagBattleInfoRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _flagIntergal;
        /// <summary>
        /// flagIntergal is spelled this way in both the property and the schema Name. Tag 2 is what
        /// must stay fixed.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"flagIntergal", DataFormat = DataFormat.TwosComplement)]
        public int flagIntergal
        {
            get { return _flagIntergal; }
            set { _flagIntergal = value; }
        }

        private int _applyCount;
        /// <summary>
        /// applyCount and selfStatus are optional, default to 0, and are written only when nonzero.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"applyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int applyCount
        {
            get { return _applyCount; }
            set { _applyCount = value; }
        }

        private int _selfStatus;
        [ProtoMember(4, IsRequired = false, Name = @"selfStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int selfStatus
        {
            get { return _selfStatus; }
            set { _selfStatus = value; }
        }

        private int _allIntegral;
        [ProtoMember(5, IsRequired = true, Name = @"allIntegral", DataFormat = DataFormat.TwosComplement)]
        public int allIntegral
        {
            get { return _allIntegral; }
            set { _allIntegral = value; }
        }

        private readonly List<FlagBoxInfo> _boxInfo = new List<FlagBoxInfo>();
        /// <summary>
        /// boxInfo is a readonly repeated list of FlagBoxInfo records, one length-delimited tag-6
        /// entry each. Reading appends to it.
        /// </summary>
        [ProtoMember(6, Name = @"boxInfo", DataFormat = DataFormat.Default)]
        public List<FlagBoxInfo> boxInfo
        {
            get { return _boxInfo; }
        }

        private int _season;
        /// <summary>
        /// season is optional and skipped at 0, the same as season in DestinyBattleInfoResponse.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"season", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int season
        {
            get { return _season; }
            set { _season = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The request names the box to claim by configId. The field is required, so it is written even
    /// when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FlagBoxAwardGetRequest")]
    public class FlagBoxAwardGetRequest : IExtensible
    {
        public FlagBoxAwardGetRequest() {}
        private MID _msgID = MID.FlagBoxAwardGetReq;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBoxAwardGetReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _configId;
        [ProtoMember(2, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The response uses the same tags as FlagBoxAwardGetRequest. Only the default MID differs.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FlagBoxAwardGetResponse")]
    public class FlagBoxAwardGetResponse : IExtensible
    {
        public FlagBoxAwardGetResponse() {}
        private MID _msgID = MID.FlagBoxAwardGetRes;
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBoxAwardGetRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _configId;
        /// <summary>
        /// This configId is required and always written. Tag 2 matches the request, so the same
        /// number can be read from either message.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"configId", DataFormat = DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
