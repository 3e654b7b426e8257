/*
 * Request message identified by MID.ReqBeforeHandUseSkill that names a skillID, a fire Vector3 and
 * a robotId. Every field starts at its default and only non-default values are written. A freshly
 * constructed instance therefore serializes to zero bytes.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ReqBeforeHandUseSkillMessage")]
    public class ReqBeforeHandUseSkillMessage : ProtoBuf.IExtensible
    {
        public ReqBeforeHandUseSkillMessage() {}
        
        /// <summary>
        /// Keep the initializer and the DefaultValue identical. The sender omits tag 1 when msgID
        /// equals the DefaultValue, so the receiver gets the right id only because its own
        /// constructor sets the same value.
        /// </summary>
        private MID _msgID = MID.ReqBeforeHandUseSkill;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ReqBeforeHandUseSkill)]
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
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private long _robotId;
        /// <summary>
        /// A robotId of 0 is skipped on write, so 0 cannot be sent as a real id.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robotId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long robotId
        {
            get { return _robotId; }
            set { _robotId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
