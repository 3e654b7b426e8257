/*
 * Pairs a long itemId with an int isNeed as a nested protobuf-net contract; DropShakeNumberRequest
 * sends a repeated list of these.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumber")]
	public partial class DropShakeNumber : global::ProtoBuf.IExtensible
	{
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// isNeed is a plain int rather than a bool; zero is omitted when written, and zero is also
		/// what a reader sees when the tag is absent.
		/// </summary>
		private int _isNeed = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isNeed
		{
			get { return _isNeed; }
			set { _isNeed = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
