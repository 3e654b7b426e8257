/*
 * Describes the full state of one player as a protobuf-net message: identity, progress, combat and
 * status values, cosmetic model ids, guild fields and two repeated lists, buffs and equipment.
 * Every scalar is optional with a zero or empty default, so only fields that differ from those
 * defaults are written, and a reader sees missing fields as zero or "". Tags 1 to 38 fix the wire
 * layout. Several fields overlap PlayerBase but use other tags or types there, so values must move
 * between the two classes by name, not by layout.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerAttribute")]
    public class PlayerAttribute : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 to 15 need a one-byte field key. An id of 0 is treated as unset and never sent.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The field starts as an empty string rather than null, matching its DefaultValue, so an
        /// empty name is omitted. A set name goes out as length-prefixed UTF-8 bytes.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _job;
        /// <summary>
        /// Job is tag 3 and sex tag 4 here, while PlayerBase uses the reverse order. Code that
        /// copies between the two must map by property name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private int _sex;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private long _exp;
        /// <summary>
        /// This field is 64-bit. For example, 1,000,000 fits in a three-byte varint, while any
        /// negative value costs ten bytes under TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// hp and maxHp are independent fields. Nothing here keeps hp within 0..maxHp, so any bound
        /// has to be applied where the values are assigned.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _maxHp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private int _speed;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// state, fight_state, actionStatus and pkState are plain ints with no enum. Any number
        /// decodes exactly as sent, even one a reader has no case for.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Each cosmetic model id uses 0 as its default, so a zero is never transmitted and always
        /// decodes as 0.
        /// </summary>
        private int _mountsModelId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mountsModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mountsModelId
        {
            get { return _mountsModelId; }
            set { _mountsModelId = value; }
        }
        private int _fashionModelId;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fashionModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionModelId
        {
            get { return _fashionModelId; }
            set { _fashionModelId = value; }
        }
        private int _wingModelId;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"wingModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wingModelId
        {
            get { return _wingModelId; }
            set { _wingModelId = value; }
        }
        private int _fight_state;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fight_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight_state
        {
            get { return _fight_state; }
            set { _fight_state = value; }
        }
        private int _actionStatus;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"actionStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actionStatus
        {
            get { return _actionStatus; }
            set { _actionStatus = value; }
        }
        /// <summary>
        /// From tag 16 on, the field key needs two bytes, because 16 &lt;&lt; 3 = 128 exceeds a
        /// single varint byte. Each set field from here on costs one byte more than one at tags 1
        /// to 15.
        /// </summary>
        private int _alreadySesurrectionCount;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"alreadySesurrectionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int alreadySesurrectionCount
        {
            get { return _alreadySesurrectionCount; }
            set { _alreadySesurrectionCount = value; }
        }
        private int _notreadySesurrectionCount;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"notreadySesurrectionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int notreadySesurrectionCount
        {
            get { return _notreadySesurrectionCount; }
            set { _notreadySesurrectionCount = value; }
        }
        /// <summary>
        /// Here this field is long, but PlayerBase.weaponId is int. Copying into PlayerBase needs
        /// an explicit cast, which drops the bits above 32.
        /// </summary>
        private long _weaponId;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"weaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long weaponId
        {
            get { return _weaponId; }
            set { _weaponId = value; }
        }
        private long _teamId;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        private int _achieveTitleId;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"achieveTitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int achieveTitleId
        {
            get { return _achieveTitleId; }
            set { _achieveTitleId = value; }
        }
        /// <summary>
        /// Only tag 21 matters on the binary wire. The capitalised Name string counts only when the
        /// contract is described by name, such as in an exported schema.
        /// </summary>
        private string _GuildName = "";
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"GuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string GuildName
        {
            get { return _GuildName; }
            set { _GuildName = value; }
        }
        private string _guildIcon = "";
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"guildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildIcon
        {
            get { return _guildIcon; }
            set { _guildIcon = value; }
        }
        private int _guildPost;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"guildPost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildPost
        {
            get { return _guildPost; }
            set { _guildPost = value; }
        }
        private int _boundaryLevel;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"boundaryLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int boundaryLevel
        {
            get { return _boundaryLevel; }
            set { _boundaryLevel = value; }
        }
        /// <summary>
        /// nameColor and vipLevel are carried as plain varints. For example, a value of 3 costs one
        /// value byte plus the two-byte key these high tags need.
        /// </summary>
        private int _nameColor;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nameColor
        {
            get { return _nameColor; }
            set { _nameColor = value; }
        }
        private int _vipLevel;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        private int _IntensifyAwaken;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }
        private int _weaponUpLevel;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }
        private int _pkState;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"pkState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pkState
        {
            get { return _pkState; }
            set { _pkState = value; }
        }
        /// <summary>
        /// This flag is an int, not a bool. Any nonzero value is written as given, and 0 is
        /// dropped.
        /// </summary>
        private int _isExpAdd;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"isExpAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isExpAdd
        {
            get { return _isExpAdd; }
            set { _isExpAdd = value; }
        }
        private string _headFrame = "";
        /// <summary>
        /// Tag 31's key is 31 &lt;&lt; 3 | 2 = 250, which takes two bytes. A 20-character ASCII
        /// headFrame therefore costs two key bytes, one length byte and 20 data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }
        private string _headUrl = "";
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"headUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }
        private int _destinyIntegral;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"destinyIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int destinyIntegral
        {
            get { return _destinyIntegral; }
            set { _destinyIntegral = value; }
        }
        private int _flagIntegral;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"flagIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flagIntegral
        {
            get { return _flagIntegral; }
            set { _flagIntegral = value; }
        }
        /// <summary>
        /// Neither unit nor epoch is fixed here, so writer and reader must agree on them. Zero is
        /// omitted like every other default.
        /// </summary>
        private long _createTime;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        private int _sinValue;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"sinValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sinValue
        {
            get { return _sinValue; }
            set { _sinValue = value; }
        }
        /// <summary>
        /// The list is getter-only and created once. Each repeated element is appended during
        /// decoding, so merging data into an instance that already holds buffs adds to them instead
        /// of replacing them.
        /// </summary>
        private readonly List<BuffAttribute> _buffs = new List<BuffAttribute>();
        [global::ProtoBuf.ProtoMember(37, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BuffAttribute> buffs
        {
            get { return _buffs; }
        }
        /// <summary>
        /// equipment follows the same append-only rule as buffs. To replace its contents, a caller
        /// must first Clear the list.
        /// </summary>
        private readonly List<Equipment> _equipment = new List<Equipment>();
        [global::ProtoBuf.ProtoMember(38, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Equipment> equipment
        {
            get { return _equipment; }
        }
        /// <summary>
        /// Captures fields with tags this class lacks, so extra fields from another sender survive
        /// a re-encode of this object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
