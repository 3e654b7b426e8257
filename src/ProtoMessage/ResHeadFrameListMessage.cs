/*
 * Declares a protobuf-net contract with a message id and a list of int headFrameID values, written
 * as repeated varints under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeadFrameListMessage")]
    public class ResHeadFrameListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResHeadFrameList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResHeadFrameList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Not packed, so each entry is written as its own tag and varint: ids 5 and 7 encode as
        /// 0x10 0x05 0x10 0x07. The readonly list is filled by Add and is never null.
        /// </summary>
        private readonly List<int> _headFrameID = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"headFrameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> headFrameID
        {
            get { return _headFrameID; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
