/*
 * Pairs an item quality with a flag saying whether items of that quality are auto-sold. It is
 * encoded as two optional protobuf-net fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QualitySell")]
    public class QualitySell : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enum is written as the varint of its underlying value. The default,
        /// default(Item_Quality), is the zero member, and it is not sent.
        /// </summary>
        private Item_Quality _quality;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Item_Quality))]
        public Item_Quality quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        /// <summary>
        /// The bool is encoded as a varint 0 or 1. Only true is written, because false equals the
        /// default.
        /// </summary>
        private bool _isAutoSell;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAutoSell", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAutoSell
        {
            get { return _isAutoSell; }
            set { _isAutoSell = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
