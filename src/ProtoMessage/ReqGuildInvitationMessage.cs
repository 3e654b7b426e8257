/*
 * Carries the invitation request: message identifier plus an optional 64-bit target player id,
 * with unknown wire fields kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildInvitationMessage")]
    public class ReqGuildInvitationMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equals its DefaultValue, so it is skipped on write and taken from this initializer on
        /// read.
        /// </summary>
        private MID _msgID = MID.ReqGuildInvitation;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildInvitation)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _targetPlayerId;
		/// <summary>
		/// With DefaultValue 0, an unset or zero targetPlayerId is not written, and the two cannot
		/// be told apart after reading.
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
