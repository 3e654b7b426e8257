//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GodSkillUpRequest")]
	public class GodSkillUpRequest : IExtensible
	{
	  
		/// <summary>
		/// Field 1 defaults to GodSkillUpReq and is skipped on the wire unless changed, so
		/// receivers rely on their own initializer for it.
		/// </summary>
		private MID _msgID = MID.GodSkillUpReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GodSkillUpReq)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 uses key 0x10 and field 3 uses key 0x18: skillId 7 with pos 2 serializes after
		/// msgID as 0x10 0x07 0x18 0x02.
		/// </summary>
		private int _skillId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int skillId
		{
			get { return _skillId; }
		set { _skillId = value; }
		}
		/// <summary>
		/// A pos of 0 is omitted, so the receiver cannot tell an explicit 0 from an unset pos.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pos
		{
			get { return _pos; }
		set { _pos = value; }
		}
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
