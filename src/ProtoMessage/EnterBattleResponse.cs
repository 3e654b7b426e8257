/*
 * A reply with msgID, a nested BattleInfo message at tag 2 and an int teamSide at tag 3. The
 * nested message is length-delimited and absent when null.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterBattleResponse")]
	public partial class EnterBattleResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterBattleRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterBattleRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Null is its default, so when it is unset nothing is written and a reader also leaves it
		/// null. Callers must check it before use, because a reply may legitimately lack it.
		/// </summary>
		private BattleInfo _battleInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public BattleInfo battleInfo
		{
			get { return _battleInfo; }
			set { _battleInfo = value; }
		}
		/// <summary>
		/// A plain varint at tag 3. Side 0 is not written and cannot be told apart from a missing
		/// field.
		/// </summary>
		private int _teamSide = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int teamSide
		{
			get { return _teamSide; }
			set { _teamSide = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
