/*
 * Protobuf-net response under ResCheakHeadSucceed that carries two integer codes, succeedType and
 * type, and a url string on tags 2, 3 and 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCheakHeadSucceedMessage")]
    public class ResCheakHeadSucceedMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResCheakHeadSucceed;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResCheakHeadSucceed)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _succeedType;
        /// <summary>
        /// Both integer codes default to zero and are dropped from the wire at zero, so only
        /// non-zero codes cost bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"succeedType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int succeedType
        {
            get { return _succeedType; }
            set { _succeedType = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The empty-string default is not written. When url is set, its UTF-8 bytes go out
        /// length-prefixed under tag 4, and a missing tag 4 leaves the receiver with the empty
        /// initial value rather than null.
        /// </summary>
        private string _url = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
