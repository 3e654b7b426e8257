/*
 * Describes one title entry for protobuf-net: remaining days, an AccomplishmentStatus, a model id
 * and a time it was obtained. TitleListResponse carries a list of these.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Title")]
    public class Title : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A zero remainDays is the default and is not written.
        /// </summary>
        private int _remainDays;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remainDays
        {
            get { return _remainDays; }
            set { _remainDays = value; }
        }
        /// <summary>
        /// The enum field starts at its default, and the DefaultValue matches, so that value is
        /// skipped on write; TwosComplement sends the enum's underlying number as a varint.
        /// </summary>
        private AccomplishmentStatus _status = default(AccomplishmentStatus);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(AccomplishmentStatus))]
        public AccomplishmentStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// getTime is a 64-bit varint; zero is the default, so a zero time is omitted and decodes
        /// as zero.
        /// </summary>
        private long _getTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"getTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long getTime
        {
            get { return _getTime; }
            set { _getTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
