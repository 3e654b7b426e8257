/*
 * A protobuf-net response with a player id in field 2 and a team id in field 3, the same layout as
 * ReqCaptainChangeMessage, plus its own MID value. Zero ids are not written, and msgID is also
 * skipped at its default, so a message with both ids zero encodes to nothing.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResCaptainChangeMessage")]
	public class ResCaptainChangeMessage : global::ProtoBuf.IExtensible
	{

		private long _playerid;
		private long _teamId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResCaptainChange)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readers get this id from the initializer, not from the bytes.
		/// </summary>
		private MID _msgID = MID.ResCaptainChange;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
