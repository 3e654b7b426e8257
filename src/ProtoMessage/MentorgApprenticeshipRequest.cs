/*
 * Has the same layout as MentorgApprenticeRequest, an npcId in field 2, but presets msgID to
 * MID.MentorgApprenticeshipReq. With msgID at its default, the two types produce identical bytes
 * for the same npcId, so the bytes alone do not tell them apart.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgApprenticeshipRequest")]
    public class MentorgApprenticeshipRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgApprenticeshipReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgApprenticeshipReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Encoded as a varint; 0 is omitted.
        /// </summary>
        private long _npcId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
