/*
 * Builds the body of a response that returns a pet id, an int attrPoint and a PetAbilityAttribute
 * named pointAbility through protobuf-net. msgID defaults to the matching response kind, so a
 * reply built with new needs no id assigned by hand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAddAttributePointResponse")]
    public class PetAddAttributePointResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so it is not transmitted. On read it is restored from this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.PetAddAttributePointRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetAddAttributePointRes)]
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
        /// Varint field 3. An attrPoint of 0 is omitted and reads back as 0, so zero points and an
        /// absent field look the same.
        /// </summary>
        private int _attrPoint;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attrPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attrPoint
        {
            get { return _attrPoint; }
            set { _attrPoint = value; }
        }
        /// <summary>
        /// Field 4 nested message, written as tag 34 plus its length. It stays null unless the
        /// sender set it, so handlers must test it before reading attr.
        /// </summary>
        private PetAbilityAttribute _pointAbility;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pointAbility", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAbilityAttribute pointAbility
        {
            get { return _pointAbility; }
            set { _pointAbility = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
