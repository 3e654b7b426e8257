/*
 * Carries a fixed message ID and a repeated list of LianXianLuMapInfo, each item sent as its own
 * length-prefixed tag 2 entry in list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuMapInfoResponse")]
    public class LianXianLuMapInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.LianXianLuMapInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LianXianLuMapInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Getter-only and readonly: the reader adds into this very list, so reading into a filled
        /// instance appends rather than replaces. An empty list sends nothing and reads back empty,
        /// not null.
        /// </summary>
        private readonly List<LianXianLuMapInfo> _info = new List<LianXianLuMapInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LianXianLuMapInfo> info
        {
            get { return _info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
