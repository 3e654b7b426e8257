/*
 * Requests a pickup with msgID MID.DropItemPickReq and a repeated list of ItemPick entries in a
 * protobuf-net contract.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemPickRequest")]
	public partial class DropItemPickRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropItemPickReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropItemPickReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list is readonly and exposed only through a getter, so callers add entries to it;
		/// each entry is written as its own tag-2 sub-message, and an empty list adds nothing to
		/// the output.
		/// </summary>
		private readonly List<ItemPick> _itemPick = new List<ItemPick>();
		[global::ProtoBuf.ProtoMember(2, Name=@"itemPick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemPick> itemPick
		{
			get { return _itemPick; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
