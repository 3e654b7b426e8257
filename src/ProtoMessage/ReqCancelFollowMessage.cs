/*
 * A protobuf-net message that sends a team id and an int followState with its own MID value. All
 * fields are optional varints, so a zero team id or state is left off the wire and reads back as
 * zero, the same as an absent field.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCancelFollowMessage")]
	public class ReqCancelFollowMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private int _followState;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqCancelFollow)]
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
		/// This is encoded as a two's-complement varint, so a negative followState costs ten bytes
		/// on the wire instead of one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"followState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int followState
		{
			get { return _followState; }
			set { _followState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqCancelFollow;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
