//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	/// <summary>
	/// Asks for the growth-course list; only the message id is sent.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GrowthCourseListRequest")]
	public class GrowthCourseListRequest : IExtensible
	{
	  
		private MID _jalvonorID = MID.GrowthCourseListReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GrowthCourseListReq)]
		public MID jalvonorID
		{
			get { return _jalvonorID; }
		set { _jalvonorID = value; }
		}
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
