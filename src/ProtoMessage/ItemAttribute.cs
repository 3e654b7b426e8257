/*
 * Describes one item instance: its own id, model id, count, bind flag and owning player id, plus
 * two optional nested messages for equipment and pet attributes. Every member is optional, so
 * protobuf-net writes only values that differ from zero, false or null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemAttribute")]
    public class ItemAttribute : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id and playerId are both 64-bit fields encoded as varints. A negative value always takes
        /// ten bytes, and zero is never sent.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Written only when true, so a decoded false also covers an omitted field.
        /// </summary>
        private bool _bind;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool bind
        {
            get { return _bind; }
            set { _bind = value; }
        }
        private long _playerId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// equipmentAttr and petAttribute are independent: either, both or neither may be present.
        /// Each is written as a length-delimited sub-message, under keys 0x32 and 0x3A
        /// respectively. After decoding, an absent one stays null, so callers must check for null
        /// before reading it.
        /// </summary>
        private EquipmentAttr _equipmentAttr;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"equipmentAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public EquipmentAttr equipmentAttr
        {
            get { return _equipmentAttr; }
            set { _equipmentAttr = value; }
        }
        private PetAttribute _petAttribute;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"petAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAttribute petAttribute
        {
            get { return _petAttribute; }
            set { _petAttribute = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
