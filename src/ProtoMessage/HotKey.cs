/*
 * Maps one integer key to one integer value for protobuf-net. The class is declared partial and
 * names every ProtoBuf type in full, so only the System.ComponentModel import is needed.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HotKey")]
	public partial class HotKey : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both fields start at zero, matching their declared defaults, so zero is not written and
		/// an absent field reads back as zero.
		/// </summary>
		private int _key = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		private int _value = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
