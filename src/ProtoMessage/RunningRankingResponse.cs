/*
 * Defines a message carrying a message identifier and a repeated list of RunningRankDetail rows
 * under tag 2, serialized by protobuf-net.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RunningRankingResponse")]
    public class RunningRankingResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.RunningRankingRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.RunningRankingRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so it is never null. protobuf-net fills it
        /// by appending each decoded row, so reading a second payload into the same instance adds
        /// rows rather than replacing them. An empty list writes nothing.
        /// </summary>
        private readonly List<RunningRankDetail> _detail = new List<RunningRankDetail>();
        [global::ProtoBuf.ProtoMember(2, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RunningRankDetail> detail
        {
            get { return _detail; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
