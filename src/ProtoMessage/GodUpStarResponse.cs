//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodUpStarResponse")]
	public class GodUpStarResponse : IExtensible
	{
	  
		/// <summary>
		/// Preset to GodUpStarRes and not serialized unless a different value is assigned.
		/// </summary>
		private MID _msgID = MID.GodUpStarRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodUpStarRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 varint; starId 0 is the default, so it is omitted and a reader sees 0 whether or
		/// not it was set.
		/// </summary>
		private int _starId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int starId
		{
			get { return _starId; }
		set { _starId = value; }
		}
		/// <summary>
		/// Field 3, key 0x18: pos 1 goes out as 0x18 0x01.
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
