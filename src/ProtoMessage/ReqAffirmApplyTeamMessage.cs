/*
 * A request message with msgID preset to MID.ReqAffirmApplyTeam, an int type and a 64-bit applyId,
 * each as an optional varint.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAffirmApplyTeamMessage")]
    public class ReqAffirmApplyTeamMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqAffirmApplyTeam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqAffirmApplyTeam)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// type is a plain int with no enum here, so this class places no limit on its values. 0 is
        /// the default and is not sent.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// applyId is written as field 3 with key byte 24. An applyId of 0 is omitted, and the
        /// receiver reads it back as 0 regardless.
        /// </summary>
        private long _applyId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"applyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long applyId
        {
            get { return _applyId; }
            set { _applyId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
