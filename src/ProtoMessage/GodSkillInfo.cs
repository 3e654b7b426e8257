//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodSkillInfo")]
	public class GodSkillInfo : IExtensible
	{
		/// <summary>
		/// All three ints are optional varints whose zero is the DefaultValue, so an id, skillId or
		/// level of 0 is never written and reads back as 0.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
		set { _id = value; }
		}
		private int _skillId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int skillId
		{
			get { return _skillId; }
		set { _skillId = value; }
		}
		/// <summary>
		/// Field 3, key byte 0x18: level 12 encodes as 0x18 0x0C; a negative level would cost ten
		/// bytes under TwosComplement.
		/// </summary>
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
		set { _level = value; }
		}
	    /// <summary>
	    /// Collects unknown tags on read so they are written back unchanged.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
