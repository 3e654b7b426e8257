/*
 * Describes one pairing of two sides, A and B, each given as a 64-bit id and a name in fields 1 to
 * 4; ChallengeBattleInfo holds a list of these.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeInfo")]
	public partial class ChallengeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement writes a plain varint: small non-negative ids take few bytes, while any
		/// negative id takes ten.
		/// </summary>
		private long _battleAId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleAId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long battleAId
		{
			get { return _battleAId; }
			set { _battleAId = value; }
		}
		/// <summary>
		/// Empty by default, and an empty name is not serialized.
		/// </summary>
		private string _battleAName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleAName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string battleAName
		{
			get { return _battleAName; }
			set { _battleAName = value; }
		}
		/// <summary>
		/// Side B follows the same encoding and default rules as battleAId.
		/// </summary>
		private long _battleBId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleBId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long battleBId
		{
			get { return _battleBId; }
			set { _battleBId = value; }
		}
		private string _battleBName = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleBName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string battleBName
		{
			get { return _battleBName; }
			set { _battleBName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
