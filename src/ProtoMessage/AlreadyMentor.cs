/*
 * Record combining an optional Mentor sub-message, a boolean, an integer remainingExp and a
 * repeated list of Condition sub-messages, under tags 1 to 4.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlreadyMentor")]
	public partial class AlreadyMentor : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null unless tag 1 was present in the input.
		/// </summary>
		private Mentor _Mentor = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Mentor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Mentor Mentor
		{
			get { return _Mentor; }
			set { _Mentor = value; }
		}
		/// <summary>
		/// Encoded as varint 0 or 1 under tag 2. False equals the default and is not written, so
		/// false and an absent field read back alike.
		/// </summary>
		private bool _isOutMaster = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isOutMaster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isOutMaster
		{
			get { return _isOutMaster; }
			set { _isOutMaster = value; }
		}
		private int _remainingExp = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainingExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int remainingExp
		{
			get { return _remainingExp; }
			set { _remainingExp = value; }
		}
		/// <summary>
		/// Get-only list that deserialization appends into. Each Condition is a separate
		/// length-delimited entry with key 0x22, which is (4 &lt;&lt; 3) | 2, and an empty list
		/// adds no bytes.
		/// </summary>
		private readonly List<Condition> _conditionList = new List<Condition>();
		[global::ProtoBuf.ProtoMember(4, Name=@"conditionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Condition> conditionList
		{
			get { return _conditionList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
