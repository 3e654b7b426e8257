//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodUpLevelRequest")]
	public class GodUpLevelRequest : IExtensible
	{
	  
		/// <summary>
		/// Field 1 default; written only when set to something other than GodUpLevelReq.
		/// </summary>
		private MID _msgID = MID.GodUpLevelReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodUpLevelReq)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Repeated field 2, not packed: each long gets its own 0x10 key, so ids 3 and 9 encode as
		/// 0x10 0x03 0x10 0x09. The getter-only list is appended to in place on read, so callers
		/// add ids rather than assign a new list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _idsList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name=@"idsList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> idsList
		{
			get { return _idsList; }
		}
	  
		/// <summary>
		/// Field 3; a pos of 0 is omitted and reads back as 0.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
