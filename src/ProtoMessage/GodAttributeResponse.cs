//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodAttributeResponse")]
	public class GodAttributeResponse : IExtensible
	{
	  
		/// <summary>
		/// Starts as GodAttributeRes; since that equals the DefaultValue, protobuf-net omits field
		/// 1 while it is unchanged, and a reader using this class gets it back from its own
		/// initializer.
		/// </summary>
		private MID _msgID = MID.GodAttributeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodAttributeRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 is a nested length-delimited message; while null it is not written, and a reader
		/// that gets no field 2 keeps ability null.
		/// </summary>
		private GodAbilityAttribute _ability = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public GodAbilityAttribute ability
		{
			get { return _ability; }
		set { _ability = value; }
		}
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
