/*
 * A protobuf-net response with a team id in field 2 and a player id in field 3, the same layout as
 * ReqKickOutTeamMessage, plus its own MID value. Both ids are optional varints and are left off
 * the wire when zero.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResKickOutTeamMessage")]
	public class ResKickOutTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private long _playerid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResKickOutTeam)]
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResKickOutTeam;

		/// <summary>
		/// This holds fields with unknown numbers found while reading, so they are written out
		/// again on the next serialization.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
