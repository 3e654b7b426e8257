/*
 * Protobuf-net contract for Login_ResGameListMessage with msgID at tag 1 and a repeated ServerInfo
 * list at tag 2, where each element is written as its own length-delimited record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_ResGameListMessage")]
    public class Login_ResGameListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.Login_ResGameList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.Login_ResGameList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Read-only and created up front, so callers add to it rather than assign it.
        /// Deserialization appends into this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<ServerInfo> _serverlist = new List<ServerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"serverlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ServerInfo> serverlist
        {
            get { return _serverlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
