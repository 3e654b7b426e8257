/*
 * Holds bagType at tag 2 and isCheck at tag 3, in the same positions as in BackPackClearUpRequest,
 * and adds GoodList, a repeated ItemAttribute list at tag 4. The scalars default to zero and are
 * omitted at zero, and decoding appends into the list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackListResponse")]
	public partial class BackPackListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackListRes)]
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
		private int _isCheck = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isCheck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isCheck
		{
			get { return _isCheck; }
			set { _isCheck = value; }
		}
		/// <summary>
		/// Read-only reference: add or clear items but never swap the list. Each entry is encoded
		/// as its own length-prefixed ItemAttribute message, so 3 items produce 3 tag-4 records.
		/// </summary>
		private readonly List<ItemAttribute> _GoodList = new List<ItemAttribute>();
		[global::ProtoBuf.ProtoMember(4, Name=@"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemAttribute> GoodList
		{
			get { return _GoodList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
