/*
 * Defines a response with an identifier, a repeated itemList of StallItemAttribute entries and an
 * int total_grid_count under tags 1 to 3.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallMyGoodsListResponse")]
    public class StallMyGoodsListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallMyGoodsListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallMyGoodsListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Get-only and created with the object, so it is never null. Reading appends entries, and
        /// nothing in this class ties its Count to total_grid_count.
        /// </summary>
        private readonly List<StallItemAttribute> _itemList = new List<StallItemAttribute>();
        [global::ProtoBuf.ProtoMember(2, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<StallItemAttribute> itemList
        {
            get { return _itemList; }
        }
        /// <summary>
        /// Sent separately from the list. A count of 0 is omitted, so a reader sees 0 both for an
        /// explicit 0 and when the sender left the field out.
        /// </summary>
        private int _total_grid_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_grid_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_grid_count
        {
            get { return _total_grid_count; }
            set { _total_grid_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
