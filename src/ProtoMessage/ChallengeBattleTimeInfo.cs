/*
 * Pairs a battle name with a time name and an isStart flag, written as fields 1 to 3 with no
 * message ID.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeBattleTimeInfo")]
	public partial class ChallengeBattleTimeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both strings start empty, which is also their DefaultValue, so empty names are left off
		/// the wire and read back as empty rather than null.
		/// </summary>
		private string _battleName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string battleName
		{
			get { return _battleName; }
			set { _battleName = value; }
		}
		private string _timeName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string timeName
		{
			get { return _timeName; }
			set { _timeName = value; }
		}
		/// <summary>
		/// False is the default and is skipped on write, so only a true value adds bytes.
		/// </summary>
		private bool _isStart = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isStart
		{
			get { return _isStart; }
			set { _isStart = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
