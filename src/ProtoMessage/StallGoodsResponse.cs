/*
 * Defines a response with an identifier, an int type and one optional StallItemAttribute under
 * tags 1 to 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsResponse")]
    public class StallGoodsResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// type is a bare int, and this class attaches no meaning to its values. 0 serves both as
        /// the default and as the value seen when the field is absent.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Null by default and left off the wire while null. A reader gets null whenever the sender
        /// omitted the item, so code using it has to handle that case.
        /// </summary>
        private StallItemAttribute _item = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public StallItemAttribute item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
