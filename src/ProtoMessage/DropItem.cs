/*
 * Describes one dropped item, made of a long id, an int defineId, an int pickType and a Vector3
 * position, as a nested protobuf-net contract; the list responses in this namespace carry it in
 * repeated fields.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItem")]
	public partial class DropItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// id is a 64-bit varint, so ids beyond the int range survive, and a zero id is omitted.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _defineId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int defineId
		{
			get { return _defineId; }
			set { _defineId = value; }
		}
		private int _pickType = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pickType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int pickType
		{
			get { return _pickType; }
			set { _pickType = value; }
		}
		/// <summary>
		/// pos is a reference that defaults to null and is skipped when null, so readers receive
		/// null when the sender set no position.
		/// </summary>
		private Vector3 _pos = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Vector3 pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
