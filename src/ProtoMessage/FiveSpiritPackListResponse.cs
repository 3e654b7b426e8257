/*
 * Protobuf-net response message tagged FiveSpiritPackListRes that carries a repeated list of
 * FiveSpirit entries under tag 2. An empty list and an absent field decode the same way, to an
 * empty list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritPackListResponse")]
    public class FiveSpiritPackListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue agree, so the id can be skipped on the wire and
        /// still decode correctly.
        /// </summary>
        private MID _msgID = MID.FiveSpiritPackListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritPackListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<FiveSpirit> _spirit = new List<FiveSpirit>();
        /// <summary>
        /// A read-only list that protobuf-net appends to on deserialization. Reusing an instance
        /// for a second decode therefore keeps the earlier spirits unless the list is cleared
        /// first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FiveSpirit> spirit
        {
            get { return _spirit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
