/*
 * A protobuf-net response carrying a team id and a second long, quitPlayerId, with its own MID
 * value. Unlike ReqQuitTeamMessage it has a field 3, but that field is omitted when zero, and then
 * the bytes match those of the request.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResQuitTeamMessage")]
	public class ResQuitTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private long _quitPlayerId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResQuitTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		/// <summary>
		/// This is optional with a default of 0, so a zero id is not sent and decodes as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"quitPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long quitPlayerId
		{
			get { return _quitPlayerId; }
			set { _quitPlayerId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This must match the DefaultValue on msgID, because that value is not written and decoded
		/// messages take their id from here.
		/// </summary>
		private MID _msgID = MID.ResQuitTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
