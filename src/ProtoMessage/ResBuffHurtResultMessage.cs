/*
 * Response identified by MID.ResBuffHurtResult that returns a list of HurtResultInfo, each holding
 * a target with its damage entries and an optional repel.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResBuffHurtResultMessage")]
    public class ResBuffHurtResultMessage : ProtoBuf.IExtensible
    {
        public ResBuffHurtResultMessage() {}
        
        private MID _msgID = MID.ResBuffHurtResult;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResBuffHurtResult)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Getter-only and initialized, so the list is never null. protobuf-net appends decoded
        /// entries, so merging a second payload into the same instance adds to the list rather than
        /// replacing it.
        /// </summary>
        private readonly List<HurtResultInfo> _hurtResult = new List<HurtResultInfo>();
        [ProtoBuf.ProtoMember(2, Name=@"hurtResult", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HurtResultInfo> hurtResult
        {
            get { return _hurtResult; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
