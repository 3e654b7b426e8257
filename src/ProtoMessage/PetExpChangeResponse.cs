/*
 * Reports a pet's experience as a three-field protobuf-net message: the message ID, petId and
 * currentExp. Every field is optional with a default. A petId or currentExp of zero is therefore
 * left off the wire and reads back as zero, and a receiver cannot tell an explicit zero from an
 * absent field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetExpChangeResponse")]
    public class PetExpChangeResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initial value equals the DefaultValue, so an unchanged ID costs no bytes on the
        /// wire.
        /// </summary>
        private MID _msgID = MID.PetExpChangeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetExpChangeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _petId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// TwosComplement is a plain varint: small positive values take one or two bytes, while any
        /// negative value such as -1 takes the full ten.
        /// </summary>
        private long _currentExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long currentExp
        {
            get { return _currentExp; }
            set { _currentExp = value; }
        }
        /// <summary>
        /// Holds tags other than 1 to 3 so they are kept when the message is written again.
        /// GetExtensionObject creates it lazily, and only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
