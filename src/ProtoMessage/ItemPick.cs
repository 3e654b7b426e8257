/*
 * Pairs two 64-bit identifiers, itemId and dropId, as optional varint fields. Zero is the default
 * for both, so zero is not transmitted and a missing field decodes as zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemPick")]
    public class ItemPick : global::ProtoBuf.IExtensible
    {
        private long _itemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// Uses key 0x10, so dropId = 1 encodes as 0x10 0x01. A message with both ids at zero is
        /// empty.
        /// </summary>
        private long _dropId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long dropId
        {
            get { return _dropId; }
            set { _dropId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
