/*
 * Answers a doubled-award reset with an activity ID next to the message ID. Both are optional
 * varint fields in a protobuf-net contract.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"AwardDoubleResetResponse")]
	public partial class AwardDoubleResetResponse : IExtensible
	{
		private MID _msgID = MID.AwardDoubleResetRes;
		/// <summary>
		/// Defaults to 0, which is never written, so an activity ID of 0 and a missing field decode
		/// the same way.
		/// </summary>
		private int _activityId = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.AwardDoubleResetRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 活动ID
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
