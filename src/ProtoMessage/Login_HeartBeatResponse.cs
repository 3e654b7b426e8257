/*
 * Protobuf-net contract for Login_HeartBeatResponse with msgID at tag 1 and a 64-bit systime at
 * tag 2. Each is left off the wire while it equals its DefaultValue, so a receiver reads 0 for an
 * unset systime.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_HeartBeatResponse")]
    public class Login_HeartBeatResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.Login_HeartBeatRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.Login_HeartBeatRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Encoded as a plain varint, so a negative systime costs ten bytes because TwosComplement
        /// does not zigzag it.
        /// </summary>
        private long _systime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"systime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long systime
        {
            get { return _systime; }
            set { _systime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
