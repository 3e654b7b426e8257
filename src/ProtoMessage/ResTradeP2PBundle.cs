/*
 * Carries a list of TradeP2PObject entries under MID.TradeP2PBundleResponse as a protobuf-net
 * contract. Unknown incoming fields are kept in extensionObject for round trips.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTradeP2PBundle")]
    public class ResTradeP2PBundle : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TradeP2PBundleResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TradeP2PBundleResponse)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The sender fills it with Add, and on the receiver protobuf-net appends decoded entries.
        /// Entry order is kept as written.
        /// </summary>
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
