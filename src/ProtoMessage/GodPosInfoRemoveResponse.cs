//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodPosInfoRemoveResponse")]
	public class GodPosInfoRemoveResponse : IExtensible
	{
	  
		/// <summary>
		/// Field 1 has key byte 0x08, and its value is written only if it differs from
		/// GodPosInfoRemoveRes.
		/// </summary>
		private MID _msgID = MID.GodPosInfoRemoveRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodPosInfoRemoveRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 with key byte 0x10: pos 5 goes out as 0x10 0x05, while pos 0 is left out
		/// entirely. TwosComplement makes a negative pos take ten bytes.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pos
		{
			get { return _pos; }
		set { _pos = value; }
		}
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
