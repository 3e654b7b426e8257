/*
 * Requests a draw, carrying the frequency value as an optional varint beside the message ID.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"LuckDrawRequest")]
	public partial class LuckDrawRequest : IExtensible
	{
		private MID _msgID = MID.LuckDrawReq;
		/// <summary>
		/// Zero is the default and is not serialized. A request left at 0 carries no frequency
		/// field, and this contract decodes that as 0.
		/// </summary>
		private int _frequency = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.LuckDrawReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 次数
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"frequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int frequency
		{
			get { return _frequency; }
			set { _frequency = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
