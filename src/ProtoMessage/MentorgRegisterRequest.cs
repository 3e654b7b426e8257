/*
 * Models the protobuf-net request tagged MID.MentorgRegisterReq, carrying an int type, two
 * Sex_Type enum values and a declaration string as fields 2 to 5. Every member is optional and
 * declares its initial value as its default, so only values that differ from it are serialized,
 * and a freshly constructed request encodes to zero bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgRegisterRequest")]
    public class MentorgRegisterRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgRegisterReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgRegisterReq)]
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
        /// <summary>
        /// Enums use TwosComplement, so the numeric value of the Sex_Type member is written as a
        /// varint; default(Sex_Type) is the member with value 0, and that value is never sent.
        /// </summary>
        private Sex_Type _ownSex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ownSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Sex_Type))]
        public Sex_Type ownSex
        {
            get { return _ownSex; }
            set { _ownSex = value; }
        }
        private Sex_Type _expectSex;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expectSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Sex_Type))]
        public Sex_Type expectSex
        {
            get { return _expectSex; }
            set { _expectSex = value; }
        }
        /// <summary>
        /// Initialised to empty rather than null, so readers see no null after construction; the
        /// string travels as length-prefixed UTF-8 in field 5, and an empty value is omitted.
        /// </summary>
        private string _declaration = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
