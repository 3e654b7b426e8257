/*
 * Defines a protobuf-net reply with its message identifier, two integer counts at tags 2 and 3,
 * and a bool at tag 4. Every field is optional and has a default, so zero counts and a false flag
 * are omitted and then restored from the field initializers on read.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XianMoJieInfoResponse")]
    public class XianMoJieInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XianMoJieInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XianMoJieInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Tag 2 varint: xianMoCount 300 encodes as key 16 followed by bytes 172, 2, which are the
        /// low seven bits with the continuation bit set and then 300&gt;&gt;7.
        /// </summary>
        private int _xianMoCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"xianMoCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int xianMoCount
        {
            get { return _xianMoCount; }
            set { _xianMoCount = value; }
        }
        private int _blastCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"blastCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int blastCount
        {
            get { return _blastCount; }
            set { _blastCount = value; }
        }
        /// <summary>
        /// The bool is written as a varint 0 or 1 with key (4&lt;&lt;3)|0 = 32, so true becomes
        /// bytes 32, 1, while false equals DefaultValue and is skipped.
        /// </summary>
        private bool _isUseBlast;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isUseBlast", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isUseBlast
        {
            get { return _isUseBlast; }
            set { _isUseBlast = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
