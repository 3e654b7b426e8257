/*
 * Describes one report entry with an int type, a challengeTime, a name and a rank, serialized by
 * protobuf-net with no message id of its own.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlefieldReport")]
	public partial class BattlefieldReport : global::ProtoBuf.IExtensible
	{
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Only an int is stored, and this type does not define its unit; zero is treated as
		/// absent.
		/// </summary>
		private int _challengeTime = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challengeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int challengeTime
		{
			get { return _challengeTime; }
			set { _challengeTime = value; }
		}
		/// <summary>
		/// Starts as the empty string, which matches the DefaultValue, so an empty name is not
		/// written and an absent name reads back as empty rather than null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// A rank of 0 is omitted like any other default.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
