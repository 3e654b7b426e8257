/*
 * A plain protobuf data holder with two optional varint ints, vipLevel and status. Unlike the
 * request and response messages beside it, it has no msgID field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeVip")]
    public class RechargeVip : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A vipLevel of 0 matches the default and is not serialized. Values from 1 to 127 take one
        /// byte, and values from 128 to 16383 take two.
        /// </summary>
        private int _vipLevel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
