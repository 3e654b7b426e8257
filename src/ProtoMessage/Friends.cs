/*
 * Describes one contact entry as a protobuf-net message. It holds identity values (playerId,
 * userNickName, job, sex, level), online_state, the headUrl and headFrame strings, relationship
 * and hatred counters, kill statistics, and a mapId with a position. It has no msgID and is
 * carried in containers such as the friendsList of FriendsContacts. Every field that holds its
 * default is skipped on the wire, so a freshly built entry serializes to no bytes. Fields 1 to 15
 * all keep one-byte keys, while any field numbered 16 or above would need a two-byte key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friends")]
    public class Friends : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// playerId is sent as a varint, and 0 is omitted as the default. mapId and
        /// enemyExploreTime follow the same rule.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// userNickName, headUrl and headFrame all start empty, and an empty string is not written.
        /// A nickname of four UTF-8 bytes writes key 0x12, length 0x04, then the bytes.
        /// </summary>
        private string _userNickName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userNickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string userNickName
        {
            get { return _userNickName; }
            set { _userNickName = value; }
        }
        /// <summary>
        /// job, sex and level are plain ints, and each is omitted when 0. A level of 30 writes key
        /// 0x28 followed by 0x1E.
        /// </summary>
        private int _job;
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
        /// <summary>
        /// online_state false is the default and is not written. true writes key 0x30 followed by
        /// 0x01.
        /// </summary>
        private bool _online_state;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"online_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool online_state
        {
            get { return _online_state; }
            set { _online_state = value; }
        }
        private string _headUrl = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }
        private string _headFrame = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }
        /// <summary>
        /// relationship, hatred, killNum and beKilledNum are two's complement varints. Each 0 is
        /// omitted, and a negative value costs ten bytes.
        /// </summary>
        private int _relationship;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relationship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relationship
        {
            get { return _relationship; }
            set { _relationship = value; }
        }
        private int _hatred;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hatred", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hatred
        {
            get { return _hatred; }
            set { _hatred = value; }
        }
        private int _killNum;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }
        private int _beKilledNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"beKilledNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int beKilledNum
        {
            get { return _beKilledNum; }
            set { _beKilledNum = value; }
        }
        private long _mapId;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        /// <summary>
        /// position defaults to null and is written only when set. If field 14 is absent, a reader
        /// leaves it null, so code using it must check for null first.
        /// </summary>
        private Vector3 _position;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// enemyExploreTime is a long varint, and 0 is not written. Field 15 is the last tag with a
        /// one-byte key, 0x78.
        /// </summary>
        private long _enemyExploreTime;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"enemyExploreTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long enemyExploreTime
        {
            get { return _enemyExploreTime; }
            set { _enemyExploreTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
