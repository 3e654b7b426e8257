/*
 * Holds one buff entry as a protobuf-net message with five optional integer fields, tagged 1 to 5.
 * Each field is varint-encoded. Each DefaultValueAttribute matches the field's zero initializer,
 * so a zero is left off the wire and reads back as zero. A receiver therefore cannot tell a sent
 * zero from an absent field. Fields this contract does not know are kept in the extension object,
 * so they survive a read followed by a rewrite.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "BuffAttribute")]
	[global::System.Serializable]
	public class BuffAttribute : IExtensible
	{
		private long _buffId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long buffId
		{
			get { return _buffId; }
			set { _buffId = value; }
		}

		private int _modelId;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}

		/// <summary>
		/// TwosComplement varint encoding: a negative remain takes ten bytes on the wire, while
		/// small positive values take one or two.
		/// </summary>
		private long _remain;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long remain
		{
			get { return _remain; }
			set { _remain = value; }
		}

		private int _overlay;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "overlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int overlay
		{
			get { return _overlay; }
			set { _overlay = value; }
		}

		private long _curTime;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long curTime
		{
			get { return _curTime; }
			set { _curTime = value; }
		}
		/// <summary>
		/// Filled lazily by the protobuf-net Extensible helper. It stays null until an unknown
		/// field is read or an extension is requested with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
