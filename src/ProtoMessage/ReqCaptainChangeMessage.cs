/*
 * A protobuf-net message carrying a player id in field 2 and a team id in field 3, with its own
 * MID value in field 1. Members left at their declared defaults are skipped when writing.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCaptainChangeMessage")]
	public class ReqCaptainChangeMessage : global::ProtoBuf.IExtensible
	{

		private long _playerid;
		private long _teamId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqCaptainChange)]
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
		private MID _msgID = MID.ReqCaptainChange;

		/// <summary>
		/// This lets protobuf-net keep fields whose numbers this class does not declare, so they
		/// survive a read followed by a write. Passing createIfMissing as false returns null when
		/// nothing was kept.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
