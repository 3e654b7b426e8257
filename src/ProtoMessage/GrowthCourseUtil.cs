//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GrowthCourseUtil")]
	public class GrowthCourseUtil : IExtensible
	{
		/// <summary>
		/// Field 1; modelId, status and alreadyNum are all optional varints whose zero is the
		/// DefaultValue, so any of them set to 0 is left out and reads back as 0.
		/// </summary>
		private int _modelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
		set { _modelId = value; }
		}
		/// <summary>
		/// Field 2, key 0x10: status 2 writes 0x10 0x02.
		/// </summary>
		private int _status;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
		set { _status = value; }
		}
		/// <summary>
		/// Field 3, key 0x18; a negative value would take ten bytes under TwosComplement.
		/// </summary>
		private int _alreadyNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"alreadyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int alreadyNum
		{
			get { return _alreadyNum; }
		set { _alreadyNum = value; }
		}
	    /// <summary>
	    /// Keeps undeclared tags for round-tripping.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
