/*
 * Describes one attribute change in four optional protobuf fields: an int type at tag 1, two value
 * slots (a long value1 at tag 2 and a string value at tag 3) and a long oldvalue at tag 4. It has
 * no msgID member, and every field is skipped on encode when it equals its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttributeChanged")]
	public partial class AttributeChanged : global::ProtoBuf.IExtensible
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
		/// Zero is the default and is omitted. A negative long such as -1 costs ten bytes as a
		/// TwosComplement varint.
		/// </summary>
		private long _value1 = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long value1
		{
			get { return _value1; }
			set { _value1 = value; }
		}
		/// <summary>
		/// Starts as an empty string rather than null. An empty value matches DefaultValue and is
		/// not written, so a decoded message without tag 3 also yields an empty string.
		/// </summary>
		private string _value = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// As with value1, a 0 here decodes the same as an absent tag 4.
		/// </summary>
		private long _oldvalue = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"oldvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long oldvalue
		{
			get { return _oldvalue; }
			set { _oldvalue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
