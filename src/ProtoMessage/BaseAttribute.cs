/*
 * Holds one attribute as a basetype and an int value, the same two-tag layout as BaseAttr but with
 * the first member named basetype; it has no message id.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseAttribute")]
	public partial class BaseAttribute : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The enum is written as its varint number; the member numbered zero is the default and is
		/// not sent.
		/// </summary>
		private AttributeType _basetype = default(AttributeType);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(AttributeType))]
		public AttributeType basetype
		{
			get { return _basetype; }
			set { _basetype = value; }
		}
		private int _attrValue = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int attrValue
		{
			get { return _attrValue; }
			set { _attrValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
