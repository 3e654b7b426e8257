/*
 * Builds the body of a request that names a chest by an int sort. protobuf-net sends it with msgID
 * preset to this request kind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenTheChestRequest")]
    public class OpenTheChestRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue, so it is left off the wire and restored from this initializer
        /// on read. Only a msgID that someone has changed is actually sent.
        /// </summary>
        private MID _msgID = MID.OpenTheChestReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.OpenTheChestReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A sort of 0 is the default and is omitted, so the receiver cannot tell an explicit 0
        /// from a missing field 2.
        /// </summary>
        private int _sort;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
