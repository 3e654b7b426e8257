/*
 * Encodes a large set of attributes for one character: a required id, strings, many ints, one
 * float, one bool and a list of BuffAttribute entries, under tags 1 to 18 and 25 to 48. Every
 * member except id is optional and carries a DefaultValue equal to its initial value. A receiver
 * only gets the attributes that differ from those defaults and keeps constructor values for the
 * rest. Tags 1 to 15 cost one key byte and tags 16 and up cost two. Incoming fields with tags this
 * contract does not list land in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 角色属性同步信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PersonSyncAttribute")]
    [Serializable]
    public class PersonSyncAttribute : global::ProtoBuf.IExtensible
    {
        public PersonSyncAttribute() {}

        /// <summary>
        /// Required, so it is written even when 0. For example, id 300 is sent as 0x08 0xAC 0x02.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as string.Empty, matching DefaultValue(""), so an empty name is not sent and the
        /// reader keeps string.Empty. For example, "abc" is sent as 0x12 0x03 followed by the three
        /// UTF-8 bytes.
        /// </summary>
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Each int below follows the same rule: 0 is not written, and a reader that gets nothing
        /// keeps 0. Values are plain varints, and negatives take ten bytes under TwosComplement.
        /// </summary>
        private int _icon = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _state = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// A long, so it can carry values beyond int range. At 0 it is omitted like the ints.
        /// </summary>
        private long _ownerID = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ownerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long ownerID
        {
            get { return _ownerID; }
            set { _ownerID = value; }
        }

        /// <summary>
        /// Like name, it defaults to string.Empty and is sent only when non-empty.
        /// </summary>
        private string _ownerName = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string ownerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }

        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _job = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        /// <summary>
        /// Sent independently of maxHp. Nothing here keeps hp within maxHp. For example, hp 300 is
        /// sent as 0x48 0xAC 0x02.
        /// </summary>
        private int _hp = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        /// <summary>
        /// A 0 is not written, so a receiver cannot tell a maximum of 0 from a value that was not
        /// sent.
        /// </summary>
        private int _maxHp = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }

        private int _modelId = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        private int _speed = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private int _fight = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _vipLevel = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// Uses FixedSize, so a non-zero value always takes four bytes after the key 0x7D. For
        /// example, 1.5f is sent as 0x7D 0x00 0x00 0xC0 0x3F. A value of 0.0f is not written.
        /// </summary>
        private float _scale = default(float);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        /// <summary>
        /// The first member above tag 15, so its key needs two bytes. For example, showName 1 is
        /// sent as 0x80 0x01 0x01.
        /// </summary>
        private int _showName = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"showName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int showName
        {
            get { return _showName; }
            set { _showName = value; }
        }

        /// <summary>
        /// The same rules apply: 0 is not sent, and the value is read as a plain varint.
        /// </summary>
        private int _sex = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// Readonly list filled in place on read. The member is not packed, so each BuffAttribute
        /// is written as its own record with the two-byte key 0x92 0x01 followed by a length.
        /// </summary>
        private readonly List<BuffAttribute> _buffInfo = new List<BuffAttribute>();
        [global::ProtoBuf.ProtoMember(18, Name = @"buffInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BuffAttribute> buffInfo
        {
            get { return _buffInfo; }
        }

        /// <summary>
        /// The next listed tag is 25. This contract gives no member to tags 19 to 24, so incoming
        /// fields with those numbers go to the extension object.
        /// </summary>
        private int _fashionModelId = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"fashionModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionModelId
        {
            get { return _fashionModelId; }
            set { _fashionModelId = value; }
        }

        private int _wingModelId = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"wingModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wingModelId
        {
            get { return _wingModelId; }
            set { _wingModelId = value; }
        }

        private int _mountsModelId = default(int);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"mountsModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mountsModelId
        {
            get { return _mountsModelId; }
            set { _mountsModelId = value; }
        }

        /// <summary>
        /// Optional like the other ints. A value of 0 is indistinguishable from absent.
        /// </summary>
        private int _actionStatus = default(int);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"actionStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actionStatus
        {
            get { return _actionStatus; }
            set { _actionStatus = value; }
        }

        /// <summary>
        /// A long that is omitted at 0. A negative value takes ten value bytes after its two-byte
        /// key.
        /// </summary>
        private long _weaponId = default(long);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"weaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long weaponId
        {
            get { return _weaponId; }
            set { _weaponId = value; }
        }

        /// <summary>
        /// The underscore name is kept as the wire name "fight_state" and is separate from the
        /// fight member at tag 13.
        /// </summary>
        private int _fight_state = default(int);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"fight_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight_state
        {
            get { return _fight_state; }
            set { _fight_state = value; }
        }

        private int _teamState = default(int);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"teamState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamState
        {
            get { return _teamState; }
            set { _teamState = value; }
        }

        private int _nameColor = default(int);
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nameColor
        {
            get { return _nameColor; }
            set { _nameColor = value; }
        }

        private int _achieveTitleId = default(int);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"achieveTitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int achieveTitleId
        {
            get { return _achieveTitleId; }
            set { _achieveTitleId = value; }
        }

        /// <summary>
        /// The capitalized name is also the wire name. Like the other strings, it is omitted when
        /// empty.
        /// </summary>
        private string _GuildName = string.Empty;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"GuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string GuildName
        {
            get { return _GuildName; }
            set { _GuildName = value; }
        }

        private int _IntensifyAwaken = default(int);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }

        private int _weaponUpLevel = default(int);
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }

        /// <summary>
        /// An int rather than a bool. Any value other than 0 is sent, and the code here gives no
        /// meaning to particular values.
        /// </summary>
        private int _isCaptain = default(int);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"isCaptain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isCaptain
        {
            get { return _isCaptain; }
            set { _isCaptain = value; }
        }

        /// <summary>
        /// Omitted when empty. The reader keeps string.Empty when the field is absent.
        /// </summary>
        private string _guildIcon = string.Empty;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"guildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildIcon
        {
            get { return _guildIcon; }
            set { _guildIcon = value; }
        }

        private int _boundaryLevel = default(int);
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"boundaryLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int boundaryLevel
        {
            get { return _boundaryLevel; }
            set { _boundaryLevel = value; }
        }

        private int _validNavArea = default(int);
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"validNavArea", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int validNavArea
        {
            get { return _validNavArea; }
            set { _validNavArea = value; }
        }

        private int _guildPost = default(int);
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"guildPost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildPost
        {
            get { return _guildPost; }
            set { _guildPost = value; }
        }

        private int _limitTime = default(int);
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"limitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitTime
        {
            get { return _limitTime; }
            set { _limitTime = value; }
        }

        private int _specialEffects = default(int);
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"specialEffects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int specialEffects
        {
            get { return _specialEffects; }
            set { _specialEffects = value; }
        }

        private int _flagId = default(int);
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"flagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flagId
        {
            get { return _flagId; }
            set { _flagId = value; }
        }

        private int _transformId = default(int);
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = @"transformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int transformId
        {
            get { return _transformId; }
            set { _transformId = value; }
        }

        /// <summary>
        /// False is the default and is not written. True at tag 46 is sent as 0xF0 0x02 0x01.
        /// </summary>
        private bool _faBaoIsHide = default(bool);
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"faBaoIsHide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool faBaoIsHide
        {
            get { return _faBaoIsHide; }
            set { _faBaoIsHide = value; }
        }

        private int _equipSuitId = default(int);
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"equipSuitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int equipSuitId
        {
            get { return _equipSuitId; }
            set { _equipSuitId = value; }
        }

        /// <summary>
        /// Holds the highest listed tag, 48, whose key takes two bytes (0x80 0x03). New members
        /// need tags not already used above.
        /// </summary>
        private int _rank = default(int);
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Made only when the library requests it with createIfMissing true. It keeps fields with
        /// unlisted tags, such as 19 to 24, so they are carried along when the object is written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
