/*
 * Holds a key and a value, together with a current value and a state, all as ints in fields 1 to 4
 * and without a message ID.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConditionInfo")]
	public partial class ConditionInfo : global::ProtoBuf.IExtensible
	{
		private int _key = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// The property is named value, so its setter assigns _value = value; this works because,
		/// inside the setter, value is the incoming argument and not the property.
		/// </summary>
		private int _value = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private int _curValue = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int curValue
		{
			get { return _curValue; }
			set { _curValue = value; }
		}
		/// <summary>
		/// state is a bare int that this class gives no meanings to, and 0 is the default that is
		/// left out.
		/// </summary>
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
