/*
 * Defines a protobuf-net reply with its message identifier, npcId at tag 2 and languageId at tag
 * 3, the reverse of the request's tag order. Tags belong to the wire format, so renumbering either
 * field breaks peers that decode the existing layout.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XianMoJieDialogueResponse")]
    public class XianMoJieDialogueResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XianMoJieDialogueRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XianMoJieDialogueRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The key byte is (2&lt;&lt;3)|0 = 16, so npcId 5 serializes as 16, 5, while zero is
        /// skipped because it equals DefaultValue.
        /// </summary>
        private int _npcId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
        private int _languageId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"languageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int languageId
        {
            get { return _languageId; }
            set { _languageId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
