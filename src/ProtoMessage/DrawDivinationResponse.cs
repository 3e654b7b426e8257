/*
 * Returns a model id and a countdown alongside msgID MID.DrawDivinationRes in a protobuf-net
 * contract; all three fields are optional and are written only when they differ from their
 * defaults.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawDivinationResponse")]
	public partial class DrawDivinationResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DrawDivinationRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DrawDivinationRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// modelId and countDown use tags 2 and 3, and changing a tag number breaks compatibility
		/// with peers that read the old layout.
		/// </summary>
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// A countDown of zero is skipped when writing and reads back as zero.
		/// </summary>
		private int _countDown = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int countDown
		{
			get { return _countDown; }
			set { _countDown = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
