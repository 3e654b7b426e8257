/*
 * Message delivering one nested PlayerAbilityAttribute in tag 2 next to its message kind in tag 1.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "ResPlayerAttributeMessage")]
    public class ResPlayerAttributeMessage : IExtensible
    {

        /// <summary>
        /// The kind is preset and omitted while unchanged.
        /// </summary>
        private MID _msgID = MID.ResPlayerAttribute;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.ResPlayerAttribute)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Null on a new instance and after decoding a message without tag 2. A null value is not
        /// written, so readers must check it before use.
        /// </summary>
        private PlayerAbilityAttribute _ability;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
