/*
 * Response message with the identifier and a repeated list of IntegralAwardInfo. It uses the same
 * element type that ArenaInfoResponse carries under tag 6.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneCarerrRankResponse")]
	public partial class ArenaOneCarerrRankResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneCarerrRankRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneCarerrRankRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Here the list sits under tag 2 with key 0x12, not tag 6, so the two responses cannot be
		/// decoded as each other. The get-only list is appended to on read and is empty, never
		/// null, when no entries arrive.
		/// </summary>
		private readonly List<IntegralAwardInfo> _awardInfo = new List<IntegralAwardInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"awardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IntegralAwardInfo> awardInfo
		{
			get { return _awardInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
