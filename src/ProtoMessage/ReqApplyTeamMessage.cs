/*
 * A protobuf-net message pairing two 64-bit ids, captainId and applyId, with its own MID value in
 * field 1. Every member is optional, so a value equal to its declared default is not written, and
 * a reader falls back to the field initializer or to zero.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqApplyTeamMessage")]
	public class ReqApplyTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _captainId;
		private long _applyId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqApplyTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"captainId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long captainId
		{
			get { return _captainId; }
			set { _captainId = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"applyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long applyId
		{
			get { return _applyId; }
			set { _applyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This must equal the DefaultValue on msgID. That value is never sent, so this initializer
		/// is what gives a received message its id.
		/// </summary>
		private MID _msgID = MID.ReqApplyTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
