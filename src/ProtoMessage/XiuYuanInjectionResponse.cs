/*
 * Defines a protobuf-net reply carrying its message identifier and three optional embedded
 * messages: LingYuanHole at tag 2, LingYuanMelt at tag 3 and LingYuanLevel at tag 4. Any of them
 * may be absent, in which case that property stays null after deserialization, so handlers must
 * check each one.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanInjectionResponse")]
    public class XiuYuanInjectionResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanInjectionRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanInjectionRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A set value is written as key 18, a length prefix and the nested bytes. A null value is
        /// omitted because it equals DefaultValue.
        /// </summary>
        private LingYuanHole _lingYuanHole = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lingYuanHole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanHole lingYuanHole
        {
            get { return _lingYuanHole; }
            set { _lingYuanHole = value; }
        }
        /// <summary>
        /// The key is (3&lt;&lt;3)|2 = 26. protobuf-net writes members in tag order, so this
        /// follows the hole field on the wire.
        /// </summary>
        private LingYuanMelt _lingYuanMelt = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lingYuanMelt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanMelt lingYuanMelt
        {
            get { return _lingYuanMelt; }
            set { _lingYuanMelt = value; }
        }
        private LingYuanLevel _lingYuanLevel = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lingYuanLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanLevel lingYuanLevel
        {
            get { return _lingYuanLevel; }
            set { _lingYuanLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
