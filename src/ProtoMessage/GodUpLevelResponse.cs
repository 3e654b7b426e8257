//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodUpLevelResponse")]
	public class GodUpLevelResponse : IExtensible
	{
	  
		/// <summary>
		/// Default message kind, left off the wire unless changed.
		/// </summary>
		private MID _msgID = MID.GodUpLevelRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodUpLevelRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 varint; 0 is the default and is not written.
		/// </summary>
		private int _levelId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int levelId
		{
			get { return _levelId; }
		set { _levelId = value; }
		}
		/// <summary>
		/// Field 3 is a 64-bit varint: exp 300 encodes as 0x18 0xAC 0x02, since 300 splits into
		/// seven-bit groups 44 and 2. A value of 0 is omitted.
		/// </summary>
		private long _exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long exp
		{
			get { return _exp; }
		set { _exp = value; }
		}
		/// <summary>
		/// Field 4, key byte 0x20; like the other ints, a zero pos is never sent and a negative one
		/// takes ten bytes.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
