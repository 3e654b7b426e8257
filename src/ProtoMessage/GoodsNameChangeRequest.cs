//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GoodsNameChangeRequest")]
	public class GoodsNameChangeRequest : IExtensible
	{
	  
		/// <summary>
		/// Field 1; left off the wire while it equals GoodsNameChangeReq.
		/// </summary>
		private MID _msgID = MID.GoodsNameChangeReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GoodsNameChangeReq)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Field 2 is an enum sent as a varint of its underlying value; PLAYER_NAME is both the
		/// initializer and the DefaultValue, so that choice is never written and an absent field
		/// reads as PLAYER_NAME.
		/// </summary>
		private NameChange_Type _type = NameChange_Type.PLAYER_NAME;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(NameChange_Type.PLAYER_NAME)]
		public NameChange_Type type
		{
			get { return _type; }
		set { _type = value; }
		}
		/// <summary>
		/// Field 3, UTF-8 bytes after a length prefix; the empty string matches the DefaultValue ""
		/// and is omitted.
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
		set { _name = value; }
		}
		/// <summary>
		/// Field 4, 64-bit varint; 0 is the default and is not sent.
		/// </summary>
		private long _petId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long petId
		{
			get { return _petId; }
		set { _petId = value; }
		}
	    /// <summary>
	    /// Holds tags this class does not declare so they survive a round trip.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
