/*
 * Carries three ints for a shop entry (goodID, buyNum and limitNum) as protobuf-net tags 1 to 3.
 * All default to 0, and a 0 is left off the wire.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopGoodsInfo")]
    public class ShopGoodsInfo : global::ProtoBuf.IExtensible
    {
        private int _goodID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int goodID
        {
            get { return _goodID; }
            set { _goodID = value; }
        }
        /// <summary>
        /// Nothing in this class links buyNum to limitNum. The setters accept any int, including
        /// negatives, and each negative value takes ten bytes as a varint.
        /// </summary>
        private int _buyNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buyNum
        {
            get { return _buyNum; }
            set { _buyNum = value; }
        }
        private int _limitNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitNum
        {
            get { return _limitNum; }
            set { _limitNum = value; }
        }
        /// <summary>
        /// Holds fields with tags this class doesn't know, so data carrying extra tags passes
        /// through a read and a write unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
