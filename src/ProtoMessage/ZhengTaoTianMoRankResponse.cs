/*
 * Protobuf-net contract for the rank reply. Apart from its message ID it has the same field layout
 * as ZhengTaoTianMoInstanceFinishResponse, so both decode rank rows the same way.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZhengTaoTianMoRankResponse")]
    public class ZhengTaoTianMoRankResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ZhengTaoTianMoRankRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ZhengTaoTianMoRankRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Filled in wire order by Add during reading; decoding into an instance that already holds
        /// rows appends to them rather than replacing them.
        /// </summary>
        private readonly List<ZhengTaoTianMoHurtRankInfo> _rank = new List<ZhengTaoTianMoHurtRankInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ZhengTaoTianMoHurtRankInfo> rank
        {
            get { return _rank; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
