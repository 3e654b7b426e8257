/*
 * Defines the skill-upgrade request body, a MID.FaBaoSkillUpReq id plus a skillId at field 2. It
 * has the same shape as the unlock request and differs only in its message id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSkillUpRequest")]
    public class FaBaoSkillUpRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only this value distinguishes the upgrade from the unlock request, yet it is omitted
        /// while unchanged, so the framing outside the body must carry it.
        /// </summary>
        private MID _msgID = MID.FaBaoSkillUpReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoSkillUpReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint field 2; 0 is omitted and reads back as 0.
        /// </summary>
        private int _skillId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
