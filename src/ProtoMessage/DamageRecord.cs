/*
 * A per-player record of a 64-bit playerId, a name, a job and three int totals, releaseDamage,
 * bearDamage and recoverHP, in fields 1 to 6 with no message ID.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DamageRecord")]
	public partial class DamageRecord : global::ProtoBuf.IExtensible
	{
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// job is a bare int code that this class defines no values for; 0 is the default and is
		/// left out.
		/// </summary>
		private int _job = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}
		/// <summary>
		/// The three totals are 32-bit ints, so any sum stored here must stay within int.MaxValue,
		/// 2,147,483,647.
		/// </summary>
		private int _releaseDamage = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"releaseDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int releaseDamage
		{
			get { return _releaseDamage; }
			set { _releaseDamage = value; }
		}
		/// <summary>
		/// Kept apart from releaseDamage; nothing here derives one from the other.
		/// </summary>
		private int _bearDamage = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bearDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bearDamage
		{
			get { return _bearDamage; }
			set { _bearDamage = value; }
		}
		/// <summary>
		/// The field accepts a negative value, but TwosComplement encodes it as a ten-byte varint;
		/// for example, -1 takes ten bytes while 1 takes one.
		/// </summary>
		private int _recoverHP = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recoverHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int recoverHP
		{
			get { return _recoverHP; }
			set { _recoverHP = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
