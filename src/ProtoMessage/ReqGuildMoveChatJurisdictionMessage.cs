/*
 * Carries one int chatJurisdiction after the message identifier; both are omitted at their
 * defaults and unknown fields are kept.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildMoveChatJurisdictionMessage")]
    public class ReqGuildMoveChatJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Kept equal to the DefaultValue so a msgID missing from the wire still reads back as this
        /// value.
        /// </summary>
        private MID _msgID = MID.ReqGuildMoveChatJurisdiction;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildMoveChatJurisdiction)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _chatJurisdiction;
		/// <summary>
		/// A value of 0 is not written; since field 2 is then absent, readers get 0 from the field
		/// default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "chatJurisdiction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int chatJurisdiction
		{
			get { return _chatJurisdiction; }
			set { _chatJurisdiction = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
