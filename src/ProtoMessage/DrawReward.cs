/*
 * Describes a single reward entry, made of a key, a modelId and a num, as a nested protobuf-net
 * contract with no msgID; DrawPushResponse and DrawSolutionResponse embed it as their reward
 * field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawReward")]
	public partial class DrawReward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each int is a varint and is omitted when zero, so a DrawReward left at its defaults is
		/// written as an empty sub-message and still arrives as a non-null object holding zeros.
		/// </summary>
		private int _key = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		private int _num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
