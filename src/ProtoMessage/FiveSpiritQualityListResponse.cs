/*
 * Protobuf-net response message tagged FiveSpiritQualityListRes that returns FiveSpiritQuality
 * groups, each pairing a quality with model ids. Each group is written as a length-prefixed nested
 * message under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritQualityListResponse")]
    public class FiveSpiritQualityListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left off the wire while equal to its DefaultValue, and restored by the initializer on
        /// read.
        /// </summary>
        private MID _msgID = MID.FiveSpiritQualityListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritQualityListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<FiveSpiritQuality> _quality = new List<FiveSpiritQuality>();
        /// <summary>
        /// A list without a setter that protobuf-net fills by appending. An empty list sends
        /// nothing and decodes to an empty list, never to null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FiveSpiritQuality> quality
        {
            get { return _quality; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
