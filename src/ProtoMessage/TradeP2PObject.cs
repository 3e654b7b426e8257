/*
 * Describes one side of a trade for protobuf-net: a Friends target, gold and silver amounts, a
 * list of ItemAttribute entries and an online flag.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeP2PObject")]
    public class TradeP2PObject : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The nested target starts null and the DefaultValue(null) matches, so a null target is
        /// not written and reads back as null; code reading target has to allow for null.
        /// </summary>
        private Friends _target = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Friends target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// gold and silver are ints sent as varints, and a zero amount is omitted.
        /// </summary>
        private int _gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private int _silver;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        /// <summary>
        /// Filled by appending during deserialization, since the list is readonly; an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<ItemAttribute> _itemList = new List<ItemAttribute>();
        [global::ProtoBuf.ProtoMember(4, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemAttribute> itemList
        {
            get { return _itemList; }
        }
        /// <summary>
        /// online_state uses tag 5 and reads as false when absent.
        /// </summary>
        private bool _online_state;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"online_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool online_state
        {
            get { return _online_state; }
            set { _online_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
