/*
 * Holds the server's reply to an eight-diagrams draw as a protobuf-net contract. msgID is at tag
 * 1, and index and number are at tags 2 and 3, all written as plain varints.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EightDiagramsLuckDrawResponse")]
	public partial class EightDiagramsLuckDrawResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts at the same value as its DefaultValue, so it is left off the wire when unchanged,
		/// and a reader keeps this initializer value.
		/// </summary>
		private MID _msgID = MID.EightDiagramsLuckDrawRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EightDiagramsLuckDrawRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private int _number = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields with unknown tags read from the stream so they are written back out when
		/// the message is serialized again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
