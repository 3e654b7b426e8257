/*
 * Request message carrying a target player, an integer type and free-text content, with msgID
 * preset to this message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "ReqReportPlayerMessage")]
	[global::System.Serializable]
	public class ReqReportPlayerMessage : IExtensible
	{
		/// <summary>
		/// Equal to its DefaultValue, so it is omitted on the wire and restored by the initializer.
		/// </summary>
		private MID _msgID = MID.ReqReportPlayer;

		[global::System.ComponentModel.DefaultValueAttribute(MID.ReqReportPlayer)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _targetPlayerId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetPlayerId
		{
			get { return _targetPlayerId; }
			set { _targetPlayerId = value; }
		}

		/// <summary>
		/// A plain int here, unlike the Person_Button_Type enum used by the button messages. Zero
		/// is its default and is not written.
		/// </summary>
		private int _type;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Starts empty rather than null, and empty content is omitted. It is sent as
		/// length-prefixed UTF-8, so its byte count can exceed its character count.
		/// </summary>
		private string _content = string.Empty;

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
