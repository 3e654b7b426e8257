/*
 * Carries one player's profile through protobuf-net: a long id, a name, sex, job, level, camp id,
 * two head-related strings and a captain flag, in fields 1 to 9. It has no msgID, so it only
 * travels nested inside other messages. Every member is optional and is skipped on the wire while
 * it equals its DefaultValue. A receiver therefore sees zero, an empty string or false for
 * anything that was not sent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PersonInfo")]
    public class PersonInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint, written after tag byte 8. For example, an id of 300 encodes as 8, 0xAC,
        /// 0x02: the low seven bits come first, with the continuation bit set.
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
        /// Length-delimited field 2. A name of three ASCII characters is written as tag 18
        /// ((2&lt;&lt;3)|2), then length 3, then its three UTF-8 bytes.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// sex, job and level are plain ints with no validation here. Each is sent exactly as set,
        /// and each is omitted when it is 0.
        /// </summary>
        private int _sex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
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
        /// campId follows the same rule: 0 is not written and reads back as 0.
        /// </summary>
        private int _campId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int campId
        {
            get { return _campId; }
            set { _campId = value; }
        }
        /// <summary>
        /// Like name, headUrl and headFrame start non-null and are sent only when they are not
        /// empty.
        /// </summary>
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
        /// Field 9 uses tag byte 72 ((9&lt;&lt;3)|0). false is omitted, and true is sent as the
        /// single byte 1.
        /// </summary>
        private bool _isCaptain;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isCaptain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isCaptain
        {
            get { return _isCaptain; }
            set { _isCaptain = value; }
        }
        /// <summary>
        /// Keeps any unknown fields read from the wire, so they survive reading and re-serializing
        /// the message. protobuf-net creates it lazily, only when called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
