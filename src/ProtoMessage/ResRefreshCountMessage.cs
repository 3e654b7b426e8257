/*
 * Carries one int curCount on tag 2 under message id ResRefreshCount. protobuf-net serializes it
 * and keeps unknown tags in the extension object.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRefreshCountMessage")]
    public class ResRefreshCountMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResRefreshCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResRefreshCount)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A varint int with a default of 0. Since 0 is not written, a receiver reads 0 both when
        /// it was sent and when it was left out.
        /// </summary>
        private int _curCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curCount
        {
            get { return _curCount; }
            set { _curCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
