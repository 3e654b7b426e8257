/*
 * Sends a VIP package request that carries a type number, encoded the same way as in
 * VipOpeningRequest.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"VipPackageRequest")]
	public partial class VipPackageRequest : IExtensible
	{
		private MID _msgID = MID.VipPackageReq;
		/// <summary>
		/// Starts at 0, which is not one of the two listed types. A request sent without setting it
		/// carries no type field.
		/// </summary>
		private int _type = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.VipPackageReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// Vip类型  1 月卡 2 终身卡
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
