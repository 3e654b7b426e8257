/*
 * Record pairing a 64-bit GoodID with an integer Amount.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AmountChanged")]
	public partial class AmountChanged : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A long with TwosComplement is a varint, so small ids take one or two bytes and the
		/// largest take up to ten. A value of 0 is not written.
		/// </summary>
		private long _GoodID = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GoodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long GoodID
		{
			get { return _GoodID; }
			set { _GoodID = value; }
		}
		/// <summary>
		/// Amount is signed, and a negative value is carried but costs ten bytes under this
		/// encoding.
		/// </summary>
		private int _Amount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
