/*
 * Defines a paged list request with an identifier, a string key, a page and a pageNum under tags 1
 * to 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsListRequest")]
    public class StallGoodsListRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsListReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsListReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Defaults to the empty string, which equals its DefaultValue and is not written. A null
        /// assigned here is also skipped on write, and a reader then sees the empty string again.
        /// </summary>
        private string _key = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// page and pageNum are independent ints that this class does not bound. A page of 0 is the
        /// default, and on the wire it can't be told apart from a page that was never set.
        /// </summary>
        private int _page;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private int _pageNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
