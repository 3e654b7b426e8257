/*
 * Sends a module number and a parameter for that module, both as optional varints in a
 * protobuf-net contract. The message carries no other data.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"OperateActivityPackageRequest")]
	public partial class OperateActivityPackageRequest : IExtensible
	{
		private MID _msgID = MID.OperateActivityPackageReq;
		private int _modelID = default(int);
		/// <summary>
		/// In the property of the same name, the setter's value keyword means the incoming
		/// argument, not the property, so _value = value stores the new number.
		/// </summary>
		private int _value = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.OperateActivityPackageReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 模块编号
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}
		// 模块对应的参数
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
