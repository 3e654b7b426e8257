/*
 * Carries a message ID plus a repeated list of evenId integers, serialized with protobuf-net. The
 * list is read-only, so the serializer fills the one instance created here rather than replacing
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceReconnectResponse")]
    public class MapInstanceReconnectResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceReconnectRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceReconnectRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Deserializing appends to this list, so merging twice into one object accumulates
        /// duplicates. An empty list writes nothing to the wire.
        /// </summary>
        private readonly List<int> _evenId = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"evenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> evenId
        {
            get { return _evenId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
