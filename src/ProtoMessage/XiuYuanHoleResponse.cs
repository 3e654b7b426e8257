/*
 * Defines a protobuf-net reply holding its message identifier and at most one LingYuanHole message
 * at tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanHoleResponse")]
    public class XiuYuanHoleResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanHoleRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanHoleRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// When set, this is embedded as a length-delimited field with key (2&lt;&lt;3)|2 = 18.
        /// When left null it is not written, and a reply without it deserializes with this property
        /// null.
        /// </summary>
        private LingYuanHole _lingYuanHole = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lingYuanHole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanHole lingYuanHole
        {
            get { return _lingYuanHole; }
            set { _lingYuanHole = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
