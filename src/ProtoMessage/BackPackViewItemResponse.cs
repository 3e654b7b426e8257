/*
 * Returns one item's attributes as a nested ItemAttribute message, under a message id preset to
 * MID.BackPackViewItemRes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackViewItemResponse")]
	public partial class BackPackViewItemResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackViewItemRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackViewItemRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Starts null and is written only when set, as a length-delimited sub-message under tag 2;
		/// a reader that finds no tag 2 leaves it null, so callers must check before use.
		/// </summary>
		private ItemAttribute _attribute = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ItemAttribute attribute
		{
			get { return _attribute; }
			set { _attribute = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
