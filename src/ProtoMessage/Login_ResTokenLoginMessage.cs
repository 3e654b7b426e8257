/*
 * Protobuf-net contract for Login_ResTokenLoginMessage holding msgID, account, token, userID and a
 * repeated ServerInfo list at tags 1 to 5. Scalar fields are omitted while they equal their
 * defaults, and the list is written once per element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_ResTokenLoginMessage")]
    public class Login_ResTokenLoginMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.Login_ResTokenLogin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.Login_ResTokenLogin)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// account and token start empty, so a reader gets "" rather than null when the sender left
        /// them unset.
        /// </summary>
        private string _account = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _token = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Tag 4 follows the strings, its key byte is 0x20, and a userID of 0 is never written.
        /// </summary>
        private long _userID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        /// <summary>
        /// Getter-only, so the serializer fills this existing instance. A second ServerInfo record
        /// in the stream adds a second element rather than replacing the first.
        /// </summary>
        private readonly List<ServerInfo> _serverlist = new List<ServerInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"serverlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ServerInfo> serverlist
        {
            get { return _serverlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
