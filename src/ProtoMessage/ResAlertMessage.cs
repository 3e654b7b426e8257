/*
 * Protobuf-net response under the ResAlert message id that carries two integers, an item id and a
 * needed count, on tags 2 and 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAlertMessage")]
    public class ResAlertMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResAlert;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResAlert)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _itemID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        private int _needNum;
        /// <summary>
        /// Both integers default to zero and are omitted at zero. For example, itemID 5 with
        /// needNum 0 encodes only tag 2, and the receiver reads needNum back as 0 from the initial
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"needNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needNum
        {
            get { return _needNum; }
            set { _needNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
