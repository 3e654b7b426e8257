//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GoodsComposeRequest")]
	public class GoodsComposeRequest : IExtensible
	{
	  
		/// <summary>
		/// Field 1; the GoodsComposeReq default is not written and is restored by the receiver's
		/// initializer.
		/// </summary>
		private MID _msgID = MID.GoodsComposeReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GoodsComposeReq)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// modelId and num are independent optional varints under fields 2 and 3; modelId 1001 with
		/// num 5 writes 0x10 0xE9 0x07 0x18 0x05.
		/// </summary>
		private int _modelId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
		set { _modelId = value; }
		}
		/// <summary>
		/// A num of 0 equals the default and is dropped, so the receiver sees 0 as if num were
		/// never set.
		/// </summary>
		private int _num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int num
		{
			get { return _num; }
		set { _num = value; }
		}
	    /// <summary>
	    /// Stores unknown tags read from the wire so a re-serialized copy still contains them.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
