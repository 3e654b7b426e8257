/*
 * Describes one item entry, made of a long itemId, an int defineId and an int job, as a nested
 * protobuf-net contract that DropShakeNumberListResponse carries in its repeated info field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumberInfo")]
	public partial class DropShakeNumberInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// itemId is a 64-bit varint, matching the long itemId in DropShakeNumber.
		/// </summary>
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _defineId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int defineId
		{
			get { return _defineId; }
			set { _defineId = value; }
		}
		/// <summary>
		/// job is optional; a zero job is skipped on the wire and reads back as zero.
		/// </summary>
		private int _job = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
