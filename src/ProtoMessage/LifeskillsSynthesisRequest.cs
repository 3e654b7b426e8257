/*
 * Builds a request of a fixed message ID, an int modelId and a bool under tags 1 to 3. Each field
 * is left off the wire at its default, so a request with modelId 0, false and the ID untouched
 * encodes to zero bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LifeskillsSynthesisRequest")]
    public class LifeskillsSynthesisRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matching initializer and DefaultValue mean tag 1 is omitted while msgID is unchanged.
        /// </summary>
        private MID _msgID = MID.LifeskillsSynthesisReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LifeskillsSynthesisReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _modelId;
        /// <summary>
        /// ModelId 0 is not written and reads back as 0, the same as if it were absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private bool _isUseHighMaterail;
        /// <summary>
        /// Only true goes on the wire, as a one-byte varint; false matches the default and is
        /// skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isUseHighMaterail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isUseHighMaterail
        {
            get { return _isUseHighMaterail; }
            set { _isUseHighMaterail = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
