/*
 * Protobuf-net response message tagged FiveSpiritEquipRes that reports an element type, a slot
 * position and the FiveSpirit placed there. The field order differs from FiveSpiritEquipRequest:
 * here elementType is tag 2 and pos is tag 3. Anyone matching the two by tag number must not
 * assume the same numbering.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritEquipResponse")]
    public class FiveSpiritEquipResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted while equal to its DefaultValue, and restored by this initializer when decoded.
        /// </summary>
        private MID _msgID = MID.FiveSpiritEquipRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritEquipRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private Elements_Type _elementType;
        /// <summary>
        /// Tag 2 holds the enum's numeric value. The zero-valued member is the default and is not
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Elements_Type))]
        public Elements_Type elementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }
        private int _pos;
        /// <summary>
        /// Tag 3 is a varint. A value of 0 reads the same as an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private FiveSpirit _spirit;
        /// <summary>
        /// The nested FiveSpirit is length-prefixed under tag 4. Null writes nothing and decodes as
        /// null, so a reply without a spirit must be checked before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FiveSpirit spirit
        {
            get { return _spirit; }
            set { _spirit = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
