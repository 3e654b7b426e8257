/*
 * Carries a fixed message ID plus a repeated list of LianXianLuDifficultyInfo records. Each item
 * is written as its own length-prefixed tag 2 entry, in list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuDifficultyInfoResponse")]
    public class LianXianLuDifficultyInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.LianXianLuDifficultyInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LianXianLuDifficultyInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so protobuf-net fills this same list on read. Reading into an
        /// instance that already holds items appends to them. An empty list writes nothing and
        /// reads back empty, never null.
        /// </summary>
        private readonly List<LianXianLuDifficultyInfo> _info = new List<LianXianLuDifficultyInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LianXianLuDifficultyInfo> info
        {
            get { return _info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
