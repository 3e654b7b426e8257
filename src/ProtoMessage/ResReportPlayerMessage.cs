/*
 * Response message carrying a single integer status, with msgID preset to this message's own MID
 * value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "ResReportPlayerMessage")]
	[global::System.Serializable]
	public class ResReportPlayerMessage : IExtensible
	{
		/// <summary>
		/// Omitted when equal to this default and restored from the initializer on read.
		/// </summary>
		private MID _msgID = MID.ResReportPlayer;

		[global::System.ComponentModel.DefaultValueAttribute(MID.ResReportPlayer)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Zero is the default and is not written, so a status of 0 and a missing status read back
		/// identically.
		/// </summary>
		private int _status;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
