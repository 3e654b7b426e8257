/*
 * Response identified by MID.ResLearnSkill whose only payload is a repeated list of SkillInfo
 * entries under tag 2.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResLearnSkillMessage")]
    public class ResLearnSkillMessage : ProtoBuf.IExtensible
    {
        public ResLearnSkillMessage() {}
        
        private MID _msgID = MID.ResLearnSkill;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResLearnSkill)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Never null. With no skills and msgID at its default, the whole message serializes to
        /// zero bytes, and decoding zero bytes yields an empty list.
        /// </summary>
        private readonly List<SkillInfo> _skillInfo = new List<SkillInfo>();
        [ProtoBuf.ProtoMember(2, Name=@"skillInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> skillInfo
        {
            get { return _skillInfo; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
