/*
 * Pairs a long ownerId with a string ownerName as a nested protobuf-net contract; DropOwnerList
 * holds a repeated list of these.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropOwner")]
	public partial class DropOwner : global::ProtoBuf.IExtensible
	{
		private long _ownerId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long ownerId
		{
			get { return _ownerId; }
			set { _ownerId = value; }
		}
		/// <summary>
		/// ownerName starts empty, and an empty or null name is not written; the reader then keeps
		/// the empty initializer, so a decoded message never yields null here.
		/// </summary>
		private string _ownerName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string ownerName
		{
			get { return _ownerName; }
			set { _ownerName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
