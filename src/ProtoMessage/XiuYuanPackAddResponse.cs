/*
 * Defines a protobuf-net reply carrying two independent repeated lists, LingYuan at tag 2 and
 * LingYuanCountChange at tag 3. Nothing in this class ties an entry in one list to an entry in the
 * other, and either list may be empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanPackAddResponse")]
    public class XiuYuanPackAddResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanPackAddRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanPackAddRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<LingYuan> _lingYuan = new List<LingYuan>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lingYuan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuan> lingYuan
        {
            get { return _lingYuan; }
        }
        /// <summary>
        /// Items are written as repeated length-delimited fields with key (3&lt;&lt;3)|2 = 26.
        /// Deserialization appends to this readonly list, so merging into an existing instance adds
        /// to its entries rather than replacing them.
        /// </summary>
        private readonly List<LingYuanCountChange> _countChangeList = new List<LingYuanCountChange>();
        [global::ProtoBuf.ProtoMember(3, Name=@"countChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuanCountChange> countChangeList
        {
            get { return _countChangeList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
