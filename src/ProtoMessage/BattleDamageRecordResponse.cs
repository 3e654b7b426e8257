/*
 * Returns a list of DamageRecord entries under a message id preset to MID.BattleDamageRecordRes,
 * serialized by protobuf-net.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleDamageRecordResponse")]
	public partial class BattleDamageRecordResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BattleDamageRecordRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BattleDamageRecordRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Each record is written as its own length-delimited tag-2 entry; the list is never null,
		/// and on deserialization entries are appended to whatever it already holds.
		/// </summary>
		private readonly List<DamageRecord> _damageRecords = new List<DamageRecord>();
		[global::ProtoBuf.ProtoMember(2, Name=@"damageRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DamageRecord> damageRecords
		{
			get { return _damageRecords; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
