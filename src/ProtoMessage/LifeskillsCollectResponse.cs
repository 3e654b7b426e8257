/*
 * Carries a fixed message ID plus a repeated list of Lifeskills, each sent as a separate
 * length-prefixed tag 2 entry in list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LifeskillsCollectResponse")]
    public class LifeskillsCollectResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.LifeskillsCollectRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LifeskillsCollectRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and getter-only: protobuf-net adds into this existing list on read. An instance
        /// that already has items gets the new ones appended, and an empty list reads back empty,
        /// never null.
        /// </summary>
        private readonly List<Lifeskills> _lifeskillsList = new List<Lifeskills>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lifeskillsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Lifeskills> lifeskillsList
        {
            get { return _lifeskillsList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
