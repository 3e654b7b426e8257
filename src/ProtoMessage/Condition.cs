/*
 * Records progress on one condition: an id cid, the count already reached and a total count, each
 * written as an int varint field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Condition")]
	public partial class Condition : global::ProtoBuf.IExtensible
	{
		private int _cid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		/// <summary>
		/// No relation between alreadyCount and totalCount is enforced, so alreadyCount may exceed
		/// totalCount or be negative, and a zero in either is left out on write.
		/// </summary>
		private int _alreadyCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"alreadyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int alreadyCount
		{
			get { return _alreadyCount; }
			set { _alreadyCount = value; }
		}
		private int _totalCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int totalCount
		{
			get { return _totalCount; }
			set { _totalCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
