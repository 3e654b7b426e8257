/*
 * Defines a protobuf-net message that holds a message identifier under tag 1 and one optional
 * Title sub-message under tag 2. Fields with tags this class does not declare are kept in the
 * extension store, so they survive a read followed by a write.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchieveTitleSingleResponse")]
    public class AchieveTitleSingleResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer must equal the DefaultValue below. protobuf-net omits a value equal to
        /// the default, and a reader that finds tag 1 absent falls back to this initializer, so the
        /// two values keeping step is what makes the identifier round-trip.
        /// </summary>
        private MID _msgID = MID.AchieveTitleSingleRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.AchieveTitleSingleRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Stays null when tag 2 is absent from the input, so callers must check it before use.
        /// </summary>
        private Title _title = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Title title
        {
            get { return _title; }
            set { _title = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
