/*
 * Holds one entry of three optional fields: an item model id, an integer status and a put flag.
 * Unlike the request and response messages in this set, it has no message id field, so it is only
 * carried as a nested field, as FaBaoTransformPutResponse does with tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoTransform")]
    public class FaBaoTransform : global::ProtoBuf.IExtensible
    {
        private int _itemModelId;
        /// <summary>
        /// Tag 1 is written as a plain varint. A value of 0 equals the DefaultValue and is left off
        /// the wire, so a missing field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemModelId
        {
            get { return _itemModelId; }
            set { _itemModelId = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private bool _isPut;
        /// <summary>
        /// Booleans are written as varint 0 or 1. False matches the default and is omitted, so an
        /// absent tag 3 reads as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isPut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isPut
        {
            get { return _isPut; }
            set { _isPut = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net keeps fields with tags this class does not declare in this object, creating
        /// it only when called with createIfMissing, so those fields survive a read and re-write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
