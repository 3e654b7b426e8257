/*
 * Request naming a declaring guild by id and an int type, alongside msgID. All three are varints
 * under tags 1 to 3, and each is omitted while at its default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDeclareWarNoticeHandleRequest")]
    public class GuildDeclareWarNoticeHandleRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildDeclareWarNoticeHandleReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.GuildDeclareWarNoticeHandleReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A 64-bit guild id. Zero is the default and is not written, so an unset id and an id of 0
        /// look the same to the receiver.
        /// </summary>
        private long _declareGuildId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"declareGuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long declareGuildId
        {
            get { return _declareGuildId; }
            set { _declareGuildId = value; }
        }
        /// <summary>
        /// The class gives type no meaning or range. Whatever int the sender sets is what arrives,
        /// and 0 is sent as nothing.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
