/*
 * Message listing attribute changes for one person: a 64-bit person id in tag 2 and a repeated
 * AttributeChanged entry in tag 3, after the message kind in tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "ResPersonAttributeChangeMessage")]
    public class ResPersonAttributeChangeMessage: IExtensible
    {

        private MID _msgID = MID.ResPersonAttributeChange;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.ResPersonAttributeChange)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Zero is treated as absent and omitted.
        /// </summary>
        private long _personId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "personId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long personId
        {
            get { return _personId; }
            set { _personId = value; }
        }

        /// <summary>
        /// Getter-only and created up front, so it is never null and decoding adds entries to it.
        /// Each AttributeChanged goes out as its own length-prefixed tag-3 sub-message in list
        /// order, with duplicates kept.
        /// </summary>
        private readonly System.Collections.Generic.List<AttributeChanged> _ability = new System.Collections.Generic.List<AttributeChanged>();
        [global::ProtoBuf.ProtoMember(3, Name = "ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AttributeChanged> ability
        {
            get { return _ability; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
