/*
 * Protobuf-net request message tagged FiveSpiritResolveReq that carries a list of 64-bit ids under
 * tag 2. A request with no ids encodes to an empty body.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritResolveRequest")]
    public class FiveSpiritResolveRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue agree, so the field can be omitted and still decode
        /// as FiveSpiritResolveReq.
        /// </summary>
        private MID _msgID = MID.FiveSpiritResolveReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritResolveReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<long> _id = new List<long>();
        /// <summary>
        /// Repeated longs written unpacked, one tag per id. Duplicate ids are written as given,
        /// since nothing here removes them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
