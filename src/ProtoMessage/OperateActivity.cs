/*
 * Declares the protobuf messages for operating activities. OperateActivity is the outer message:
 * it holds activity-wide numbers and flags, a list of OperateActivityDetail entries, an optional
 * PlayerDetail, lists of WinningRecord and FestivalRank, and one separate FestivalRank.
 * OperateActivityDetail nests its own ItemLimit and WinningRecord lists, so WinningRecord appears
 * at two levels. All scalars are optional with defaults of zero, false or the empty string, and
 * protobuf-net leaves those values off the wire. Repeated members are get-only lists that
 * deserialization fills by appending, and every class keeps unrecognized fields in an extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 运营活动响应包 --- 只是单纯保存各个活动数据 特殊的活动数据在特殊活动响应包保存
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateActivity")]
    public class OperateActivity : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as the empty string to match DefaultValue(""), so an unset value is not encoded
        /// and a decoded message holds empty text here rather than null.
        /// </summary>
        private string _value = string.Empty;
        
        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net adds decoded elements to this
        /// same instance. Merging into an object that already holds entries therefore appends
        /// rather than replaces, and callers who want a fresh list must Clear it first.
        /// </summary>
        private readonly List<OperateActivityDetail> _activityList = new List<OperateActivityDetail>();
        
        /// <summary>
        /// smallType (tag 3) and mainType (tag 6) are plain integers. The class does not restrict
        /// their range or check that they agree with each other.
        /// </summary>
        private int _smallType;
        /// <summary>
        /// Null until assigned. When null, tag 4 is omitted and readers see null.
        /// </summary>
        private PlayerDetail _playerDetail;
        private readonly List<WinningRecord> _winningRecordList = new List<WinningRecord>();
        
        private int _mainType;
        private int _activationCondition;
        /// <summary>
        /// valueI under tag 8 is an integer kept separately from the string value under tag 1, and
        /// both can be set at the same time.
        /// </summary>
        private int _valueI;
        /// <summary>
        /// activityState and activityOver are independent integers; setting one does not update the
        /// other.
        /// </summary>
        private int _activityState;
        private int _activityOver;
        private bool _luckDrawFree;
        private readonly List<FestivalRank> _festivalRankList = new List<FestivalRank>();
        
        /// <summary>
        /// A single ranking entry sent separately from festivalRankList under tag 13. Nothing in
        /// this class links it to any element of that list.
        /// </summary>
        private FestivalRank _festivalRank;


        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net or
        /// a caller requests it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// A repeated field with no IsRequired or DefaultValue. An empty list writes nothing, and
        /// each element is written as its own length-delimited OperateActivityDetail under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"activityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OperateActivityDetail> activityList
        {
            get { return _activityList; }
        }
        /// <summary>
        /// TwosComplement selects plain varint encoding, so small non-negative values take one byte
        /// while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"smallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int smallType
        {
            get { return _smallType; }
            set { _smallType = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(PlayerDetail))]
        public PlayerDetail playerDetail
        {
            get { return _playerDetail; }
            set { _playerDetail = value; }
        }
        /// <summary>
        /// Follows the same list rules as activityList, under tag 5. These records are separate
        /// from the winningRecordList inside each OperateActivityDetail.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"winningRecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WinningRecord> winningRecordList
        {
            get { return _winningRecordList; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mainType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int mainType
        {
            get { return _mainType; }
            set { _mainType = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"activationCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activationCondition
        {
            get { return _activationCondition; }
            set { _activationCondition = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"valueI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int valueI
        {
            get { return _valueI; }
            set { _valueI = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"activityState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityState
        {
            get { return _activityState; }
            set { _activityState = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"activityOver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityOver
        {
            get { return _activityOver; }
            set { _activityOver = value; }
        }
        /// <summary>
        /// Encoded as a varint 0 or 1. False equals the default and is therefore omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"luckDrawFree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool luckDrawFree
        {
            get { return _luckDrawFree; }
            set { _luckDrawFree = value; }
        }
        /// <summary>
        /// Repeated FestivalRank entries under tag 12. Wire order follows list order and is kept
        /// when decoded; no sorting by rank happens here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name=@"festivalRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FestivalRank> festivalRankList
        {
            get { return _festivalRankList; }
        }

        /// <summary>
        /// Nested messages are length-prefixed. An empty FestivalRank assigned here still writes
        /// tag 13 with a zero length, which differs from leaving the property null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"festivalRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(FestivalRank))]
        public FestivalRank festivalRank
        {
            get { return _festivalRank; }
            set { _festivalRank = value; }
        }
        /// <summary>
        /// Accessor for the extension store. Passing false returns the current store, which may be
        /// null, without allocating one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 运营活动数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateActivityDetail")]
    public class OperateActivityDetail : global::ProtoBuf.IExtensible
    {
        private int _modelID;
        /// <summary>
        /// Every string member here starts as string.Empty, matching its DefaultValue(""). Unset
        /// strings therefore cost no bytes, and a decoded object holds empty rather than null text.
        /// </summary>
        private string _value = string.Empty;
        private int _status;
        private string _name = string.Empty;
        private int _uiType;
        private string _base_type = string.Empty;
        /// <summary>
        /// login_limit and q_need_level are stored as sent; no lower or upper bound is applied when
        /// they are set or decoded.
        /// </summary>
        private int _login_limit;
        private int _recharge_ingot;
        /// <summary>
        /// Serialized under tag 27 even though it is declared among the tag-14 and tag-15 members.
        /// Renumbering it would break compatibility with peers that already use 27.
        /// </summary>
        private readonly List<ItemLimit> _itemLimitList = new List<ItemLimit>();
        private int _q_need_level;
        private string _reward = string.Empty;
        private string _randomreward = string.Empty;
        private string _other = string.Empty;
        /// <summary>
        /// link, the banner_ strings and item_title are kept verbatim; nothing here escapes, trims
        /// or validates them.
        /// </summary>
        private string _link = string.Empty;
        private string _banner_icon = string.Empty;
        private string _banner_info = string.Empty;
        private string _banner_myinfo = string.Empty;
        private string _item_title = string.Empty;
        /// <summary>
        /// ui_date is text, not a DateTime, so its format is whatever the sender wrote and it is
        /// not parsed here.
        /// </summary>
        private string _ui_date = string.Empty;
        /// <summary>
        /// Uses tag 28. Its position between ui_date (24) and recharge (25) has no effect on
        /// encoding.
        /// </summary>
        private readonly List<WinningRecord> _winningRecordList = new List<WinningRecord>();
        private int _recharge;
        
        /// <summary>
        /// Defaults to zero, so a priority of 0 cannot be told apart on the wire from one that was
        /// never set.
        /// </summary>
        private int _priority;


        private IExtension extensionObject;

        #region Variable - Protocol Member
        /// <summary>
        /// Tag numbers, not the order of the properties, fix the wire layout. Tags 1 to 3 and 10 to
        /// 28 are used and 4 to 9 are not, so a value arriving under 4 to 9 lands in the extension
        /// object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Tag 3 is a length-delimited UTF-8 string, and an empty value is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"uiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int uiType
        {
            get { return _uiType; }
            set { _uiType = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"base_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string base_type
        {
            get { return _base_type; }
            set { _base_type = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"login_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int login_limit
        {
            get { return _login_limit; }
            set { _login_limit = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"recharge_ingot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int recharge_ingot
        {
            get { return _recharge_ingot; }
            set { _recharge_ingot = value; }
        }
        /// <summary>
        /// Get-only like the other lists, so decoded ItemLimit entries are appended to the existing
        /// instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, Name=@"itemLimitList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemLimit> itemLimitList
        {
            get { return _itemLimitList; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"q_need_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int q_need_level
        {
            get { return _q_need_level; }
            set { _q_need_level = value; }
        }
        /// <summary>
        /// reward and randomreward are opaque strings to this class; their format is not checked
        /// during encoding or decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"randomreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string randomreward
        {
            get { return _randomreward; }
            set { _randomreward = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"other", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string other
        {
            get { return _other; }
            set { _other = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"link", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string link
        {
            get { return _link; }
            set { _link = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"banner_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string banner_icon
        {
            get { return _banner_icon; }
            set { _banner_icon = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"banner_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string banner_info
        {
            get { return _banner_info; }
            set { _banner_info = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"banner_myinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string banner_myinfo
        {
            get { return _banner_myinfo; }
            set { _banner_myinfo = value; }
        }
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"item_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string item_title
        {
            get { return _item_title; }
            set { _item_title = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"ui_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ui_date
        {
            get { return _ui_date; }
            set { _ui_date = value; }
        }
		/// <summary>
		/// 幸运抽奖记录
		/// </summary>
        [global::ProtoBuf.ProtoMember(28, Name=@"winningRecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WinningRecord> winningRecordList
        {
            get { return _winningRecordList; }
        }
        /// <summary>
        /// recharge (tag 25) and recharge_ingot (tag 14) are independent integers, and no relation
        /// between them is enforced here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int recharge
        {
            get { return _recharge; }
            set { _recharge = value; }
        }

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        #endregion
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 运营活动限时物品数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemLimit")]
    public class ItemLimit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The binary format matches by tag number, so the casing difference between modelId here
        /// and modelID in OperateActivityDetail does not affect decoding.
        /// </summary>
        private int _modelId;
        
        private int _num;
        
        /// <summary>
        /// playerLimit, playerPurchased, serverLimit and serverSold are stored as four independent
        /// integers. This class does not check that a count stays within its limit.
        /// </summary>
        private int _playerLimit;
        
        private int _playerPurchased;
        
        private int _serverLimit;
        
        private int _serverSold;
        
        private string _consume = string.Empty;
        
        private int _job;

        /// <summary>
        /// originalPrice is sent as a string, not a number. The empty default means absent, and the
        /// text is not parsed here.
        /// </summary>
        private string _originalPrice = string.Empty;
        
        /// <summary>
        /// FixedSize encodes the float as four bytes under tag 10 whatever its value, while 0.0
        /// equals the default and is omitted.
        /// </summary>
        private float _scale;

        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int playerLimit
        {
            get { return _playerLimit; }
            set { _playerLimit = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerPurchased", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int playerPurchased
        {
            get { return _playerPurchased; }
            set { _playerPurchased = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serverLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int serverLimit
        {
            get { return _serverLimit; }
            set { _serverLimit = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"serverSold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int serverSold
        {
            get { return _serverSold; }
            set { _serverSold = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string consume
        {
            get { return _consume; }
            set { _consume = value; }
        }
        /// <summary>
        /// job defaults to 0 and, like the other integers, is left out of the encoding at that
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
		/// <summary>
		/// 原价
		/// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"originalPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string originalPrice
        {
            get { return _originalPrice; }
            set { _originalPrice = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 玩家明细
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerDetail")]
    public class PlayerDetail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// pid is a 64-bit varint (TwosComplement). A negative id would take ten bytes, and 0 is
        /// the default and is omitted.
        /// </summary>
        private long _pid;
        
        private string _name = string.Empty;
        
        private int _level;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// level defaults to 0 and is omitted at that value, so a decoded PlayerDetail cannot tell
        /// level 0 from a missing level.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 幸运抽奖记录
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WinningRecord")]
    public class WinningRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// modelId, scale and num are numbered 2, 3 and 4 here versus 1, 10 and 2 in ItemLimit, so
        /// the two messages are not interchangeable on the wire.
        /// </summary>
        private string _name = string.Empty;
        private int _modelId;
        private float _scale;
        private int _num;
        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// Uses the same four-byte FixedSize float encoding as ItemLimit.scale.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 豪装大派送排名玩家数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FestivalRank")]
    public class FestivalRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// rank is carried as sent and is not derived from integral here. A rank of 0 is omitted on
        /// the wire like any default.
        /// </summary>
        private string _name = string.Empty;

        private int _integral;
        
        private int _rank;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// integral is a signed varint. Negative totals are allowed by the type and cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int integral
        {
            get { return _integral; }
            set { _integral = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
