/*
 * Request message naming one model id for an exchange, with the message kind in tag 1 and the
 * model id in tag 2. It has the same field layout as FestivalPackageBuyRequest and
 * FreeReturnBuyRequest but a different default message kind.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "FestivalCollectChatExchangeRequest")]
    public class FestivalCollectChatExchangeRequest: IExtensible
    {

        private MID _msgID = MID.FestivalCollectChatExchangeReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.FestivalCollectChatExchangeReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Zero is the DefaultValue, so a zero id is omitted when encoded and reads back as zero.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
