/*
 * Announces a drop as a protobuf-net contract holding msgID MID.DropItemListRes, a long dropId, an
 * int configId, a long monsterId, an optional DropOwnerList and a repeated list of DropItem
 * entries. Scalars are written only when nonzero, the owner list only when non-null, and each item
 * as its own tag-6 sub-message.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemListResponse")]
	public partial class DropItemListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropItemListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropItemListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _dropId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long dropId
		{
			get { return _dropId; }
			set { _dropId = value; }
		}
		private int _configId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int configId
		{
			get { return _configId; }
			set { _configId = value; }
		}
		private long _monsterId = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long monsterId
		{
			get { return _monsterId; }
			set { _monsterId = value; }
		}
		/// <summary>
		/// ownerList defaults to null and reads back null when tag 5 is absent, so a null owner
		/// list differs from an empty DropOwnerList, which still arrives as a present sub-message.
		/// </summary>
		private DropOwnerList _ownerList = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ownerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public DropOwnerList ownerList
		{
			get { return _ownerList; }
			set { _ownerList = value; }
		}
		/// <summary>
		/// itemList has only a getter and is never replaced; protobuf-net adds decoded items to
		/// this same instance, an empty list writes nothing, and merging into an instance that
		/// already holds items appends to them.
		/// </summary>
		private readonly List<DropItem> _itemList = new List<DropItem>();
		[global::ProtoBuf.ProtoMember(6, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropItem> itemList
		{
			get { return _itemList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
