/*
 * Holds one ranking entry: an int sort, a name and a long ranking value. It has no msgID, so it
 * only travels as a nested protobuf-net message inside other messages.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenServiceRanking")]
    public class OpenServiceRanking : global::ProtoBuf.IExtensible
    {
        private int _sort;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// Starts non-null, so a reader whose message omitted field 2 still gets a usable string.
        /// An empty name equals the DefaultValue and is not sent.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Written as a plain varint in field 3. Values from 0 to 127 take one byte after the tag.
        /// A negative rankingVaule takes ten bytes, because TwosComplement does no zigzag encoding.
        /// </summary>
        private long _rankingVaule;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankingVaule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long rankingVaule
        {
            get { return _rankingVaule; }
            set { _rankingVaule = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
