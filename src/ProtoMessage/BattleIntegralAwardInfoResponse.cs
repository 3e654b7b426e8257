/*
 * Returns a list of IntegralAwardInfo entries with a message id preset to
 * MID.BattleIntegralAwardInfoRes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleIntegralAwardInfoResponse")]
	public partial class BattleIntegralAwardInfoResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BattleIntegralAwardInfoRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BattleIntegralAwardInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Get-only and created at construction, so callers add entries rather than assign a list;
		/// three entries become three separate tag-2 records, and an empty list writes none.
		/// </summary>
		private readonly List<IntegralAwardInfo> _info = new List<IntegralAwardInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IntegralAwardInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
