/*
 * Replies to a code redemption with one boolean under tag 2 next to the message ID.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"CDKEYResponse")]
	public partial class CDKEYResponse : IExtensible
	{
		private MID _msgID = MID.CDKEYRes;
		/// <summary>
		/// False is both the initial value and the DefaultValue, so protobuf-net writes this field
		/// only when it is true. A reply without the field decodes as false.
		/// </summary>
		private bool _isUse = default(bool);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.CDKEYRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isUse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isUse
		{
			get { return _isUse; }
			set { _isUse = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
