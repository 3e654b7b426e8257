/*
 * A protobuf-net message naming a team id and a player id, with its own MID value. Both ids are
 * optional varints, and zero is not transmitted.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqKickOutTeamMessage")]
	public class ReqKickOutTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private long _playerid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqKickOutTeam)]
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
		/// <summary>
		/// This must match the DefaultValue on msgID. That value is skipped on write, so a decoded
		/// message gets its id only from this initializer.
		/// </summary>
		private MID _msgID = MID.ReqKickOutTeam;

		/// <summary>
		/// Returns the stored unknown-field data, creating it on demand only when createIfMissing
		/// is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
