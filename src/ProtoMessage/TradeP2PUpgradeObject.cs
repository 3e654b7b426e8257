/*
 * Holds a list of TradeP2PGoods, silver and gold amounts and a Friends target as a protobuf-net
 * message. It carries data close to TradeP2PObject's, but under different tag numbers, so the two
 * encodings are not interchangeable.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeP2PUpgradeObject")]
    public class TradeP2PUpgradeObject : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Items are appended on read because the list is never replaced; with no items, nothing is
        /// written under tag 1.
        /// </summary>
        private readonly List<TradeP2PGoods> _itemList = new List<TradeP2PGoods>();
        [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TradeP2PGoods> itemList
        {
            get { return _itemList; }
        }
        /// <summary>
        /// silver and gold are omitted when zero.
        /// </summary>
        private int _silver;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private int _gold;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// A null target is the default and is skipped, so a reader gets null when the sender set
        /// none.
        /// </summary>
        private Friends _target = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Friends target
        {
            get { return _target; }
            set { _target = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
