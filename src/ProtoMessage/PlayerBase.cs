/*
 * Holds a player summary as a protobuf-net message of twelve optional scalars, including id, name,
 * sex, job, level, creation time, equipped look ids, weapon upgrade level and guild post. Each
 * scalar defaults to 0 or "" and is written only when it differs from that. The fields overlap
 * PlayerAttribute, but the tags are numbered independently: sex and job swap positions, and
 * weaponId is int here rather than long. Filling one class from the other is therefore a
 * field-by-field copy with a narrowing cast for the weapon id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerBase")]
    public class PlayerBase : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This id is 64-bit like PlayerAttribute.id. A zero id is not written.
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
        /// Both name strings in these player messages start empty rather than null, so reading a
        /// PlayerBase that lacks field 2 yields "".
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _sex;
        /// <summary>
        /// Sex is tag 3 here but tag 4 in PlayerAttribute, and job the reverse. Encoded bytes of
        /// one class must never be decoded as the other.
        /// </summary>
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
        /// This field is 64-bit, matching PlayerAttribute.createTime, so copying it between the two
        /// classes needs no conversion.
        /// </summary>
        private long _createTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// fashionId and wingId are separate fields from PlayerAttribute's fashionModelId and
        /// wingModelId, and nothing here ties them together.
        /// </summary>
        private int _fashionId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionId
        {
            get { return _fashionId; }
            set { _fashionId = value; }
        }
        /// <summary>
        /// Here this field is a 32-bit int. A value taken from PlayerAttribute.weaponId (long) is
        /// cut to its low 32 bits by a cast.
        /// </summary>
        private int _weaponId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"weaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponId
        {
            get { return _weaponId; }
            set { _weaponId = value; }
        }
        private int _wingId;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wingId
        {
            get { return _wingId; }
            set { _wingId = value; }
        }
        private int _weaponUpLevel;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }
        private int _IntensifyAwaken;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }
        /// <summary>
        /// guildPost is the last tag, 12, so every field of this class fits a one-byte key.
        /// </summary>
        private int _guildPost;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"guildPost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildPost
        {
            get { return _guildPost; }
            set { _guildPost = value; }
        }
        /// <summary>
        /// Same extension pattern as the other messages: it is created lazily and keeps unknown
        /// tags when the object is re-encoded.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
