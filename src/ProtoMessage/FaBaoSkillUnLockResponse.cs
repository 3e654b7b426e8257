/*
 * Defines the skill-unlock response body, which returns a single FaBaoSkillInfo as
 * length-delimited field 2 under a MID.FaBaoSkillUnLockRes id. A null entry is not written, and
 * the reader then sees null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSkillUnLockResponse")]
    public class FaBaoSkillUnLockResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue, so not on the wire; restored from this initializer after
        /// reading.
        /// </summary>
        private MID _msgID = MID.FaBaoSkillUnLockRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoSkillUnLockRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless set, because DefaultValue(null) suppresses the field. Callers must check for
        /// null before reading id, skillId, level or grid.
        /// </summary>
        private FaBaoSkillInfo _faBaoSkillInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"faBaoSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoSkillInfo faBaoSkillInfo
        {
            get { return _faBaoSkillInfo; }
            set { _faBaoSkillInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
