/*
 * Protobuf-net request under TradeP2PListUpgradeRequest that carries one nested
 * TradeP2PUpgradeObject and a boolean flag. The nested object is serialized by its own contract
 * and embedded, length-prefixed, under tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTradeP2PListUpgrade")]
    public class ReqTradeP2PListUpgrade : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TradeP2PListUpgradeRequest;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TradeP2PListUpgradeRequest)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Holds one object, not a list. While it is null nothing is written for tag 2, and a
        /// reader that finds no tag 2 leaves it null, so callers must check before use.
        /// </summary>
        private TradeP2PUpgradeObject _objectList = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"objectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TradeP2PUpgradeObject objectList
        {
            get { return _objectList; }
            set { _objectList = value; }
        }
        private bool _flag;
        /// <summary>
        /// False is the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
