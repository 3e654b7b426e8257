/*
 * Request to cast skillID, optionally against a targetID, with a dircetionY, a destination and a
 * fire Vector3. It also carries a robotId, a CasterID and a useType. Every member except msgID
 * starts at zero or its field default, and protobuf-net omits it while it stays there, so a caller
 * sets only what a given cast needs. Tags run 1 to 9 in declaration order and must stay fixed for
 * peers to decode.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ReqUseSkillMessage")]
    public class ReqUseSkillMessage : ProtoBuf.IExtensible
    {
        public ReqUseSkillMessage() {}
        
        /// <summary>
        /// Omitted whenever it still equals MID.ReqUseSkill, so the receiver's initializer has to
        /// supply it.
        /// </summary>
        private MID _msgID = MID.ReqUseSkill;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ReqUseSkill)]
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
        private long _targetID;
        /// <summary>
        /// A targetID of 0 reads the same as no target, because a zero long is never written.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private float _dircetionY;
        /// <summary>
        /// Encoded as fixed32 under key 0x25 (tag 4, wire type 5), always four value bytes for a
        /// nonzero value. 0.0 is skipped.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dircetionY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float dircetionY
        {
            get { return _dircetionY; }
            set { _dircetionY = value; }
        }
        private Vector3 _destination;
        /// <summary>
        /// destination and fire are separate nested messages under tags 5 and 6. Leaving either one
        /// at its default sends nothing for it.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"destination", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 destination
        {
            get { return _destination; }
            set { _destination = value; }
        }
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private long _robotId;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"robotId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long robotId
        {
            get { return _robotId; }
            set { _robotId = value; }
        }
        private long _CasterID;
        /// <summary>
        /// Only the tag numbers reach the wire. Reordering these properties changes nothing, but
        /// renumbering CasterID away from 8 breaks decoding against peers.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"CasterID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long CasterID
        {
            get { return _CasterID; }
            set { _CasterID = value; }
        }
        private int _useType;
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"useType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
