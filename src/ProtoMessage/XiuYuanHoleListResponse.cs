/*
 * Defines a protobuf-net reply combining two repeated lists, LingYuanHole at tag 2 and
 * LingYuanLevel at tag 3, with one optional LingYuanMelt at tag 4. The lists are created with the
 * object and filled by appending. The single LingYuanMelt stays null unless the sender set it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanHoleListResponse")]
    public class XiuYuanHoleListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanHoleListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanHoleListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Elements are written in list order as separate length-delimited fields with key 18. An
        /// empty list writes nothing and reads back empty, not null.
        /// </summary>
        private readonly List<LingYuanHole> _lingYuanHole = new List<LingYuanHole>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lingYuanHole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuanHole> lingYuanHole
        {
            get { return _lingYuanHole; }
        }
        private readonly List<LingYuanLevel> _lingYuanLevel = new List<LingYuanLevel>();
        [global::ProtoBuf.ProtoMember(3, Name=@"lingYuanLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuanLevel> lingYuanLevel
        {
            get { return _lingYuanLevel; }
        }
        /// <summary>
        /// Null matches DefaultValue, so an unset melt is omitted and a reader must null-check this
        /// property.
        /// </summary>
        private LingYuanMelt _lingYuanMelt = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lingYuanMelt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanMelt lingYuanMelt
        {
            get { return _lingYuanMelt; }
            set { _lingYuanMelt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
