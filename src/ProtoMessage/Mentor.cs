/*
 * Describes one player as a nested protobuf message with thirteen optional fields: ids, name, job,
 * sex, level, guild, equipment values, a call result, a declaration and a login flag. The mentor
 * notice and call responses embed it, so each instance travels as a length-prefixed submessage.
 * Every field is omitted while it holds its default, which keeps a mostly empty entry small.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mentor")]
    public class Mentor : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A 64-bit id encoded as a varint. Its default is 0, which is not written.
        /// </summary>
        private long _pid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        /// <summary>
        /// Initialized to an empty string to match DefaultValue(""). An unset name is not sent and
        /// decodes as empty instead of null.
        /// </summary>
        private string _pname = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pname
        {
            get { return _pname; }
            set { _pname = value; }
        }
        /// <summary>
        /// job, sex and level are plain ints with TwosComplement encoding. A level of 60 costs one
        /// tag byte plus one value byte, and zero costs nothing.
        /// </summary>
        private int _job;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// This sex is a raw int rather than the Sex_Type enum used by MentorgContactCheckRequest,
        /// so integer values pass through unchanged.
        /// </summary>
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
        /// An empty guild name is omitted the same way as pname.
        /// </summary>
        private string _guildName = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private int _weaponUpLevel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }
        /// <summary>
        /// Only field number 8 identifies this value in the binary encoding. The Name is used for
        /// schema output, not for matching on the wire.
        /// </summary>
        private int _IntensifyAwaken;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }
        private int _fashionId;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionId
        {
            get { return _fashionId; }
            set { _fashionId = value; }
        }
        private int _WeaponId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"WeaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int WeaponId
        {
            get { return _WeaponId; }
            set { _WeaponId = value; }
        }
        /// <summary>
        /// Its default is 0, so a result of 0 cannot be told apart from no result at all.
        /// </summary>
        private int _callResult;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"callResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int callResult
        {
            get { return _callResult; }
            set { _callResult = value; }
        }
        /// <summary>
        /// Free text whose UTF-8 byte length, not its character count, sets the size of its length
        /// prefix.
        /// </summary>
        private string _declaration = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }
        /// <summary>
        /// false is the default and is not sent; true is written as field 13 with value 1.
        /// </summary>
        private bool _isLogin;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"isLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isLogin
        {
            get { return _isLogin; }
            set { _isLogin = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
