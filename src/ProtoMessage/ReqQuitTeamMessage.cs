/*
 * A protobuf-net message carrying one team id with its own MID value. A team id of 0 and the
 * default msgID both go unwritten, so such a message encodes to zero bytes.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqQuitTeamMessage")]
	public class ReqQuitTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqQuitTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// A negative id takes ten bytes as a two's-complement varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqQuitTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
