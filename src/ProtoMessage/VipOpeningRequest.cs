/*
 * Sends a VIP opening request whose only payload is a type number under tag 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"VipOpeningRequest")]
	public partial class VipOpeningRequest : IExtensible
	{
		private MID _msgID = MID.VipOpeningReq;
		/// <summary>
		/// The listed values are 1 or 2. The default 0 is not written, so an unset type arrives as
		/// 0.
		/// </summary>
		private int _type = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.VipOpeningReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 开通Vip类型  1 月卡 2 终身卡
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
