/*
 * Response identified by MID.ResUseSkill reporting a cast through CasterID, SkillID, dircetionY,
 * targetID, destination, fire, isUseSucceed and useType. It repeats most of ReqUseSkillMessage's
 * fields under a different tag order, with CasterID at 2 and SkillID at 3. Request and response
 * payloads are therefore not interchangeable. Only values that differ from their defaults are
 * written.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResUseSkillMessage")]
    public class ResUseSkillMessage : ProtoBuf.IExtensible
    {
        public ResUseSkillMessage() {}
        
        /// <summary>
        /// Skipped while it equals MID.ResUseSkill, and the receiver's initializer restores it.
        /// </summary>
        private MID _msgID = MID.ResUseSkill;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResUseSkill)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _CasterID;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CasterID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long CasterID
        {
            get { return _CasterID; }
            set { _CasterID = value; }
        }
        /// <summary>
        /// Capitalized unlike skillID elsewhere. Only the Name text differs; tag 3 is what decoders
        /// match.
        /// </summary>
        private int _SkillID;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SkillID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int SkillID
        {
            get { return _SkillID; }
            set { _SkillID = value; }
        }
        private float _dircetionY;
        /// <summary>
        /// fixed32 under key 0x25, four value bytes for any nonzero float. 0.0 is omitted.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dircetionY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float dircetionY
        {
            get { return _dircetionY; }
            set { _dircetionY = value; }
        }
        private long _targetID;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private Vector3 _destination;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"destination", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 destination
        {
            get { return _destination; }
            set { _destination = value; }
        }
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private int _isUseSucceed;
        /// <summary>
        /// An int rather than a bool. Any value is carried as a varint and 0 is omitted, so a
        /// reader sees 0 both for an explicit 0 and for a missing tag.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isUseSucceed", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int isUseSucceed
        {
            get { return _isUseSucceed; }
            set { _isUseSucceed = value; }
        }
        /// <summary>
        /// useType holds the highest tag, 9. Members added later need numbers above the ones used
        /// here, so readers built from this class keep them in extensionObject instead of
        /// misreading them.
        /// </summary>
        private int _useType;
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"useType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the store only when createIfMissing is true. With false it returns null if no
        /// unknown tags were read.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
