/*
 * Declares a protobuf-net contract with a message id and an int status, encoded by tag and left
 * out while at their defaults.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResJoinGuildMessage")]
    public class ResJoinGuildMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 carries this id. Because it equals the DefaultValue it is normally not written at
        /// all, and a reader gets MID.ResJoinGuild back from this initializer instead.
        /// </summary>
        private MID _msgID = MID.ResJoinGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResJoinGuild)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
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
