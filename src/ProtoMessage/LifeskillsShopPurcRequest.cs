/*
 * Builds a request of a fixed message ID, a long onlyID and an int count under tags 1 to 3. Its
 * onlyID and count match the types in LifeskillsShopItem.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LifeskillsShopPurcRequest")]
    public class LifeskillsShopPurcRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue are the same MID, so tag 1 is left out while msgID is
        /// unchanged, and the reader restores it.
        /// </summary>
        private MID _msgID = MID.LifeskillsShopPurcReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LifeskillsShopPurcReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _onlyID;
        /// <summary>
        /// Zero is the default for this long, so onlyID 0 is not sent and cannot be told apart from
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onlyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long onlyID
        {
            get { return _onlyID; }
            set { _onlyID = value; }
        }
        private int _count;
        /// <summary>
        /// A count of 0 is omitted. A negative count is still sent, costing ten bytes as a
        /// TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
