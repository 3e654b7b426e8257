/*
 * Request message whose only content is its msgID, sent as a protobuf-net contract. Unknown fields
 * read from the wire are kept in extensionObject, so they survive a re-serialize.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagApplyRequest")]
    public class FlagApplyRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because msgID normally equals its DefaultValue, serializing this object writes no bytes
        /// for it.
        /// </summary>
        private MID _msgID = MID.FlagApplyReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagApplyReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
