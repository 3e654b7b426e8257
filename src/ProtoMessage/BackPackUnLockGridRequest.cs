/*
 * Asks for a grid to be unlocked in one bag, which is named only by a Bag_Type, with the message
 * id preset to MID.BackPackUnLockGridReq.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackUnLockGridRequest")]
	public partial class BackPackUnLockGridRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The initializer and the DefaultValue match, so protobuf-net skips tag 1 while the id is
		/// unchanged, and a reader that finds no tag 1 keeps the same preset id.
		/// </summary>
		private MID _msgID = MID.BackPackUnLockGridReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackUnLockGridReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private Bag_Type _bagType = default(Bag_Type);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Bag_Type))]
		public Bag_Type bagType
		{
			get { return _bagType; }
			set { _bagType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
