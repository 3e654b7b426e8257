//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodPosInfoResponse")]
	public class GodPosInfoResponse : IExtensible
	{
	  
		/// <summary>
		/// Preset to GodPosInfoRes so a freshly built response already carries its message kind
		/// without being assigned.
		/// </summary>
		private MID _msgID = MID.GodPosInfoRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodPosInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Nested GodPosInfo message under field 2; null means the field is absent on the wire, so
		/// readers must check for null before use.
		/// </summary>
		private GodPosInfo _godPosInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"godPosInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public GodPosInfo godPosInfo
		{
			get { return _godPosInfo; }
		set { _godPosInfo = value; }
		}
	    /// <summary>
	    /// Holds fields with tags this class does not declare, so they survive a read-then-write
	    /// round trip.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
