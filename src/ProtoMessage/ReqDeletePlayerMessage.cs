/*
 * Request carrying a playerid and a userid as two long varint fields after the MID, for
 * protobuf-net serialization with unknown fields preserved.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDeletePlayerMessage")]
    public class ReqDeletePlayerMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue MID.ReqDeletePlayer, so it is omitted on write and restored by
        /// this initializer on read.
        /// </summary>
        private MID _msgID = MID.ReqDeletePlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqDeletePlayer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Key 0x10. Zero is omitted, and a negative playerid costs ten bytes in this
        /// two's-complement varint form.
        /// </summary>
        private long _playerid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        /// <summary>
        /// Separate from playerid, with nothing in this class tying the two together. Its key is
        /// 0x18, and 0 is not written.
        /// </summary>
        private long _userid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
