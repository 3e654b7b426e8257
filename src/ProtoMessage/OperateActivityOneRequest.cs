/*
 * Asks for one operating activity, chosen by a small-type number. That number and the message ID
 * are the only fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"OperateActivityOneRequest")]
	public partial class OperateActivityOneRequest : IExtensible
	{
		private MID _msgID = MID.OperateActivityOneReq;
		/// <summary>
		/// The listed values run from 1 to 10. The default 0 is not written, so an unset type
		/// reaches the reader as 0, which is outside that list.
		/// </summary>
		private int _smallType = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.OperateActivityOneReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 小类型 1 活动邮箱 2 好友赠送 3 好友召唤 4 分享 5 战令 6 VIP 7 创建房间 8新人礼包 9 拉新 10 日常每日
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"smallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int smallType
		{
			get { return _smallType; }
			set { _smallType = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
