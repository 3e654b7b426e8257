/*
 * A protobuf-net response that returns one int followState with its own MID value. Unlike the
 * cancel-follow request, it has no team id field.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResCancelFollowMessage")]
	public class ResCancelFollowMessage : global::ProtoBuf.IExtensible
	{

		private int _followState;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResCancelFollow)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// This is field 2 here, while ReqCancelFollowMessage uses field 3 for followState, so
		/// decoding one message's bytes as the other type does not carry the state across.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"followState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int followState
		{
			get { return _followState; }
			set { _followState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResCancelFollow;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
