/*
 * Returns doubled-award state to the client: a repeated Award list, a flag, a free-refresh count
 * and an activity ID, under tags 1 to 5. Scalars are optional and skipped on the wire when they
 * equal their defaults. A receiver therefore cannot tell an explicit 0 or false from an absent
 * field.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"AwardDoubleListResponse")]
	public partial class AwardDoubleListResponse : IExtensible
	{
		private MID _msgID = MID.AwardDoubleListRes;
		/// <summary>
		/// Has only a getter and is never null. Decoding adds to this list rather than replacing
		/// it.
		/// </summary>
		private readonly List<Award> _award = new List<Award>();
		private bool _isGet = default(bool);
		private int _resetNum = default(int);
		private int _activityId = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.AwardDoubleListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 奖励列表
		[global::ProtoBuf.ProtoMember(2, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Award> award
		{
			get { return _award; }
		}
		
		/// <summary>
		/// Tag 3 has no shown description. False is its default and is not transmitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isGet
		{
			get { return _isGet; }
			set { _isGet = value; }
		}
		// 免费刷新次数
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int resetNum
		{
			get { return _resetNum; }
			set { _resetNum = value; }
		}
		// 活动ID
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
