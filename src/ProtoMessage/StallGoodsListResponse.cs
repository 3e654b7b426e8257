/*
 * Defines a response with an identifier, a page number and a repeated itemList of
 * StallItemAttribute entries, serialized by protobuf-net under tags 1 to 3.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsListResponse")]
    public class StallGoodsListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _page;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        /// <summary>
        /// Created once and exposed without a setter, so it is never null. Each decoded entry is
        /// appended, so merging a second payload into the same instance adds to the list instead of
        /// replacing it. An empty list writes nothing.
        /// </summary>
        private readonly List<StallItemAttribute> _itemList = new List<StallItemAttribute>();
        [global::ProtoBuf.ProtoMember(3, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<StallItemAttribute> itemList
        {
            get { return _itemList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
