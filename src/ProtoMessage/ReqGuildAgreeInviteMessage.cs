/*
 * Carries a target player identifier after the message identifier; both are optional and skipped
 * on the wire at their defaults, and unknown fields are kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildAgreeInviteMessage")]
    public class ReqGuildAgreeInviteMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqGuildAgreeInvite;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildAgreeInvite)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _targetPlayerId;
		/// <summary>
		/// A 64-bit id sent as a varint; with DefaultValue 0, an id of 0 is not written and reads
		/// back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long targetPlayerId
		{
			get { return _targetPlayerId; }
			set { _targetPlayerId = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
