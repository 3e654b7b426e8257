/*
 * One ranking entry: a long id, an int sort and an int data as varints, followed by nested
 * ModelPlayer and Equipment messages at tags 4 and 5. Scalars are omitted at zero and nested
 * messages at null, so a reader gets defaults for anything the sender left unset.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipRanking")]
	public partial class EquipRanking : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 long varint, written as 0x08 plus the value when nonzero.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _sort = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int sort
		{
			get { return _sort; }
			set { _sort = value; }
		}
		private int _data = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int data
		{
			get { return _data; }
			set { _data = value; }
		}
		/// <summary>
		/// Null is its default and is not written, so an entry may arrive without player data and
		/// must be checked before use.
		/// </summary>
		private ModelPlayer _playInfo = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ModelPlayer playInfo
		{
			get { return _playInfo; }
			set { _playInfo = value; }
		}
		/// <summary>
		/// Serialized as a full nested Equipment record, including its own nested attribute
		/// message, inside a length prefix.
		/// </summary>
		private Equipment _item = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Equipment item
		{
			get { return _item; }
			set { _item = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
