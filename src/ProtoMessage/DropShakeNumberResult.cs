/*
 * Describes one result row, made of an int defindId, a string playerName, an int isNeed and an int
 * number, as a nested protobuf-net contract that DropShakeNumberResultListResponse carries in a
 * repeated field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumberResult")]
	public partial class DropShakeNumberResult : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The contract Name repeats defindId, but tag 1, not the name, decides how the field is
		/// read from the binary wire format.
		/// </summary>
		private int _defindId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"defindId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int defindId
		{
			get { return _defindId; }
			set { _defindId = value; }
		}
		/// <summary>
		/// playerName is skipped when empty or null, and a reader then keeps the empty-string
		/// initializer.
		/// </summary>
		private string _playerName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _isNeed = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isNeed
		{
			get { return _isNeed; }
			set { _isNeed = value; }
		}
		/// <summary>
		/// number is a varint int; zero is omitted and decodes as zero.
		/// </summary>
		private int _number = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
