/*
 * Preset to MID.ReqSelectServer, it holds a long userid, an int serverID and an int loginType on
 * tags 2 to 4. userid and loginType use the same tag numbers and types as in
 * ReqSelectPlayerMessage, and every field is optional.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSelectServerMessage")]
    public class ReqSelectServerMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqSelectServer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSelectServer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Only non-zero values are written. For example, userid 5, serverID 0 and loginType 1
        /// encode as 0x10 0x05 0x20 0x01, and serverID is read back as 0.
        /// </summary>
        private long _userid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// serverID is an int, unlike the long userid, so it cannot carry values outside the int
        /// range.
        /// </summary>
        private int _serverID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        private int _loginType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
