//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodSkillUpResponse")]
	public class GodSkillUpResponse : IExtensible
	{
	  
		/// <summary>
		/// Omitted from output while it equals GodSkillUpRes.
		/// </summary>
		private MID _msgID = MID.GodSkillUpRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodSkillUpRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 carries a nested GodSkillInfo as a length-delimited block; left null it writes
		/// nothing, and an absent block leaves info null on read.
		/// </summary>
		private GodSkillInfo _info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public GodSkillInfo info
		{
			get { return _info; }
		set { _info = value; }
		}
		/// <summary>
		/// Field 3 is a varint; 0 is the default and is not sent, and any other value such as 4
		/// goes out as 0x18 0x04.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pos
		{
			get { return _pos; }
		set { _pos = value; }
		}
	    /// <summary>
	    /// Keeps tags not declared here so they round-trip.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
