/*
 * Protobuf-net request message tagged FaBaoTransformOpenReq that names one item model id. The
 * message id defaults to its own MID, so a new instance needs only itemModelId set before it is
 * serialized. Both fields are optional and omitted when they hold their defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoTransformOpenRequest")]
    public class FaBaoTransformOpenRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because this value matches the DefaultValue, it is absent from the wire unless changed,
        /// and the initializer restores it when a message is read.
        /// </summary>
        private MID _msgID = MID.FaBaoTransformOpenReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoTransformOpenReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _itemModelId;
        /// <summary>
        /// Zero is the default and is not sent, so a reader cannot tell an explicit 0 from an unset
        /// id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemModelId
        {
            get { return _itemModelId; }
            set { _itemModelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
