/*
 * A request with msgID, a modelID, two long ids and an int fightType at tags 1 to 5. Every member
 * is a varint and is omitted while it holds its default of zero or the initial msgID. Readers
 * therefore see zero for any id the sender left unset.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterMapInstanceRequest")]
	public partial class EnterMapInstanceRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterMapInstanceReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterMapInstanceReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _modelID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}
		/// <summary>
		/// A long field, so values beyond the int range still fit. Tag 3 is written as 0x18 when
		/// the value is nonzero.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Zero is the default and is not sent, so an unset npcId and an npcId of 0 arrive
		/// identically.
		/// </summary>
		private long _npcId = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long npcId
		{
			get { return _npcId; }
			set { _npcId = value; }
		}
		/// <summary>
		/// Tag 5 (byte 0x28). A fightType of 1 encodes as 0x28 0x01, and 0 is omitted.
		/// </summary>
		private int _fightType = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fightType
		{
			get { return _fightType; }
			set { _fightType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
