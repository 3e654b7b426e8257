/*
 * A protobuf-net response with the same captainId and applyId field numbers and types as
 * ReqApplyTeamMessage, differing only in its MID value. That value is left off the wire when
 * unchanged, so the two messages encode to identical bytes for equal ids.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResApplyTeamMessage")]
	public class ResApplyTeamMessage : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// This is wire field 2. Zero is the default and is not written.
		/// </summary>
		private long _captainId;
		private long _applyId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResApplyTeam)]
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
		private MID _msgID = MID.ResApplyTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
