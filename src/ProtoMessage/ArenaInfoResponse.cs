/*
 * Response message with the identifier, four integer counters and ranks under tags 2 to 5, and a
 * repeated list of IntegralAwardInfo under tag 6. Every scalar is dropped from the wire at 0, and
 * the list is dropped when empty, so a response with nothing set is empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaInfoResponse")]
	public partial class ArenaInfoResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaInfoRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// oneRemainCount and oneMaxCount are independent fields. The class does not keep the
		/// remaining count within the maximum, so a receiver cannot assume that holds.
		/// </summary>
		private int _oneRemainCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oneRemainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int oneRemainCount
		{
			get { return _oneRemainCount; }
			set { _oneRemainCount = value; }
		}
		private int _oneMaxCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oneMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int oneMaxCount
		{
			get { return _oneMaxCount; }
			set { _oneMaxCount = value; }
		}
		/// <summary>
		/// Both rank fields default to 0, which is omitted on write, so a rank of 0 and an absent
		/// rank read back the same.
		/// </summary>
		private int _oneTopRank = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"oneTopRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int oneTopRank
		{
			get { return _oneTopRank; }
			set { _oneTopRank = value; }
		}
		private int _oneCurrentRank = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"oneCurrentRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int oneCurrentRank
		{
			get { return _oneCurrentRank; }
			set { _oneCurrentRank = value; }
		}
		/// <summary>
		/// Each award entry is written in list order under key 0x32, which is (6 &lt;&lt; 3) | 2.
		/// ArenaOneCarerrRankResponse carries the same IntegralAwardInfo type under tag 2.
		/// </summary>
		private readonly List<IntegralAwardInfo> _awardInfo = new List<IntegralAwardInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"awardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IntegralAwardInfo> awardInfo
		{
			get { return _awardInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
