/*
 * Record describing one attribute entry: an AttributeType, a value, an integer lock flag and a
 * maximum value. All four are optional varints under tags 1 to 4, and each is omitted when at its
 * default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdditiveAttr")]
	public partial class AdditiveAttr : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds the zero value of AttributeType by default. That value is omitted on write, so a
		/// reader cannot distinguish it from a missing tag 1.
		/// </summary>
		private AttributeType _type = default(AttributeType);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(AttributeType))]
		public AttributeType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _attrValue = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int attrValue
		{
			get { return _attrValue; }
			set { _attrValue = value; }
		}
		/// <summary>
		/// isLock is an int, not a bool, so any integer passes through unchanged. Only 0 is left
		/// off the wire.
		/// </summary>
		private int _isLock = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isLock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isLock
		{
			get { return _isLock; }
			set { _isLock = value; }
		}
		/// <summary>
		/// No relation between attrValue and attrMaxValue is enforced here, so both are carried as
		/// given.
		/// </summary>
		private int _attrMaxValue = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attrMaxValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int attrMaxValue
		{
			get { return _attrMaxValue; }
			set { _attrMaxValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
