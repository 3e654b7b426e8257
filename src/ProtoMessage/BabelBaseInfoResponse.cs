/*
 * Holds two optional ints beside msgID: layer at tag 2 and remainMonsterCount at tag 3. Each int
 * is sent as a varint only when it is non-zero, so a freshly constructed message encodes to an
 * empty payload.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BabelBaseInfoResponse")]
	public partial class BabelBaseInfoResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BabelBaseInfoRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BabelBaseInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _layer = default(int);
		/// <summary>
		/// A layer of 0 cannot be told apart from an absent field after decoding, since both leave
		/// the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int layer
		{
			get { return _layer; }
			set { _layer = value; }
		}
		private int _remainMonsterCount = default(int);
		/// <summary>
		/// For example, 5 is written as a tag byte plus one varint byte, while 300 needs two varint
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainMonsterCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int remainMonsterCount
		{
			get { return _remainMonsterCount; }
			set { _remainMonsterCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
