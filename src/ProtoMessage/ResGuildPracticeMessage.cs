/*
 * Declares a protobuf-net contract carrying a message id, two optional GuildPractice records and
 * an int source_type. Tags need not follow field order: the two records sit under tags 2 and 4,
 * with source_type between them under tag 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildPracticeMessage")]
    public class ResGuildPracticeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildPractice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildPractice)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless the sender filled it. Tag 2 is written only for a non-null value.
        /// </summary>
        private GuildPractice _defensePractice = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defensePractice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildPractice defensePractice
        {
            get { return _defensePractice; }
            set { _defensePractice = value; }
        }
        /// <summary>
        /// Zero is omitted and reads back as zero. A value of 2 travels as 0x18 0x02.
        /// </summary>
        private int _source_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }
        /// <summary>
        /// Has the same type as defensePractice and is kept apart from it only by tag 4, so the two
        /// must never share a tag.
        /// </summary>
        private GuildPractice _attackPractice = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attackPractice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildPractice attackPractice
        {
            get { return _attackPractice; }
            set { _attackPractice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
