/*
 * Wraps a repeated list of DropOwner entries in its own protobuf-net contract, which
 * DropItemListResponse embeds as one optional sub-message, so a null ownerList and an empty one
 * decode differently.
 */
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropOwnerList")]
	public partial class DropOwnerList : global::ProtoBuf.IExtensible
	{
		private readonly List<DropOwner> _dropOwner = new List<DropOwner>();
		[global::ProtoBuf.ProtoMember(1, Name=@"dropOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropOwner> dropOwner
		{
			get { return _dropOwner; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
