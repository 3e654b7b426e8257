/*
 * Protobuf-net contract for the pack removal reply: field 2 lists LingYuanCountChange messages and
 * field 3 lists ids as varint longs. Both lists are created with the object and filled by the
 * serializer.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanPackRemoveResponse")]
    public class XiuYuanPackRemoveResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so the serializer leaves field 1 out and readers rely on this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.XiuYuanPackRemoveRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanPackRemoveRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<LingYuanCountChange> _countChangeList = new List<LingYuanCountChange>();
        [global::ProtoBuf.ProtoMember(2, Name=@"countChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuanCountChange> countChangeList
        {
            get { return _countChangeList; }
        }
        /// <summary>
        /// Each id is written as a plain varint, so 5 takes one byte while any negative id takes
        /// ten, because TwosComplement sign-extends to 64 bits.
        /// </summary>
        private readonly List<long> _id = new List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
