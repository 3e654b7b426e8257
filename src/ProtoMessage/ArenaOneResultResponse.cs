/*
 * Holds three optional protobuf fields: msgID at tag 1 (preset to MID.ArenaOneResultRes), victory
 * at tag 2 and rank at tag 3. protobuf-net matches fields by tag number, so renumbering any of
 * them breaks compatibility with the other side.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneResultResponse")]
	public partial class ArenaOneResultResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneResultRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneResultRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private bool _victory = default(bool);
		/// <summary>
		/// A false victory equals the declared default and is not written, so a receiver cannot
		/// tell an explicit false from a missing field: both decode as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"victory", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool victory
		{
			get { return _victory; }
			set { _victory = value; }
		}
		private int _rank = default(int);
		/// <summary>
		/// Sent as a plain varint: rank 3 takes one byte, but a negative rank takes ten bytes
		/// because TwosComplement applies no zigzag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
