using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTradeP2PBundle")]
    public class ResTradeP2PBundle : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.TradeP2PBundleResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TradeP2PBundleResponse)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private readonly List<TradeP2PObject> _objectList = new List<TradeP2PObject>();
        [global::ProtoBuf.ProtoMember(2, Name=@"objectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TradeP2PObject> objectList
        {
            get { return _objectList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
