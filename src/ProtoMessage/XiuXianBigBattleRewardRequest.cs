/*
 * Defines a protobuf-net request with msgID at tag 1 and modelId at tag 2. This is the same layout
 * as XiuXianBigBattleExchangeRequest, so the msgID default here is what distinguishes the two.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuXianBigBattleRewardRequest")]
    public class XiuXianBigBattleRewardRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuXianBigBattleRewardReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuXianBigBattleRewardReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Tag 2 varint: modelId 7 is sent as bytes 16, 7. A negative modelId takes ten bytes under
        /// TwosComplement.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
