/*
 * Protobuf-net contract for MapInstanceEventRequest with msgID at tag 1 and an int evenId at tag
 * 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceEventRequest")]
    public class MapInstanceEventRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceEventReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceEventReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The binary form identifies this field only by tag 2. An evenId of 0 equals DefaultValue
        /// and is not sent, so 0 and unset read back the same.
        /// </summary>
        private int _evenId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int evenId
        {
            get { return _evenId; }
            set { _evenId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
