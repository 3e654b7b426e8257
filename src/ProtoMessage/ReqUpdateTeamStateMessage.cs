/*
 * A protobuf-net message carrying one team id with its own MID value. Because msgID is not written
 * when it equals its default, the bytes match those of a ReqQuitTeamMessage with the same teamId.
 * The message type must therefore be known from outside the payload.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqUpdateTeamStateMessage")]
	public class ReqUpdateTeamStateMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqUpdateTeamState)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// Zero is the default and is omitted, so a receiver cannot tell a zero team id from a
		/// missing one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqUpdateTeamState;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
