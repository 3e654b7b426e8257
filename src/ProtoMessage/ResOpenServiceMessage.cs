/*
 * Returns a list of OperateActivity entries under tag 2, using the same element type as the other
 * activity responses.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"ResOpenServiceMessage")]
	public partial class ResOpenServiceMessage : IExtensible
	{
		private MID _msgID = MID.ResOpenService;
		/// <summary>
		/// Has only a getter and is never null. An empty list writes nothing, and decoding into a
		/// reused instance adds to what is already there.
		/// </summary>
		private readonly List<OperateActivity> _openList = new List<OperateActivity>();
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResOpenService)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 活动列表
		[global::ProtoBuf.ProtoMember(2, Name=@"openList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OperateActivity> openList
		{
			get { return _openList; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
