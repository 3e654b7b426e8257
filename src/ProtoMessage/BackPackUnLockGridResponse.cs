/*
 * Answers a grid-unlock request with the bag type, an int level and an isLogin flag, preset to
 * MID.BackPackUnLockGridRes and serialized by protobuf-net.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackUnLockGridResponse")]
	public partial class BackPackUnLockGridResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackUnLockGridRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackUnLockGridRes)]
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
		/// <summary>
		/// Zero is the default and is never sent, so a level of 0 and a missing level read back the
		/// same.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Written only when true, as varint 1 under key byte 0x20 (field 4, wire type 0); false
		/// matches the default and is left out.
		/// </summary>
		private bool _isLogin = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isLogin
		{
			get { return _isLogin; }
			set { _isLogin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
