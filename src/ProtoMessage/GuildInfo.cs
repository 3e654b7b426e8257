/*
 * Defines the protobuf-net contracts for guild data: a request made of a message id and a guild
 * name, and a response holding a list of GuildEntity records. It also defines the record types
 * those messages use or that stand alone: per-post permission sets, guild members, buildings and
 * two condition records. GuildEntity embeds a repeated list of GuildJurisdiction entries. No other
 * type in this file references GuildMember, GuildArchitecture or the two condition types. Every
 * scalar is optional and left off the wire when it equals its declared default, so zeros, false
 * and empty strings come back from the field initialisers rather than from the bytes. The wire
 * identifies fields by their ProtoMember numbers, so those numbers must never be changed or
 * reused, while properties can be renamed without changing the bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
    /// <summary>
    /// When guildName is empty, both fields match their defaults and a freshly built request
    /// serialises to zero bytes. A name "ab" adds four bytes: the tag 0x12 ((2 &lt;&lt; 3) | 2 =
    /// 18), the length 2, and the two UTF-8 bytes.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"ReqGuildListMessage")]
    public class ReqGuildListMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 is written only when msgID differs from ReqGuildList. A reader that finds no
        /// field 1 keeps this initialiser value.
        /// </summary>
        private MID _msgID = MID.ReqGuildList;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.ReqGuildList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The field starts empty, matching the DefaultValue, so an unset or empty name is never
        /// written. protobuf-net also skips a null string, and the reader then sees string.Empty
        /// from this initialiser.
        /// </summary>
        private string _guildName = string.Empty;


        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"ResGuildListMessage")]
    public class ResGuildListMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A deserialised response gets ResGuildList from this initialiser, because field 1 appears
        /// on the wire only when msgID has been changed.
        /// </summary>
        private MID _msgID = MID.ResGuildList;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.ResGuildList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each GuildEntity travels as its own length-delimited field 2 entry and is appended to
        /// this one list in wire order. Merging bytes into an instance that already holds entries
        /// therefore keeps the old entries in front of the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildEntity> _guildEntitys = new global::System.Collections.Generic.List<GuildEntity>();


        [global::ProtoBuf.ProtoMember(2, Name = @"guildEntitys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildEntity> guildEntitys
        {
            get { return _guildEntitys; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Most backing fields are declared together at the top and the strings and the list inline.
    /// Declaration order has no effect on the wire, where protobuf-net writes members in ascending
    /// field number from 1 to 25.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"GuildEntity")]
    public class GuildEntity : global::ProtoBuf.IExtensible
    {
        private long _guildEntutyId;
        private int _guildLevel;
        private int _guildBadgeLevel;
        private int _guildBadgeVipLevel;
        private int _guildPerson;
        private int _guildPersonNumUp;
        private bool _isApply;
        private int _money;
        private int _moneyLimit;
        private int _chatJurisdiction;
        private int _wood;
        private int _stone;
        private int _bullion;
        private int _challengeStatus;
        private long _position1_id;
        private long _position2_id;
        private long _position3_id;

        /// <summary>
        /// An id of 0 equals the default and is not sent, so a reader cannot tell an unset id from
        /// an id that is really 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guildEntutyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long guildEntutyId
        {
            get { return _guildEntutyId; }
            set { _guildEntutyId = value; }
        }
        /// <summary>
        /// guildName, guildBadgeName, guildNotice, declaration, guildIcon, headFrame and headUrl
        /// all start as string.Empty. Any of them omitted from the bytes reads back as empty, not
        /// null.
        /// </summary>
        private string _guildName = string.Empty;


        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildLevel
        {
            get { return _guildLevel; }
            set { _guildLevel = value; }
        }
        private string _guildBadgeName = string.Empty;


        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guildBadgeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildBadgeName
        {
            get { return _guildBadgeName; }
            set { _guildBadgeName = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"guildBadgeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildBadgeLevel
        {
            get { return _guildBadgeLevel; }
            set { _guildBadgeLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"guildBadgeVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildBadgeVipLevel
        {
            get { return _guildBadgeVipLevel; }
            set { _guildBadgeVipLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"guildPerson", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildPerson
        {
            get { return _guildPerson; }
            set { _guildPerson = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"guildPersonNumUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildPersonNumUp
        {
            get { return _guildPersonNumUp; }
            set { _guildPersonNumUp = value; }
        }
        private string _guildNotice = string.Empty;


        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"guildNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildNotice
        {
            get { return _guildNotice; }
            set { _guildNotice = value; }
        }

        /// <summary>
        /// A bool travels as a varint 0 or 1. false matches the default and is dropped, so only
        /// true reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"isApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isApply
        {
            get { return _isApply; }
            set { _isApply = value; }
        }
        /// <summary>
        /// Repeated field 11 holds embedded GuildJurisdiction messages, each with a length prefix.
        /// The property has no setter, so the list is filled only through its own methods or by
        /// deserialisation appending to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildJurisdiction> _guildJurisdiction = new global::System.Collections.Generic.List<GuildJurisdiction>();


        [global::ProtoBuf.ProtoMember(11, Name = @"guildJurisdiction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildJurisdiction> guildJurisdiction
        {
            get { return _guildJurisdiction; }
        }

        /// <summary>
        /// money and moneyLimit are independent ints, as are guildPerson and guildPersonNumUp.
        /// Nothing in this type keeps one value of a pair within the other, so any such bound
        /// depends on the code that fills the entity.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"moneyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moneyLimit
        {
            get { return _moneyLimit; }
            set { _moneyLimit = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"chatJurisdiction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chatJurisdiction
        {
            get { return _chatJurisdiction; }
            set { _chatJurisdiction = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wood
        {
            get { return _wood; }
            set { _wood = value; }
        }

        /// <summary>
        /// From field 16 on, the tag itself needs two bytes, because (16 &lt;&lt; 3) | 0 = 128 no
        /// longer fits in one varint byte. So stone = 1 costs three bytes, while wood = 1 at field
        /// 15 (tag 120) costs two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stone
        {
            get { return _stone; }
            set { _stone = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"bullion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bullion
        {
            get { return _bullion; }
            set { _bullion = value; }
        }
        private string _declaration = string.Empty;


        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }
        private string _guildIcon = string.Empty;

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"guildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildIcon
        {
            get { return _guildIcon; }
            set { _guildIcon = value; }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"challengeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int challengeStatus
        {
            get { return _challengeStatus; }
            set { _challengeStatus = value; }
        }

        /// <summary>
        /// Three separate long fields, 21 to 23, hold these ids instead of a list. A slot that was
        /// never set reads back as 0, the same value as an id of 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"position1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long position1_id
        {
            get { return _position1_id; }
            set { _position1_id = value; }
        }

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"position2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long position2_id
        {
            get { return _position2_id; }
            set { _position2_id = value; }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"position3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long position3_id
        {
            get { return _position3_id; }
            set { _position3_id = value; }
        }
        /// <summary>
        /// headFrame and headUrl use the last numbers, 24 and 25. A new member needs a number not
        /// already used in 1 to 25, so that older readers keep it in their extension object instead
        /// of misreading it.
        /// </summary>
        private string _headFrame = string.Empty;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }
        private string _headUrl = string.Empty;

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"headUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }
        /// <summary>
        /// Field numbers this contract does not declare are stored here and written back when the
        /// entity is serialised again. Unknown data therefore survives a read-modify-write on this
        /// side.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// memberPost is a plain int, unlike GuildMember.member_post, which is typed GuildPost.
    /// Matching the two is left to the caller, and no value is rejected when read.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"GuildJurisdiction")]
    public class GuildJurisdiction : global::ProtoBuf.IExtensible
    {
        private int _memberPost;
        /// <summary>
        /// The nine bools use fields 2 to 10 and false is never sent, so an entry with memberPost 0
        /// and every right false serialises to an empty body. Inside GuildEntity's list that entry
        /// still costs two bytes: the tag 0x5A ((11 &lt;&lt; 3) | 2 = 90) and the length 0.
        /// </summary>
        private bool _dissolve;
        private bool _check;
        private bool _promotionPost;
        private bool _kick;
        private bool _updateNotice;
        private bool _upGuildLevel;
        private bool _boss;
        private bool _automaticHelp;
        private bool _automaticTiren;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"memberPost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int memberPost
        {
            get { return _memberPost; }
            set { _memberPost = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dissolve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool dissolve
        {
            get { return _dissolve; }
            set { _dissolve = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"check", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool check
        {
            get { return _check; }
            set { _check = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"promotionPost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool promotionPost
        {
            get { return _promotionPost; }
            set { _promotionPost = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"kick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool kick
        {
            get { return _kick; }
            set { _kick = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"updateNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool updateNotice
        {
            get { return _updateNotice; }
            set { _updateNotice = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"upGuildLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool upGuildLevel
        {
            get { return _upGuildLevel; }
            set { _upGuildLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"automaticHelp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool automaticHelp
        {
            get { return _automaticHelp; }
            set { _automaticHelp = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"automaticTiren", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool automaticTiren
        {
            get { return _automaticTiren; }
            set { _automaticTiren = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"GuildMember")]
    public class GuildMember : global::ProtoBuf.IExtensible
    {
        private long _member_id;
        private string _member_name = string.Empty;
        /// <summary>
        /// Unlike the other scalars, member_post starts at GuildPost.UNIONBADGE, not at the type
        /// default, and its DefaultValue matches that. A member holding that post sends no field 3.
        /// Any other post is written as a varint of its enum value, including the enum's zero value
        /// if that is a different member.
        /// </summary>
        private GuildPost _member_post = GuildPost.UNIONBADGE;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }


        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"member_post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GuildPost.UNIONBADGE)]
        public GuildPost member_post
        {
            get { return _member_post; }
            set { _member_post = value; }
        }
        private int _member_level;


        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"member_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_level
        {
            get { return _member_level; }
            set { _member_level = value; }
        }
        private int _member_job;


        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"member_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_job
        {
            get { return _member_job; }
            set { _member_job = value; }
        }
        private int _member_fight;


        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"member_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_fight
        {
            get { return _member_fight; }
            set { _member_fight = value; }
        }
        private int _contribute;


        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }
        /// <summary>
        /// goIntoDay and outTime are raw longs, and this type fixes no unit or epoch for them. A
        /// value of 0 is not sent and reads back as 0.
        /// </summary>
        private long _goIntoDay;


        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"goIntoDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long goIntoDay
        {
            get { return _goIntoDay; }
            set { _goIntoDay = value; }
        }
        private bool _online_state;


        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"online_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool online_state
        {
            get { return _online_state; }
            set { _online_state = value; }
        }
        private int _vipLevel;


        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        private int _sex;


        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private long _outTime;


        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"outTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long outTime
        {
            get { return _outTime; }
            set { _outTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The building record keys on a long id, with an int type and an int level. Its resource
    /// fields wood, stone and bullion use the same names and int type as the matching fields of
    /// GuildEntity, under different field numbers.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"GuildArchitecture")]
    public class GuildArchitecture : global::ProtoBuf.IExtensible
    {
        private long _id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// architecture_type is a plain int, not an enum, so any value, including negative ones, is
        /// carried and read back unchecked.
        /// </summary>
        private int _architecture_type;


        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"architecture_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int architecture_type
        {
            get { return _architecture_type; }
            set { _architecture_type = value; }
        }
        private int _level;


        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// expend is the only long among the cost-like fields. Values above 2147483647 fit here but
        /// not in wood, stone or bullion.
        /// </summary>
        private long _expend;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"expend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long expend
        {
            get { return _expend; }
            set { _expend = value; }
        }
        private int _wood;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wood
        {
            get { return _wood; }
            set { _wood = value; }
        }
        private int _stone;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stone
        {
            get { return _stone; }
            set { _stone = value; }
        }
        private int _bullion;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bullion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bullion
        {
            get { return _bullion; }
            set { _bullion = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both condition records use fields 1 and 2 for int level and fight, and field 3 for an int.
    /// Bytes written as one type therefore decode cleanly as the other, with field 3 landing in
    /// flag or offLinedays.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"AutomaticHelpCondition")]
    public class AutomaticHelpCondition : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// flag is a plain int rather than a bool, so any value is carried, not just 0 or 1, and
        /// only 0 is left off the wire.
        /// </summary>
        private int _flag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"AutomaticTirenCondition")]
    public class AutomaticTirenCondition : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// offLinedays follows the same rule as level and fight: 0 is omitted and reads back from
        /// the int default. A negative count costs ten bytes under TwosComplement.
        /// </summary>
        private int _offLinedays;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"offLinedays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int offLinedays
        {
            get { return _offLinedays; }
            set { _offLinedays = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
