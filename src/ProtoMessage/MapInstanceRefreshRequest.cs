/*
 * A request carrying three optional integers, type, evenId and modelID, after its message ID. Each
 * one is skipped on the wire while it equals zero, and a missing field decodes back as zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceRefreshRequest")]
    public class MapInstanceRefreshRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceRefreshReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceRefreshReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Encoded as a plain varint. A value of 5 takes one byte after the tag, while a negative
        /// value such as -1 is sign-extended and takes ten bytes.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _evenId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"evenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int evenId
        {
            get { return _evenId; }
            set { _evenId = value; }
        }
        private int _modelID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// Holds fields with numbers the contract does not declare, so they are kept rather than
        /// dropped when the object is read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
