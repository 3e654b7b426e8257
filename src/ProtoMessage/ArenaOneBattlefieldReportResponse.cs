/*
 * Response message carrying the identifier and a repeated list of BattlefieldReport sub-messages.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneBattlefieldReportResponse")]
	public partial class ArenaOneBattlefieldReportResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneBattlefieldReportRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneBattlefieldReportRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Appended to on read, never replaced. Tag 2 entries arrive in send order, and an empty
		/// report list produces no bytes and reads back as an empty, non-null list.
		/// </summary>
		private readonly List<BattlefieldReport> _report = new List<BattlefieldReport>();
		[global::ProtoBuf.ProtoMember(2, Name=@"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BattlefieldReport> report
		{
			get { return _report; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
