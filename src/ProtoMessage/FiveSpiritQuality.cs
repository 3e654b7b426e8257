/*
 * Groups a list of integer model ids under one Item_Quality value as a nested protobuf-net message
 * with no message id. FiveSpiritQualityListResponse carries a repeated list of these.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritQuality")]
    public class FiveSpiritQuality : global::ProtoBuf.IExtensible
    {
        private Item_Quality _quality;
        /// <summary>
        /// An enum written as its number under tag 1. The zero-valued Item_Quality member is the
        /// default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Item_Quality))]
        public Item_Quality quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private readonly List<int> _modelId = new List<int>();
        /// <summary>
        /// A read-only list written unpacked, one tag per id. An empty list writes nothing, and
        /// decoding into an existing instance appends.
        /// </summary>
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
