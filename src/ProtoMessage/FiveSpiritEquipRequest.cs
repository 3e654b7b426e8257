/*
 * Protobuf-net request message tagged FiveSpiritEquipReq that names a spirit by a 64-bit id, a
 * slot position and an element type. FiveSpiritEquipResponse echoes the element type and position
 * and adds the full FiveSpirit. Every field is optional and skipped at its default, so an id of 0,
 * position 0 or the zero-valued element type each arrive as absent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritEquipRequest")]
    public class FiveSpiritEquipRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue are the same MID. This lets the field be left off
        /// the wire while still decoding correctly.
        /// </summary>
        private MID _msgID = MID.FiveSpiritEquipReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritEquipReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _id;
        /// <summary>
        /// A 64-bit identifier written as a two's-complement varint under tag 2. A value of 0 is
        /// the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _pos;
        /// <summary>
        /// Slot index under tag 3. Position 0 is indistinguishable from no position on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private Elements_Type _elementType;
        /// <summary>
        /// An enum written as its numeric value. The Elements_Type member with value 0 is what a
        /// reader sees when tag 4 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Elements_Type))]
        public Elements_Type elementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
