/*
 * Returns a list of OperateActivity entries to the client as a repeated nested message under tag
 * 2.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"OperateActivityResponse")]
	public partial class OperateActivityResponse : IExtensible
	{
		private MID _msgID = MID.OperateActivityRes;
		/// <summary>
		/// Read-only and never null. An empty list writes nothing, and decoding into an existing
		/// instance adds entries after those already there.
		/// </summary>
		private readonly List<OperateActivity> _activityList = new List<OperateActivity>();
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.OperateActivityRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 活动列表
		[global::ProtoBuf.ProtoMember(2, Name=@"activityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OperateActivity> activityList
		{
			get { return _activityList; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
