/*
 * Holds msgID, an int status, a list of BableStarRankInfo entries, an awardCount and myRank. The
 * scalars are optional varints dropped when zero. The list is a repeated embedded message at tag
 * 3, written as one length-prefixed record per entry and kept in wire order.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BabelRankResponse")]
	public partial class BabelRankResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BabelRankRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BabelRankRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Status 0 is the default and is never written, so a receiver sees 0 whether it was sent
		/// or not.
		/// </summary>
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		/// <summary>
		/// Created once and exposed without a setter: protobuf-net appends decoded entries to it,
		/// and callers fill it with Add rather than replacing it. An empty list writes nothing.
		/// </summary>
		private readonly List<BableStarRankInfo> _rank = new List<BableStarRankInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BableStarRankInfo> rank
		{
			get { return _rank; }
		}
		private int _awardCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int awardCount
		{
			get { return _awardCount; }
			set { _awardCount = value; }
		}
		private int _myRank = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int myRank
		{
			get { return _myRank; }
			set { _myRank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
