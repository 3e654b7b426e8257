/*
 * Holds player-related values as a protobuf-net contract with thirteen optional fields: a long
 * pid, name, head image and frame strings, and ints for job, sex, VIP level, fashion, weapon,
 * wing, weapon upgrade level, IntensifyAwaken and lastAwardType. Unlike the request and reply
 * classes around it, it carries no msgID. Every member declares its initial value as its default,
 * so only non-zero numbers and non-empty strings are serialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModelPlayer")]
    public class ModelPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Serialized as a varint of the two's-complement value; a pid of 0 is the default and
        /// produces no field 1.
        /// </summary>
        private long _pid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private string _pname = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pname
        {
            get { return _pname; }
            set { _pname = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// sex is a plain int here, not the Sex_Type enum MentorgRegisterRequest uses, so it is
        /// written and read as a raw number.
        /// </summary>
        private int _sex;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _vipLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        /// <summary>
        /// Strings start empty, not null, so readers can use them without a null check; each is
        /// written as a length-prefixed UTF-8 field and skipped when empty.
        /// </summary>
        private string _headUrl = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"headUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }
        private string _headFrame = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }
        private int _fashionId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionId
        {
            get { return _fashionId; }
            set { _fashionId = value; }
        }
        /// <summary>
        /// Binary encoding identifies this member only by field number 9, not by the property or
        /// Name string, so renaming leaves existing data readable while renumbering does not.
        /// </summary>
        private int _WeaponId;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"WeaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int WeaponId
        {
            get { return _WeaponId; }
            set { _WeaponId = value; }
        }
        private int _wingId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wingId
        {
            get { return _wingId; }
            set { _wingId = value; }
        }
        private int _weaponUpLevel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }
        private int _IntensifyAwaken;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }
        /// <summary>
        /// Field 13 is the highest number here; a new member needs an unused number such as 14,
        /// since reusing one makes old data decode into the wrong property.
        /// </summary>
        private int _lastAwardType;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lastAwardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lastAwardType
        {
            get { return _lastAwardType; }
            set { _lastAwardType = value; }
        }
        /// <summary>
        /// Stores fields with numbers this class does not declare, so data from a peer with extra
        /// fields survives a read and write; it stays null until an unknown field arrives or
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
