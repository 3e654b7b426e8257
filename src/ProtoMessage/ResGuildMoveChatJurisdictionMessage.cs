/*
 * Holds the reply to the chat jurisdiction request: message identifier, the chatJurisdiction value
 * and a status, each optional and skipped at its default, with unknown fields kept.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildMoveChatJurisdictionMessage")]
    public class ResGuildMoveChatJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildMoveChatJurisdiction;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildMoveChatJurisdiction)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _chatJurisdiction;
		/// <summary>
		/// Field 2 here mirrors field 2 of the request message, with the same int varint encoding
		/// and default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "chatJurisdiction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int chatJurisdiction
		{
			get { return _chatJurisdiction; }
			set { _chatJurisdiction = value; }
		}

		private int _status;
		/// <summary>
		/// Status 0 equals the DefaultValue and is left off the wire, reading back as 0 from the
		/// field default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
