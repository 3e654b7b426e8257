/*
 * A request preset to MID.ReqRanking that carries the integer selectors type, subType, typeTab and
 * page plus a string time. Every field is optional, with a zero or empty default. protobuf-net
 * writes only the fields whose values differ from those defaults, and a receiver reads any field
 * that was not sent as its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRankingMessage")]
    public class ReqRankingMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqRanking;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqRanking)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _subType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        private int _typeTab;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"typeTab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int typeTab
        {
            get { return _typeTab; }
            set { _typeTab = value; }
        }
        /// <summary>
        /// Encoded as a varint, so a small value takes one byte after the key: page 2 is the key (5
        /// &lt;&lt; 3 = 0x28) followed by 0x02. A page of 0 is not sent at all.
        /// </summary>
        private int _page;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        /// <summary>
        /// time is sent under tag 6 as UTF-8 bytes with a length prefix. The empty default is
        /// skipped, and the class applies no format to the text.
        /// </summary>
        private string _time = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
