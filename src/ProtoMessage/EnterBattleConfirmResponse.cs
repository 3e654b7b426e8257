/*
 * A reply carrying msgID and an int endTime, both varints at tags 1 and 2, with each left out of
 * the stream while it holds its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterBattleConfirmResponse")]
	public partial class EnterBattleConfirmResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterBattleConfirmRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterBattleConfirmRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Encoded as a varint: 1000 becomes 0xE8 0x07 after the tag byte 0x10. Zero is not
		/// written, so a reply with endTime 0 arrives without this field.
		/// </summary>
		private int _endTime = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
