/*
 * Request message carrying the identifier, a 64-bit id and an integer rank. The id and rank are
 * the same types as the matching fields of ArenaOneChallengePlayer.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneEnterRequest")]
	public partial class ArenaOneEnterRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneEnterReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneEnterReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Varint under key 0x10. An id of 0 is omitted and reads back as 0, so 0 cannot be told
		/// apart from an unset id.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Varint under key 0x18, which is (3 &lt;&lt; 3) | 0. A rank of 0 is not written.
		/// </summary>
		private int _rank = default(int);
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
