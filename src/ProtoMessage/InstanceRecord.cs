/*
 * Records progress on one configured instance: count, layer, star and extra-count integers, an
 * unlock flag, and a list of LayerInfo entries. All scalar members are optional varints that
 * protobuf-net drops when they equal zero or false, while the list is written entry by entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstanceRecord")]
    public class InstanceRecord : global::ProtoBuf.IExtensible
    {
        private int _configId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _layer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        private int _star;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net fills it by appending to the
        /// existing list during decoding. Decoding into an object that already has entries adds to
        /// them rather than replacing them. Each entry is a separate field-5 record rather than a
        /// packed block. Because LayerInfo declares no members, each entry costs two bytes, 0x2A
        /// 0x00, so three entries encode as six bytes.
        /// </summary>
        private readonly List<LayerInfo> _layerInfo = new List<LayerInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"layerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LayerInfo> layerInfo
        {
            get { return _layerInfo; }
        }
        private int _extraCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"extraCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int extraCount
        {
            get { return _extraCount; }
            set { _extraCount = value; }
        }
        /// <summary>
        /// Only true is written, as 0x38 0x01, so a decoded false and an absent field look the
        /// same.
        /// </summary>
        private bool _unLock;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool unLock
        {
            get { return _unLock; }
            set { _unLock = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
