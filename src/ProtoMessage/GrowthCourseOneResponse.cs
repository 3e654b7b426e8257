//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GrowthCourseOneResponse")]
	public class GrowthCourseOneResponse : IExtensible
	{
	  
		/// <summary>
		/// Preset to GrowthCourseOneRes and skipped on the wire while unchanged.
		/// </summary>
		private MID _msgID = MID.GrowthCourseOneRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GrowthCourseOneRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 nested message; a null growthCourse writes nothing, and a reply without field 2
		/// leaves it null, so readers need a null check.
		/// </summary>
		private GrowthCourseUtil _growthCourse = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"growthCourse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public GrowthCourseUtil growthCourse
		{
			get { return _growthCourse; }
		set { _growthCourse = value; }
		}
		/// <summary>
		/// Field 3 varint, key 0x18: integral 250 writes 0x18 0xFA 0x01, and 0 is omitted.
		/// </summary>
		private int _integral;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int integral
		{
			get { return _integral; }
		set { _integral = value; }
		}
	    /// <summary>
	    /// Retains undeclared tags across a read and rewrite.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
