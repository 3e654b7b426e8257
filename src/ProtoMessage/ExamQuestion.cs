/*
 * Message with a single modelId in field 1. Unlike the request and reply types, it has no msgID
 * field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamQuestion")]
	public partial class ExamQuestion : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Zero is the default and is not encoded.
		/// </summary>
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
