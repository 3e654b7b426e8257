/*
 * Groups one round number with the ChallengeInfo entries for that round, with no message ID of its
 * own.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeBattleInfo")]
	public partial class ChallengeBattleInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Round 0 is the default and is not written, so a reader cannot tell an explicit 0 from an
		/// absent field.
		/// </summary>
		private int _round = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int round
		{
			get { return _round; }
			set { _round = value; }
		}
		/// <summary>
		/// Never null. Deserializing appends to this list, so reading into an instance that is
		/// being reused merges the old and new entries.
		/// </summary>
		private readonly List<ChallengeInfo> _ChallengeInfoList = new List<ChallengeInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"ChallengeInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ChallengeInfo> ChallengeInfoList
		{
			get { return _ChallengeInfoList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
