/*
 * Builds the body of a response that returns three separate PetAbilityAttribute messages, ability,
 * addAbility and pointAbility, in fields 2 to 4 through protobuf-net. msgID is preset to the
 * matching response kind. Each of the three is optional and independent of the others, so any
 * subset of them may arrive.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAttributePointDefaultResponse")]
    public class PetAttributePointDefaultResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetAttributePointDefaultRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetAttributePointDefaultRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each of the three nested fields is null until assigned and is left off the wire while
        /// null. Each reads back null when absent, so a handler must test every one separately.
        /// </summary>
        private PetAbilityAttribute _ability;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        /// <summary>
        /// Field 3, written as tag 26 plus its length. An assigned instance whose attr list is
        /// empty is still sent, as tag 26 with length 0.
        /// </summary>
        private PetAbilityAttribute _addAbility;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addAbility", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAbilityAttribute addAbility
        {
            get { return _addAbility; }
            set { _addAbility = value; }
        }
        /// <summary>
        /// Field 4, written as tag 34 plus its length.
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
