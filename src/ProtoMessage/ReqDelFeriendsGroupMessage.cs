/*
 * Request message carrying a single moveGroupID alongside its MID, serialized by protobuf-net with
 * unknown fields held in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDelFeriendsGroupMessage")]
    public class ReqDelFeriendsGroupMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Set to MID.ReqDelFeriendsGroup, which is its DefaultValue, so field 1 is not written and
        /// receivers take the initializer value.
        /// </summary>
        private MID _msgID = MID.ReqDelFeriendsGroup;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqDelFeriendsGroup)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint under key 0x10. A moveGroupID of 0 is left out entirely, so 0 and absent read
        /// back the same.
        /// </summary>
        private long _moveGroupID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"moveGroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long moveGroupID
        {
            get { return _moveGroupID; }
            set { _moveGroupID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
