//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GoodsNameChangeResponse")]
	public class GoodsNameChangeResponse : IExtensible
	{
	  
		/// <summary>
		/// Default message kind; not serialized unless changed.
		/// </summary>
		private MID _msgID = MID.GoodsNameChangeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GoodsNameChangeRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Same encoding as the request's type field: a varint of the enum value, omitted when
		/// PLAYER_NAME.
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
		/// Field 3 length-delimited UTF-8; a name such as "ab" writes 0x1A 0x02 then the two bytes,
		/// while "" writes nothing.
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
		/// Field 4 varint; a petId of 0 is omitted.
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
		/// Field 5, key 0x28; status 0 is the default and is dropped, so a receiver cannot tell an
		/// explicit 0 from no status at all.
		/// </summary>
		private int _status;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
		set { _status = value; }
		}
	    /// <summary>
	    /// Holds tags this class does not declare so they survive a round trip.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
