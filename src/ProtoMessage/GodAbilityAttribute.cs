//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodAbilityAttribute")]
	public class GodAbilityAttribute : IExtensible
	{
		/// <summary>
		/// Repeated field 1: each BaseAttribute is written as its own length-delimited entry in
		/// list order, and an empty list writes nothing. The getter-only list is filled in place on
		/// deserialization, so it is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ProtoMessage.BaseAttribute> _attr = new global::System.Collections.Generic.List<ProtoMessage.BaseAttribute>();
		[global::ProtoBuf.ProtoMember(1, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoMessage.BaseAttribute> attr
		{
			get { return _attr; }
		}
	  
		/// <summary>
		/// Field 2 as a plain varint; 0 matches the default and is omitted, so a missing pos reads
		/// back as 0.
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
