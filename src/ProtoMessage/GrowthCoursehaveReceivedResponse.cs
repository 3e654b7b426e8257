//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GrowthCoursehaveReceivedResponse")]
	public class GrowthCoursehaveReceivedResponse : IExtensible
	{
	  
		/// <summary>
		/// Field 1, omitted while it equals GrowthCoursehaveReceivedRes.
		/// </summary>
		private MID _msgID = MID.GrowthCoursehaveReceivedRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GrowthCoursehaveReceivedRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Repeated unpacked ints under field 2, each with its own 0x10 key; an empty list writes
		/// nothing, and the response body may then be empty. The getter-only list is filled in
		/// place on read and is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _haveReceived = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"haveReceived", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> haveReceived
		{
			get { return _haveReceived; }
		}
	    /// <summary>
	    /// Collects tags this class does not declare.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
