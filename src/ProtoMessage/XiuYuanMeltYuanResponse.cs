/*
 * Defines a protobuf-net reply with its message identifier and a single optional LingYuanMelt
 * message at tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanMeltYuanResponse")]
    public class XiuYuanMeltYuanResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanMeltYuanRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanMeltYuanRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null equals DefaultValue and is not written, so a reply without it decodes with this
        /// property null. A set value is embedded as key 18 plus length-prefixed bytes.
        /// </summary>
        private LingYuanMelt _lingYuanMelt = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lingYuanMelt", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
