//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GrowthCourseListRequest")]
	public class GrowthCourseListRequest : IExtensible
	{
	  
		/// <summary>
		/// The only declared field; while it holds its GrowthCourseListReq default nothing is
		/// written, so the serialized body is empty unless extension data or a changed msgID is
		/// present.
		/// </summary>
		private MID _msgID = MID.GrowthCourseListReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GrowthCourseListReq)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
