/*
 * Carries the small type of an operating activity being removed, as one optional varint beside the
 * message ID.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"OperateActivityRemoveResponse")]
	public partial class OperateActivityRemoveResponse : IExtensible
	{
		private MID _msgID = MID.OperateActivityRemoveRes;
		/// <summary>
		/// Uses the same tag and varint encoding as smallType in OperateActivityOneRequest. A 0 is
		/// not written and reads back as 0.
		/// </summary>
		private int _smallType = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.OperateActivityRemoveRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 小类型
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
