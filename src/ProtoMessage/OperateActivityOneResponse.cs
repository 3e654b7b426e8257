/*
 * Returns a single OperateActivity as a nested message under tag 2, next to the message ID.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"OperateActivityOneResponse")]
	public partial class OperateActivityOneResponse : IExtensible
	{
		private MID _msgID = MID.OperateActivityOneRes;
		/// <summary>
		/// Null by default, matching DefaultValue(null), so nothing is written when it is unset. A
		/// reader must expect null after decoding.
		/// </summary>
		private OperateActivity _operateActivity = null;
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.OperateActivityOneRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 活动对象
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operateActivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public OperateActivity operateActivity
		{
			get { return _operateActivity; }
			set { _operateActivity = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
