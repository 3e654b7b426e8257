/*
 * A request message with msgID preset to MID.ReqBuyGoods, an int goodID and an int num, each as an
 * optional varint that is skipped while at its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyGoodsMessage")]
    public class ReqBuyGoodsMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqBuyGoods;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqBuyGoods)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _goodID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int goodID
        {
            get { return _goodID; }
            set { _goodID = value; }
        }
        /// <summary>
        /// num has no range check here. A num of 0 is not sent at all, and a negative num is
        /// encoded in ten bytes, so any limits rest with the code that reads it.
        /// </summary>
        private int _num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// A lazily created store for fields this class does not declare, kept so they are written
        /// back on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
