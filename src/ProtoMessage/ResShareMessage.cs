/*
 * Returns share activities as a repeated OperateActivity message under tag 2, next to the message
 * ID.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"ResShareMessage")]
	public partial class ResShareMessage : IExtensible
	{
		private MID _msgID = MID.ResShare;
		/// <summary>
		/// Never null and has no setter. Callers fill it with Add, and decoding adds to any
		/// existing entries.
		/// </summary>
		private readonly List<OperateActivity> _shareList = new List<OperateActivity>();
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResShare)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 分享分享活动
		[global::ProtoBuf.ProtoMember(2, Name=@"shareList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OperateActivity> shareList
		{
			get { return _shareList; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
