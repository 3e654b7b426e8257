/*
 * Protobuf-net response message tagged FaBaoTransformPutResponse's own MID, FaBaoTransformPutRes,
 * that wraps one FaBaoTransform entry. The entry is encoded as a nested message, so its status,
 * item id and put flag arrive together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoTransformPutResponse")]
    public class FaBaoTransformPutResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left off the wire while it equals the DefaultValue, and restored by the initializer on
        /// read.
        /// </summary>
        private MID _msgID = MID.FaBaoTransformPutRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoTransformPutRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private FaBaoTransform _faBaoTransformPut;
        /// <summary>
        /// The nested message is written length-prefixed under tag 2. Null is the default and
        /// writes nothing, so a reader gets null when the entry is absent and must check before
        /// using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"faBaoTransformPut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoTransform faBaoTransformPut
        {
            get { return _faBaoTransformPut; }
            set { _faBaoTransformPut = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
