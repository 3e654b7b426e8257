/*
 * Reply with msgID and a repeated list of int modelId values in field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRechargeDataResponse")]
    public class GetRechargeDataResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GetRechargeDataRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.GetRechargeDataRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The ints are not marked as packed, so each value is written with its own key and varint:
        /// ids 5 and 9 give 0x10 0x05 0x10 0x09. The getter-only list appends on decode.
        /// </summary>
        private readonly List<int> _modelId = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> modelId
        {
            get { return _modelId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
