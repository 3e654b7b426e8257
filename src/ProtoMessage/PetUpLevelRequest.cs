/*
 * Asks for a pet level-up with three values beside the id MID.PetUpLevelReq: a numeric type, a
 * 64-bit pet id and an item model id. Each value is omitted on the wire while it equals zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetUpLevelRequest")]
    public class PetUpLevelRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetUpLevelReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetUpLevelReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _type;
        /// <summary>
        /// No enum constrains type, so any int goes through unchanged, and the receiver alone
        /// decides which values it accepts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// This field is 64-bit, so pet ids beyond the int range survive the trip. As a varint, an
        /// id of 300 takes two value bytes.
        /// </summary>
        private long _petId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private int _itemModelId;
        /// <summary>
        /// A zero itemModelId is not written. Senders that mean "no item" and senders that set
        /// nothing look identical to the reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemModelId
        {
            get { return _itemModelId; }
            set { _itemModelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
