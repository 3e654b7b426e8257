/*
 * Reply carrying its msgID and an applyCount in protobuf-net field 2, with applyCount sent as a
 * varint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagApplyResponse")]
    public class FlagApplyResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagApplyRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagApplyRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// An applyCount of 0 matches the default and is not sent, so a reader cannot tell 0 apart
        /// from an absent field. A negative count would take ten bytes as a two's complement
        /// varint.
        /// </summary>
        private int _applyCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int applyCount
        {
            get { return _applyCount; }
            set { _applyCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
