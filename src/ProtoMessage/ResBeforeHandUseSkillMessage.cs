/*
 * Response identified by MID.ResBeforeHandUseSkill carrying a skillID, the CasterID and a fire
 * Vector3. Its tag numbers differ from ReqBeforeHandUseSkillMessage: fire is tag 4 here and tag 3
 * in the request. Bytes written by one class therefore do not map onto the other's fields.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResBeforeHandUseSkillMessage")]
    public class ResBeforeHandUseSkillMessage : ProtoBuf.IExtensible
    {
        public ResBeforeHandUseSkillMessage() {}
        
        /// <summary>
        /// Omitted on write while it equals MID.ResBeforeHandUseSkill. A reader without this
        /// initializer would see the enum's zero value instead.
        /// </summary>
        private MID _msgID = MID.ResBeforeHandUseSkill;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResBeforeHandUseSkill)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _skillID;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private long _CasterID;
        /// <summary>
        /// A CasterID of 0 is not sent, so a receiver cannot distinguish caster 0 from no caster.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CasterID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long CasterID
        {
            get { return _CasterID; }
            set { _CasterID = value; }
        }
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
