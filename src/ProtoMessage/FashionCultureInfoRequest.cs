/*
 * Protobuf-net request message tagged FashionCultureInfoReq that carries a single integer type.
 * The message id and type are optional fields written only when they differ from their defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionCultureInfoRequest")]
    public class FashionCultureInfoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches the DefaultValue, so an unchanged id is never written and is restored by this
        /// initializer on read.
        /// </summary>
        private MID _msgID = MID.FashionCultureInfoReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FashionCultureInfoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _type;
        /// <summary>
        /// Tag 2 is an integer selector whose values are not defined here. A value of 0 is the
        /// default and is sent as nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
