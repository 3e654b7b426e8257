/*
 * Answers a Billingsr request with the goods id and name, a money amount, an order number, and the
 * role id and name, preset to MID.BillingsrRes. Strings start empty and numbers start at zero, and
 * each is written only when it differs from that default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BillingsrResponse")]
	public partial class BillingsrResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BillingsrRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BillingsrRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _goods_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}
		private string _goodsName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string goodsName
		{
			get { return _goodsName; }
			set { _goodsName = value; }
		}
		/// <summary>
		/// Stored as an int varint; this type does not define the currency unit, and 0 is omitted.
		/// </summary>
		private int _money = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		/// <summary>
		/// Held as a string rather than a number, so any format the sender uses passes through
		/// unchanged; empty is treated as absent.
		/// </summary>
		private string _orderno = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"orderno", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string orderno
		{
			get { return _orderno; }
			set { _orderno = value; }
		}
		/// <summary>
		/// A long under tag 6; a role id of 0 reads back the same as a missing one.
		/// </summary>
		private long _roleId = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// Like goodsName, it starts empty and reads back empty when tag 7 is missing.
		/// </summary>
		private string _roleName = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
