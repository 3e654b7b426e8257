/*
 * Builds the body of a request that targets one pet by petId and carries a PetAbilityAttribute.
 * protobuf-net sends it with msgID preset to this request kind, so the caller only needs to fill
 * petId and ability.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAddAttributePointRequest")]
    public class PetAddAttributePointRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetAddAttributePointReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetAddAttributePointReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A petId of 0 is the default and is never sent, so 0 cannot be told apart from a missing
        /// id.
        /// </summary>
        private long _petId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// Nested message in field 3, written as tag 26, then its byte length, then its body. While
        /// it is null nothing is written, and the receiver sees null.
        /// </summary>
        private PetAbilityAttribute _ability;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
