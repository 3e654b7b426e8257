/*
 * Response identified by MID.ResCountHurtResult that returns HurtResultInfo entries together with
 * a CasterID, skillID and useType. The hurt list is a repeated tag 2 that is never null. The three
 * scalars after it are optional varints left out at zero. Tags here differ from
 * ReqCountHurtResultMessage, where skillID is tag 2 rather than 4.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResCountHurtResultMessage")]
    public class ResCountHurtResultMessage : ProtoBuf.IExtensible
    {
        public ResCountHurtResultMessage() {}
        
        /// <summary>
        /// The initializer matches the DefaultValue, so the id is normally not serialized.
        /// </summary>
        private MID _msgID = MID.ResCountHurtResult;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResCountHurtResult)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each entry is a nested message keyed 0x12. Its own inner hurtResult list nests a further
        /// level of HurtResult records.
        /// </summary>
        private readonly List<HurtResultInfo> _hurtResult = new List<HurtResultInfo>();
        [ProtoBuf.ProtoMember(2, Name=@"hurtResult", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HurtResultInfo> hurtResult
        {
            get { return _hurtResult; }
        }

        private long _CasterID;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CasterID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long CasterID
        {
            get { return _CasterID; }
            set { _CasterID = value; }
        }
        private int _skillID;
        /// <summary>
        /// skillID sits at tag 4 here, after CasterID, whereas the request classes in this set put
        /// it at tag 2.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _useType;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"useType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
