/*
 * Carries a fixed message ID and a single nested Lifeskills record under tag 2. When that record
 * is null, nothing is sent for it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LifeskillsSingleResponse")]
    public class LifeskillsSingleResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue, so tag 1 is only sent when msgID is changed.
        /// </summary>
        private MID _msgID = MID.LifeskillsSingleRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LifeskillsSingleRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private Lifeskills _lifeskill;
        /// <summary>
        /// A null lifeskill is skipped on write, and the reader then leaves it null. A set instance
        /// is written length-prefixed, even when all its own fields are zero, and then reads back
        /// as a non-null empty Lifeskills.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lifeskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Lifeskills lifeskill
        {
            get { return _lifeskill; }
            set { _lifeskill = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
