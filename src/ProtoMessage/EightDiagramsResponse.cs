/*
 * Describes the eight-diagrams state: two counters, two time values, a repeated indexList and
 * lastLuckNum, tagged 1 to 7. Every scalar int is varint-encoded and left out when zero, so a
 * reader cannot tell zero from an absent field. indexList has no setter, and protobuf-net fills it
 * by adding to the list the instance already owns.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EightDiagramsResponse")]
	public partial class EightDiagramsResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EightDiagramsRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EightDiagramsRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A value of 0 is not written. After deserialization a missing field and an explicit zero
		/// look the same.
		/// </summary>
		private int _surplusNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplusNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int surplusNum
		{
			get { return _surplusNum; }
			set { _surplusNum = value; }
		}
		private int _basicsNum = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"basicsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int basicsNum
		{
			get { return _basicsNum; }
			set { _basicsNum = value; }
		}
		/// <summary>
		/// TwosComplement means a plain varint: 300 is written as 0xAC 0x02, while any negative
		/// value takes ten bytes because it is sign-extended to 64 bits.
		/// </summary>
		private int _wholeTime = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wholeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int wholeTime
		{
			get { return _wholeTime; }
			set { _wholeTime = value; }
		}
		private int _nextTime = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int nextTime
		{
			get { return _nextTime; }
			set { _nextTime = value; }
		}
		/// <summary>
		/// Not packed, so each element gets its own tag: [3, 5] writes 0x30 0x03 0x30 0x05, where
		/// 0x30 is field 6 shifted left by three with wire type 0. Deserializing into a used
		/// instance appends to the existing items.
		/// </summary>
		private readonly List<int> _indexList = new List<int>();
		[global::ProtoBuf.ProtoMember(6, Name=@"indexList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> indexList
		{
			get { return _indexList; }
		}
		/// <summary>
		/// Tag 7 comes after the list in field order, but readers match by tag number, not
		/// position.
		/// </summary>
		private int _lastLuckNum = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastLuckNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int lastLuckNum
		{
			get { return _lastLuckNum; }
			set { _lastLuckNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
