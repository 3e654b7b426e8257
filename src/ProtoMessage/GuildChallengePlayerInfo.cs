/*
 * Describes one player's entry in a guild challenge: name, job, sex, kill and death counts, kill
 * points, guild post, level and fight value. The nine fields use tags 1 to 9. Every number is a
 * varint and the name is a length-prefixed string. Each field is omitted while it holds its
 * default, so zero counts cost no bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChallengePlayerInfo")]
    public class GuildChallengePlayerInfo : global::ProtoBuf.IExtensible
    {
        private string _name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// job and sex are plain ints with no range check here. Zero is both the default and what
        /// an absent field reads back as.
        /// </summary>
        private int _sex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// The kill, death and killIntegral counters are stored exactly as sent; this class derives
        /// none of them from the others.
        /// </summary>
        private int _killNumber;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killNumber
        {
            get { return _killNumber; }
            set { _killNumber = value; }
        }
        private int _deathNumber;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deathNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int deathNumber
        {
            get { return _deathNumber; }
            set { _deathNumber = value; }
        }
        private int _killIntegral;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"killIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killIntegral
        {
            get { return _killIntegral; }
            set { _killIntegral = value; }
        }
        /// <summary>
        /// The enum goes out as its underlying integer in a varint. The member whose value is zero
        /// is the default and is left out of the output.
        /// </summary>
        private GuildPost _member_post;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"member_post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(GuildPost))]
        public GuildPost member_post
        {
            get { return _member_post; }
            set { _member_post = value; }
        }
        private int _member_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"member_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int member_level
        {
            get { return _member_level; }
            set { _member_level = value; }
        }
        /// <summary>
        /// fight is 64-bit while level is 32-bit, so fight values above 2147483647 survive the
        /// round trip. A negative value takes ten bytes as a twos-complement varint.
        /// </summary>
        private long _member_fight;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"member_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long member_fight
        {
            get { return _member_fight; }
            set { _member_fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
