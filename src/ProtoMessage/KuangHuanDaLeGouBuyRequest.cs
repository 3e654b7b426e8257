/*
 * Purchase request that names two ids, a model id in tag 2 and an item model id in tag 3,
 * alongside the message kind in tag 1.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "KuangHuanDaLeGouBuyRequest")]
    public class KuangHuanDaLeGouBuyRequest: IExtensible
    {

        private MID _msgID = MID.KuangHuanDaLeGouBuyReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.KuangHuanDaLeGouBuyReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Both id fields are independent optional values. A zero in either is left off the wire,
        /// so the receiver cannot tell an unset id from an explicit zero.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        /// <summary>
        /// Tag 3 must stay distinct from tag 2. Sharing a number would make the item id decode into
        /// the wrong field.
        /// </summary>
        private int _itemModelId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemModelId
        {
            get { return _itemModelId; }
            set { _itemModelId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
