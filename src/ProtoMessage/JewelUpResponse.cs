/*
 * Carries the reply for MID.JewelUpRes with three integers: equipPosType, gridId and modelId. Each
 * is an optional varint that protobuf-net skips at zero, so a receiver reads zero both for an
 * explicit zero and for an omitted field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JewelUpResponse")]
    public class JewelUpResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.JewelUpRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.JewelUpRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Field numbers 2, 3 and 4 give keys 0x10, 0x18 and 0x20. With equipPosType = 1, gridId =
        /// 0 and modelId = 7 the body is 0x10 0x01 0x20 0x07: gridId is dropped, and nothing is
        /// written for msgID while it keeps its default.
        /// </summary>
        private int _equipPosType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int equipPosType
        {
            get { return _equipPosType; }
            set { _equipPosType = value; }
        }
        private int _gridId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gridId
        {
            get { return _gridId; }
            set { _gridId = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
